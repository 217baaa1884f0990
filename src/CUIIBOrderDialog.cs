/*
 * A confirmation dialog for an order that shows a message, item name, count, price, days, two
 * caret markers and an optional material text, with OK and Cancel buttons and a frame marking the
 * choice. init looks up the children by the configurable names, puts the frame on OK and hides the
 * dialog at once. Children are activated only in the up-down box's visible callback and are
 * deactivated immediately by set_visible(false). Both callbacks are forwarded to an optional
 * listener with this dialog as the sender.
 */
using UnityEngine;

public class CUIIBOrderDialog : MonoBehaviour,IUIUpDownBox_Notify
{
	IUIUpDownBox_Notify udntfy = null;
	
	public string message_goname = "Text";
	public string itemname_goname = "Item";
	public string price_goname = "Price";
	public string days_goname = "Days";
	public string count_goname = "Count";
	public string okbutton_goname = "OK";
	public string cancelbutton_goname = "Cancel";
	public string selected_goname = "SelectedFrame";
	public string caretup_goname = "CrtUp";
	public string caretdown_goname = "CrtDown";
	/// <summary>
	/// An empty name means the dialog has no material text, so gomate stays null and set_material
	/// does nothing.
	/// </summary>
	public string material_goname = string.Empty;
	
	GameObject gotxt,gosel,gook,gocancel,goprice,goitem,gocount,godays,goup,godown,gomate;
	UnityEngine.UI.Text txtmsg;
	/// <summary>
	/// icount is the count last given to set_iteminfo and returned by count(); selok is true while
	/// OK is selected.
	/// </summary>
	int icount;
	bool selok;
	
	CUIUpDownBox updown = new CUIUpDownBox();
	
	void Start ()
	{

	}

	void Update ()
	{

	}
	
	public void init(string message,IUIUpDownBox_Notify updown_notify=null)
	{
		gotxt = transform.FindChild(message_goname).gameObject;
		gosel = transform.FindChild(selected_goname).gameObject;
		gook = transform.FindChild(okbutton_goname).gameObject;
		gocancel = transform.FindChild(cancelbutton_goname).gameObject;
		goitem = transform.FindChild(itemname_goname).gameObject;
		goprice = transform.FindChild(price_goname).gameObject;
		gocount = transform.FindChild(count_goname).gameObject;
		godays = transform.FindChild(days_goname).gameObject;
		goup = transform.FindChild(caretup_goname).gameObject;
		godown = transform.FindChild(caretdown_goname).gameObject;
		gomate = (material_goname != string.Empty) ? transform.FindChild(material_goname).gameObject : null;
		
		txtmsg = gotxt.GetComponent<UnityEngine.UI.Text> ();
		txtmsg.text = message;

		updown.init(gameObject,0.25f,this,null);
		udntfy = updown_notify;
		
		set_selected(true);
		set_visible(false,true);
		
	}
	
	public void set_itemname(string itemname)
	{
		goitem.GetComponent<UnityEngine.UI.Text> ().text = itemname;
	}
	
	/// <summary>
	/// Only the count is stored. The price gets a "G" suffix, so 1200 shows as "1200G", and days,
	/// week and day go to the IBTEXT formatter.
	/// </summary>
	public void set_iteminfo(int count,int price,int days,int week,int day)
	{
		icount = count;
		gocount.GetComponent<UnityEngine.UI.Text> ().text = count.ToString ();
		goprice.GetComponent<UnityEngine.UI.Text> ().text = price.ToString () + "G";
		godays.GetComponent<UnityEngine.UI.Text> ().text = IBTEXT.blacksmith_orderdlg_days(days,week,day);
	}
	
	public void set_message(string message)
	{
		txtmsg.text = message;
	}
	
	public void set_material(string text)
	{
		if( gomate == null ){
			return;
		}
		gomate.GetComponent<UnityEngine.UI.Text>().text = text;
	}
	
	public int count()
	{
		return icount;
	}
	
	public void set_selected(bool is_ok)
	{
		if (is_ok) {
			// The two-argument Vector3 copies the button's x and y and sets z to 0.
			gosel.transform.position = new Vector3( gook.transform.position.x,gook.transform.position.y );
		}else{
			gosel.transform.position = new Vector3(gocancel.transform.position.x,gocancel.transform.position.y);
		}
		selok = is_ok;
	}

	public void set_selected_switch ()
	{
		set_selected(!selok);
	}

	public bool selected_is_ok()
	{
		return selok;
	}
	
	public void OnUpdate()
	{
		updown.OnUpdate();
	}
	
	public EVisibleState visible_state()
	{
		return updown.visible_state();
	}
	
	public void set_visible(bool flag, bool no_anim=false)
	{
		updown.set_visible(flag,no_anim);
		// Hiding deactivates the children at once, while showing them waits for
		// CUIUpDownBox_OnVisible.
		if (!flag) {
			gotxt.SetActive(false);
			gosel.SetActive(false);
			gook.SetActive(false);
			gocancel.SetActive(false);
			goitem.SetActive(false);
			goprice.SetActive(false);
			gocount.SetActive(false);
			godays.SetActive(false);
			goup.SetActive(false);
			godown.SetActive(false);
			if (gomate != null) {
				gomate.SetActive(false);
			}
		}
	}

	public void CUIUpDownBox_OnVisible(bool no_anim,object from)
	{
		gotxt.SetActive(true);
		gosel.SetActive(true);
		gook.SetActive(true);
		gocancel.SetActive(true);
		goitem.SetActive(true);
		goprice.SetActive(true);
		gocount.SetActive(true);
		godays.SetActive(true);
		goup.SetActive(true);
		godown.SetActive(true);
		if (gomate != null) {
			gomate.SetActive(true);
		}
		if( udntfy != null ){
			udntfy.CUIUpDownBox_OnVisible(no_anim,this);
		}
	}
	
	public void CUIUpDownBox_OnHide(bool no_anim,object from)
	{
		if( udntfy != null ){
			udntfy.CUIUpDownBox_OnHide(no_anim,this);
		}
	}
}
