public static class IB {
	// frames since start, counted by CIBBraveGameManager.Update
	public static int	flamecount ;
}
