/// <summary>
/// An item chosen (param1 its index in items): OK equips it, or takes it off when it is
/// equipped.
/// </summary>
internal class CIBBraveGameManagerStrategy_Menu_Item_Command : CIBBraveGameManagerStrategy
{
	int item ;

	public override void OnStrategyStart( object param1, object param2 )
	{
		item = (int)param1 ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			int id = sm.ibbrave.items[item] ;
			string name = IBData.item.item( (EIBItemID)id ).item_name() ;
			if( sm.ibbrave.equiped == id )
			{
				sm.ibbrave.equiped = -1 ;
				sm.animmng.message.text = IBTEXT.player_unequipitem( name ) ;
			}
			else
			{
				sm.ibbrave.equiped = id ;
				sm.animmng.message.text = IBTEXT.player_equipitem( name ) ;
			}
			sm.se.play( IBSE.EQUIP ) ;
			sm.set_strategy( PLAYERMOVE, null, null ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( MENU_ITEM, item, null ) ;
		}
	}
}
