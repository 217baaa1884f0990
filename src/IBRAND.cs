public static class IBRAND {
	public static int	seed ;

	/// <summary>
	/// Seeds IBFUNC's generator from the tick count and keeps the seed for the dungeons.
	/// </summary>
	public static int init()
	{
		seed = System.Environment.TickCount ;
		IBFUNC.init_rand( seed ) ;
		return seed ;
	}
}
