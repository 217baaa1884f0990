/*
 * Holds the game-wide tuning values as mutable statics grouped by feature: costs, dungeon size,
 * shops, doors, player stats and vendors. It also holds small helpers that turn those tables into
 * answers. The helpers pick a per-level table, clamp or branch on a level, and look items or doors
 * up in IBData. Map width and height here feed the dungeon generator wrapper.
 */
using UnityEngine;
using System;


/// <summary>
/// フィールドで使われる定数クラス
/// </summary>
public static class IBCONST{

		#region コスト
    /// <summary>
    /// The mineral reserve thresholds step by 5 from 0 up to the maximum of 20.
    /// </summary>
    public static int MINERAL_RESV_MAX = 20;
    public static int MINERAL_RESV_3 = 15;
    public static int MINERAL_RESV_2 = 10;
    public static int MINERAL_RESV_1 = 5;
    public static int MINERAL_RESV_0 = 0;

    public static int CLIENT_MISSION_REQUEST_NUM_MIN = 1;
    public static int CLIENT_MISSION_REQUEST_NUM_MAX = 2;
    public static int CLIENT_MISSION_REQUEST_NUM_RENEW_WEEKS = 4;
		#endregion


		#region ダンジョン生成
    /// <summary>
    /// The mountain variant has its own layer count and split, separate from the regular dungeons.
    /// </summary>
    public static int LAYER_MAX = 15;
    public static int LAYER_MAX_MOUNTAIN = 9;
    public static int LAYER_SPLIT = 5;
    public static int LAYER_SPLIT_MOUNTAIN = 3;
    /// <summary>
    /// The dungeon wrapper reads these through its static width and height fields.
    /// </summary>
    public static int MAP_WIDTH = 40;
    public static int MAP_HEIGHT = 30;
		#endregion

		#region 依頼
    public static int ORDERCOUNT_MIN = 5;
    public static int ORDERCOUNT_MAX = 50;
		#endregion

		#region ポケット
    public static int STRAGE_MAX = 50;
    public static int POSSESS_MAX = 10;
		#endregion

		#region アイテム
    public static int ITEM_GIVEAWAYPRICE_NEW_RATE = 2;
    public static int ITEM_GIVEAWAYPRICE_RATE = 5;
    public static int ITEM_GIVEAWAYPRICE_BANDABLE_RATE = 5;
		#endregion

		#region デビルルーム
    public static int DEVILROOM_WIDTH = 5;
    public static int DEVILROOM_HEIGHT = 5;
    public static int DEVILROOM_PATH_LENGTH = 3;
		#endregion

		#region 出口
    public static int EXGATE_FLOOR1 = 1;
    public static int EXGATE_FLOOR2 = 3;
    public static int EXGATE_FLOOR3 = 6;
    public static int EXGATE_FLOOR4 = 8;
    public static int EXGATE_JUMPMIN = 3;
    public static int EXGATE_JUMPMAX = 6;		// 青出口のみに適用。この数値-1の分だけレベルが増える
		
		public static int EXGATE_NUM = 4;
		#endregion

		#region 酒場加護
    public static int ALCOHOLCOST = 1000; //酒場の加護代金
		#endregion

		#region 銀行
    public static int BORROW_INTEREST1 = 500; //借入ローン利息
    public static int BORROW_INTEREST2 = 500; //借入ローン利息
    public static int BORROW_AMMOUNT1 = 30000;//借入ローン上限
    public static int BORROW_AMMOUNT2 = 100000;//借入ローン上限
		#endregion

		#region 武器屋
    /// <summary>
    /// Each level's list is a superset of the previous one, so raising the level only adds items.
    /// </summary>
    public static int[] WEAPONS_FORSALE0 = new int[] { 1, 2, 3, 4, 5 };
    public static int[] WEAPONS_FORSALE1 = new int[] { 1, 2, 3, 4, 5, 6 };
    public static int[] WEAPONS_FORSALE2 = new int[] { 1, 2, 3, 4, 5, 6, 7 };
    //武器店用シールド定義
    public static int[] SHIELDS_FORSALE0 = new int[] { 20, 21, 22 };
    public static int[] SHIELDS_FORSALE1 = new int[] { 20, 21, 22, 23 };
    public static int[] SHIELDS_FORSALE2 = new int[] { 20, 21, 22, 23, 24 };
		#endregion

		#region ドア
    // 扉を開けられる鍵のタイプ
    public static int[] ABLETOOPEN_DOORKEYTYPE = new int[] {
        (int)EIBItemParam.F_KEY,
        (int)(EIBItemParam.F_KEY_GB | EIBItemParam.F_KEY),
		(int)(EIBItemParam.F_KEY_GB | EIBItemParam.F_KEY_SWORD |EIBItemParam.F_KEY),
    };
		#endregion

		#region パラメータ系
    public static int BASE_HP = 80;
    public static int BASE_AP = 5;
    public static int BASE_DP = 1;
    public static int BASE_CASH = 1000;

    //村で買えるＨＰ増加オブジェのＨＰ増加量
    public static int ADDITIONAL_HP1 = 20;
    public static int ADDITIONAL_HP2 = 40;
		#endregion
		
    //障害物の耐久度
    public static int OBJECT_BRAKE_COUNT = 2;
		
		#region 自販販機
    public static int VENDER_MIN = 3;
    public static int VENDER_MAX = 6;
    public static int VENDER_GOODSPRICE_BASE = 100;
    public static int VENDER_GOODSPRICE_ADD = 100;
		#endregion

		#region メソッド
    public static int get_giveaway_price(int itemid,int item_times)
    {
        // When the item lookup fails the result is -1, which callers must tell apart from a real
        // price.
        CIBItemData item = IBData.item.item((EIBItemID)itemid);
        if (null == item)
        {
            return -1;
        }

        if (item.item_bandable())
        {
            // Multiplying before dividing keeps integer precision. Price 1000 with 3 of 10 uses
            // gives 1000*3/10/5 = 60.
            return item.item_price() * item_times / item.item_times() / ITEM_GIVEAWAYPRICE_BANDABLE_RATE;
        }
        
        // A fully unused item sells at half price, so price 1000 gives 500.
        if (item_times == item.item_times())
        {
            return item.item_price() / ITEM_GIVEAWAYPRICE_NEW_RATE;
        }

        // A partly used item is prorated by remaining uses and then divided by the rate of 5. 1000
        // with 4 of 10 left gives 80.
        return item.item_price() * item_times / item.item_times() / ITEM_GIVEAWAYPRICE_RATE;
    }

    public static bool weapon_forsale(int itemid, int lv)
    {
        int[] weapons;
        // Level 0 and level 1 pick their own lists. Any other value, including negatives, falls to
        // the level 2 list.
        if (0 == lv)
        {
            weapons = WEAPONS_FORSALE0;
        }
        else
            if (1 == lv)
            {
                weapons = WEAPONS_FORSALE1;
            }
            else
            {
                weapons = WEAPONS_FORSALE2;
            }
        // Array.IndexOf returns -1 when the id is absent, so this is true only when the id is in
        // the chosen list.
        return !(-1 == Array.IndexOf(weapons, itemid));
    }
    public static bool shield_forsale(int itemid, int lv)
    {
        int[] shields;
        if (0 == lv)
        {
            shields = SHIELDS_FORSALE0;
        }
        else
            if (1 == lv)
            {
                shields = SHIELDS_FORSALE1;
            }
            else
            {
                shields = SHIELDS_FORSALE2;
            }
        return !(-1 == Array.IndexOf(shields, itemid));
    } 
    
    public static bool ableto_open(EIBObjectID door,int rellv)	// 鍵を持っているかどうかにかかわらず、扉を開けられるか返す(主に複合扉用)
    {
        CIBObjectData odata = IBData.obj.objectdata(door);
        if (null == odata)
        {
            return false;
        }
        // The clamp keeps the level inside the three-entry mask table: -1 becomes 0 and 5 becomes
        // 2.
        rellv = IBFUNC.limit<int>(rellv, 0, 2);
        // The door is openable if its param2 shares any bit with the level's mask.
        return !(0 == ((int)odata.param2() & ABLETOOPEN_DOORKEYTYPE[rellv]));
    }

    public static int additional_hp(int rellv)
    {
        // Level 1 gives 20, level 2 and above give 40, and anything lower gives 0.
        if (1 == rellv)
        {
            return ADDITIONAL_HP1;
        }
        if (2 <= rellv)
        {
            return ADDITIONAL_HP2;
        }
        return 0;
    }

    public static int vender_goods_price(int layer)
    {
        // The price grows linearly with the layer: layer 3 costs 100 + 3*100 = 400.
        return VENDER_GOODSPRICE_BASE + layer * VENDER_GOODSPRICE_ADD;
    }
		#endregion

}
