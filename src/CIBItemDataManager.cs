/*
 * Parses item CSV text into CIBItemData objects, keyed by their id column, for lookup by
 * EIBItemID. init clears earlier entries first.
 */
using System.Collections.Generic;

public class CIBItemDataManager
{
	Dictionary<int, CIBItemData> items = new Dictionary<int, CIBItemData>() ;

	public void init( string csvtext )
	{
		csv.CCSVReader reader = new csv.CCSVReader() ;
		reader.load_csv( csvtext ) ;
		items.Clear() ;
		for( int i = 0 ; i < reader.num_row() ; i++ )
		{
			CIBItemData d = new CIBItemData( reader, i ) ;
			// A later row with a repeated id replaces the earlier one.
			items[d.id] = d ;
		}
	}

	// null for an unknown id
	public CIBItemData item( EIBItemID id )
	{
		CIBItemData d ;
		return items.TryGetValue( (int)id, out d ) ? d : null ;
	}
}
