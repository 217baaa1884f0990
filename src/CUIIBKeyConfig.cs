/*
 * A key-configuration panel that lists nine bindable actions as child buttons, moves a cursor over
 * them and a trailing return entry, and keeps a working copy of each action's keyboard key or pad
 * direction. init must run first: it finds the children by name, builds the parallel keys and cfgs
 * lists, hides the panel at once and places the cursor. When the up-down box reports the panel
 * visible, the working copy is reloaded from KeyInput and the captions are redrawn. set_key writes
 * new input into the selected entry, swapping with whichever entry already held it, and callers
 * read results through get_keycode, get_paddir and get_config.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CUIIBKeyConfig : MonoBehaviour,IUIButton_Notify, IUIUpDownBox_Notify
{
	/// <summary>
	/// Called back by updown, which init registers with this panel as the notify target; only here
	/// are the children activated and the bindings reloaded.
	/// </summary>
	void IUIUpDownBox_Notify.CUIUpDownBox_OnVisible(bool no_anim,object from)
	{
		show_children(true);
	}
	
	void IUIUpDownBox_Notify.CUIUpDownBox_OnHide(bool no_anim,object from)
	{
	}
	
	/// <summary>
	/// sel is the frame moved onto the current entry; ok is the return button, whose position
	/// stands for index keys.Count; exp is the explanation text.
	/// </summary>
	GameObject sel,ok,exp;
	CUIUpDownBox updown = new CUIUpDownBox();
	/// <summary>
	/// children holds every object shown and hidden together; keys and cfgs are parallel, so
	/// cfgs[i] is the pending binding of the action named by keys[i].
	/// </summary>
	List<GameObject> children = new List<GameObject>();
	List<GameObject> keys = new List<GameObject>();
	List<SConfig> cfgs = new List<SConfig>();
	/// <summary>
	/// Ranges from -1 (nothing selected yet) through keys.Count, which means the return button.
	/// </summary>
	int selindex = -1;
	
	void Start ()
	{
	}

	void Update ()
	{

	}

	/// <summary>
	/// Reloads the stored binding of every action from KeyInput by object name, discarding any
	/// edits not yet taken by the caller.
	/// </summary>
	void refresh_configkey()
	{
		for( int i = 0 ; i < keys.Count ; ++i ){
			cfgs[i].paddir = KeyInput.get_config_paddir (keys[i].name);
			cfgs[i].keycode = KeyInput.get_config_keycode(keys[i].name);
		}
	}

	void refresh_configkey_caption()
	{
		foreach( var i in keys ){
			set_keycaption(i,get_config(i.name));
		}
	}
	
	void show_children(bool visible)
	{
		foreach( var i in children ){
			i.SetActive(visible);
		}
		// The reload must come before the caption refresh, because the captions are read from
		// cfgs.
		if( visible ){
			refresh_configkey();
			refresh_configkey_caption();
		}
	}

	/// <summary>
	/// Returns -1 when no key object has that name.
	/// </summary>
	int get_selindex(string configkey)
	{
		for( int i = 0 ; i < keys.Count ; ++i ){
			if( keys[i].name == configkey ){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// A matching pad direction takes priority; only if none matches is the key code searched.
	/// </summary>
	int get_index(KeyCode keycode,EKeyInput_PadDir paddir = EKeyInput_PadDir.None)
	{
		if( paddir != EKeyInput_PadDir.None ){
			int idx = get_index(paddir);
			if( idx != -1 ){
				return idx;
			}
		}
		for( int i = 0 ; i < cfgs.Count ; ++i ){
			if( cfgs[i].keycode == keycode ){
				return i;
			}
		}
		return -1;
	}
	
	int get_index(EKeyInput_PadDir paddir)
	{
		for( int i = 0 ; i < cfgs.Count ; ++i ){
			if( cfgs[i].paddir == paddir ){
				return i;
			}
		}
		return -1;
	}
	
	bool is_applied(KeyCode keycode)
	{
		return (get_index(keycode,EKeyInput_PadDir.None) != -1);
	}

	bool is_applied(EKeyInput_PadDir paddir)
	{
		return (get_index(paddir) != -1);
	}

	/// <summary>
	/// True only when the input already belongs to an entry before the selected one. With selindex
	/// 3, a match at index 1 gives true, a match at 5 gives false, so later entries can still be
	/// swapped.
	/// </summary>
	bool is_applied(KeyCode keycode,int selectedindex)
	{
		int idx = get_index(keycode,EKeyInput_PadDir.None);
		return idx < selectedindex && idx != -1;
	}

	bool is_applied( EKeyInput_PadDir paddir, int selectedindex )
	{
		int idx = get_index(paddir);
		return idx < selectedindex && idx != -1;
	}
	
	public void init()
	{
		updown.init(gameObject,0.25f,this,null);
		exp = transform.FindChild("ExplainText").gameObject;
		exp.GetComponent<UnityEngine.UI.Text>().text = csvdictionary.CCSVDictionary.value("keyconfig_explain");
		children.Add(exp);
		sel = transform.FindChild("SelectedFrame").gameObject;
		children.Add(sel);
		ok = transform.FindChild("Return").gameObject;
		ok.GetComponent<CUIButton>().init(this);
		children.Add(ok);
		GameObject obj;
		// The order of keys.Add fixes each action's index, LEFT at 0 through OBLIQUE at 8, so
		// keys.Count is 9 and index 9 is the return button.
		obj = transform.FindChild("LEFT").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_left");
		keys.Add(obj);
		obj = transform.FindChild("DOWN").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_down");
		keys.Add(obj);
		obj = transform.FindChild("RIGHT").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_right");
		keys.Add(obj);
		obj = transform.FindChild("UP").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_up");
		keys.Add(obj);
		obj = transform.FindChild("OK").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_ok");
		keys.Add(obj);
		obj = transform.FindChild("CANCEL").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_cancel");
		keys.Add(obj);
		obj = transform.FindChild("NOMOVE").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_nomove");
		keys.Add(obj);
		obj = transform.FindChild("MISC").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_misc");
		keys.Add(obj);
		obj = transform.FindChild("OBLIQUE").gameObject;
		children.Add(obj);
		set_keynamecaption(obj,"keyconfig_oblique");
		keys.Add(obj);
				
		// One SConfig per key keeps cfgs the same length as keys.
		foreach( var i in keys ){
			i.GetComponent<CUIButton>().init(this);
			cfgs.Add(new SConfig());
		}
		// Hides without animation; select_next then moves the cursor from -1 to 0.
		set_visible(false,true);
		select_next();
	}

	bool is_valid_paddir(EKeyInput_PadDir paddir)
	{
		// The four diagonal directions and None are refused; every other direction is accepted.
		switch (paddir) {
		case EKeyInput_PadDir.JoystickUpLeft:
		case EKeyInput_PadDir.JoystickUpRight:
		case EKeyInput_PadDir.None:
		case EKeyInput_PadDir.JoystickDownLeft:
		case EKeyInput_PadDir.JoystickDownRight:
			return false;
		default:
			return true;
		}
	}

	bool is_mouse(KeyCode keycode)
	{
		// Relies on Mouse0 through Mouse6 being consecutive values in KeyCode.
		return (KeyCode.Mouse0 <= keycode && keycode <= KeyCode.Mouse6);
	}

	void set_keycaption(GameObject key,string caption)
	{
		key.transform.FindChild ("Input").gameObject.GetComponent<UnityEngine.UI.Text>().text = caption;
	}

	void set_keynamecaption (GameObject key,string dickey)
	{
		key.transform.FindChild ("Name").gameObject.GetComponent<UnityEngine.UI.Text>().text = csvdictionary.CCSVDictionary.value(dickey);
	}

	/// <summary>
	/// Returns 0 when the selected entry takes the input and -1 when it is refused, and expects
	/// selindex to point at a key entry rather than the return position. Only the first key code in
	/// the list is used. Example: entry 2 holds Z and entry 5 holds X; input X at selindex 2 gives
	/// entry 5 Z and entry 2 X.
	/// </summary>
	public int set_key( List<KeyCode> input_keycodes, EKeyInput_PadDir paddir )
	{
		if (paddir != EKeyInput_PadDir.None) {
			if (!is_valid_paddir (paddir)){
				return -1;
			}
			if (is_applied (paddir, selindex)) {
				return -1;
			}
			int idx = get_index (paddir);
			if (idx != -1) {
				cfgs [idx].paddir = cfgs [selindex].paddir;
				cfgs [idx].keycode = cfgs [selindex].keycode;
			}
			cfgs [selindex].paddir = paddir;
			// A direction binding stores KeyCode.None, and a key binding below stores direction
			// None, so each entry holds one kind at a time.
			cfgs [selindex].keycode = KeyCode.None;
			refresh_configkey_caption ();
			return 0;
		} else {
			if (input_keycodes.Count == 0) {
				return -1;
			}
			if( is_mouse( input_keycodes[0] ) ){
				return -1;
			}
			if (is_applied (input_keycodes [0], selindex)) {
				return -1;
			}
			int idx = get_index (input_keycodes [0], EKeyInput_PadDir.None);
			if (idx != -1) {
				cfgs [idx].keycode = cfgs [selindex].keycode;
				cfgs [idx].paddir = cfgs [selindex].paddir;
			}
			cfgs [selindex].keycode = input_keycodes [0];
			cfgs [selindex].paddir = EKeyInput_PadDir.None;
			refresh_configkey_caption ();
			return 0;
		}
	}
	
	public string selected_configkey()
	{
		// Gives an empty string both when nothing is selected and when the return button is
		// selected.
		return (selindex != keys.Count && selindex != -1) ? keys[selindex].name : string.Empty;
	}
	
	public bool is_ok_selected()
	{
		return (selindex == keys.Count);
	}
	
	/// <summary>
	/// keys.Count puts the frame on the return button, and larger values wrap to 0. With nine keys,
	/// select(10) selects entry 0.
	/// </summary>
	public void select(int index)
	{
		selindex = index;
		if (keys.Count == selindex) {
			sel.transform.position = ok.transform.position;
		} else {
			if ( keys.Count < selindex ){
				selindex=0;
			}
			sel.transform.position = keys [selindex].transform.position;
		}
	}
	
	/// <summary>
	/// Wraps from the return button back to the first entry.
	/// </summary>
	public void select_next()
	{
		if (selindex == keys.Count) {
			select (0);
		} else {
			select (selindex + 1);
		}
	}
	
	public void select_configkey(string configkey="")
	{
		//無指定なら確定キーを選択
		if (configkey == string.Empty) {
			select (keys.Count);
		} else {
			select (get_selindex (configkey));
		}
	}
	
	public KeyCode get_keycode(string configkey)
	{
		int idx = get_selindex(configkey);
		if (idx == -1) {
			return KeyCode.None;
		}
		return cfgs [idx].keycode;
	}
	
	public EKeyInput_PadDir get_paddir(string configkey)
	{
		int idx = get_selindex(configkey);
		if (idx == -1) {
			return EKeyInput_PadDir.None;
		}
		return cfgs [idx].paddir;
	}
	
	/// <summary>
	/// The caption is the direction's enum name when one is set, otherwise the key code's name,
	/// which is "None" for an unbound entry.
	/// </summary>
	public string get_config(string configkey)
	{
		EKeyInput_PadDir paddir = get_paddir (configkey);
		if (paddir != EKeyInput_PadDir.None) {
			return paddir.ToString ();
		}
		return get_keycode (configkey).ToString ();
	}

	/// <summary>
	/// Hiding deactivates the children immediately, while showing waits for the visible callback;
	/// showing also resets the cursor to the first entry.
	/// </summary>
	public void set_visible(bool visible, bool noanim=false)
	{
		updown.set_visible(visible,noanim);
		if( !visible ){
			show_children(false);
		} else {
			select (0);
		}
	}

	public void OnUpdate()
	{
		updown.OnUpdate();
	}

	public EVisibleState visible_state()
	{
		return updown.visible_state();
	}

	public void OnClick(GameObject from)
	{
		// The return button selects index keys.Count; every other button is looked up by its
		// object name.
		if( from.name == "Return" ){
			select( keys.Count );
		} else {
			select( get_selindex(from.name) );
		}
	}
}
