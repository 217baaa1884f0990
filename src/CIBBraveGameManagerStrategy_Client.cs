/// <summary>
/// A client (param1 an IBCLIENT): shows the request for the reliance level; OK delivers it when
/// the items suffice.
/// </summary>
internal class CIBBraveGameManagerStrategy_Client : CIBBraveGameManagerStrategy
{
	IBCLIENT client ;

	void show_client()
	{
		sm.uitown.clientinfo.showstate( IBSPRITE.client_portrait( client ), IBTEXT.client_name( client ), sm.ibbrave.rellv, sm.ibbrave.relpt ) ;
	}

	string itemname( int row )
	{
		return IBData.item.item( (EIBItemID)sm.ibbrave.mission_item( row ) ).item_name() ;
	}

	// the request, coloured by whether the items suffice
	void show_request()
	{
		int row = sm.ibbrave.mission( client ) ;
		sm.uitown.message.text = IBTEXT.ui_client_dialog_recieve_order( itemname( row ), sm.ibbrave.mission_count( row ) ) ;
		sm.uitown.message.color = sm.ibbrave.is_mission_enough( row ) ? IBCOLOR.MISSIONLIST_ENOUGH : IBCOLOR.MISSIONLIST_NOT_ENOUGH ;
	}

	public override void OnStrategyStart( object param1, object param2 )
	{
		int[] bgms = { IBBGM.MINISTER, IBBGM.GENERAL, IBBGM.MERCHANT, IBBGM.BISHOP, IBBGM.ACADEMICIAN } ;
		client = (IBCLIENT)param1 ;
		show_client() ;
		sm.uitown.clientinfo.set_visible( true ) ;
		show_request() ;
		sm.bgm.play( bgms[(int)client] ) ;
	}

	public override void OnStrategyFinish()
	{
		sm.uitown.clientinfo.set_visible( false ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			int row = sm.ibbrave.mission( client ) ;
				if( sm.ibbrave.deliver( row ) )
			{
				sm.uitown.message.text = IBTEXT.ui_client_dialog_recieved( itemname( row ), sm.ibbrave.mission_count( row ) ) + "\n" + IBTEXT.client_thanks( client ) ;
				sm.uitown.message.color = IBCOLOR.MISSIONLIST_PLANE ;
				sm.uitown.infoframe.set_cash( sm.ibbrave.cash ) ;
				show_client() ;
				sm.se.play( IBSE.OK ) ;
			}
			else
			{
				show_request() ;
				sm.uitown.message.text += "\n" + IBTEXT.client_please( client ) ;
				sm.se.play( IBSE.ERROR ) ;
			}
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( TOWN, null, null ) ;
		}
	}
}
