/// <summary>
/// Home: the character info, the player's page first, paged with LEFT/RIGHT.
/// </summary>
internal class CIBBraveGameManagerStrategy_HomeStrage : CIBBraveGameManagerStrategy
{
	public override void OnStrategyStart( object param1, object param2 )
	{
		sm.uitown.charinfo.show( sm.ibbrave.rellv, sm.ibbrave.resume.id, IBCONST.additional_hp( sm.ibbrave.rellv ), 0, 0 ) ;
	}

	public override void OnStrategyFinish()
	{
		sm.uitown.charinfo.hide() ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.LEFT ) != 0 )
		{
			sm.uitown.charinfo.show_prev() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.RIGHT ) != 0 )
		{
			sm.uitown.charinfo.show_next() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( TOWN, null, null ) ;
		}
	}
}
