/// <summary>
/// A character on the floor: cell position and facing (0 down, 1 up, 2 right, 3 left).
/// </summary>
public class CIBCharacter
{
	public int x ;
	public int y ;
	public int dir ;
}
