/// <summary>
/// The king: his portrait, name and the reliance shown.
/// </summary>
internal class CIBBraveGameManagerStrategy_King : CIBBraveGameManagerStrategy
{
	/// <summary>
	/// Opens the king's panel and plays his music; OnStrategyFinish hides the panel again.
	/// </summary>
	public override void OnStrategyStart( object param1, object param2 )
	{
		// The name comes from the "king_name" dictionary key; the reliance level and points come
		// from ibbrave.
		sm.uitown.clientinfo.showstate( IBSPRITE.portrait_king(), csvdictionary.CCSVDictionary.value( "king_name" ), sm.ibbrave.rellv, sm.ibbrave.relpt ) ;
		sm.uitown.clientinfo.set_visible( true ) ;
		sm.bgm.play( IBBGM.KING ) ;
	}

	public override void OnStrategyFinish()
	{
		sm.uitown.clientinfo.set_visible( false ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			// CANCEL is the only key handled here; every other key is ignored.
			sm.set_strategy( TOWN, null, null ) ;
		}
	}
}
