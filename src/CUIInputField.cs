/*
 * Wraps the InputField on the same GameObject so that a notify object hears about value changes
 * and the end of editing, with the wrapper passed as the sender. init must run first, since the
 * text and focus methods use the field it stores.
 */
using UnityEngine;
using UnityEngine.UI;

public interface IUIInputField_Notify
{
	void CUIInputField_onEndEdit(CUIInputField from);
	void CUIInputField_onValueChanged(CUIInputField from);
}

/// <summary>
/// Relays an InputField beside it to the notify interface, passing itself.
/// </summary>
[RequireComponent(typeof(InputField))]
public class CUIInputField : MonoBehaviour
{
	private IUIInputField_Notify ntfy;
	private InputField field;

	public void init(IUIInputField_Notify notify)
	{
		this.ntfy = notify;
		this.field = this.GetComponent<InputField>();
		// The listeners drop the text argument, so the receiver reads it back with get_text; each
		// call to init adds another pair of listeners.
		this.field.onValueChanged.AddListener(text => this.ntfy.CUIInputField_onValueChanged(this));
		this.field.onEndEdit.AddListener(text => this.ntfy.CUIInputField_onEndEdit(this));
	}

	public string get_text()
	{
		return this.field.text;
	}

	public void set_text(string text)
	{
		this.field.text = text;
	}

	public void set_focus()
	{
		// ActivateInputField gives the field keyboard focus, and DeactivateInputField below takes
		// it away.
		this.field.ActivateInputField();
	}

	public void remove_focus()
	{
		this.field.DeactivateInputField();
	}
}
