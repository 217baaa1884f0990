/// <summary>
/// The ids of object.csv, cast from int.
/// </summary>
public enum EIBObjectID
{
}
