/// <summary>
/// A scenario of resume.csv; its id is its row.
/// </summary>
public class CIBResumeData
{
	public int id ;
	public int hp ;
	public int ap ;
	public int dp ;
	public int diff ;

	string nm ;
	string ol ;
	string bonus ;

	public CIBResumeData( csv.CCSVReader reader, int row )
	{
		// The id is the row index, not a column, so reordering the rows renumbers the scenarios;
		// it matches the index that CIBResumeDataManager.resume takes.
		id = row ;
		nm = reader.value( row, "name" ) ;
		ol = reader.value( row, "outline" ) ;
		bonus = reader.value( row, "bonus" ) ;
		// The stat columns are parsed as integers.
		hp = reader.int_value( row, "hp" ) ;
		ap = reader.int_value( row, "ap" ) ;
		dp = reader.int_value( row, "dp" ) ;
		diff = reader.int_value( row, "diff" ) ;
	}

	public string name() { return nm ; }
	public string outline() { return ol ; }
	public string bonus_text() { return bonus ; }
}
