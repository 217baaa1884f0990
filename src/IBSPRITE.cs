/*
 * Static sprite tables filled at startup: character sheets keyed by resource path, item and
 * reliability icons, portraits, and a fixed landscape array. The lookups turn a direction and
 * action into a frame index, or a client or partner into a portrait.
 */
using UnityEngine;
using System.Collections.Generic;

public static class IBSPRITE
{
	public static Dictionary<string, Sprite[]> charimg = new Dictionary<string, Sprite[]>() ;

	public static List<Sprite[]> swordimg = new List<Sprite[]>() ;
	public static List<Sprite[]> swordaimg = new List<Sprite[]>() ;
	public static List<Sprite[]> shieldimg = new List<Sprite[]>() ;


	public static Sprite[] icon_item = null ;
	public static Sprite[] icon_reliability = null ;

	public static Sprite[] portrait = null ;

	/// <summary>
	/// Indexed by the LS_ constants below, which run from 0 to 14.
	/// </summary>
	public static Sprite[] landscape = new Sprite[15] ;

	public static int LS_HOMETOWN_DAY = 0 ;
	public static int LS_HOMETOWN_EVENING = 1 ;

	public static int LS_TOWN_DAY = 2 ;
	public static int LS_TOWN_EVENING = 3 ;

	public static int LS_TRIP = 4 ;
	public static int LS_HOME = 5 ;

	public static int LS_KING = 6 ;
	public static int LS_MINISTER = 7 ;
	public static int LS_GENERAL = 8 ;
	public static int LS_MERCHANT = 9 ;
	public static int LS_BISHOP = 10 ;
	public static int LS_ACADEMICIAN = 11 ;
	public static int LS_WEAPONSHOP = 12 ;
	public static int LS_PARA = 13 ;
	public static int LS_TAVERN = 14 ;

	/// <summary>
	/// Indices into portrait, whose order is the order of the sprites loaded from Sprites/portrait.
	/// </summary>
	public static int PR_KING = 0 ;
	public static int PR_MINISTER = 1 ;
	public static int PR_GENERAL = 2 ;
	public static int PR_MERCHANT = 3 ;
	public static int PR_BISHOP = 4 ;
	public static int PR_ACADEMICIAN = 5 ;
	public static int PR_SMITH = 6 ;
	public static int PR_PARA = 7 ;
	public static int PR_BARMAN = 8 ;

	public static int PR_ROOKIE = 9 ;
	public static int PR_SWIFTRUNNER = 10 ;
	public static int PR_EXSERGEANT = 11 ;


	/// <summary>
	/// Gives the start frame of an action in a sheet: player sheets hold 14 frames per direction,
	/// and other sheets hold 8. Player dir 2 with act 3 gives 2*14+7 = 35; non-player dir 1 with
	/// act 2 gives 12; non-player act 4 gives -1; any other act gives the direction's first frame.
	/// </summary>
	public static int get_animationsprite_index( int dir, int act, bool is_player )
	{
		if( is_player )
		{
			if( act == 2 )
			{
				return dir * 14 + 4 ;
			}

			if( act == 3 )
			{
				return dir * 14 + 4 + 3 ;

			}

			if( act == 4 )
			{
				return dir * 14 + 4 + 3 + 1 ;

			}

			return dir * 14 ;
		}
		else
		{
			if( act == 2 )
			{
				return dir * 8 + 4 ;
			}

			if( act == 3 )
			{
				return dir * 8 + 4 + 3 ;

			}

			if( act == 4 )
			{
				return -1 ;

			}
		}

		return dir * 8 ;
	}

	public static Sprite get_charimg(string charname, int dir, int act, bool is_player, int index)
	{
		// An unloaded sheet name gives null rather than throwing.
		if( !(charimg.ContainsKey(charname)) )
		{
			return null ;
		}

		Sprite[] s = charimg[charname] ;

		// The caller's index is added to the start of the act's frame block. Nothing here checks
		// it against the array length, so an index past the sheet throws. An act the sheet lacks
		// (-1) gives null.
		int i = get_animationsprite_index( dir, act, is_player ) ;
		if( i < 0 )
		{
			return null ;
		}

		return s[i + index] ;
	}

	/// <summary>
	/// Only these five clients have portraits; any other id gives null.
	/// </summary>
	public static Sprite client_portrait( IBCLIENT client_id )
	{
		switch( client_id )
		{
		case IBCLIENT.MINISTER: return portrait[PR_MINISTER] ;
		case IBCLIENT.GENERAL: return portrait[PR_GENERAL] ;
		case IBCLIENT.MERCHANT: return portrait[PR_MERCHANT] ;
		case IBCLIENT.BISHOP: return portrait[PR_BISHOP] ;
		case IBCLIENT.ACADEMICIAN: return portrait[PR_ACADEMICIAN] ;
		}

		return null ;
	}

	/// <summary>
	/// These accessors index portrait directly, so they throw if called before Start has loaded it.
	/// </summary>
	public static Sprite portrait_king()
	{
		return portrait[PR_KING] ;
	}


	public static Sprite partner_portrait( IBPARTNER partner )
	{
		switch( partner )
		{
		case IBPARTNER.smith: return portrait[PR_SMITH] ;
		case IBPARTNER.para: return portrait[PR_PARA] ;
		case IBPARTNER.rookie: return portrait[PR_ROOKIE] ;
		case IBPARTNER.swiftrunner: return portrait[PR_SWIFTRUNNER] ;
		case IBPARTNER.ex_sergeant: return portrait[PR_EXSERGEANT] ;
		// Any partner not listed above falls back to the smith portrait.
		default: return portrait[PR_SMITH] ;

		}
	}


	public static Sprite portrait_smith()
	{
		return portrait[PR_SMITH] ;
	}

	public static Sprite portrait_para()
	{
		return portrait[PR_PARA] ;
	}

	public static Sprite portrait_barman()
	{
		return portrait[PR_BARMAN] ;
	}

	public static Sprite portrait_rookie()
	{
		return portrait[PR_ROOKIE] ;
	}

	public static Sprite portrait_swiftrunner()
	{
		return portrait[PR_SWIFTRUNNER] ;
	}

	public static Sprite portrait_exsergeant()
	{
		return portrait[PR_EXSERGEANT] ;
	}
	

}
