/*
 * Pages through a character info dialog in the order of the charid list. Entry -1 shows the
 * player's resume stats plus bonuses and a level-based player sprite; every other entry is looked
 * up as character data. Start finds the child controls and keeps them hidden until the
 * CUIUpDownBox reports it is visible through CUIUpDownBox_OnVisible. show stores the player
 * values, starts the box sliding in and draws page 0. The owner must call OnUpdate each frame to
 * advance the box.
 */
using UnityEngine;
using UnityEngine.UI;

public class CUIIBCharacterInfoDialog : MonoBehaviour, IUIUpDownBox_Notify {
    private GameObject charname;
    private GameObject charf;
    private GameObject charl;
    private GameObject outline;
    private GameObject label;
    private GameObject value;
    private GameObject btnok;
    private GameObject btnsel;
    private GameObject pager;

    /// <summary>
    /// Sets the page order and, by its length, the page count. The entry -1 is the player's own
    /// page; every other value is passed to character_byid.
    /// </summary>
    private int[] charid = new int[]{
        -1,
        0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
        30, 31, 32, 33, 34, 35,
        99
    };
    private int disppage;

    /// <summary>
    /// These cached values come from show and are reused whenever paging returns to the -1 page.
    /// </summary>
    private int rind;
    private int ahp;
    private int aap;
    private int adp;
    private int lv;

    private CUIUpDownBox updown = new CUIUpDownBox();

	/// <summary>
    /// constructor
    /// </summary>
	public CUIIBCharacterInfoDialog() : base() {
	}

	/// <summary>
    /// set text
    /// </summary>
	private void set_text(GameObject target, string text) {
		target.GetComponent<Text>().text = text;
	}

	/// <summary>
    /// change image
    /// </summary>
	private void set_image(GameObject target, Sprite sprite) {
		target.GetComponent<Image>().sprite = sprite;
	}

	/// <summary>
    /// initialzie display control
    /// </summary>
	private void set_visible_controls(bool flag) {
		// All nine child controls toggle together. Start and hide pass false; only the OnVisible
		// callback passes true.
		this.charname.SetActive(flag);
		this.outline.SetActive(flag);
		this.label.SetActive(flag);
		this.value.SetActive(flag);
		this.charf.SetActive(flag);
		this.charl.SetActive(flag);
		this.btnok.SetActive(flag);
		this.btnsel.SetActive(flag);
		this.pager.SetActive(flag);
	}

	// status show
	private void show_status(int maxhp, int hp_added, int ap, int ap_added, int dp, int dp_added)
	{
		// The three values go into the Value text on separate lines, in HP, AP, DP order.
		this.set_text(this.value, string.Format("{0}\n{1}\n{2}", maxhp, ap, dp));
	}

	// status show
	private void show_status(int maxhp, int ap, int dp)
	{
		this.set_text(this.value, string.Format("{0}\n{1}\n{2}", maxhp, ap, dp));
	}

	// attribution information
	private void show_info(CIBResumeData resume, int hp_added, int ap_added, int dp_added)
	{
		this.set_text(this.charname, resume.name());
		this.set_text(this.outline, resume.outline());
		// Each displayed stat is the IBCONST base value plus the resume's own hp, ap or dp.
		this.show_status(IBCONST.BASE_HP + resume.hp, hp_added,
			IBCONST.BASE_AP + resume.ap, ap_added,
			IBCONST.BASE_DP + resume.dp, dp_added);
	}

	// attribution information
	private void show_info(CCharacterData chardata)
	{
		this.set_text(this.charname, chardata.name());
		this.set_text(this.outline, IBTEXT.home_info_outline(chardata.outline(), chardata.dropitem_str(), chardata.dungeon_living()));
		this.show_status(chardata.HP(), chardata.AP(), chardata.DP());
	}

	// core character image
	private void show_sprite_brave(int level)
	{
		// The level is shifted by one, so rellv 0 loads the "player1" sprite set. The arguments 0
		// and 3 choose the two images shown in CharacterF and CharacterL.
		level++;
		this.set_image(this.charf, IBSPRITE.get_charimg("player" + level.ToString(), 0, 1, true, 0));
		this.set_image(this.charl, IBSPRITE.get_charimg("player" + level.ToString(), 3, 1, true, 0));
	}

	// character image
	private void show_sprite(string imgname)
	{
		// Character images are loaded from under the "character/" path prefix.
		this.set_image(this.charf, IBSPRITE.get_charimg("character/" + imgname, 0, 1, false, 0));
		this.set_image(this.charl, IBSPRITE.get_charimg("character/" + imgname, 3, 1, false, 0));
	}

	// pager
	private void show_pager(int page)
	{
		// The page number is shown 1-based. With 18 entries, page 0 reads "(1/18)".
		this.set_text(this.pager.transform.Find("Page").gameObject, string.Format("({0}/{1})", page + 1, charid.Length));
	}

	// show page
	private void show_page(int page)
	{
		// A -1 entry shows the player's page using the values cached by show.
		if (this.charid[page] == -1) {
			this.show_info(IBData.resume.resume(this.rind), this.ahp, this.aap, this.adp);
			this.show_sprite_brave(this.lv);
		}
		else{
			CCharacterData chardata = IBData.character.character_byid(this.charid[page]);
			this.show_info(chardata);
			this.show_sprite(chardata.img());
		}
		this.show_pager(page);
	}

	// next page
	public void show_next()
	{
		// The index wraps forward; from the last page, 17, it goes back to 0.
		this.disppage++;
		if (this.disppage == this.charid.Length) {
			this.disppage = 0;
		}
		this.show_page(this.disppage);
	}

	// prev page
	public void show_prev()
	{
		// The index wraps backward; from page 0 it goes to 17.
		this.disppage--;
		if (this.disppage < 0) {
			this.disppage = this.charid.Length - 1;
		}
		this.show_page(this.disppage);
	}

	/// <summary>
    /// visible
    /// </summary>
    /// <param name="rellv">reliance level</param>
    /// <param name="resumeindex">resume index</param>
    /// <param name="hp_added">HP addright</param>
    /// <param name="ap_added">AP addright</param>
    /// <param name="dp_added">DP addright</param>
	public void show(int rellv, int resumeindex, int hp_added, int ap_added, int dp_added)
	{
		this.lv = rellv;
		this.rind = resumeindex;
		this.ahp = hp_added;
		this.aap = ap_added;
		this.adp = dp_added;
		// The box animates in, but the controls stay hidden until the OnVisible callback fires.
		// disppage is reset so that paging starts from page 0.
		this.updown.set_visible(true, false);
		this.disppage = 0;
		this.set_text(this.label, IBTEXT.HOME_INFO_LABEL);
		this.show_page(0);
	}

	/// <summary>
    /// hide
    /// </summary>
	public void hide()
	{
		// The controls are hidden at once rather than after the slide, since the OnHide body is
		// empty.
		this.updown.set_visible(false, false);
		this.set_visible_controls(false);
	}

	/// <summary>
    /// transition state
    /// </summary>
	public bool is_transition()
	{
		// This is true only during either of the two preparing states.
		return this.updown.visible_state() == EVisibleState.PreparingHide || 
			this.updown.visible_state() == EVisibleState.PreparingVisible;
	}

	/// <summary>
    /// handled state
    /// </summary>
	public bool is_handled()
	{
		// Any state other than Hide counts as handled, including both transitions.
		return !(this.updown.visible_state() == EVisibleState.Hide);
	}

	/// <summary>
    /// operable state
    /// </summary>
	public bool is_operable()
	{
		// Input is accepted only once the box is fully Visible.
		return this.updown.visible_state() == EVisibleState.Visible;
	}

	/// <summary>
    /// Use this for initialization
    /// </summary>
	void Start() {
		// Transform.Find searches the children by these names. A missing child gives null and
		// throws on .gameObject.
		this.charname = this.transform.Find("Name").gameObject;
		this.charf = this.transform.Find("CharacterF").gameObject;
		this.charl = this.transform.Find("CharacterL").gameObject;
		this.outline = this.transform.Find("Outline").gameObject;
		this.label = this.transform.Find("Label").gameObject;
		this.value = this.transform.Find("Value").gameObject;
		this.btnok = this.transform.Find("Button").gameObject;
		this.btnsel = this.transform.Find("SelectedFrame").gameObject;
		this.pager = this.transform.Find("Pager").gameObject;
		this.set_visible_controls(false);
		// This dialog is passed both as the notify target and as the from argument.
		this.updown.init(this.gameObject, 0.25f, this, this);
		// The box starts hidden with no animation.
		this.updown.set_visible(false, true);
	}

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update() {
    }

    /// <summary>
    /// unity call when every frame
    /// </summary>
    public void OnUpdate()
    {
        // The box advances only through this call, because the Unity Update method is empty.
        this.updown.OnUpdate();
    }

    public void CUIUpDownBox_OnVisible(bool no_anim, object from)
    {
        // The controls appear only after the slide-in has finished.
        this.set_visible_controls(true);
    }

    public void CUIUpDownBox_OnHide(bool no_anim, object from)
    {

    }
}
