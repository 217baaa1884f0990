using UnityEngine;

/// <summary>
/// Relays a Unity UI click to the notify interface, passing this GameObject.
/// </summary>
public class CUIButton:MonoBehaviour {
    private IUIButton_Notify ntfy;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start() {
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update() {
    }

    /// <summary>
    /// constructor
    /// </summary>
	public CUIButton() : base() {
	}

    /// <summary>
    /// initialize
    /// </summary>
    /// <param name="notify">notify I/F</param>
    public void init(IUIButton_Notify notify) {
        this.ntfy = notify;
    }

	/// <summary>
    /// call when click button
    /// </summary>
	public void OnClick() {
		// init must be called before the first click.
		this.ntfy.OnClick(this.gameObject);
	}
}
