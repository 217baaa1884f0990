/// <summary>
/// Dungeon numbers for the generator, which gives null for an unlisted number such as 7.
/// </summary>
public static class IBDungeon {
	public static int	MINE = 0 ;
	public static int	FOREST = 1 ;
	public static int	CLOCKTOWER = 2 ;
	// the mountain
	public static int	ALPINE = 3 ;
}
