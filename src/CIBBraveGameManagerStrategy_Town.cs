/*
 * Lets the player pick one of fourteen town destinations and switches to its strategy. targets,
 * params1 and landscapes are parallel arrays indexed by sel: the strategy to start, the param1 it
 * receives (a client for CLIENT, a dungeon for PLAYERMOVE) and the landscape shown, with name
 * giving the caption. OnStrategyStart refreshes cash, date and status from ibbrave, and the town
 * keeps sel from the last visit.
 */
using UnityEngine;

/// <summary>
/// The town: choose a destination with LEFT/RIGHT and go there with OK.
/// </summary>
internal class CIBBraveGameManagerStrategy_Town : CIBBraveGameManagerStrategy
{
	// Home, King, the five clients, Smith, Para, Tavern and the four dungeons
	static int[] targets = { HOMESTRAGE, KING, CLIENT, CLIENT, CLIENT, CLIENT, CLIENT, SMITH, PARA, TAVERN, PLAYERMOVE, PLAYERMOVE, PLAYERMOVE, PLAYERMOVE } ;
	/// <summary>
	/// This array must keep the length and order of targets and landscapes; entries 2 to 6 are
	/// IBCLIENT values that name casts back.
	/// </summary>
	static object[] params1 = { null, null, IBCLIENT.MINISTER, IBCLIENT.GENERAL, IBCLIENT.MERCHANT, IBCLIENT.BISHOP, IBCLIENT.ACADEMICIAN, null, null, null, IBDungeon.MINE, IBDungeon.FOREST, IBDungeon.CLOCKTOWER, IBDungeon.ALPINE } ;
	static int[] landscapes = { IBSPRITE.LS_HOME, IBSPRITE.LS_KING, IBSPRITE.LS_MINISTER, IBSPRITE.LS_GENERAL, IBSPRITE.LS_MERCHANT, IBSPRITE.LS_BISHOP, IBSPRITE.LS_ACADEMICIAN, IBSPRITE.LS_WEAPONSHOP, IBSPRITE.LS_PARA, IBSPRITE.LS_TAVERN, IBSPRITE.LS_TRIP, IBSPRITE.LS_TRIP, IBSPRITE.LS_TRIP, IBSPRITE.LS_TRIP } ;

	/// <summary>
	/// sel is not reset in OnStrategyStart, so coming back shows the last chosen destination.
	/// </summary>
	int sel ;

	string name( int index )
	{
		// Indices 2 to 6 have no case here; they are the clients and are named below from params1.
		switch( index )
		{
		case 0: return csvdictionary.CCSVDictionary.value( "town_home" ) ;
		case 1: return csvdictionary.CCSVDictionary.value( "town_king" ) ;
		case 7: return IBTEXT.subcontractor_shortname( IBPARTNER.smith ) ;
		case 8: return IBTEXT.subcontractor_shortname( IBPARTNER.para ) ;
		case 9: return csvdictionary.CCSVDictionary.value( "town_tavern" ) ;
		case 10: return IBTEXT.DUNGEON_MINE ;
		case 11: return IBTEXT.DUNGEON_FOREST ;
		case 12: return IBTEXT.DUNGEON_CTOWER ;
		case 13: return IBTEXT.DUNGEON_ALPINE ;
		}
		// For index 2 this gives client_name(IBCLIENT.MINISTER).
		return IBTEXT.client_name( (IBCLIENT)params1[index] ) ;
	}

	public override void OnStrategyStart( object param1, object param2 )
	{
		CIBUserInterface_Town ui = sm.uitown ;
		ui.gameObject.SetActive( true ) ;
		ui.infoframe.set_cash( sm.ibbrave.cash ) ;
		ui.infoframe.set_date( sm.ibbrave.week, sm.ibbrave.day ) ;
		ui.infoframe.set_status( sm.ibbrave.hp(), sm.ibbrave.ap(), sm.ibbrave.dp() ) ;
		ui.infoframe.set_visible( true ) ;
		ui.stakeholder.set_info( IBSPRITE.landscape[landscapes[sel]], name( sel ) ) ;
		ui.stakeholder.set_visible( true ) ;
		ui.message.color = IBCOLOR.MISSIONLIST_PLANE ;
		ui.message.text = IBTEXT.ui_town_dialog_today_is( sm.ibbrave.week, sm.ibbrave.day ) ;
		sm.bgm.play( IBBGM.TOWNDAY ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)( EInputKeyFlag.LEFT | EInputKeyFlag.RIGHT ) ) != 0 )
		{
			// LEFT adds Length - 1 = 13, so 0 wraps to 13; RIGHT from 13 gives 14 % 14 = 0.
			sel = ( sel + ( ( ( keyflag & (int)EInputKeyFlag.LEFT ) != 0 ) ? targets.Length - 1 : 1 ) ) % targets.Length ;
			sm.uitown.stakeholder.set_info( IBSPRITE.landscape[landscapes[sel]], name( sel ) ) ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			sm.se.play( IBSE.OK ) ;
			// For example, sel 11 starts PLAYERMOVE with IBDungeon.FOREST, which enters that
			// dungeon.
			sm.set_strategy( targets[sel], params1[sel], null ) ;
		}
	}
}
