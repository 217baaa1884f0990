/// <summary>
/// Walking a floor: param1 a dungeon id enters it, null comes back from a menu. Arrows step,
/// the exit leads to Kant, CANCEL opens the menu.
/// </summary>
internal class CIBBraveGameManagerStrategy_PlayerMove : CIBBraveGameManagerStrategy
{
	static EInputKeyFlag[] arrows = { EInputKeyFlag.DOWN, EInputKeyFlag.UP, EInputKeyFlag.RIGHT, EInputKeyFlag.LEFT } ;

	public override void OnStrategyStart( object param1, object param2 )
	{
		if( param1 != null )
		{
			if( !sm.ibbrave.enter_dungeon( (int)param1 ) )
			{
				sm.se.play( IBSE.ERROR ) ;
				sm.set_strategy( TOWN, null, null ) ;
				return ;
			}
			sm.uitown.gameObject.SetActive( false ) ;
			sm.animmng.show( true ) ;
			sm.animmng.refresh( string.Empty ) ;
		}
		sm.bgm.play( IBBGM.get_dungeonbgm( sm.ibbrave.dungeon, sm.ibbrave.floor ) ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( sm.animmng.is_moving() )
		{
			return ;
		}
		if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.set_strategy( MENU, null, null ) ;
			return ;
		}
		// dir 0 down, 1 up, 2 right, 3 left
		for( int dir = 0 ; dir < arrows.Length ; dir++ )
		{
			if( ( keyflag & (int)arrows[dir] ) != 0 )
			{
				sm.animmng.refresh( sm.ibbrave.move_player( dir ) ) ;
				return ;
			}
		}
	}

	public override void Update()
	{
		if( !sm.animmng.is_moving() && sm.ibbrave.is_on_exit() )
		{
			sm.set_strategy( KANT, null, null ) ;
		}
	}
}
