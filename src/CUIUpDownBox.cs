using UnityEngine;

public enum EVisibleState
{
	Hide,
	PreparingVisible,
	Visible,
	PreparingHide,
}

public interface IUIUpDownBox_Notify
{
	void CUIUpDownBox_OnVisible(bool no_anim, object from);
	void CUIUpDownBox_OnHide(bool no_anim, object from);
}

/// <summary>
/// Opens and closes a box by growing its localScale.y 0 -> 1 over the given seconds, and the
/// other way; the notify hears when it has opened or closed, with the from given to init.
/// </summary>
public class CUIUpDownBox
{
	GameObject target;
	float sec;
	IUIUpDownBox_Notify ntfy;
	object frm;
	EVisibleState state = EVisibleState.Hide;
	float stime;

	public void init(GameObject target, float seconds, IUIUpDownBox_Notify notify, object from)
	{
		this.target = target;
		this.sec = seconds;
		this.ntfy = notify;
		this.frm = from;
		this.state = EVisibleState.Hide;
		set_scale(0);
	}

	void set_scale(float y)
	{
		Vector3 s = target.transform.localScale;
		target.transform.localScale = new Vector3(s.x, y, s.z);
	}

	public void set_visible(bool visible, bool no_anim)
	{
		EVisibleState goal = visible ? EVisibleState.Visible : EVisibleState.Hide;
		EVisibleState way = visible ? EVisibleState.PreparingVisible : EVisibleState.PreparingHide;
		// A request for the state it is in or heading to does nothing.
		if (state == goal || state == way) {
			return;
		}
		if (no_anim) {
			finish(goal, true);
			return;
		}
		// A turn half way goes back from where the box is.
		float done = visible ? target.transform.localScale.y : 1 - target.transform.localScale.y;
		stime = Time.timeSinceLevelLoad - done * sec;
		state = way;
	}

	void finish(EVisibleState goal, bool no_anim)
	{
		state = goal;
		if (goal == EVisibleState.Visible) {
			set_scale(1);
			ntfy.CUIUpDownBox_OnVisible(no_anim, frm);
		}
		else {
			set_scale(0);
			ntfy.CUIUpDownBox_OnHide(no_anim, frm);
		}
	}

	public EVisibleState visible_state()
	{
		return state;
	}

	public void OnUpdate()
	{
		if (state != EVisibleState.PreparingVisible && state != EVisibleState.PreparingHide) {
			return;
		}
		float t = (Time.timeSinceLevelLoad - stime) / sec;
		bool visible = state == EVisibleState.PreparingVisible;
		if (t >= 1) {
			finish(visible ? EVisibleState.Visible : EVisibleState.Hide, false);
			return;
		}
		set_scale(visible ? t : 1 - t);
	}
}
