/// <summary>
/// The para: as the smith, with the shields for sale.
/// </summary>
internal class CIBBraveGameManagerStrategy_Para : CIBBraveGameManagerStrategy_Smith
{
	protected override bool is_forsale( int itemid, int lv ) { return IBCONST.shield_forsale( itemid, lv ) ; }
	protected override IBPARTNER partner() { return IBPARTNER.para ; }
	protected override int bgm() { return IBBGM.PARA ; }
	protected override string ordered_text( string itemname, int week, int day ) { return IBTEXT.subcontractor_para_ordered( itemname, week, day ) ; }
}
