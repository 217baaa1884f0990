/// <summary>
/// A character of character.csv.
/// </summary>
public class CCharacterData
{
	public int id ;

	string nm ;
	string image ;
	int hp ;
	int ap ;
	int dp ;
	string ol ;
	string dropitem ;
	string living ;

	public CCharacterData( csv.CCSVReader reader, int row )
	{
		id = reader.int_value( row, "id" ) ;
		nm = reader.value( row, "name" ) ;
		image = reader.value( row, "img" ) ;
		hp = reader.int_value( row, "hp" ) ;
		ap = reader.int_value( row, "ap" ) ;
		dp = reader.int_value( row, "dp" ) ;
		ol = reader.value( row, "outline" ) ;
		dropitem = reader.value( row, "dropitem" ) ;
		living = reader.value( row, "living" ) ;
	}

	public string name() { return nm ; }
	public string outline() { return ol ; }
	public string dropitem_str() { return dropitem ; }
	public string dungeon_living() { return living ; }
	public int HP() { return hp ; }
	public int AP() { return ap ; }
	public int DP() { return dp ; }
	// sheet name under Sprites/character/
	public string img() { return image ; }
}
