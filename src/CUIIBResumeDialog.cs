/*
 * A dialog that browses the entries of IBData.resume one at a time, showing the title, outline,
 * bonus text, a three-star difficulty and a "(n/total)" page label. Start looks up the children,
 * hides them, sets up the up-down box with this dialog as both notify targets, and hides
 * instantly. show starts the opening and fills in the current entry, but the controls become
 * active only in the visible callback. Left and right selection wrap around the list.
 */
using UnityEngine;

public class CUIIBResumeDialog : MonoBehaviour,IUIUpDownBox_Notify
{
	GameObject title;
	GameObject outline;
	GameObject bonus;
	GameObject diff;
	GameObject pager;
	GameObject btnok;
	GameObject btnsel;
	GameObject page;
	
	/// <summary>
	/// Zero-based index into IBData.resume; show keeps its previous value.
	/// </summary>
	int sel;
	
	CUIUpDownBox updown = new CUIUpDownBox();

	void Start ()
	{
		title = transform.FindChild("Title").gameObject;
		outline = transform.FindChild("Outline").gameObject;
		bonus = transform.FindChild("Bonus").gameObject;
		diff = transform.FindChild("Difficulty").gameObject;
		pager = transform.FindChild("Pager").gameObject;
		page = pager.transform.FindChild("Page").gameObject;
		btnok = transform.FindChild("OK").gameObject;
		btnsel = transform.FindChild("SelectedFrame").gameObject;
		
		set_visible_controls(false);
		updown.init(gameObject,0.25f,this,this);
		updown.set_visible(false,true);
	}

	void Update ()
	{

	}

	void set_text(GameObject target,string text)
	{
		target.GetComponent<UnityEngine.UI.Text>().text = text;
	}

	void show_diff(int val)
	{
		// Filled and empty star glyphs.
		string star = "\uF005";
		string nostar = "\uF006";
		string diff = string.Empty;
		// Values 0 to 2 give that many filled stars out of three; any other value gives three.
		if (val == 0) {
			diff = nostar + nostar + nostar;
		} else if (val == 1) {
			diff = star   + nostar + nostar;
		} else if (val == 2) {
			diff = star   + star   + nostar;
		} else {
			diff = star   + star   + star;
		}
		set_text(this.diff,diff);
	}

	void show_info(CIBResumeData resume)
	{
		set_text(title,resume.name());
		set_text(outline,resume.outline());
		set_text(bonus,resume.bonus_text());
		show_diff(resume.diff);
	}

	void show_page(int page, int sum)
	{
		// The page label is 1-based: sel 0 of 4 entries shows "(1/4)".
		set_text(pager.transform.FindChild("Page").gameObject,string.Format("({0}/{1})",page,sum));
	}
	
	void refresh_dialog()
	{
		// When sel is out of range, the previous text stays on screen.
		if( sel < 0 || IBData.resume.num_resume() <= sel ){
			return;
		}
		show_info( IBData.resume.resume(sel) );
		show_page(sel+1,IBData.resume.num_resume());
	}

	void set_visible_controls(bool flag)
	{
		title.SetActive(flag);
		outline.SetActive(flag);
		diff.SetActive(flag);
		bonus.SetActive(flag);
		pager.SetActive(flag);
		btnok.SetActive(flag);
		btnsel.SetActive(flag);
	}
	
	public void show()
	{
		updown.set_visible(true,false);
		refresh_dialog();
	}

	public void hide()
	{
		updown.set_visible(false,false);
		set_visible_controls(false);
	}

	/// <summary>
	/// is_transition covers both preparing states, is_handled is everything except fully hidden,
	/// and is_operable is only fully visible.
	/// </summary>
	public bool is_transition()
	{
		return (updown.visible_state() == EVisibleState.PreparingHide || updown.visible_state() == EVisibleState.PreparingVisible);
	}

	public bool is_handled()
	{
		return updown.visible_state() != EVisibleState.Hide;
	}

	public bool is_operable()
	{
		return updown.visible_state() == EVisibleState.Visible;
	}
	
	public void select_left()
	{
		// With three entries, left from 0 goes to 2 and right from 2 goes to 0.
		sel = (sel != 0) ? sel - 1 : IBData.resume.num_resume() - 1;
		refresh_dialog ();
	}

	public void select_right()
	{
		sel = (sel != IBData.resume.num_resume() - 1) ? sel + 1 : 0;
		refresh_dialog ();
	}

	public void select(int index)
	{
		// Passes 0 and num_resume()-1 as the bounds to IBFUNC.limit.
		sel = IBFUNC.limit<int>(index,0,IBData.resume.num_resume()-1);
		refresh_dialog();
	}

	public CIBResumeData selected()
	{
		return IBData.resume.resume(sel);
	}

	public void CUIUpDownBox_OnVisible(bool no_anim,object from)
	{
		// The controls are shown only when the sender is this dialog, the object also given as the
		// last argument of updown.init.
		if (from == this) {
			set_visible_controls (true);
		}
	}

	public void CUIUpDownBox_OnHide(bool no_anim,object from)
	{
		if (from == this) {
		}
	}

	public void OnUpdate()
	{
		updown.OnUpdate();
	}
}
