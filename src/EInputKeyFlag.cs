/*
 * Input bits, one per config key, combined by OR into one key state.
 */
using System;

[Flags]
public enum EInputKeyFlag
{
	NONE = 0,
	UP = 1,
	DOWN = 2,
	LEFT = 4,
	RIGHT = 8,
	OK = 16,
	CANCEL = 32,
	NOMOVE = 64,
	MISC = 128,
	OBLIQUE = 256,
}
