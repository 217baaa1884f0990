/*
 * Finds the title screen's three dialogs among its children by name, initialises them, and
 * forwards each frame's OnUpdate to all three. init must run before OnUpdate, because it is what
 * sets the three fields.
 */
using UnityEngine;

/// <summary>
/// The title screen's dialogs: the scenario picker, the key config and the licence key.
/// </summary>
public class CIBUserInterface_Title : MonoBehaviour
{
	public CUIIBResumeDialog resume ;
	public CUIIBKeyConfig keyconfig ;
	public CUIIBLicensekey licensekey ;

	public void init( CLicenseKey lk )
	{
		resume = transform.Find( "Resume" ).GetComponent<CUIIBResumeDialog>() ;
		keyconfig = transform.Find( "KeyConfig" ).GetComponent<CUIIBKeyConfig>() ;
		keyconfig.init() ;
		licensekey = transform.Find( "Licensekey" ).GetComponent<CUIIBLicensekey>() ;
		// The licence dialog gets the CLicenseKey and four texts looked up by dictionary key.
		licensekey.init( lk ) ;
		licensekey.set_explaintext( csvdictionary.CCSVDictionary.value( "licensekey_explain" ), csvdictionary.CCSVDictionary.value( "licensekey_thankyou" ), csvdictionary.CCSVDictionary.value( "licensekey_confirm" ), csvdictionary.CCSVDictionary.value( "licensekey_paste" ) ) ;
	}

	public void OnUpdate()
	{
		resume.OnUpdate() ;
		keyconfig.OnUpdate() ;
		licensekey.OnUpdate() ;
	}
}
