/// <summary>
/// The game's tables.
/// </summary>
public static class IBData
{
	/// <summary>
	/// Kinds of terrain, numbered from 1, so 0 matches none of them.
	/// </summary>
	public enum COMPLEXTERRAIN_ID
	{
		ROOM = 1,
		PATH = 2,
		MINERAL = 3,
	}

	/// <summary>
	/// The table managers are built once, at first use of IBData, and shared through these static
	/// fields.
	/// </summary>
	public static CIBResumeDataManager resume = new CIBResumeDataManager() ;
	public static CCharacterDataManager character = new CCharacterDataManager() ;
	public static CIBItemDataManager item = new CIBItemDataManager() ;
	public static CIBObjectDataManager obj = new CIBObjectDataManager() ;
}
