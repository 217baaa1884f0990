/*
 * Finds the town's dialogs and message Text among its children by name, initialises the dialogs,
 * and forwards each frame's OnUpdate to them. init must run before OnUpdate and before the
 * strategies use these fields.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The town's dialogs and its message.
/// </summary>
public class CIBUserInterface_Town : MonoBehaviour
{
	public CUIIBInfoFrame infoframe ;
	public CUIIBStakeholderInfo stakeholder ;
	public CUIIBClientInfo clientinfo ;
	public CUIIBOrderDialog orderdialog ;
	public CUIIBCharacterInfoDialog charinfo ;
	public Text message ;

	public void init()
	{
		infoframe = transform.Find( "InfoFrame" ).GetComponent<CUIIBInfoFrame>() ;
		infoframe.init() ;
		stakeholder = transform.Find( "StakeholderInfo" ).GetComponent<CUIIBStakeholderInfo>() ;
		stakeholder.init( null, string.Empty ) ;
		clientinfo = transform.Find( "ClientInfo" ).GetComponent<CUIIBClientInfo>() ;
		// The four reliability icons are passed in order 0 to 3.
		clientinfo.init( IBSPRITE.icon_reliability[0], IBSPRITE.icon_reliability[1], IBSPRITE.icon_reliability[2], IBSPRITE.icon_reliability[3] ) ;
		orderdialog = transform.Find( "OrderDialog" ).GetComponent<CUIIBOrderDialog>() ;
		orderdialog.init( string.Empty ) ;
		charinfo = transform.Find( "CharacterInfoDialog" ).GetComponent<CUIIBCharacterInfoDialog>() ;
		// charinfo and message get no init call here; message is a plain Text that the strategies
		// write directly.
		message = transform.Find( "Message" ).GetComponent<Text>() ;
	}

	public void OnUpdate()
	{
		// message is left out because a Text needs no per-frame update.
		infoframe.OnUpdate() ;
		stakeholder.OnUpdate() ;
		clientinfo.OnUpdate() ;
		orderdialog.OnUpdate() ;
		charinfo.OnUpdate() ;
	}
}
