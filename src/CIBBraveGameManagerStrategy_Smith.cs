/*
 * Builds a list of items on sale, lets the player pick an item and a count, and books an order
 * through ibbrave. OnStrategyStart fills forsale and resets sel, count and ordered, and refresh
 * redraws the dialog from sel and count after each change. Once an order succeeds, ordered is set,
 * the next OK or CANCEL returns to the town and every other key is ignored. The four virtual hooks
 * pick the sale rule, partner, music and confirmation text, which Para overrides to sell shields.
 */
using System.Collections.Generic;

/// <summary>
/// The smith: orders of the weapons for sale at the reliance level. MISC the next item, UP/DOWN
/// the count, LEFT/RIGHT yes or no, OK on yes pays and books the order.
/// </summary>
internal class CIBBraveGameManagerStrategy_Smith : CIBBraveGameManagerStrategy
{
	/// <summary>
	/// Item ids offered on this visit, in ascending id order; sel indexes into it.
	/// </summary>
	List<int> forsale = new List<int>() ;
	int sel ;
	int count ;
	bool ordered ;

	protected virtual bool is_forsale( int itemid, int lv ) { return IBCONST.weapon_forsale( itemid, lv ) ; }
	protected virtual IBPARTNER partner() { return IBPARTNER.smith ; }
	protected virtual int bgm() { return IBBGM.SMITH ; }
	protected virtual string ordered_text( string itemname, int week, int day ) { return IBTEXT.subcontractor_blacksmith_ordered( itemname, week, day ) ; }

	CIBItemData item() { return IBData.item.item( (EIBItemID)forsale[sel] ) ; }

	void refresh()
	{
		// due is a day count from week 0 day 0: the days left are due - today(), and week and day
		// are due / 7 and due % 7, so due 23 shows week 3, day 2.
		int due = sm.ibbrave.order_due( count ) ;
		sm.uitown.orderdialog.set_itemname( item().item_name() ) ;
		sm.uitown.orderdialog.set_iteminfo( count, item().item_price() * count, due - sm.ibbrave.today(), due / 7, due % 7 ) ;
	}

	public override void OnStrategyStart( object param1, object param2 )
	{
		forsale.Clear() ;
		// item ids run over the item icon sheet
		for( int id = 0 ; id < IBSPRITE.icon_item.Length ; id++ )
		{
			// An id is listed only when the item table knows it and the subclass hook accepts it
			// at the current reliance level.
			if( IBData.item.item( (EIBItemID)id ) != null && is_forsale( id, sm.ibbrave.rellv ) )
			{
				forsale.Add( id ) ;
			}
		}
		sel = 0 ;
		count = IBCONST.ORDERCOUNT_MIN ;
		ordered = false ;
		sm.uitown.stakeholder.set_info( IBSPRITE.partner_portrait( partner() ), IBTEXT.subcontractor_shortname( partner() ) ) ;
		sm.uitown.orderdialog.set_message( string.Empty ) ;
		sm.uitown.orderdialog.set_selected( true ) ;
		sm.uitown.orderdialog.set_visible( true ) ;
		refresh() ;
		sm.bgm.play( bgm() ) ;
	}

	public override void OnStrategyFinish()
	{
		sm.uitown.orderdialog.set_visible( false ) ;
	}

	public override void OnKeyDown( int keyflag, int buttonsflag )
	{
		CUIIBOrderDialog dlg = sm.uitown.orderdialog ;
		// After a successful order, OK acts like CANCEL and leaves for the town.
		if( ( keyflag & (int)EInputKeyFlag.CANCEL ) != 0 || ( ordered && ( keyflag & (int)EInputKeyFlag.OK ) != 0 ) )
		{
			sm.se.play( IBSE.CANCEL ) ;
			sm.set_strategy( TOWN, null, null ) ;
		}
		else if( ordered )
		{
			return ;
		}
		else if( ( keyflag & (int)( EInputKeyFlag.UP | EInputKeyFlag.DOWN ) ) != 0 )
		{
			// UP adds one and DOWN takes one away, clamped by IBFUNC.limit to
			// ORDERCOUNT_MIN..ORDERCOUNT_MAX; when both are pressed, UP wins.
			count = IBFUNC.limit<int>( count + ( ( ( keyflag & (int)EInputKeyFlag.UP ) != 0 ) ? 1 : -1 ), IBCONST.ORDERCOUNT_MIN, IBCONST.ORDERCOUNT_MAX ) ;
			refresh() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)( EInputKeyFlag.LEFT | EInputKeyFlag.RIGHT ) ) != 0 )
		{
			dlg.set_selected_switch() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.MISC ) != 0 )
		{
			// MISC wraps from the last listed item back to the first.
			sel = ( sel + 1 ) % forsale.Count ;
			refresh() ;
			sm.se.play( IBSE.CURSOR ) ;
		}
		else if( ( keyflag & (int)EInputKeyFlag.OK ) != 0 )
		{
			// OK on the no choice leaves; on yes the order is tried with the total price
			// item_price * count, and a refused order only plays the error sound, leaving the
			// dialog open to try again.
			if( !dlg.selected_is_ok() )
			{
				sm.se.play( IBSE.CANCEL ) ;
				sm.set_strategy( TOWN, null, null ) ;
			}
			else if( sm.ibbrave.order( forsale[sel], count, item().item_price() * count ) )
			{
				// The due day is computed again for the confirmation text, and the cash display is
				// refreshed from ibbrave after payment.
				int due = sm.ibbrave.order_due( count ) ;
				dlg.set_message( ordered_text( item().item_name(), due / 7, due % 7 ) ) ;
				sm.uitown.infoframe.set_cash( sm.ibbrave.cash ) ;
				ordered = true ;
				sm.se.play( IBSE.BOUGHT ) ;
			}
			else
			{
				sm.se.play( IBSE.ERROR ) ;
			}
		}
	}
}
