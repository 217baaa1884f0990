/// <summary>
/// The tavern: the three partners and their greetings, cycled with LEFT/RIGHT.
/// </summary>
internal class CIBBraveGameManagerStrategy_Tavern : CIBBraveGameManagerStrategy
{
	/// <summary>
	/// LEFT/RIGHT cycle through the partners in this order; sel indexes the array and is reset to 0
	/// on each visit.
	/// </summary>
	static IBPARTNER[] partners = { IBPARTNER.rookie, IBPARTNER.swiftrunner, IBPARTNER.ex_sergeant } ;

	int sel ;

	void show()
	{
		sm.uitown.stakeholder.set_info( IBSPRITE.partner_portrait( partners[sel] ), IBTEXT.subcontractor_shortname( partners[sel] ) ) ;
		sm.uitown.message.text = IBTEXT.subcontractor_intavern_greeting( partners[sel] ) ;
	}

	public override void OnStrategyStart( object param1, object param2 )
	{
		sel = 0 ;
		show() ;
		sm.bgm.play( IBBGM.TAVERN ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)( EInputKeyFlag.LEFT | EInputKeyFlag.RIGHT ) ) != 0 )
		{
			// Adding Length - 1 steps back without going negative: with three partners, LEFT from
			// 0 gives (0 + 2) % 3 = 2, and RIGHT from 2 gives 3 % 3 = 0.
			sel = ( sel + ( ( ( keyflag & (int)EInputKeyFlag.LEFT ) != 0 ) ? partners.Length - 1 : 1 ) ) % partners.Length ;
			show() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( TOWN, null, null ) ;
		}
	}
}
