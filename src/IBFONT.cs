/*
 * Two shared font slots; as static fields they stay null until assigned.
 */
using UnityEngine;

public static class IBFONT {
	public static Font	PLANE_MEDIUM ;
	public static Font	PLANE_BOLD ;
}
