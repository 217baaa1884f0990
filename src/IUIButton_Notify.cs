/*
 * Lets a UI button report a click together with a GameObject.
 */
using UnityEngine;

public interface IUIButton_Notify
{
	void OnClick(GameObject from);
}
