/*
 * Shows a client panel with a portrait, a name and a reliability gauge of 3 level icons and 6
 * point icons. init must run before the other methods, since it finds the child controls and sets
 * up the CUIUpDownBox. showstate swaps icon sprites between their filled and hidden forms. The
 * contents appear in CUIUpDownBox_OnVisible and are hidden at once when set_visible(false) is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class CUIIBClientInfo:MonoBehaviour, IUIUpDownBox_Notify
{
	private Image[] rellv = new Image[3];
    private Image[] relpt = new Image[6];

    private Sprite ilv;
    private Sprite ilvh;
    private Sprite ipt;
    private Sprite ipth;

    /// <summary>
    /// These counts drive every loop over rellv and relpt, so they must not exceed those arrays'
    /// lengths of 3 and 6.
    /// </summary>
    private int lvmax = 3;
    private int ptmax = 6;

    private Image cportrait;
    private Text cname;

    private CUIUpDownBox updown = new CUIUpDownBox();

    /// <summary>
	/// constructor
    /// </summary>
	public CUIIBClientInfo()
        :base() {
		
	}

	/// <summary>
    /// set visible of reliability panel
    /// </summary>
    /// <param name="flag">visible</param>
	private void set_visible_reliabilityguage(bool flag)
	{
		int i;
		for (i = 0; i < this.lvmax; i++)
		{
			this.rellv[i].gameObject.SetActive(flag);
		}
		for (i = 0; i < this.ptmax; i++)
		{
			this.relpt[i].gameObject.SetActive(flag);
		}
	}

    /// <summary>
    /// initialize
    /// </summary>
    /// <param name="icon_lv">icon</param>
    /// <param name="icon_lv_hidden">icon</param>
    /// <param name="icon_pt">icon</param>
    /// <param name="icon_pt_hidden">icon</param>
	public void init(Sprite icon_lv, Sprite icon_lv_hidden, Sprite icon_pt, Sprite icon_pt_hidden)
	{
		this.ilv = icon_lv;
		this.ilvh = icon_lv_hidden;
		this.ipt = icon_pt;
		this.ipth = icon_pt_hidden;
		for (var i = 0; i < this.lvmax; i++)
		{
			// The child names are 1-based: ReliabilityLvImg1 through ReliabilityLvImg3.
			this.rellv[i] = this.transform.Find("ReliabilityLvImg" + (i + 1)).gameObject.GetComponent<Image>();
		}
		for (var j = 0; j < this.ptmax; j++)
		{
			this.relpt[j] = this.transform.Find("ReliabilityPtImg" + (j + 1)).gameObject.GetComponent<Image>();
		}
		this.cportrait = this.transform.Find("Portrait").GetComponent<Image>();
		this.cname = this.transform.Find("Name").GetComponent<Text>();
		// The from argument is passed as null.
		this.updown.init(this.gameObject, 0.25f, this, null);
		this.cportrait.gameObject.SetActive(false);
		this.cname.gameObject.SetActive(false);
		this.set_visible_reliabilityguage(false);
	}

    /// <summary>
    /// show client state
    /// </summary>
    /// <param name="portrait">image</param>
    /// <param name="name">client name</param>
    /// <param name="reliability_lv">level</param>
    /// <param name="reliability_pt">point</param>
	public void showstate(Sprite portrait, string name, int reliability_lv, int reliability_pt)
	{
		this.cportrait.sprite = portrait;
		this.cname.text = name;
		int i;
		for (i = 0; i < this.lvmax; i++)
		{
			// Icons below the level are filled and the rest hidden. For example, reliability_lv 2
			// fills icons 0 and 1 and hides icon 2; 0 or less hides all, and 3 or more fills all.
			if (reliability_lv <= i)
			{
				this.rellv[i].sprite = this.ilvh;
			}
			else
			{
				this.rellv[i].sprite = this.ilv;
			}
		}
		for (i = 0; i < this.ptmax; i++)
		{
			// Points work the same way: reliability_pt 4 fills four icons and leaves two hidden.
			if (reliability_pt <= i)
			{
				this.relpt[i].sprite = this.ipth;
			}
			else
			{
				this.relpt[i].sprite = this.ipt;
			}
		}
	}

    /// <summary>
    /// visible display control
    /// </summary>
    /// <param name="flag">visible flag</param>
    /// <param name="no_anim">skip slide animation</param>
	public void set_visible(bool flag, bool no_anim = false)
	{
		this.updown.set_visible(flag, no_anim);
		// Hiding clears the contents immediately instead of waiting for the slide-out to finish.
		if (!flag)
		{
			this.cportrait.gameObject.SetActive(false);
			this.cname.gameObject.SetActive(false);
			this.set_visible_reliabilityguage(false);
		}
	}

    /// <summary>
    /// called by unity
    /// </summary>
    public void OnUpdate()
    {
        // The owner must call this each frame, because the Unity Update method is empty.
        this.updown.OnUpdate();
    }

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

    public void CUIUpDownBox_OnVisible(bool no_anim, object from)
    {
        // The portrait, name and gauge are revealed only once the slide-in completes.
        this.cportrait.gameObject.SetActive(true);
        this.cname.gameObject.SetActive(true);
        this.set_visible_reliabilityguage(true);
    }

    public void CUIUpDownBox_OnHide(bool no_anim, object from)
    {

    }
}
