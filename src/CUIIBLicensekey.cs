/*
 * A license-key entry panel with five input fields of five characters each, an explanation text,
 * and confirm and paste commands with a frame marking which one is selected. init must be called
 * first with the key checker, and the four-argument set_explaintext supplies the messages. Filling
 * a field moves focus to the next one. Filling the last field, or passing text to set_licensekey,
 * joins the fields with hyphens and lets CLicenseKey verify them, which decides the message shown.
 * Visibility runs through an up-down box whose callbacks are passed on to an optional listener.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CUIIBLicensekey : MonoBehaviour,IUIUpDownBox_Notify,IUIInputField_Notify
{
	/// <summary>
	/// Names of the child objects that init looks up.
	/// </summary>
	public string key1text = "key1text";
	public string key2text = "key2text";
	public string key3text = "key3text";
	public string key4text = "key4text";
	public string key5text = "key5text";
	public string Command = "Command";
	public string Paste = "CommandPaste";
	public string SelectedFrame = "SelectedFrame";
	public string ExplainText = "ExplainText";
	
	/// <summary>
	/// Optional listener; it receives the up-down callbacks with this panel as the sender.
	/// </summary>
	IUIUpDownBox_Notify ntfy = null;
	CLicenseKey lk;
	
	/// <summary>
	/// Messages for incomplete input, a verified key and a failed check; they stay null until the
	/// four-argument set_explaintext runs.
	/// </summary>
	string txt_explain;
	string txt_thankyou;
	string txt_confirm;

	CUIInputField key1,key2,key3,key4,key5;
	UnityEngine.UI.Text exp;
	GameObject cmd,cmdpaste;
	GameObject selected;
	/// <summary>
	/// 0 selects the confirm command and 1 the paste command.
	/// </summary>
	int sel = 0;
	
	CUIUpDownBox updown = new CUIUpDownBox();
	List<GameObject> children = new List<GameObject>();

	void Start ()
	{
	}

	void Update ()
	{
		updown.OnUpdate();
	}

	void show_children(bool visible)
	{
		foreach( var i in children ){
			i.SetActive(visible);
		}
		// On showing, the message is re-evaluated and focus starts at the first field.
		if (visible) {
			refresh_explaintext();
			key1.set_focus();
		}
	}

	bool is_input_completed(CUIInputField key)
	{
		// A field counts as complete only at exactly five characters.
		return key.get_text().Length == 5;
	}

	/// <summary>
	/// Incomplete input shows the explanation; complete input is joined by get_licensekey and
	/// checked by lk.verify.
	/// </summary>
	public void refresh_explaintext()
	{
		if (!is_input_completed ()) {
			set_explaintext(txt_explain);
			return;
		}
		if (lk.verify (get_licensekey ())) {
			set_explaintext (txt_thankyou);
		} else {
			set_explaintext (txt_confirm);
		}
	}

	public void init(CLicenseKey licensekey,IUIUpDownBox_Notify notify=null)
	{
		GameObject obj;
		obj = transform.FindChild (key1text).gameObject;
		children.Add (obj);
		key1 = obj.GetComponent<CUIInputField> ();
		key1.init(this);
		obj = transform.FindChild (key2text).gameObject;
		children.Add (obj);
		key2 = obj.GetComponent<CUIInputField> ();
		key2.init(this);
		obj = transform.FindChild (key3text).gameObject;
		children.Add (obj);
		key3 = obj.GetComponent<CUIInputField> ();
		key3.init(this);
		obj = transform.FindChild (key4text).gameObject;
		children.Add (obj);
		key4 = obj.GetComponent<CUIInputField> ();
		key4.init(this);
		obj = transform.FindChild (key5text).gameObject;
		children.Add (obj);
		key5 = obj.GetComponent<CUIInputField> ();
		key5.init(this);
		obj = transform.FindChild(ExplainText).gameObject;
		children.Add (obj);
		exp = obj.GetComponent<UnityEngine.UI.Text> ();
		cmd = transform.FindChild(Command).gameObject;
		children.Add (cmd);
		cmdpaste = transform.FindChild(Paste).gameObject;
		children.Add (cmdpaste);
		selected = transform.FindChild(SelectedFrame).gameObject;
		children.Add (selected);
		
		updown.init(gameObject,0.25f,this,null);
		lk = licensekey;
		ntfy = notify;
		switch_selected(0);
		// The panel starts hidden without animation; the children appear only through the visible
		// callback.
		set_visible(false,true);
	}

	public void set_explaintext(string explain,string thankyou,string confirm,string paste)
	{
		txt_explain = explain;
		txt_thankyou = thankyou;
		txt_confirm = confirm;
		// Only the paste button's label is written immediately; the other three strings are used
		// by refresh_explaintext.
		cmdpaste.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>().text = paste;
	}

	public void set_visible(bool flag,bool no_anim=false)
	{
		updown.set_visible(flag,no_anim);
		if( !flag ){
			show_children(false);
		}
	}

	public bool is_input_completed()
	{
		return
		   is_input_completed (key1)
		&& is_input_completed (key2)
		&& is_input_completed (key3)
		&& is_input_completed (key4)
		&& is_input_completed (key5);
	}

	/// <summary>
	/// When complete, the result is five groups of five characters and four hyphens, 29 characters
	/// in all.
	/// </summary>
	public string get_licensekey()
	{
		return
			key1.get_text() + '-' +
			key2.get_text() + '-' +
			key3.get_text() + '-' +
			key4.get_text() + '-' +
			key5.get_text();
	}
	
	public void set_explaintext(string text)
	{
		exp.text = text;
	}

	public void set_licensekey(string key)
	{
		// Strips surrounding whitespace and every line break so that pasted text split over lines
		// still matches. Text rejected by is_correct_format leaves all fields unchanged.
		key = key.Trim ().Replace ("\r", string.Empty).Replace ("\n", string.Empty);
		if (!lk.is_correct_format (key)) {
			return;
		}
		List<string> keys = lk.split (key);
		key1.set_text (keys [0]);
		key2.set_text (keys [1]);
		key3.set_text (keys [2]);
		key4.set_text (keys [3]);
		key5.set_text (keys [4]);
		refresh_explaintext();
	}
	
	/// <summary>
	/// Only -1 toggles sel between 0 and 1; any other value keeps sel and just moves the frame to
	/// match it, so init's call with 0 shows the confirm command only because sel starts at 0.
	/// </summary>
	public void switch_selected(int selectedbutton=-1)
	{
		if( selectedbutton == -1 ){
			sel = (sel + 1)%2;
		}
		if( sel == 0 ){
			selected.transform.position = new Vector3( cmd.transform.position.x,cmd.transform.position.y );
		}else{
			selected.transform.position = new Vector3( cmdpaste.transform.position.x,cmdpaste.transform.position.y );
		}
	}
	
	public bool is_ok_selected()
	{
		return (sel == 0);
	}
	
	public bool is_paste_selected()
	{
		return (sel == 1);
	}

	public void CUIUpDownBox_OnVisible(bool no_anim,object from)
	{
		show_children(true);
		if( ntfy != null ){
			ntfy.CUIUpDownBox_OnVisible(no_anim,this);
		}
	}
	
	public void CUIUpDownBox_OnHide(bool no_anim,object from)
	{
		if( ntfy != null ){
			ntfy.CUIUpDownBox_OnHide(no_anim,this);
		}
	}

	public void CUIInputField_onEndEdit(CUIInputField from)
	{
	}

	public void CUIInputField_onValueChanged(CUIInputField from)
	{
		// Focus advances only when a field reaches exactly five characters. The last field drops
		// focus and re-runs verification, while the earlier fields leave the message unchanged.
		string txt = from.get_text ();
		if( txt.Length != 5 ){
			return;
		}
		if( from == key1 ){
			key2.set_focus();
		} else if( from == key2 ){
			key3.set_focus();
		} else if( from == key3 ){
			key4.set_focus();
		} else if( from == key4 ){
			key5.set_focus();
		} else if( from == key5 ){
			key5.remove_focus();
			refresh_explaintext();
		}
	}

	public CLicenseKey licensekey()
	{
		return lk;
	}

	public EVisibleState visible_state()
	{
		return updown.visible_state();
	}
	
	public void OnUpdate()
	{
		updown.OnUpdate();
	}
}
