/// <summary>
/// Partner kinds; IBTEXT.subcontractor_shortname turns each into its short display name.
/// </summary>
public enum IBPARTNER
{
	smith,
	para,
	rookie,
	swiftrunner,
	ex_sergeant,
}
