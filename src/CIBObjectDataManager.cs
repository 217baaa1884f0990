/*
 * Parses object CSV text into CIBObjectData objects, keyed by their id column, for lookup by
 * EIBObjectID. init clears earlier entries first.
 */
using System.Collections.Generic;

public class CIBObjectDataManager
{
	Dictionary<int, CIBObjectData> objs = new Dictionary<int, CIBObjectData>() ;

	public void init( string csvtext )
	{
		csv.CCSVReader reader = new csv.CCSVReader() ;
		reader.load_csv( csvtext ) ;
		objs.Clear() ;
		for( int i = 0 ; i < reader.num_row() ; i++ )
		{
			CIBObjectData d = new CIBObjectData( reader, i ) ;
			// A later row with a repeated id replaces the earlier one.
			objs[d.id] = d ;
		}
	}

	// null for an unknown id
	public CIBObjectData objectdata( EIBObjectID id )
	{
		CIBObjectData d ;
		return objs.TryGetValue( (int)id, out d ) ? d : null ;
	}
}
