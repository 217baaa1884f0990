/// <summary>
/// The items, one a page: the PageFrame pages, the Message names it; OK chooses it (param1 the
/// index to show first).
/// </summary>
internal class CIBBraveGameManagerStrategy_Menu_Item : CIBBraveGameManagerStrategy
{
	void show_item()
	{
		CUIIBPageFrame pf = sm.animmng.pageframe ;
		// Pages are 1-based, so page 1 names items[0]; a page index of 0, which OnStrategyStart
		// passes when items is empty, clears the message.
		sm.animmng.message.text = ( pf.page_index() > 0 ) ? IBData.item.item( (EIBItemID)sm.ibbrave.items[pf.page_index() - 1] ).item_name() : string.Empty ;
	}

	public override void OnStrategyStart( object param1, object param2 )
	{
		int count = sm.ibbrave.items.Count ;
		// With param1, an item index handed back by the command strategy's CANCEL, the start page
		// is that index + 1, so index 2 reopens page 3; otherwise it is page 1, or 0 when there
		// are no items.
		sm.animmng.pageframe.init( count, ( param1 != null ) ? (int)param1 + 1 : System.Math.Min( count, 1 ) ) ;
		sm.animmng.pageframe.set_visible( true ) ;
		show_item() ;
	}

	public override void OnStrategyFinish()
	{
		sm.animmng.pageframe.set_visible( false ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		// Paging and OK need at least one item, while CANCEL also works on an empty list.
		if( ( keyflag & (int)( EInputKeyFlag.LEFT | EInputKeyFlag.UP ) ) != 0 && sm.ibbrave.items.Count > 0 )
		{
			sm.animmng.pageframe.set_page_prev() ;
			show_item() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)( EInputKeyFlag.RIGHT | EInputKeyFlag.DOWN ) ) != 0 && sm.ibbrave.items.Count > 0 )
		{
			sm.animmng.pageframe.set_page_next() ;
			show_item() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 && sm.ibbrave.items.Count > 0 )
		{
			sm.se.play( IBSE.OK ) ;
			// page_index() - 1 turns the 1-based page back into the items index that the command
			// strategy reads as param1.
			sm.set_strategy( MENU_ITEM_COMMAND, sm.animmng.pageframe.page_index() - 1, null ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( MENU, null, null ) ;
		}
	}
}
