using UnityEngine;
using UnityEngine.UI;

public class CUIIBInfoFrame : MonoBehaviour, IUIUpDownBox_Notify
{
	private GameObject key1;
	private GameObject key2;
	private GameObject date;
	private GameObject cash;
	private GameObject status;
	private GameObject keytext;

	/// <summary>
	/// Bit 0 shows key1 and bit 1 shows key2.
	/// </summary>
	private int keyf;

	private CUIUpDownBox updown = new CUIUpDownBox();

	/// <summary>
    /// constructor
    /// </summary>
	public CUIIBInfoFrame()
        : base() {
	}

    /// <summary>
    /// Use this for initialization
    /// </summary>
	public void init()
	{
		this.key1 = this.transform.Find("Key1Image").gameObject;
		this.key2 = this.transform.Find("Key2Image").gameObject;
		this.date = this.transform.Find("DateText").gameObject;
		this.cash = this.transform.Find("CashText").gameObject;
		this.keytext = this.transform.Find("KeyText").gameObject;
		this.status = this.transform.Find("StatusText").gameObject;
		this.date.SetActive(false);
		this.cash.SetActive(false);
		this.status.SetActive(false);
		this.keytext.SetActive(false);
		this.key1.SetActive(false);
		this.key2.SetActive(false);
		this.updown.init(this.gameObject, 0.25f, this, null);
	}

	/// <summary>
    /// Set amount of money
    /// </summary>
    /// <param name="value">amount</param>
	public void set_cash(int value)
	{
		// For example, 1500 is shown as "1500 G".
		this.cash.GetComponent<Text>().text = value.ToString() + " G";
	}

    /// <summary>
    /// Set date
    /// </summary>
    /// <param name="week">week</param>
    /// <param name="day">day</param>
	public void set_date(int week, int day)
	{
		this.date.GetComponent<Text>().text = IBTEXT.date(week, day);
	}

	/// <summary>
    /// visible key display
    /// </summary>
    /// <param name="flag">visible</param>
	private void set_keys_visible(bool flag)
	{
		if (!flag) {
			this.key1.SetActive(false);
			this.key2.SetActive(false);
			this.keytext.SetActive(false);
		}
		else {
			// keytext is only switched on here; it is switched off only on the hide path.
			if ((this.keyf & 1) != 0) {
				this.keytext.SetActive(true);
				this.key1.SetActive(true);
			}
			else {
				this.key1.SetActive(false);
			}
			if ((this.keyf & 2) != 0) {
				this.keytext.SetActive(true);
				this.key2.SetActive(true);
			}
			else {
				this.key2.SetActive(false);
			}
		}
	}

    /// <summary>
    /// Set key title
    /// </summary>
    /// <param name="keyflag">key flag</param>
	public void set_keyflag(int keyflag)
	{
		this.keyf = keyflag;
		// The date's active state stands in for the panel being fully shown, so keys do not pop in
		// mid-slide.
		this.set_keys_visible(this.date.activeSelf);
	}

    /// <summary>
    /// Set status value
    /// </summary>
    /// <param name="hp">hp</param>
    /// <param name="ap">ap</param>
    /// <param name="dp">dp</param>
	public void set_status(int hp, int ap, int dp)
	{
		// For example, "H30 A5 D4".
		this.status.GetComponent<Text>().text = "H" + hp.ToString() + " A" + ap.ToString() + " D" + dp.ToString();
	}

    /// <summary>
    /// vivible display control
    /// </summary>
    /// <param name="flag">visible</param>
    /// <param name="no_anim">skip animation</param>
	public void set_visible(bool flag, bool no_anim = false)
	{
		this.updown.set_visible(flag, no_anim);
		// The key label is refreshed on every call, whether showing or hiding.
		this.keytext.GetComponent<Text>().text = IBTEXT.INFOFRAME_KEY + " :";
		if (!flag)
		{
			this.date.SetActive(false);
			this.cash.SetActive(false);
			this.status.SetActive(false);
			this.set_keys_visible(false);
		}
	}

    /// <summary>
    /// called by unity
    /// </summary>
    public void OnUpdate()
    {
        this.updown.OnUpdate();
    }

    /// <summary>
    /// called by unity
    /// </summary>
    void Start() {
	}

	/// <summary>
    /// called by unity
    /// </summary>
    void Update() {
		
	}

    public void CUIUpDownBox_OnVisible(bool no_anim, object from)
    {
        // Contents appear only once the slide-in completes.
        this.date.SetActive(true);
        this.cash.SetActive(true);
        this.status.SetActive(true);
        this.set_keys_visible(true);
    }

    public void CUIUpDownBox_OnHide(bool no_anim, object from)
    {

    }
}
