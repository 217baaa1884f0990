/*
 * Sets up and runs the game loop. On Start, CIBBraveGameManager loads sprites, fonts, CSV text and
 * the resume table, then calls the strategy manager's init_ibbrave, init_sounds, init_gameobject
 * and init_finished in that order. init_sounds fills the static IBSE and IBBGM index fields that
 * other code uses to name sounds, and init_finished builds the list of screen strategies and
 * starts the title one. Each frame, Update gathers a button bitmask and hands it to the manager,
 * which passes repeat-filtered flags to the active strategy, ticks the key repeats, UI and map
 * chips, and then updates that strategy. set_strategy switches strategies by finishing the old one
 * before starting the new one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// Sound-effect indices for the se sound manager. Every field stays 0 until init_sounds stores the
/// index that pushback_sound returned for it.
/// </summary>
public static class IBSE {
	public static int	MENU ;
	public static int	OK ;
	public static int	CANCEL ;
	public static int	CURSOR ;
	public static int	GATE ;
	public static int	EQUIP ;
	public static int	ATTACK1 ;
	public static int	ATTACK2 ;
	public static int	BROKEN ;
	public static int	ERROR ;
	public static int	BOUGHT ;
	public static int	DOOR ;
	public static int	SETUP ;
	public static int	PICKUP ;
	public static int	VENDER ;


	/// <summary>
	/// Picks the attack sound from the equipped sword value: -1 and 1 both give ATTACK1, and any
	/// other value, 0 or 2 for instance, gives ATTACK2.
	/// </summary>
	public static int	attack( int equiped_sword )
	{
		if( equiped_sword == -1 || equiped_sword == 1 )
		{
			return ATTACK1 ;
		}
		
		return ATTACK2 ;
	}
	
	
}

/// <summary>
/// Music indices for the bgm sound manager, filled by init_sounds in the same way as IBSE; each is
/// 0 before that.
/// </summary>
public static class IBBGM {
	public static int	MINE1 ;
	public static int	MINE2 ;
	public static int	MINE3 ;
	public static int	FOREST1 ;
	public static int	FOREST2 ;
	public static int	FOREST3 ;
	public static int	TOWER1 ;
	public static int	TOWER2 ;
	public static int	TOWER3 ;
	public static int	ALPINE1 ;
	public static int	ALPINE2 ;
	public static int	ALPINE3 ;

	public static int	TOWNDAY ;
	public static int	TOWNEVENING ;
	public static int	SMITH ;
	public static int	PARA ;
	public static int	TAVERN ;
	public static int	KING ;
	public static int	MINISTER ;
	public static int	GENERAL ;
	public static int	MERCHANT ;
	public static int	ACADEMICIAN ;
	public static int	BISHOP ;

	/// <summary>
	/// Picks a track by dungeon and depth band. For mine, forest and clock tower, with LAYER_SPLIT
	/// = N, floors 0 to N-1 give the first track, N to 2N-1 the second, and 2N or deeper the third;
	/// negative floors fall in the first band. Alpine bands use LAYER_SPLIT_MOUNTAIN instead of
	/// LAYER_SPLIT.
	/// </summary>
	public static int get_dungeonbgm( int dungeon_id, int floor )
	{
		if( dungeon_id == IBDungeon.MINE )
		{
			if( floor < IBCONST.LAYER_SPLIT )
			{
				return MINE1;
			}
			if( floor < IBCONST.LAYER_SPLIT*2 )
			{
				return MINE2;
			}
			
			return MINE3;
			
		}
		if( dungeon_id == IBDungeon.FOREST )
		{
			if( floor < IBCONST.LAYER_SPLIT )
			{
				return FOREST1;
			}
			if( floor < IBCONST.LAYER_SPLIT*2 )
			{
				return FOREST2;
			}
			
			return FOREST3;
			
		}
		if( dungeon_id == IBDungeon.CLOCKTOWER )
		{
			if( floor < IBCONST.LAYER_SPLIT )
			{
				return TOWER1;
			}
			if( floor < IBCONST.LAYER_SPLIT*2 )
			{
				return TOWER2;
			}
			
			return TOWER3;
			
		}
		if( dungeon_id == IBDungeon.ALPINE )
		{
			if( floor < IBCONST.LAYER_SPLIT_MOUNTAIN )
			{
				return ALPINE1;
			}
			if( floor < IBCONST.LAYER_SPLIT_MOUNTAIN*2 )
			{
				return ALPINE2;
			}
			
			return ALPINE3;
			
		}
		// Any dungeon id not matched above falls back to the first mine track.
		return MINE1 ;
	}
}

/// <summary>
/// Keeps one CKeyRepeat per input flag and uses those entries to filter which held keys count in a
/// given frame.
/// </summary>
internal class CIBBraveGameManagerKeyRepeat {

	/// <summary>
	/// The constructor registers exactly nine flags; a flag without an entry can never appear in
	/// the result of get_validkeyflags.
	/// </summary>
	Dictionary< EInputKeyFlag, CKeyRepeat > krs = new Dictionary< EInputKeyFlag, CKeyRepeat >() ;

	public CIBBraveGameManagerKeyRepeat()
	{
		krs.Add( EInputKeyFlag.OK, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.CANCEL, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.NOMOVE, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.MISC, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.OBLIQUE, new CKeyRepeat() );

		krs.Add( EInputKeyFlag.UP, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.DOWN, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.LEFT, new CKeyRepeat() );
		krs.Add( EInputKeyFlag.RIGHT, new CKeyRepeat() );
	}

	/// <summary>
	/// Returns the subset of keyflag whose repeat entries report is_valid. For example, if UP and
	/// OK are both held but only UP's entry is valid, the result is UP alone; bits outside the nine
	/// registered flags are dropped.
	/// </summary>
	public EInputKeyFlag get_validkeyflags( EInputKeyFlag keyflag )
	{
		EInputKeyFlag ret = EInputKeyFlag.NONE ;

		foreach(KeyValuePair<EInputKeyFlag, CKeyRepeat> kr in krs)
		{
			if( ( keyflag & kr.Key ) == 0 )
			{
				continue ;
			}

			if( !kr.Value.is_valid() )
			{
				continue ;
			}

			ret |= kr.Key ;

		}

		return ret ;
	}

	/// <summary>
	/// Advances every repeat entry by one frame. Update calls this after get_validkeyflags, so a
	/// frame's validity is read before that frame's tick.
	/// </summary>
	public void OnUpdate()
	{
		foreach(KeyValuePair<EInputKeyFlag, CKeyRepeat> kr in krs)
		{
			kr.Value.frame() ;

		}

	}
	
}



/// <summary>
/// Owns the scene objects, game data, sound managers and the list of screen strategies, and routes
/// each frame's input to the active strategy. init_gameobject reads ibbrave's data managers, so it
/// must follow init_ibbrave, and Update does nothing until init_finished has filled the strategy
/// list.
/// </summary>
internal class CIBBraveGameManagerStrategyManager {
	
	// Unityオブジェクト関係 -----

	public GameObject go_camera ;
	public GameObject go_eventsystem ;
	public GameObject go_minimap ;
	public GameObject go_mapchip ;
	public CMiniMap minimap ;
	public CMapchipManager mcmng ;
	public CIBAnimationManager animmng ;
	public CIBUserInterface_Title uititle ;
	public CIBUserInterface_Town uitown ;


	/// <summary>
	/// Position of the active strategy in the strategy list; set_strategy takes values of the same
	/// kind.
	/// </summary>
	int index ;

	/// <summary>
	/// Each strategy's id is its position in this list, assigned in init_finished.
	/// </summary>
	List< CIBBraveGameManagerStrategy > strategy = new List< CIBBraveGameManagerStrategy >() ;

	CIBBraveGameManagerKeyRepeat keyrepeat = new CIBBraveGameManagerKeyRepeat() ;

	// ゲーム全般 -----

	public CIBBrave	ibbrave = new CIBBrave() ;

	// BGM/SE -----
	public CIBSoundManager	bgm = new CIBSoundManager() ;
	public CIBSoundManager	se = new CIBSoundManager() ;

	// ライセンスキー周り -----

	CLicenseKey	lk = new CLicenseKey() ;


	// コンストラクタ
	
	public CIBBraveGameManagerStrategyManager()
	{

	}

	/// <summary>
	/// Only the map chip CSV is parsed here, through a CCSVReader; the other tables go to
	/// ibbrave.init as raw text. ibbrave.init takes the language text before the character text,
	/// unlike this method's parameter order.
	/// </summary>
	public void init_ibbrave( string csvtxt_mapchip, string csvtxt_character, string csvtxt_language, string csvtxt_items, string csvtxt_objects, string csvtxt_missions, string csvtxt_dungeonstructure, string csvtxt_dungeon, string csvtxt_partnerability )
	{
		csv.CCSVReader reader = new csv.CCSVReader() ;
		reader.load_csv( csvtxt_mapchip ) ;
		
		ibbrave.init( reader, csvtxt_language, csvtxt_character, csvtxt_items, csvtxt_objects, csvtxt_missions, csvtxt_dungeonstructure, csvtxt_dungeon, csvtxt_partnerability ) ;


	}

	/// <summary>
	/// Wires the scene objects to the managers. The map chip manager is set up first because the
	/// minimap and the animation manager both receive it, and it registers chips from ibbrave's
	/// data managers, so init_ibbrave must already have run. If Canvas or one of its Dungeon, Title
	/// or Town children is missing, a NullReferenceException is thrown here.
	/// </summary>
	public void init_gameobject( GameObject gcamera, GameObject geventsystem, GameObject ganim, GameObject gminimap, GameObject gmapchip )
	{
		// The license key is initialised before uititle.init receives it.
		lk.init() ;

		go_camera = gcamera ;
		// The event system is only stored here; Start deactivates it before this call.
		go_eventsystem = geventsystem ;
		go_mapchip = gmapchip ;


		mcmng = go_mapchip.GetComponent<CMapchipManager>() ;
		mcmng.init( "Sprites/bgtower/ctowerbg", IBCONST.MAP_WIDTH, IBCONST.MAP_HEIGHT, 5, 5) ;
		mcmng.register_mapchip( ibbrave.mapdatamanager() ) ;
		mcmng.register_objchip( ibbrave.itemdatamanager(), ibbrave.objectdatamanager() ) ;

		go_minimap = gminimap ;

		minimap = go_minimap.GetComponent<CMiniMap>() ;
		minimap.init( mcmng ) ;

		GameObject go_canvas = GameObject.Find( "Canvas" ) ;
		
		animmng = ganim.GetComponent<CIBAnimationManager>() ;
		// animmng receives the player character, the game data, both sound managers and the map
		// chip manager, so all of them must exist before this call.
		animmng.init( GameObject.Find( "Player" ), GameObject.Find( "Character" ), go_canvas.transform.FindChild( "Dungeon" ).gameObject, go_minimap, ibbrave.char_player(), ibbrave, bgm, se, mcmng ) ;

		uititle = go_canvas.transform.FindChild( "Title" ).gameObject.GetComponent<CIBUserInterface_Title>() ;
		uititle.init( lk ) ;

		uitown = go_canvas.transform.FindChild( "Town" ).gameObject.GetComponent<CIBUserInterface_Town>() ;
		uitown.init() ;

	
	}


	/// <summary>
	/// Registers each sound object under the Sounds scene object and stores the returned index in
	/// the matching IBSE or IBBGM field. The indices depend on registration order inside each
	/// manager, so other code should use the fields rather than fixed numbers. A missing child
	/// throws at .gameObject.
	/// </summary>
	public void init_sounds()
	{
		GameObject go = GameObject.Find("Sounds");
		GameObject go_se = go.transform.FindChild("SE").gameObject ;
		IBSE.MENU = se.pushback_sound( go_se.transform.FindChild("Menu").gameObject) ;
		IBSE.CANCEL = se.pushback_sound( go_se.transform.FindChild("Menu").gameObject) ;
		IBSE.CURSOR = se.pushback_sound( go_se.transform.FindChild("Cursor").gameObject) ;
		IBSE.OK = se.pushback_sound( go_se.transform.FindChild("OK").gameObject) ;
		IBSE.GATE = se.pushback_sound( go_se.transform.FindChild("Gate").gameObject) ;
		IBSE.EQUIP = se.pushback_sound( go_se.transform.FindChild("Equip").gameObject) ;
		IBSE.ATTACK1 = se.pushback_sound( go_se.transform.FindChild("Attack1").gameObject) ;
		IBSE.ATTACK2 = se.pushback_sound( go_se.transform.FindChild("Attack2").gameObject) ;
		IBSE.BROKEN = se.pushback_sound( go_se.transform.FindChild("Broken").gameObject) ;
		IBSE.DOOR = se.pushback_sound( go_se.transform.FindChild("Door").gameObject) ;
		IBSE.SETUP = se.pushback_sound( go_se.transform.FindChild("Setup").gameObject) ;
		IBSE.PICKUP = se.pushback_sound( go_se.transform.FindChild("Pickup").gameObject) ;
		IBSE.VENDER = se.pushback_sound( go_se.transform.FindChild("Vendor").gameObject) ;
		// BOUGHT reuses the OK index instead of registering another entry.
		IBSE.BOUGHT = IBSE.OK ;
		IBSE.ERROR = se.pushback_sound( go_se.transform.FindChild("Error").gameObject) ;
		
		GameObject go_bgm = go.transform.FindChild("BGM").gameObject ;
		IBBGM.MINE1 = bgm.pushback_sound( go_bgm.transform.FindChild("Mine1").gameObject) ;
		IBBGM.MINE2 = bgm.pushback_sound( go_bgm.transform.FindChild("Mine2").gameObject) ;
		IBBGM.MINE3 = bgm.pushback_sound( go_bgm.transform.FindChild("Mine3").gameObject) ;
		IBBGM.FOREST1 = bgm.pushback_sound( go_bgm.transform.FindChild("Forest1").gameObject) ;
		IBBGM.FOREST2 = bgm.pushback_sound( go_bgm.transform.FindChild("Forest2").gameObject) ;
		IBBGM.FOREST3 = bgm.pushback_sound( go_bgm.transform.FindChild("Forest3").gameObject) ;
		IBBGM.TOWER1 = bgm.pushback_sound( go_bgm.transform.FindChild("Tower1").gameObject) ;
		IBBGM.TOWER2 = bgm.pushback_sound( go_bgm.transform.FindChild("Tower2").gameObject) ;
		IBBGM.TOWER3 = bgm.pushback_sound( go_bgm.transform.FindChild("Tower3").gameObject) ;
		IBBGM.ALPINE1 = bgm.pushback_sound( go_bgm.transform.FindChild("Alpine1").gameObject) ;
		IBBGM.ALPINE2 = bgm.pushback_sound( go_bgm.transform.FindChild("Alpine2").gameObject) ;
		IBBGM.ALPINE3 = bgm.pushback_sound( go_bgm.transform.FindChild("Alpine3").gameObject) ;

		IBBGM.TOWNDAY = bgm.pushback_sound( go_bgm.transform.FindChild("TownDay").gameObject) ;
		IBBGM.TOWNEVENING = bgm.pushback_sound( go_bgm.transform.FindChild("TownEvening").gameObject) ;
		IBBGM.SMITH = bgm.pushback_sound( go_bgm.transform.FindChild("Smith").gameObject) ;
		IBBGM.PARA = bgm.pushback_sound( go_bgm.transform.FindChild("Para").gameObject) ;
		IBBGM.TAVERN = bgm.pushback_sound( go_bgm.transform.FindChild("Tavern").gameObject) ;
		IBBGM.KING = bgm.pushback_sound( go_bgm.transform.FindChild("King").gameObject) ;
		IBBGM.MINISTER = bgm.pushback_sound( go_bgm.transform.FindChild("Minister").gameObject) ;
		IBBGM.GENERAL = bgm.pushback_sound( go_bgm.transform.FindChild("General").gameObject) ;
		IBBGM.MERCHANT = bgm.pushback_sound( go_bgm.transform.FindChild("Merchant").gameObject) ;
		IBBGM.ACADEMICIAN = bgm.pushback_sound( go_bgm.transform.FindChild("Academician").gameObject) ;
		IBBGM.BISHOP = bgm.pushback_sound( go_bgm.transform.FindChild("Bishop").gameObject) ;

	}


	/// <summary>
	/// Builds the strategy list. Each strategy receives strategy.Count before its Add as its id, so
	/// the ids follow this order: Title 0, PlayerMove 1, Menu 2, Menu_Item 3, Menu_Item_Command 4,
	/// Kant 5, Town 6, HomeStrage 7, King 8, Client 9, Smith 10, Para 11, Tavern 12. Inserting or
	/// reordering an entry shifts every later id passed to set_strategy.
	/// </summary>
	public void init_finished()
	{
		CIBBraveGameManagerStrategy	st ;

		st = new CIBBraveGameManagerStrategy_Title()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;
		
		st = new CIBBraveGameManagerStrategy_PlayerMove()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Menu()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Menu_Item()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Menu_Item_Command()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Kant()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Town()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_HomeStrage()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_King()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Client()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Smith()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Para()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		st = new CIBBraveGameManagerStrategy_Tavern()  ;
		st.init( strategy.Count, this ) ;
		strategy.Add( st ) ;

		// The title strategy starts first, with null parameters and with no OnStrategyFinish call
		// before it.
		index = 0 ;
		
		strategy[index].OnStrategyStart( null, null ) ;

	}
	
	
	/// <summary>
	/// Finishes the current strategy, then starts the one at strategy_index with the two
	/// parameters. strategy_index must be between 0 and Count-1. Passing the current index finishes
	/// and then restarts that same strategy.
	/// </summary>
	public void set_strategy( int strategy_index, object param1, object param2 )
	{
		strategy[index].OnStrategyFinish() ;
		
		index = strategy_index ;
		
		strategy[index].OnStrategyStart( param1, param2 ) ;
		
	}

	
	/// <summary>
	/// Returns the bits of buttonsflag that were clear in prevbuttonsflag, checking bits 0 to 30
	/// only. For example, buttonsflag 6 (binary 110) with prevbuttonsflag 2 (binary 010) gives 4
	/// (binary 100).
	/// </summary>
	int get_buttonsflag_down( int buttonsflag, int prevbuttonsflag )
	{
		int i ; int bit = 1 ;
		int ret = 0 ;
		
		for( i=0; i<31; i++ )
		{
			if( ( buttonsflag & bit ) != 0 && ( prevbuttonsflag & bit ) == 0 )
			{
				ret |= bit ;
			}
			bit *= 2 ;
		}
		
		return ret ;
		
	}

	/// <summary>
	/// Runs one frame. The early return keeps this method idle while the strategy list is still
	/// empty before init_finished.
	/// </summary>
	public void Update( int buttonsflag )
	{
		if( strategy.Count <= index )	{ return ; }

		// The strategy receives both the repeat-filtered flags and the raw mask, and it gets them
		// before the repeat entries are ticked.
		strategy[index].OnKeyDown( (int)keyrepeat.get_validkeyflags( (EInputKeyFlag)buttonsflag ), buttonsflag ) ;
		keyrepeat.OnUpdate() ;

		// The UIs, the map chips, and then the strategy's own Update and UpdateAfter run after
		// input handling, in that fixed order.
		uititle.OnUpdate() ;
		uitown.OnUpdate() ;

		mcmng.OnUpdate() ;

		strategy[index].Update() ;

		strategy[index].UpdateAfter() ;

	}
	
	
}


/// <summary>
/// Unity entry point. Start loads resources and drives the manager's initialisation, and Update
/// feeds the manager one button mask per frame.
/// </summary>
public class CIBBraveGameManager : MonoBehaviour {

	// Unityオブジェクト関係 -----
	
	public GameObject	go_camera ;
	public GameObject	go_minimap ;
	
	// メインループの制御 -----
	
	// ゲームストラテジ
	
	CIBBraveGameManagerStrategyManager sm = new CIBBraveGameManagerStrategyManager() ;
	
	/// <summary>
	/// Joins the lines with a newline after each one, shows the text in the Text component at
	/// Canvas/Title/Log, and writes it to path through UFILE.
	/// </summary>
	void write_log( string path, List<string> log )
	{
		string text = string.Empty ;

		foreach( string l in log )
		{
			text += l ;
			text += "\n" ;
		}

		GameObject go_logtext = GameObject.Find( "Canvas" ).transform.FindChild( "Title" ).transform.FindChild( "Log" ).transform.gameObject ;
		go_logtext.GetComponent<UnityEngine.UI.Text>().text = text;
		
		UFILE.write_text( path, text ) ;
	
	}


	/// <summary>
	/// Loads every sprite under Sprites/imgname and stores the array in IBSPRITE.charimg keyed by
	/// imgname. Dictionary.Add throws if the same name is loaded twice.
	/// </summary>
	void load_charimg( string imgname )
	{
		Sprite[] c = Resources.LoadAll<Sprite>("Sprites/"+imgname);

		IBSPRITE.charimg.Add( imgname, c ) ;
	}

    // ゲーム開始時に一回だけ実行される初期化
	void Start()
	{
		// Each step appends its label and the milliseconds elapsed since the stopwatch started,
		// for example "font:" followed by that count.
		List<string>	log = new List<string>() ;

		Stopwatch sw = new Stopwatch() ;
		sw.Start() ;

		log.Add( "started:" + sw.ElapsedMilliseconds.ToString() ) ;

		IBSPRITE.icon_item = Resources.LoadAll<Sprite>("Sprites/itemicon");
		IBSPRITE.icon_reliability = Resources.LoadAll<Sprite>("Sprites/reliability");

		IBSPRITE.portrait = Resources.LoadAll<Sprite>("Sprites/portrait");

		// The landscape slots are filled by their LS_ index. The array has 15 slots, one for each
		// LS_ constant.
		IBSPRITE.landscape[IBSPRITE.LS_HOMETOWN_DAY] = Resources.Load<Sprite>("Sprites/landscape/hometown_day");
		IBSPRITE.landscape[IBSPRITE.LS_HOMETOWN_EVENING] = Resources.Load<Sprite>("Sprites/landscape/hometown_evening");

		IBSPRITE.landscape[IBSPRITE.LS_TOWN_DAY] = Resources.Load<Sprite>("Sprites/landscape/town_day");
		IBSPRITE.landscape[IBSPRITE.LS_TOWN_EVENING] = Resources.Load<Sprite>("Sprites/landscape/town_evening");

		IBSPRITE.landscape[IBSPRITE.LS_TRIP] = Resources.Load<Sprite>("Sprites/landscape/trip");
		IBSPRITE.landscape[IBSPRITE.LS_HOME] = Resources.Load<Sprite>("Sprites/landscape/home");
		IBSPRITE.landscape[IBSPRITE.LS_KING] = Resources.Load<Sprite>("Sprites/landscape/king");
		IBSPRITE.landscape[IBSPRITE.LS_MINISTER] = Resources.Load<Sprite>("Sprites/landscape/minister");
		IBSPRITE.landscape[IBSPRITE.LS_GENERAL] = Resources.Load<Sprite>("Sprites/landscape/general");
		IBSPRITE.landscape[IBSPRITE.LS_MERCHANT] = Resources.Load<Sprite>("Sprites/landscape/merchant");
		IBSPRITE.landscape[IBSPRITE.LS_BISHOP] = Resources.Load<Sprite>("Sprites/landscape/bishop");
		IBSPRITE.landscape[IBSPRITE.LS_ACADEMICIAN] = Resources.Load<Sprite>("Sprites/landscape/academician");
		IBSPRITE.landscape[IBSPRITE.LS_TAVERN] = Resources.Load<Sprite>("Sprites/landscape/tavern");
		IBSPRITE.landscape[IBSPRITE.LS_WEAPONSHOP] = Resources.Load<Sprite>("Sprites/landscape/weaponshop");
		IBSPRITE.landscape[IBSPRITE.LS_PARA] = Resources.Load<Sprite>("Sprites/landscape/para");

		load_charimg( "player1" ) ;
		load_charimg( "player2" ) ;
		load_charimg( "player3" ) ;

		load_charimg( "character/tomato" ) ;
		load_charimg( "character/zombie" ) ;
		load_charimg( "character/kinoko" ) ;
		load_charimg( "character/tamago" ) ;
		load_charimg( "character/tako" ) ;
		load_charimg( "character/rtomato" ) ;
		load_charimg( "character/pzombie" ) ;
		load_charimg( "character/maguro" ) ;

		load_charimg( "character/geso" ) ;
		load_charimg( "character/shark" ) ;
		load_charimg( "character/dorobo" ) ;
		load_charimg( "character/pmember" ) ;
		load_charimg( "character/ninja" ) ;
		load_charimg( "character/motojime" ) ;
		load_charimg( "character/pleader" ) ;

		load_charimg( "character/hanzo" ) ;
		load_charimg( "character/devil" ) ;

		log.Add( "sprite:" + sw.ElapsedMilliseconds.ToString() ) ;


		IBFONT.PLANE_MEDIUM = Resources.Load<Font>("Font/rounded-x-mplus-2p-medium") ;
		IBFONT.PLANE_BOLD = Resources.Load<Font>("Font/rounded-x-mplus-2p-bold") ;

		log.Add( "font:" + sw.ElapsedMilliseconds.ToString() ) ;

		IBRAND.init() ;
		
		log.Add( "rand:" + sw.ElapsedMilliseconds.ToString() ) ;


		// Resources.Load combined with as TextAsset yields null for a missing asset, and the .text
		// reads below would then throw.
		TextAsset csvtxt_mapchip = Resources.Load("CSV/mapchip") as TextAsset ;
		TextAsset csvtxt_character = Resources.Load("CSV/character") as TextAsset ;
		TextAsset csvtxt_language = Resources.Load("CSV/japanese") as TextAsset ;
		TextAsset csvtxt_items = Resources.Load("CSV/items") as TextAsset ;
		TextAsset csvtxt_objects = Resources.Load("CSV/object") as TextAsset ;
		TextAsset csvtxt_missions = Resources.Load("CSV/mission") as TextAsset ;
		TextAsset csvtxt_dungeonstructure = Resources.Load("CSV/dungeonstructure") as TextAsset ;
		TextAsset csvtxt_dungeon = Resources.Load("CSV/dungeon") as TextAsset ;
		TextAsset csvtxt_partnerability = Resources.Load("CSV/partnerability") as TextAsset ;
		TextAsset csvtxt_resume = Resources.Load("CSV/resume") as TextAsset ;

		log.Add( "text:" + sw.ElapsedMilliseconds.ToString() ) ;

		IBData.resume.init( csvtxt_resume.text ) ;
		
		log.Add( "ibdata:" + sw.ElapsedMilliseconds.ToString() ) ;

		sm.init_ibbrave( csvtxt_mapchip.text, csvtxt_character.text, csvtxt_language.text, csvtxt_items.text, csvtxt_objects.text, csvtxt_missions.text, csvtxt_dungeonstructure.text, csvtxt_dungeon.text, csvtxt_partnerability.text ) ;

		log.Add( "strategy:" + sw.ElapsedMilliseconds.ToString() ) ;

		sm.init_sounds() ;

		log.Add( "sounds:" + sw.ElapsedMilliseconds.ToString() ) ;

		GameObject ganim ;
		GameObject go_mapchip = GameObject.Find( "MapChips" ) ;
		ganim = GameObject.Find( "AnimationManager" ) ;

		// EventSystemを作動させるまでの時間を長くとる。（タイトルのNewGameが一回連続実行される問題を回避する）
		GameObject geventsystem = GameObject.Find( "EventSystem" ) ;
		geventsystem.SetActive( false ) ;

		sm.init_gameobject( go_camera, geventsystem, ganim, go_minimap, go_mapchip ) ;

		log.Add( "gameobj:" + sw.ElapsedMilliseconds.ToString() ) ;

		// Building the strategy list last is what starts the title strategy; until then, sm.Update
		// returns immediately.
		sm.init_finished() ;

		log.Add( "finished:" + sw.ElapsedMilliseconds.ToString() ) ;

	}

	/// <summary>
	/// Builds a bitmask of the buttons held this frame by OR-ing in one EInputKeyFlag bit per named
	/// KeyInput button. Several bits can be set at once, and a frame with no buttons held gives 0.
	/// </summary>
	int get_buttonsflag()
	{
		int ret = 0 ;
		
		if( KeyInput.get_button( "UP" ) )
		{
			ret |= (int)EInputKeyFlag.UP  ;
		}
		if( KeyInput.get_button( "DOWN" ) )
		{
			ret |= (int)EInputKeyFlag.DOWN ;
		}
		if( KeyInput.get_button( "LEFT" ) )
		{
			ret |= (int)EInputKeyFlag.LEFT ;
		}
		if( KeyInput.get_button( "RIGHT" ) )
		{
			ret |= (int)EInputKeyFlag.RIGHT ;
		}
		if( KeyInput.get_button( "OK" ) )
		{
			ret |= (int)EInputKeyFlag.OK ;
		}
		if( KeyInput.get_button( "CANCEL" ) )
		{
			ret |= (int)EInputKeyFlag.CANCEL  ;
		}
		if( KeyInput.get_button( "NOMOVE" ) )
		{
			ret |= (int)EInputKeyFlag.NOMOVE ;
		}
		if( KeyInput.get_button( "MISC" ) )
		{
			ret |= (int)EInputKeyFlag.MISC ;
		}
		if( KeyInput.get_button( "OBLIQUE" ) )
		{
			ret |= (int)EInputKeyFlag.OBLIQUE ;
		}
		
		return ret ;
		
	}
	
	// 毎フレーム実行
	void Update()
	{
		sm.Update( get_buttonsflag() ) ;
		
		// The frame counter wraps to 0 at int.MaxValue instead of overflowing to a negative value.
		if( IB.flamecount == int.MaxValue )
		{
			IB.flamecount = 0 ;
		}
		else
		{
			IB.flamecount++ ;
		}
	}
	
	
}
