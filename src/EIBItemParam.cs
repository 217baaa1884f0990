/*
 * Item property bits; a value can combine several, as in any [Flags] enum.
 */
using System;

[Flags]
public enum EIBItemParam
{
	F_KEY = 1,
	F_KEY_GB = 2,
	F_KEY_SWORD = 4,
}
