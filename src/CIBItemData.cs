/// <summary>
/// An item of items.csv.
/// </summary>
public class CIBItemData
{
	/// <summary>
	/// The manager uses this value as the dictionary key.
	/// </summary>
	public int id ;

	string nm ;
	int price ;
	int times ;
	bool bandable ;

	public CIBItemData( csv.CCSVReader reader, int row )
	{
		id = reader.int_value( row, "id" ) ;
		nm = reader.value( row, "name" ) ;
		price = reader.int_value( row, "price" ) ;
		times = reader.int_value( row, "times" ) ;
		// Columns are read by name from the given row; any non-zero number in "bandable" means
		// true.
		bandable = reader.int_value( row, "bandable" ) != 0 ;
	}

	public string item_name() { return nm ; }
	public int item_price() { return price ; }
	public int item_times() { return times ; }
	public bool item_bandable() { return bandable ; }
}
