/// <summary>
/// The exit: OK goes down to the next floor, CANCEL or the last floor goes home to the next day.
/// </summary>
internal class CIBBraveGameManagerStrategy_Kant : CIBBraveGameManagerStrategy
{
	public override void OnStrategyStart( object param1, object param2 )
	{
		sm.se.play( IBSE.GATE ) ;
		sm.animmng.message.text = sm.ibbrave.floor + 1 < sm.ibbrave.floors.Count ? IBTEXT.floorlocation( sm.ibbrave.dungeon, sm.ibbrave.floor + 1 ) : string.Empty ;
	}

	void go_home()
	{
		sm.ibbrave.next_day() ;
		sm.animmng.show( false ) ;
		sm.set_strategy( TOWN, null, null ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			if( !sm.ibbrave.next_floor() )
			{
				go_home() ;
				return ;
			}
			sm.animmng.refresh( string.Empty ) ;
			sm.set_strategy( PLAYERMOVE, null, null ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			go_home() ;
		}
	}
}
