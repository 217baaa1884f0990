using System.Collections.Generic;

public class CCharacterDataManager
{
	Dictionary<int, CCharacterData> chars = new Dictionary<int, CCharacterData>() ;

	public void init( string csvtext )
	{
		csv.CCSVReader reader = new csv.CCSVReader() ;
		reader.load_csv( csvtext ) ;
		chars.Clear() ;
		for( int i = 0 ; i < reader.num_row() ; i++ )
		{
			CCharacterData c = new CCharacterData( reader, i ) ;
			chars[c.id] = c ;
		}
	}

	// null for an unknown id
	public CCharacterData character_byid( int id )
	{
		CCharacterData c ;
		return chars.TryGetValue( id, out c ) ? c : null ;
	}
}
