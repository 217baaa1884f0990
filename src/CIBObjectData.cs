/// <summary>
/// An object of object.csv (doors and their key flags).
/// </summary>
public class CIBObjectData
{
	public int id ;

	EIBItemParam p2 ;

	public CIBObjectData( csv.CCSVReader reader, int row )
	{
		id = reader.int_value( row, "id" ) ;
		p2 = (EIBItemParam)reader.int_value( row, "param2" ) ;
	}

	public EIBItemParam param2() { return p2 ; }
}
