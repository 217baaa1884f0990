/// <summary>
/// An order booked at the smith or para: count of an item, due on a day counted from week 0 day 0.
/// </summary>
public class CIBOrder
{
	public int itemid ;
	public int count ;
	public int due ;
}
