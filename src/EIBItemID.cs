/// <summary>
/// The ids of items.csv, cast from int.
/// </summary>
public enum EIBItemID
{
}
