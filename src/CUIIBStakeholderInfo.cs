/*
 * A panel that shows a stakeholder's portrait and name, shown and hidden through an up-down box.
 * init stores the sprite and name with both children inactive. The visible callback activates
 * them, and set_visible(false) deactivates them immediately.
 */
using UnityEngine;

public class CUIIBStakeholderInfo : MonoBehaviour,IUIUpDownBox_Notify
{
	UnityEngine.UI.Image cportrait;
	UnityEngine.UI.Text cname;
	
	CUIUpDownBox updown = new CUIUpDownBox();

	public void init(Sprite portrait,string name)
	{
		cportrait = transform.FindChild("Portrait").GetComponent<UnityEngine.UI.Image>();
		cname = transform.FindChild("Name").GetComponent<UnityEngine.UI.Text>();
		// This panel is the notify target, so CUIUpDownBox_OnVisible below is what reveals the
		// children.
		updown.init(gameObject,0.25f,this,null);
		cportrait.gameObject.SetActive(false);
		cportrait.sprite = portrait;
		cname.gameObject.SetActive(false);
		cname.text = name;
	}

	public void set_info(Sprite portrait,string name)
	{
		// Looks up both children again, so it works without init; only the sprite and the text
		// change, not visibility.
		cportrait = transform.FindChild("Portrait").GetComponent<UnityEngine.UI.Image>();
		cname = transform.FindChild("Name").GetComponent<UnityEngine.UI.Text>();
		cportrait.sprite = portrait;
		cname.text = name;
	}


	public void set_visible(bool flag,bool no_anim = false)
	{
		updown.set_visible(flag, no_anim);
		if (!flag) {
			cportrait.gameObject.SetActive(false);
			cname.gameObject.SetActive(false);
		}
	}

	public void OnUpdate()
	{
		updown.OnUpdate();
	}

	void Start ()
	{
	}

	void Update ()
	{

	}

	public void CUIUpDownBox_OnVisible(bool no_anim,object from)
	{
		cportrait.gameObject.SetActive(true);
		cname.gameObject.SetActive(true);
	}
	
	public void CUIUpDownBox_OnHide(bool no_anim,object from)
	{
	}
}
