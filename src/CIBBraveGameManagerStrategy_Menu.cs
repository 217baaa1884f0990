/// <summary>
/// The dungeon menu: MISC shows or hides the minimap, OK the items, CANCEL back to the walk.
/// </summary>
internal class CIBBraveGameManagerStrategy_Menu : CIBBraveGameManagerStrategy
{
	public override void OnStrategyStart( object param1, object param2 )
	{
		sm.se.play( IBSE.MENU ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.MISC ) != 0 )
		{
			sm.minimap.set_visible( !sm.minimap.is_visible() ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			sm.se.play( IBSE.OK ) ;
			sm.set_strategy( MENU_ITEM, null, null ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( PLAYERMOVE, null, null ) ;
		}
	}
}
