using System.Collections.Generic;

/// <summary>
/// The game: its tables, the player's state in town, and the dungeon being walked.
/// </summary>
public class CIBBrave
{
	csv.CCSVReader mapchip ;
	csv.CCSVReader missions = new csv.CCSVReader() ;
	csv.CCSVReader dungeonstructure = new csv.CCSVReader() ;

	CIBCharacter player = new CIBCharacter() ;

	// 町 -----

	public CIBResumeData resume ;
	public int cash ;
	public int week ;
	public int day ;
	// reliance level 0..2 and its points 0..5
	public int rellv ;
	public int relpt ;
	// the equipped item id, -1 for none
	public int equiped = -1 ;
	public List<int> items = new List<int>() ;
	public List<CIBOrder> orders = new List<CIBOrder>() ;

	// ダンジョン -----

	public int dungeon ;
	public int floor ;
	public List<CRogueLikeDangeonGenerator> floors ;
	// the dungeon's row of dungeonstructure.csv
	int structure ;
	CDungeonLayer dlayer ;

	/// <summary>
	/// The dictionary comes first, so IBTEXT.init can read it. dungeon.csv and partnerability.csv
	/// have no reader yet.
	/// </summary>
	public void init( csv.CCSVReader mapchip, string language, string character, string items, string objects, string missions, string dungeonstructure, string dungeon, string partnerability )
	{
		csvdictionary.CCSVDictionary.load_csv( language ) ;
		IBTEXT.init() ;
		IBData.character.init( character ) ;
		IBData.item.init( items ) ;
		IBData.obj.init( objects ) ;
		this.missions.load_csv( missions ) ;
		this.dungeonstructure.load_csv( dungeonstructure ) ;
		this.mapchip = mapchip ;
	}

	// block id -> chip index and minimap colour
	public csv.CCSVReader mapdatamanager() { return mapchip ; }
	public CIBItemDataManager itemdatamanager() { return IBData.item ; }
	public CIBObjectDataManager objectdatamanager() { return IBData.obj ; }
	public CIBCharacter char_player() { return player ; }

	public void new_game( CIBResumeData resume )
	{
		this.resume = resume ;
		cash = IBCONST.BASE_CASH ;
		week = 0 ;
		day = 0 ;
		rellv = 0 ;
		relpt = 0 ;
		equiped = -1 ;
		items.Clear() ;
		orders.Clear() ;
	}

	public int hp() { return IBCONST.BASE_HP + resume.hp ; }
	public int ap() { return IBCONST.BASE_AP + resume.ap ; }
	public int dp() { return IBCONST.BASE_DP + resume.dp ; }

	// days since week 0 day 0
	public int today() { return week * 7 + day ; }

	/// <summary>
	/// Orders due by the new day arrive in items, as far as there is room.
	/// </summary>
	public void next_day()
	{
		day++ ;
		if( day > 6 )
		{
			day = 0 ;
			week++ ;
		}
		foreach( CIBOrder o in orders.FindAll( o => o.due <= today() ) )
		{
			for( int i = 0 ; i < o.count && items.Count < IBCONST.STRAGE_MAX ; i++ )
			{
				items.Add( o.itemid ) ;
			}
			orders.Remove( o ) ;
		}
	}

	// the day an order of count booked today arrives
	public int order_due( int count ) { return today() + count / IBCONST.ORDERCOUNT_MIN ; }

	/// <summary>
	/// Pays price and books count of the item, due in count / ORDERCOUNT_MIN days; false when the
	/// cash does not allow it.
	/// </summary>
	public bool order( int itemid, int count, int price )
	{
		if( cash < price )
		{
			return false ;
		}
		cash -= price ;
		orders.Add( new CIBOrder { itemid = itemid, count = count, due = order_due( count ) } ) ;
		return true ;
	}

	// the row of mission.csv for the client at the current reliance level
	public int mission( IBCLIENT client )
	{
		for( int i = 0 ; i < missions.num_row() ; i++ )
		{
			if( missions.int_value( i, "client" ) == (int)client && missions.int_value( i, "level" ) == rellv )
			{
				return i ;
			}
		}
		return -1 ;
	}

	public int mission_item( int row ) { return missions.int_value( row, "item" ) ; }
	public int mission_count( int row ) { return missions.int_value( row, "count" ) ; }

	public bool is_mission_enough( int row )
	{
		return items.FindAll( i => i == mission_item( row ) ).Count >= mission_count( row ) ;
	}

	/// <summary>
	/// Gives up the requested items for the reward and a reliance point; 6 points make the next
	/// level, up to 2. False when the items do not suffice.
	/// </summary>
	public bool deliver( int row )
	{
		if( !is_mission_enough( row ) )
		{
			return false ;
		}
		for( int i = 0 ; i < mission_count( row ) ; i++ )
		{
			items.Remove( mission_item( row ) ) ;
		}
		cash += missions.int_value( row, "reward" ) ;
		relpt++ ;
		if( relpt >= 6 )
		{
			relpt = 0 ;
			rellv = System.Math.Min( rellv + 1, 2 ) ;
		}
		return true ;
	}

	/// <summary>
	/// Generates the dungeon's floors and stands the player on the first; false when refused.
	/// </summary>
	public bool enter_dungeon( int dungeon_id )
	{
		floors = CRLDGeneratorDll.generate_dungeons( dungeon_id, IBRAND.seed ) ;
		if( floors == null )
		{
			return false ;
		}
		dungeon = dungeon_id ;
		structure = 0 ;
		while( dungeonstructure.int_value( structure, "dungeon" ) != dungeon )
		{
			structure++ ;
		}
		floor = -1 ;
		return next_floor() ;
	}

	public CDungeonLayer layer() { return dlayer ; }

	// false after the last floor
	public bool next_floor()
	{
		if( floor + 1 >= floors.Count )
		{
			return false ;
		}
		floor++ ;
		dlayer = new CDungeonLayer( floors[floor], dungeonstructure, structure ) ;
		player.x = dlayer.start_x ;
		player.y = dlayer.start_y ;
		player.dir = 0 ;
		dlayer.visit( player.x, player.y ) ;
		return true ;
	}

	public bool is_on_exit()
	{
		return player.x == dlayer.exit_x && player.y == dlayer.exit_y ;
	}

	/// <summary>
	/// One step in dir (0 down, 1 up, 2 right, 3 left). Walls stop it, a mineral is mined, an item
	/// is picked up; returns the message of what happened, or string.Empty.
	/// </summary>
	public string move_player( int dir )
	{
		int[] dx = { 0, 0, 1, -1 } ;
		int[] dy = { 1, -1, 0, 0 } ;
		int x = player.x + dx[dir] ;
		int y = player.y + dy[dir] ;
		player.dir = dir ;
		if( !dlayer.is_inside( x, y ) )
		{
			return string.Empty ;
		}
		if( dlayer.is_mineral( x, y ) )
		{
			int ore = dungeonstructure.int_value( structure, "mineral" ) ;
			string name = IBData.item.item( (EIBItemID)ore ).item_name() ;
			if( items.Count >= IBCONST.STRAGE_MAX )
			{
				return IBTEXT.player_mine( name, -2 ) ;
			}
			items.Add( ore ) ;
			dlayer.mine( x, y ) ;
			return IBTEXT.player_mine( name, 1 ) ;
		}
		if( !dlayer.is_passable( x, y ) )
		{
			return string.Empty ;
		}
		player.x = x ;
		player.y = y ;
		dlayer.visit( x, y ) ;
		if( !dlayer.is_exist_item( x, y ) )
		{
			return string.Empty ;
		}
		if( items.Count >= IBCONST.STRAGE_MAX )
		{
			return IBTEXT.player_getitem( string.Empty ) ;
		}
		items.Add( dlayer.item( x, y ) ) ;
		dlayer.remove_item( x, y ) ;
		return IBTEXT.player_getitem( IBData.item.item( (EIBItemID)items[items.Count - 1] ).item_name() ) ;
	}
}
