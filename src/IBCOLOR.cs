/*
 * Holds shared UI tints: opaque white for plain mission and delivery rows, and translucent white,
 * yellowish and greenish variants for other mission-list states.
 */
using UnityEngine;

public static class IBCOLOR {
	public static Color	MISSIONLIST_PLANE = new Color( 1.0f, 1.0f, 1.0f, 1.0f ) ;
	public static Color	MISSIONLIST_NOT_ENOUGH = new Color( 1.0f, 1.0f, 1.0f, 0.75f ) ;
	public static Color	MISSIONLIST_ENOUGH = new Color( 1.0f, 1.0f, 0.5f, 1.0f ) ;
	public static Color	MISSIONLIST_ENOUGH_ALL = new Color( 0.6f, 1.0f, 0.6f, 1.0f ) ;

	public static Color	DELIVERLIST_PLANE = new Color( 1.0f, 1.0f, 1.0f, 1.0f ) ;
}
