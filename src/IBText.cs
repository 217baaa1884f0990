/*
 * Holds the game's player-facing text and turns game events into finished message strings. Fixed
 * Japanese templates are set in field initializers. The other fields start as string.Empty, or as
 * null for the dungeon and item-outline fields, and init fills them from
 * csvdictionary.CCSVDictionary lookups keyed by lowercase ids. Each helper method picks a template
 * from a flag, a small integer code, an IBCLIENT value or an IBPARTNER value, then fills its
 * numbered slots with string.Format. Several helpers first build an inner piece with date or
 * client_request_content. init has to run before any helper that formats a CSV-loaded template.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so these strings are process-wide shared state. Reassigning a field, or
/// calling init again, changes what every later helper call returns, wherever it is called from.
/// </summary>
public static class IBTEXT
{
    /// <summary>
    /// These six fields have no initializer, so they are null rather than empty until init assigns
    /// them. itemexplain_weapon and itemexplain_shield pass their template straight to
    /// string.Format, and string.Format throws ArgumentNullException on a null format string, so
    /// those helpers must not run before init.
    /// </summary>
    public static string DUNGEON_MINE;
    public static string DUNGEON_FOREST;
    public static string DUNGEON_CTOWER;
    public static string DUNGEON_ALPINE;
    public static string ITEMEXPLAIN_WEAPON;
    public static string ITEMEXPLAIN_SHIELD;

    /// <summary>
    /// A fixed text that init does not overwrite; its value comes only from this initializer or
    /// from code elsewhere that assigns the field.
    /// </summary>
    public static string INFOFRAME_KEY = "所有鍵";
    
    /// <summary>
    /// In the combat and healing templates, {0} takes a name and {1} takes a number. The _INVALID
    /// variants have only the {0} slot; player_attack, player_damage and player_useherb select them
    /// when the number passed in is exactly 0.
    /// </summary>
    public static string PLAYER_ATTACK = "{0}に{1}のダメージを与えた。";
    public static string PLAYER_ATTACK_INVALID = "{0}に攻撃したが、歯が立たない。";
    public static string PLAYER_KILL = "{0}に{1}のダメージを与え、倒した。";
    public static string PLAYER_KILL_ITEMBROKEN = "{0}は壊れてしまった。";
    public static string PLAYER_DAMAGE = "{0}から{1}のダメージを受けた。";
    public static string PLAYER_DAMAGE_INVALID = "{0}から攻撃を受けたが、何ともなかった。";
    public static string PLAYER_BROKEN = "{0}から{1}のダメージを受け、心が折れた。";
    public static string PLAYER_USEHERB = "{0}を使って、HPが{1}回復した。";
    public static string PLAYER_USEHERB_INVALID = "{0}を使ったが、効果はなかった。";

    /// <summary>
    /// PLAYER_GETITEM_FAILED, PLAYER_MINE_NOTHING and PLAYER_PLACEOBJECT_FAILED have no slots, and
    /// their helpers return them as they are, without string.Format.
    /// </summary>
    public static string PLAYER_GETITEM = "{0}を拾った。";
    public static string PLAYER_GETITEM_FAILED = "これ以上、ものを持てない。";
    public static string PLAYER_EQUIPITEM = "{0}を装備した。";
    public static string PLAYER_UNEQUIPITEM = "{0}を外した。";
    public static string PLAYER_MINE = "{0}を採掘した。";
    public static string PLAYER_MINE_NOTHING = "つるはしを振るったが、何も得られなかった。";
    public static string PLAYER_MINE_BAGFILLED = "{0}は、これ以上持てない。";
    /// <summary>
    /// The suffixes 0, 1 and 2 match the code passed to player_cutdown: 0 picks CUTDOWN0, 1 picks
    /// CUTDOWN1, and any other value picks CUTDOWN2.
    /// </summary>
    public static string PLAYER_CUTDOWN0 = "{0}を伐採した。";
    public static string PLAYER_CUTDOWN1 = "{0}はもう倒れそうだ。";
    public static string PLAYER_CUTDOWN2 = "{0}に斧を振るった。";
    public static string PLAYER_OPENDOOR = "{0}を開けた。";
    public static string PLAYER_CLOSEDOOR = "{0}を閉じた。";
    public static string PLAYER_HAVENOKEY = "{0}の鍵を持っていない。";
    /// <summary>
    /// Both purchase templates use {0} for the item name and {1} for the price.
    /// player_buyfromvender passes the same two arguments whichever one it picks, so each template
    /// must keep that slot layout.
    /// </summary>
    public static string PLAYER_BUYFROMVENDER = "{0}({1}G)を買った。";
    public static string PLAYER_CANTBUYFROMVENDER = "{0}({1}G)。お金が足りない";
    public static string PLAYER_PLACEOBJECT = "{0}を設置した。";
    public static string PLAYER_PLACEOBJECT_FAILED = "ここには設置できない。";
    /// <summary>
    /// The suffixes work as they do for the cutdown texts: player_brakeobject maps 0 to
    /// BRAKEOBJECT0, 1 to BRAKEOBJECT1, and any other value to BRAKEOBJECT2.
    /// </summary>
    public static string PLAYER_BRAKEOBJECT0 = "{0}を破壊した。";
    public static string PLAYER_BRAKEOBJECT1 = "{0}はもう壊れそうだ。";
    public static string PLAYER_BRAKEOBJECT2 = "{0}にストレスをぶつけた。";

    /// <summary>
    /// ITEM_BROKEN and PLAYER_KILL_ITEMBROKEN hold the same text but are separate fields.
    /// item_broken reads ITEM_BROKEN and player_kill_itembroken reads PLAYER_KILL_ITEMBROKEN, so
    /// editing one does not change the other.
    /// </summary>
    public static string ITEM_BROKEN = "{0}は壊れてしまった。";
    public static string ITEM_USEUP = "{0}を使い切った。";

    /// <summary>
    /// In each floor template, {0} receives the 1-based floor that the floorlocation helpers
    /// compute as floor + 1. In FLOORLOCATION_ALPINE the slot sits right before the literal "00m",
    /// so floor index 2 is rendered as 3 followed by 00m, a reading of 300.
    /// </summary>
    public static string FLOORLOCATION_MINE = "廃坑 地下{0}階";    
    /// <summary>
    /// The three forest names take no slot. floorlocation_forest picks one of them by comparing the
    /// floor with multiples of IBCONST.LAYER_SPLIT.
    /// </summary>
    public static string FLOORLOCATION_FOREST1 = "雑木林";
    public static string FLOORLOCATION_FOREST2 = "森林";
    public static string FLOORLOCATION_FOREST3 = "樹海";
    public static string FLOORLOCATION_CTOWER = "時計台 {0}階";
    public static string FLOORLOCATION_ALPINE = "高山 {0}00m";

    /// <summary>
    /// date, date_short and date_short2 build dates from these pieces. The 1-based week number
    /// comes first, then DATE_WEEK, then the day name DATE_0 to DATE_6 chosen by day index. Only
    /// date appends DATE_WEEKDAY.
    /// </summary>
    public static string DATE_WEEK = "週";
    public static string DATE_WEEKDAY = "曜日";
    public static string DATE_0 = "月";
    public static string DATE_1 = "火";
    public static string DATE_2 = "水";
    public static string DATE_3 = "木";
    public static string DATE_4 = "金";
    public static string DATE_5 = "土";
    public static string DATE_6 = "日";

    /// <summary>
    /// These two templates stay empty until init loads them. string.Format on an empty format
    /// returns an empty string and ignores the arguments, so calling the town dialog helpers before
    /// init yields empty text.
    /// </summary>
    public static string UI_TOWN_DIALOG_TODAY_IS = string.Empty;
    public static string UI_TOWN_DIALOG_TODAYSDELIVER_IS = string.Empty;

    /// <summary>
    /// Each of these four dialog templates receives exactly one argument from its helper, either
    /// the request text or a delay count. A template loaded into them that refers to {1} or higher
    /// makes string.Format throw FormatException.
    /// </summary>
    public static string UI_CLIENT_DIALOG_RECIEVE_ORDER = string.Empty;
    public static string UI_CLIENT_DIALOG_DELIVER_ORDER = string.Empty;
    public static string UI_CLIENT_DIALOG_MISS_DEADLINE = string.Empty;
    public static string UI_CLIENT_DIALOG_RECIEVED = string.Empty;
    /// <summary>
    /// A fixed template with the item name in {0} and the count in {1}. client_request_content
    /// fills it, and the result is then passed as the single argument of the UI_CLIENT_DIALOG
    /// templates.
    /// </summary>
    public static string CLIENT_REQUEST_CONTENT = "{0}を{1}納品";
    /// <summary>
    /// Each group of per-client texts follows the order MINISTER, GENERAL, MERCHANT, BISHOP,
    /// ACADEMICIAN, matching the IBCLIENT cases in the lookup methods below. A client value outside
    /// these five gets string.Empty from every lookup.
    /// </summary>
    public static string CLIENT_MINISTER_GREETING = string.Empty;
    public static string CLIENT_GENERAL_GREETING = string.Empty;
    public static string CLIENT_MERCHANT_GREETING = string.Empty;
    public static string CLIENT_BISHOP_GREETING = string.Empty;
    public static string CLIENT_ACADEMICIAN_GREETING = string.Empty;
    public static string CLIENT_MINISTER_REFUSE = string.Empty;
    public static string CLIENT_GENERAL_REFUSE = string.Empty;
    public static string CLIENT_MERCHANT_REFUSE = string.Empty;
    public static string CLIENT_BISHOP_REFUSE = string.Empty;
    public static string CLIENT_ACADEMICIAN_REFUSE = string.Empty;
    public static string CLIENT_MINISTER_GAMEOVER = string.Empty;
    public static string CLIENT_GENERAL_GAMEOVER = string.Empty;
    public static string CLIENT_MERCHANT_GAMEOVER = string.Empty;
    public static string CLIENT_BISHOP_GAMEOVER = string.Empty;
    public static string CLIENT_ACADEMICIAN_GAMEOVER = string.Empty;

    /// <summary>
    /// Talk texts at three levels. CLIENT_TALK maps level 0 to LEVEL0, level 1 to LEVEL1, and both
    /// 2 and 3 to LEVEL2.
    /// </summary>
    public static string CLIENT_MINISTER_TALK_LEVEL0 = string.Empty;
    public static string CLIENT_GENERAL_TALK_LEVEL0 = string.Empty;
    public static string CLIENT_MERCHANT_TALK_LEVEL0 = string.Empty;
    public static string CLIENT_BISHOP_TALK_LEVEL0 = string.Empty;
    public static string CLIENT_ACADEMICIAN_TALK_LEVEL0 = string.Empty;
    public static string CLIENT_MINISTER_TALK_LEVEL1 = string.Empty;
    public static string CLIENT_GENERAL_TALK_LEVEL1 = string.Empty;
    public static string CLIENT_MERCHANT_TALK_LEVEL1 = string.Empty;
    public static string CLIENT_BISHOP_TALK_LEVEL1 = string.Empty;
    public static string CLIENT_ACADEMICIAN_TALK_LEVEL1 = string.Empty;
    public static string CLIENT_MINISTER_TALK_LEVEL2 = string.Empty;
    public static string CLIENT_GENERAL_TALK_LEVEL2 = string.Empty;
    public static string CLIENT_MERCHANT_TALK_LEVEL2 = string.Empty;
    public static string CLIENT_BISHOP_TALK_LEVEL2 = string.Empty;
    public static string CLIENT_ACADEMICIAN_TALK_LEVEL2 = string.Empty;

    public static string CLIENT_MINISTER_PLEASE = string.Empty;
    public static string CLIENT_GENERAL_PLEASE = string.Empty;
    public static string CLIENT_MERCHANT_PLEASE = string.Empty;
    public static string CLIENT_BISHOP_PLEASE = string.Empty;
    public static string CLIENT_ACADEMICIAN_PLEASE = string.Empty;

    /// <summary>
    /// client_thanks returns the thanks texts without a suffix. The _LV1 to _LV3 texts are reached
    /// only through client_thanks_lv, with rellv equal to 1, 2 or 3.
    /// </summary>
    public static string CLIENT_MINISTER_THANKS = string.Empty;
    public static string CLIENT_GENERAL_THANKS = string.Empty;
    public static string CLIENT_MERCHANT_THANKS = string.Empty;
    public static string CLIENT_BISHOP_THANKS = string.Empty;
    public static string CLIENT_ACADEMICIAN_THANKS = string.Empty;
    public static string CLIENT_MINISTER_THANKS_LV1 = string.Empty;
    public static string CLIENT_GENERAL_THANKS_LV1 = string.Empty;
    public static string CLIENT_MERCHANT_THANKS_LV1 = string.Empty;
    public static string CLIENT_BISHOP_THANKS_LV1 = string.Empty;
    public static string CLIENT_ACADEMICIAN_THANKS_LV1 = string.Empty;
    public static string CLIENT_MINISTER_THANKS_LV2 = string.Empty;
    public static string CLIENT_GENERAL_THANKS_LV2 = string.Empty;
    public static string CLIENT_MERCHANT_THANKS_LV2 = string.Empty;
    public static string CLIENT_BISHOP_THANKS_LV2 = string.Empty;
    public static string CLIENT_ACADEMICIAN_THANKS_LV2 = string.Empty;
    public static string CLIENT_MINISTER_THANKS_LV3 = string.Empty;
    public static string CLIENT_GENERAL_THANKS_LV3 = string.Empty;
    public static string CLIENT_MERCHANT_THANKS_LV3 = string.Empty;
    public static string CLIENT_BISHOP_THANKS_LV3 = string.Empty;
    public static string CLIENT_ACADEMICIAN_THANKS_LV3 = string.Empty;

    /// <summary>
    /// client_getangry returns these texts, one per client.
    /// </summary>
    public static string CLIENT_MINISTER_GETANGLY = string.Empty;
    public static string CLIENT_GENERAL_GETANGLY = string.Empty;
    public static string CLIENT_MERCHANT_GETANGLY = string.Empty;
    public static string CLIENT_BISHOP_GETANGLY = string.Empty;
    public static string CLIENT_ACADEMICIAN_GETANGLY = string.Empty;

    /// <summary>
    /// client_name returns the full names and client_shortname returns the short forms. Both fall
    /// back to string.Empty for a client that is not listed.
    /// </summary>
    public static string MINISTER_NAME = string.Empty;
    public static string GENERAL_NAME = string.Empty;
    public static string MERCHANT_NAME = string.Empty;
    public static string BISHOP_NAME = string.Empty;
    public static string ACADEMICIAN_NAME = string.Empty;
    public static string MINISTER_SHORT_NAME = string.Empty;
    public static string GENERAL_SHORT_NAME = string.Empty;
    public static string MERCHANT_SHORT_NAME = string.Empty;
    public static string BISHOP_SHORT_NAME = string.Empty;
    public static string ACADEMICIAN_SHORT_NAME = string.Empty;

    /// <summary>
    /// subcontractor_name maps only IBPARTNER.smith and IBPARTNER.para to full names, while
    /// subcontractor_shortname also covers rookie, swiftrunner and ex_sergeant.
    /// </summary>
    public static string BLACKSMITH_NAME = string.Empty;
    public static string BLACKSMITH_SHORT_NAME = string.Empty;
    /// <summary>
    /// BLACKSMITH_ORDERDLG_DAYS and PARA_NAME are loaded in init(); PARA_ORDERDLG_DAYS,
    /// HOME_MESSAGE_CANTREPAY and several other empty fields are not, so they stay string.Empty and
    /// any text built from them is empty.
    /// </summary>
    public static string BLACKSMITH_ORDERDLG_DAYS = string.Empty;
    public static string PARA_NAME = string.Empty;
    public static string PARA_SHORT_NAME = string.Empty;
    public static string PARA_ORDERDLG_DAYS = string.Empty;
    /// <summary>
    /// The field names drop the hyphen, but init reads these texts with keys spelled "ex-sergeant",
    /// so a search by field name does not find the CSV key.
    /// </summary>
    public static string ROOKIE_SHORT_NAME = string.Empty;
    public static string SWIFTRUNNER_SHORT_NAME = string.Empty;
    public static string EXSERGEANT_SHORT_NAME = string.Empty;

    /// <summary>
    /// The blacksmith dialog texts. ORDERED, CANTDELIVER and DELIVERAGAIN are formatted by the
    /// subcontractor_blacksmith_* helpers; the others are read directly by their callers.
    /// </summary>
    public static string SUBCONTRACTOR_BLACKSMITH_GREETING = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_SALE = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_BARGAIN = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_SUBCONTRACT = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_SUBCONTRACT_RAPID = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_ORDERED = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_DELIVERED = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_CANTDELIVER = string.Empty;
    public static string SUBCONTRACTOR_BLACKSMITH_DELIVERAGAIN = string.Empty;
    /// <summary>
    /// Ordered, can't-deliver and deliver-again texts for rookie, swiftrunner and ex-sergeant.
    /// subcontractor_partner_ordered, subcontractor_partner_cantdeliver and
    /// subcontractor_partner_deliveragain pick among them by IBPARTNER.
    /// </summary>
    public static string SUBCONTRACTOR_ROOKIE_ORDERED = string.Empty;
    public static string SUBCONTRACTOR_SWIFTRUNNER_ORDERED = string.Empty;
    public static string SUBCONTRACTOR_EXSERGEANT_ORDERED = string.Empty;
    public static string SUBCONTRACTOR_ROOKIE_CANTDELIVER = string.Empty;
    public static string SUBCONTRACTOR_SWIFTRUNNER_CANTDELIVER = string.Empty;
    public static string SUBCONTRACTOR_EXSERGEANT_CANTDELIVER = string.Empty;
    public static string SUBCONTRACTOR_ROOKIE_DELIVERAGAIN = string.Empty;
    public static string SUBCONTRACTOR_SWIFTRUNNER_DELIVERAGAIN = string.Empty;
    public static string SUBCONTRACTOR_EXSERGEANT_DELIVERAGAIN = string.Empty;
    /// <summary>
    /// The para variants are reached only through the three subcontractor_para_* helpers, not
    /// through the subcontractor_partner_* switches.
    /// </summary>
    public static string SUBCONTRACTOR_PARA_ORDERED = string.Empty;
    public static string SUBCONTRACTOR_PARA_CANTDELIVER = string.Empty;
    public static string SUBCONTRACTOR_PARA_DELIVERAGAIN = string.Empty;
 
    /// <summary>
    /// HOME_GIVEAWAY_PRICE takes a price in {0} and HOME_ONLY_DUMP has no slot. home_giveaway_price
    /// returns HOME_ONLY_DUMP when the computed price is 0. HOME_SAVED takes a file name in {0}.
    /// </summary>
    public static string HOME_GIVEAWAY_PRICE = string.Empty;
    public static string HOME_ONLY_DUMP = string.Empty;
    public static string HOME_SAVED = string.Empty;

    /// <summary>
    /// The tavern greetings for rookie, swiftrunner and ex-sergeant, returned unformatted by
    /// subcontractor_intavern_greeting.
    /// </summary>
    public static string SUBCONTRACTOR_ROOKIE_GREETING = string.Empty;
    public static string SUBCONTRACTOR_SWIFTRUNNER_GREETING = string.Empty;
    public static string SUBCONTRACTOR_EXSERGEANT_GREETING = string.Empty;

    /// <summary>
    /// home_command_borrow uses the BORROW and REPAY labels, home_command_borrow_outline uses the
    /// three OUTLINE templates, and home_message_borrow and home_message_repay use the two MESSAGE
    /// templates. The slots these templates may use are set by the arguments their helpers pass.
    /// </summary>
    public static string HOME_COMMAND_BORROW = string.Empty;
    public static string HOME_COMMAND_REPAY = string.Empty;
    public static string HOME_COMMAND_CANTBORROW_OUTLINE = string.Empty;
    public static string HOME_COMMAND_BORROW_OUTLINE = string.Empty;
    public static string HOME_COMMAND_REPAY_OUTLINE = string.Empty;
    public static string HOME_MESSAGE_BORROW = string.Empty;
    public static string HOME_MESSAGE_REPAY = string.Empty;
    public static string HOME_MESSAGE_CANTREPAY = string.Empty;
    public static string HOME_INFO_LABEL = string.Empty;
    public static string HOME_INFO_OUTLINE = string.Empty;

    /// <summary>
    /// Overwrites each CSV-backed field with csvdictionary.CCSVDictionary.value for its key and
    /// leaves the fixed Japanese initializers alone. The dictionary has to be ready first. A second
    /// call reassigns every listed field from whatever value returns at that moment; fields not
    /// listed here keep their current contents.
    /// </summary>
    public static void init()
    {
        // The key strings are written out separately from the field names. Renaming a field does
        // not change its key, and a misspelled key silently loads whatever value returns for it.
        UI_CLIENT_DIALOG_RECIEVE_ORDER = csvdictionary.CCSVDictionary.value("ui_client_dialog_recieve_order");
        UI_CLIENT_DIALOG_DELIVER_ORDER = csvdictionary.CCSVDictionary.value("ui_client_dialog_deliver_order");
        UI_CLIENT_DIALOG_MISS_DEADLINE = csvdictionary.CCSVDictionary.value("ui_client_dialog_miss_deadline");
        UI_CLIENT_DIALOG_RECIEVED = csvdictionary.CCSVDictionary.value("ui_client_dialog_recieved"); 

        // The keys here differ from the field names: the DUNGEON_* fields read town_trip_* keys,
        // with clocktower spelled in full, and the ITEMEXPLAIN_* fields read ui_itemoutline_*
        // keys.
        DUNGEON_MINE = csvdictionary.CCSVDictionary.value("town_trip_mine");
        DUNGEON_FOREST = csvdictionary.CCSVDictionary.value("town_trip_forest");
        DUNGEON_CTOWER = csvdictionary.CCSVDictionary.value("town_trip_clocktower");
        DUNGEON_ALPINE = csvdictionary.CCSVDictionary.value("town_trip_alpine");

        ITEMEXPLAIN_WEAPON = csvdictionary.CCSVDictionary.value("ui_itemoutline_weapon");
        ITEMEXPLAIN_SHIELD = csvdictionary.CCSVDictionary.value("ui_itemoutline_shield");

        // The greeting, refuse and game-over texts for the five clients. CLIENT_GREETING chooses
        // among all three groups.
        CLIENT_MINISTER_GREETING = csvdictionary.CCSVDictionary.value("client_minister_greeting");
        CLIENT_GENERAL_GREETING = csvdictionary.CCSVDictionary.value("client_general_greeting");
        CLIENT_MERCHANT_GREETING = csvdictionary.CCSVDictionary.value("client_merchant_greeting");
        CLIENT_BISHOP_GREETING = csvdictionary.CCSVDictionary.value("client_bishop_greeting");
        CLIENT_ACADEMICIAN_GREETING = csvdictionary.CCSVDictionary.value("client_academician_greeting");
        CLIENT_MINISTER_REFUSE = csvdictionary.CCSVDictionary.value("client_minister_refuse");
        CLIENT_GENERAL_REFUSE = csvdictionary.CCSVDictionary.value("client_general_refuse");
        CLIENT_MERCHANT_REFUSE = csvdictionary.CCSVDictionary.value("client_merchant_refuse");
        CLIENT_BISHOP_REFUSE = csvdictionary.CCSVDictionary.value("client_bishop_refuse");
        CLIENT_ACADEMICIAN_REFUSE = csvdictionary.CCSVDictionary.value("client_academician_refuse");
        CLIENT_MINISTER_GAMEOVER = csvdictionary.CCSVDictionary.value("client_minister_gameover");
        CLIENT_GENERAL_GAMEOVER = csvdictionary.CCSVDictionary.value("client_general_gameover");
        CLIENT_MERCHANT_GAMEOVER = csvdictionary.CCSVDictionary.value("client_merchant_gameover");
        CLIENT_BISHOP_GAMEOVER = csvdictionary.CCSVDictionary.value("client_bishop_gameover");
        CLIENT_ACADEMICIAN_GAMEOVER = csvdictionary.CCSVDictionary.value("client_academician_gameover");

        // The talk texts for the five clients at each level. The keys use the "_level" suffix,
        // whereas the thanks keys further down use "_lv".
        CLIENT_MINISTER_TALK_LEVEL0 = csvdictionary.CCSVDictionary.value("client_minister_talk_level0");
        CLIENT_GENERAL_TALK_LEVEL0 = csvdictionary.CCSVDictionary.value("client_general_talk_level0");
        CLIENT_MERCHANT_TALK_LEVEL0 = csvdictionary.CCSVDictionary.value("client_merchant_talk_level0");
        CLIENT_BISHOP_TALK_LEVEL0 = csvdictionary.CCSVDictionary.value("client_bishop_talk_level0");
        CLIENT_ACADEMICIAN_TALK_LEVEL0 = csvdictionary.CCSVDictionary.value("client_academician_talk_level0");
        CLIENT_MINISTER_TALK_LEVEL1 = csvdictionary.CCSVDictionary.value("client_minister_talk_level1");
        CLIENT_GENERAL_TALK_LEVEL1 = csvdictionary.CCSVDictionary.value("client_general_talk_level1");
        CLIENT_MERCHANT_TALK_LEVEL1 = csvdictionary.CCSVDictionary.value("client_merchant_talk_level1");
        CLIENT_BISHOP_TALK_LEVEL1 = csvdictionary.CCSVDictionary.value("client_bishop_talk_level1");
        CLIENT_ACADEMICIAN_TALK_LEVEL1 = csvdictionary.CCSVDictionary.value("client_academician_talk_level1");
        CLIENT_MINISTER_TALK_LEVEL2 = csvdictionary.CCSVDictionary.value("client_minister_talk_level2");
        CLIENT_GENERAL_TALK_LEVEL2 = csvdictionary.CCSVDictionary.value("client_general_talk_level2");
        CLIENT_MERCHANT_TALK_LEVEL2 = csvdictionary.CCSVDictionary.value("client_merchant_talk_level2");
        CLIENT_BISHOP_TALK_LEVEL2 = csvdictionary.CCSVDictionary.value("client_bishop_talk_level2");
        CLIENT_ACADEMICIAN_TALK_LEVEL2 = csvdictionary.CCSVDictionary.value("client_academician_talk_level2");

        CLIENT_MINISTER_PLEASE = csvdictionary.CCSVDictionary.value("client_minister_please");
        CLIENT_GENERAL_PLEASE = csvdictionary.CCSVDictionary.value("client_general_please");
        CLIENT_MERCHANT_PLEASE = csvdictionary.CCSVDictionary.value("client_merchant_please");
        CLIENT_BISHOP_PLEASE = csvdictionary.CCSVDictionary.value("client_bishop_please");
        CLIENT_ACADEMICIAN_PLEASE = csvdictionary.CCSVDictionary.value("client_academician_please");

        // The thanks texts without a level suffix, for the five clients.
        CLIENT_MINISTER_THANKS = csvdictionary.CCSVDictionary.value("client_minister_thanks");
        CLIENT_GENERAL_THANKS = csvdictionary.CCSVDictionary.value("client_general_thanks");
        CLIENT_MERCHANT_THANKS = csvdictionary.CCSVDictionary.value("client_merchant_thanks");
        CLIENT_BISHOP_THANKS = csvdictionary.CCSVDictionary.value("client_bishop_thanks");
        CLIENT_ACADEMICIAN_THANKS = csvdictionary.CCSVDictionary.value("client_academician_thanks");


        // The keys keep the field's "getangly" spelling, while the method that returns these texts
        // is spelled client_getangry.
        CLIENT_MINISTER_GETANGLY = csvdictionary.CCSVDictionary.value("client_minister_getangly");
        CLIENT_GENERAL_GETANGLY = csvdictionary.CCSVDictionary.value("client_general_getangly");
        CLIENT_MERCHANT_GETANGLY = csvdictionary.CCSVDictionary.value("client_merchant_getangly");
        CLIENT_BISHOP_GETANGLY = csvdictionary.CCSVDictionary.value("client_bishop_getangly");
        CLIENT_ACADEMICIAN_GETANGLY = csvdictionary.CCSVDictionary.value("client_academician_getangly");

        // The full names for the five clients and for two subcontractors. Rookie, swiftrunner and
        // ex-sergeant get short names only.
        MINISTER_NAME = csvdictionary.CCSVDictionary.value("minister_name");
        GENERAL_NAME = csvdictionary.CCSVDictionary.value("general_name");
        MERCHANT_NAME = csvdictionary.CCSVDictionary.value("merchant_name");
        BISHOP_NAME = csvdictionary.CCSVDictionary.value("bishop_name");
        ACADEMICIAN_NAME = csvdictionary.CCSVDictionary.value("academician_name");
        BLACKSMITH_NAME = csvdictionary.CCSVDictionary.value("blacksmith_name");
        PARA_NAME = csvdictionary.CCSVDictionary.value("para_name");

        // The short names for the five clients and the five IBPARTNER members. The ex-sergeant key
        // keeps its hyphen.
        MINISTER_SHORT_NAME = csvdictionary.CCSVDictionary.value("minister_short_name");
        GENERAL_SHORT_NAME = csvdictionary.CCSVDictionary.value("general_short_name");
        MERCHANT_SHORT_NAME = csvdictionary.CCSVDictionary.value("merchant_short_name");
        BISHOP_SHORT_NAME = csvdictionary.CCSVDictionary.value("bishop_short_name");
        ACADEMICIAN_SHORT_NAME = csvdictionary.CCSVDictionary.value("academician_short_name");
        BLACKSMITH_SHORT_NAME = csvdictionary.CCSVDictionary.value("blacksmith_short_name");
        PARA_SHORT_NAME = csvdictionary.CCSVDictionary.value("para_short_name");
        ROOKIE_SHORT_NAME = csvdictionary.CCSVDictionary.value("rookie_short_name");
        SWIFTRUNNER_SHORT_NAME = csvdictionary.CCSVDictionary.value("swiftrunner_short_name");
        EXSERGEANT_SHORT_NAME = csvdictionary.CCSVDictionary.value("ex-sergeant_short_name");

        // The blacksmith dialog texts. SUBCONTRACTOR_BLACKSMITH_DELIVERED is loaded here, but
        // subcontractor_delivered formats its own literal "{0} {1}" instead of this field.
        SUBCONTRACTOR_BLACKSMITH_GREETING = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_greeting");
        SUBCONTRACTOR_BLACKSMITH_SALE = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_sale");
        SUBCONTRACTOR_BLACKSMITH_BARGAIN = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_bargain");
        SUBCONTRACTOR_BLACKSMITH_SUBCONTRACT = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_subcontract");
        SUBCONTRACTOR_BLACKSMITH_SUBCONTRACT_RAPID = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_subcontract_rapid");
        SUBCONTRACTOR_BLACKSMITH_DELIVERED = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_delivered");
        SUBCONTRACTOR_BLACKSMITH_ORDERED = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_ordered");
        SUBCONTRACTOR_BLACKSMITH_CANTDELIVER = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_cantdeliver");
        SUBCONTRACTOR_BLACKSMITH_DELIVERAGAIN = csvdictionary.CCSVDictionary.value("subcontractor_blacksmith_deliveragain");

        
        // This field's key uses the prefix "smith_" and ends in "date", not "days".
        // blacksmith_orderdlg_days fills {0} with a day count and {1} with a date from
        // date_short2.
        BLACKSMITH_ORDERDLG_DAYS = csvdictionary.CCSVDictionary.value("smith_orderdlg_date");

        // The para order texts. subcontractor_para_ordered fills {0} and {1} with the item name
        // and a full date, and the other two para helpers pass a name and, for CANTDELIVER, a
        // count.
        SUBCONTRACTOR_PARA_ORDERED = csvdictionary.CCSVDictionary.value("subcontractor_para_ordered");
        SUBCONTRACTOR_PARA_CANTDELIVER = csvdictionary.CCSVDictionary.value("subcontractor_para_cantdeliver");
        SUBCONTRACTOR_PARA_DELIVERAGAIN = csvdictionary.CCSVDictionary.value("subcontractor_para_deliveragain");

        // The tavern greetings and order texts for the three IBPARTNER subcontractors besides
        // smith and para. The hyphenated keys match the ex-sergeant spelling used for the short
        // name.
        SUBCONTRACTOR_ROOKIE_GREETING = csvdictionary.CCSVDictionary.value("subcontractor_rookie_greeting");
        SUBCONTRACTOR_SWIFTRUNNER_GREETING = csvdictionary.CCSVDictionary.value("subcontractor_swiftrunner_greeting");
        SUBCONTRACTOR_EXSERGEANT_GREETING = csvdictionary.CCSVDictionary.value("subcontractor_ex-sergeant_greeting");
        SUBCONTRACTOR_ROOKIE_ORDERED = csvdictionary.CCSVDictionary.value("subcontractor_rookie_ordered");
        SUBCONTRACTOR_ROOKIE_CANTDELIVER = csvdictionary.CCSVDictionary.value("subcontractor_rookie_cantdeliver");
        SUBCONTRACTOR_ROOKIE_DELIVERAGAIN = csvdictionary.CCSVDictionary.value("subcontractor_rookie_deliveragain");
        SUBCONTRACTOR_SWIFTRUNNER_ORDERED = csvdictionary.CCSVDictionary.value("subcontractor_swiftrunner_ordered");
        SUBCONTRACTOR_SWIFTRUNNER_CANTDELIVER = csvdictionary.CCSVDictionary.value("subcontractor_swiftrunner_cantdeliver");
        SUBCONTRACTOR_SWIFTRUNNER_DELIVERAGAIN = csvdictionary.CCSVDictionary.value("subcontractor_swiftrunner_deliveragain");
        SUBCONTRACTOR_EXSERGEANT_ORDERED = csvdictionary.CCSVDictionary.value("subcontractor_ex-sergeant_ordered");
        SUBCONTRACTOR_EXSERGEANT_CANTDELIVER = csvdictionary.CCSVDictionary.value("subcontractor_ex-sergeant_cantdeliver");
        SUBCONTRACTOR_EXSERGEANT_DELIVERAGAIN = csvdictionary.CCSVDictionary.value("subcontractor_ex-sergeant_deliveragain");


        // Each of the two town templates receives a single argument, the full date text built by
        // date, so it may use only {0}.
        UI_TOWN_DIALOG_TODAY_IS = csvdictionary.CCSVDictionary.value("ui_town_dialog_today_is");
        UI_TOWN_DIALOG_TODAYSDELIVER_IS = csvdictionary.CCSVDictionary.value("ui_town_dialog_todaysdeliver_is");

        // HOME_GIVEAWAY_PRICE must keep {0} for the price. HOME_ONLY_DUMP is returned without
        // formatting, so any braces in it are shown literally.
        HOME_GIVEAWAY_PRICE = csvdictionary.CCSVDictionary.value("home_giveaway_price");
        HOME_ONLY_DUMP = csvdictionary.CCSVDictionary.value("home_only_dump");
        HOME_SAVED = csvdictionary.CCSVDictionary.value("home_saved");


        // The label, outline and message templates for borrowing and repaying. The slots the
        // outlines and messages may use are set by the arguments of home_command_borrow_outline,
        // home_message_borrow and home_message_repay.
        HOME_COMMAND_BORROW = csvdictionary.CCSVDictionary.value("home_command_borrow");
        HOME_COMMAND_REPAY = csvdictionary.CCSVDictionary.value("home_command_repay");
        HOME_COMMAND_CANTBORROW_OUTLINE = csvdictionary.CCSVDictionary.value("home_command_cantborrow_outline");
        HOME_COMMAND_BORROW_OUTLINE = csvdictionary.CCSVDictionary.value("home_command_borrow_outline");
        HOME_COMMAND_REPAY_OUTLINE = csvdictionary.CCSVDictionary.value("home_command_repay_outline");

        HOME_MESSAGE_BORROW = csvdictionary.CCSVDictionary.value("home_message_borrow");
        HOME_MESSAGE_REPAY = csvdictionary.CCSVDictionary.value("home_message_repay");

        // The leveled thanks texts, loaded after the home texts. Their place in init does not
        // matter, because nothing in init reads another field.
        CLIENT_MINISTER_THANKS_LV1 = csvdictionary.CCSVDictionary.value("client_minister_thanks_lv1");
        CLIENT_GENERAL_THANKS_LV1 = csvdictionary.CCSVDictionary.value("client_general_thanks_lv1");
        CLIENT_MERCHANT_THANKS_LV1 = csvdictionary.CCSVDictionary.value("client_merchant_thanks_lv1");
        CLIENT_BISHOP_THANKS_LV1 = csvdictionary.CCSVDictionary.value("client_bishop_thanks_lv1");
        CLIENT_ACADEMICIAN_THANKS_LV1 = csvdictionary.CCSVDictionary.value("client_academician_thanks_lv1");

        CLIENT_MINISTER_THANKS_LV2 = csvdictionary.CCSVDictionary.value("client_minister_thanks_lv2");
        CLIENT_GENERAL_THANKS_LV2 = csvdictionary.CCSVDictionary.value("client_general_thanks_lv2");
        CLIENT_MERCHANT_THANKS_LV2 = csvdictionary.CCSVDictionary.value("client_merchant_thanks_lv2");
        CLIENT_BISHOP_THANKS_LV2 = csvdictionary.CCSVDictionary.value("client_bishop_thanks_lv2");
        CLIENT_ACADEMICIAN_THANKS_LV2 = csvdictionary.CCSVDictionary.value("client_academician_thanks_lv2");

        CLIENT_MINISTER_THANKS_LV3 = csvdictionary.CCSVDictionary.value("client_minister_thanks_lv3");
        CLIENT_GENERAL_THANKS_LV3 = csvdictionary.CCSVDictionary.value("client_general_thanks_lv3");
        CLIENT_MERCHANT_THANKS_LV3 = csvdictionary.CCSVDictionary.value("client_merchant_thanks_lv3");
        CLIENT_BISHOP_THANKS_LV3 = csvdictionary.CCSVDictionary.value("client_bishop_thanks_lv3");
        CLIENT_ACADEMICIAN_THANKS_LV3 = csvdictionary.CCSVDictionary.value("client_academician_thanks_lv3");

        // HOME_INFO_LABEL is returned as is by its callers. home_info_outline formats
        // HOME_INFO_OUTLINE with three string arguments.
        HOME_INFO_LABEL = csvdictionary.CCSVDictionary.value("home_info_label");
        HOME_INFO_OUTLINE = csvdictionary.CCSVDictionary.value("home_info_outline");
    }


    /// <summary>
    /// Exactly 0 damage selects the one-slot invalid text; any other value, negative included, goes
    /// into {1} of PLAYER_ATTACK. For example, 12 damage fills {0} with the name and {1} with 12,
    /// while 0 gives only the name in PLAYER_ATTACK_INVALID.
    /// </summary>
    public static string player_attack(string character_name, int damagedpoint)
    {
        return damagedpoint !=0 ? string.Format(PLAYER_ATTACK, character_name, damagedpoint) : string.Format(PLAYER_ATTACK_INVALID, character_name);
    }

    /// <summary>
    /// There is no zero check here, so a killing blow of 0 still produces the normal kill text with
    /// 0 in {1}.
    /// </summary>
    public static string player_kill(string character_name, int damagedpoint)
    {
        return string.Format(PLAYER_KILL, character_name, damagedpoint);
    }

    /// <summary>
    /// Formats PLAYER_KILL_ITEMBROKEN with the item name in {0}; ITEM_BROKEN is a separate field
    /// read by item_broken.
    /// </summary>
    public static string player_kill_itembroken(string item_name)
    {
        return string.Format(PLAYER_KILL_ITEMBROKEN, item_name);
    }

    /// <summary>
    /// Uses the same rule as player_attack for incoming damage: exactly 0 selects
    /// PLAYER_DAMAGE_INVALID with only the attacker's name, and any other value fills
    /// PLAYER_DAMAGE.
    /// </summary>
    public static string player_damage(string character_name, int damagedpoint)
    {
        return damagedpoint != 0? string.Format(PLAYER_DAMAGE, character_name, damagedpoint) : string.Format(PLAYER_DAMAGE_INVALID, character_name);
    }

    /// <summary>
    /// Like player_kill, this has no zero branch and always formats PLAYER_BROKEN with both the
    /// name and the damage.
    /// </summary>
    public static string player_broken(string character_name, int damagedpoint)
    {
        return string.Format(PLAYER_BROKEN, character_name, damagedpoint);
    }

    /// <summary>
    /// Exactly 0 healing selects the invalid text with only the item name. Any other amount,
    /// including a negative one, is shown in {1} of PLAYER_USEHERB.
    /// </summary>
    public static string player_useherb(string item_name, int healpoint)
    {
        return healpoint != 0 ? string.Format(PLAYER_USEHERB, item_name, healpoint) : string.Format(PLAYER_USEHERB_INVALID, item_name);
    }
    
    /// <summary>
    /// An empty item name signals a failed pickup and returns the slotless full-bag text. A null
    /// name is not equal to string.Empty, so it takes the format branch, and string.Format renders
    /// the null argument as empty text.
    /// </summary>
    public static string player_getitem(string item_name)
    {
        return item_name != string.Empty ? string.Format(PLAYER_GETITEM, item_name) : PLAYER_GETITEM_FAILED;
    }

    /// <summary>
    /// Formats PLAYER_EQUIPITEM with the item name in {0}.
    /// </summary>
    public static string player_equipitem(string item_name)
    {
        return string.Format(PLAYER_EQUIPITEM, item_name);
    }

    /// <summary>
    /// Formats PLAYER_UNEQUIPITEM with the item name in {0}.
    /// </summary>
    public static string player_unequipitem(string item_name)
    {
        return string.Format(PLAYER_UNEQUIPITEM, item_name);
    }

    /// <summary>
    /// hoge is a result code: 0 returns the slotless nothing-found text and -2 returns the bag-full
    /// text for item_name. Every other value, including -1 or any positive number, is reported as a
    /// successful mine of item_name.
    /// </summary>
    public static string player_mine(string item_name, int hoge)
    {
        if (hoge == 0)
            return PLAYER_MINE_NOTHING;
        if (hoge == -2)
            return string.Format(PLAYER_MINE_BAGFILLED, item_name);

        return string.Format(PLAYER_MINE, item_name);
    }


    /// <summary>
    /// hoge 0 picks CUTDOWN0, 1 picks CUTDOWN1, and any other value, including negatives, falls to
    /// CUTDOWN2. Each template gets the tree name in {0}.
    /// </summary>
    public static string player_cutdown(string tree_name, int hoge)
    {
        switch (hoge)
        {
            case 0:
                return string.Format(PLAYER_CUTDOWN0, tree_name);
            case 1:
                return string.Format(PLAYER_CUTDOWN1, tree_name);
            default:
                return string.Format(PLAYER_CUTDOWN2, tree_name);
        }
    }

    /// <summary>
    /// havenokey is checked first, so a missing key overrides passable. Otherwise passable true
    /// gives PLAYER_OPENDOOR and false gives PLAYER_CLOSEDOOR. For example, (door, true, true)
    /// still returns the no-key text.
    /// </summary>
    public static string player_opendoor(string door_name, bool passable, bool havenokey)
    {
        if (havenokey)
            return string.Format(PLAYER_HAVENOKEY, door_name);
        if (passable)
            return string.Format(PLAYER_OPENDOOR, door_name);
        return string.Format(PLAYER_CLOSEDOOR, door_name);
    }

    /// <summary>
    /// The flag selects only the template. The same name and price are passed to both, so a failed
    /// purchase still shows the price in {1}.
    /// </summary>
    public static string player_buyfromvender(string item_name, int price, bool hasbought)
    {
        return string.Format(hasbought ? PLAYER_BUYFROMVENDER:PLAYER_CANTBUYFROMVENDER, item_name, price);
    }

    /// <summary>
    /// A failed placement returns the slotless PLAYER_PLACEOBJECT_FAILED and ignores item_name.
    /// </summary>
    public static string player_placeobject(string item_name, bool placed)
    {
        return placed ? string.Format(PLAYER_PLACEOBJECT, item_name) : PLAYER_PLACEOBJECT_FAILED;
    }

    /// <summary>
    /// Follows the same code scheme as player_cutdown: 0 picks BRAKEOBJECT0, 1 picks BRAKEOBJECT1,
    /// and any other value picks BRAKEOBJECT2, each with item_name in {0}.
    /// </summary>
    public static string player_brakeobject(string item_name, int braking)
    {
        switch (braking)
        {
            case 0:
                return string.Format(PLAYER_BRAKEOBJECT0, item_name);
            case 1:
                return string.Format(PLAYER_BRAKEOBJECT1, item_name);
            default:
                return string.Format(PLAYER_BRAKEOBJECT2, item_name);
        }
    }

    /// <summary>
    /// The attack value goes into {0} and the outline into {1}, the reverse of the parameter order.
    /// The template comes from init and is null before it runs.
    /// </summary>
    public static string itemexplain_weapon(string outline, int ap)
    {
        return string.Format(ITEMEXPLAIN_WEAPON, ap, outline);
    }

    /// <summary>
    /// As in itemexplain_weapon, the defense value fills {0} and the outline fills {1}.
    /// </summary>
    public static string itemexplain_shield(string outline, int dp)
    {
        return string.Format(ITEMEXPLAIN_SHIELD, dp, outline);
    }
    /// <summary>
    /// Consumables get the used-up text and everything else gets the broken text; both put the item
    /// name in {0}.
    /// </summary>
    public static string item_broken(string item_name, bool is_consumables)
    {
        if (is_consumables)
            return string.Format(ITEM_USEUP, item_name);
        else
            return string.Format(ITEM_BROKEN, item_name);
    }

    /// <summary>
    /// floor is a 0-based index and the text shows floor + 1, so index 0 is shown as floor 1.
    /// </summary>
    public static string floorlocation_mine(int floor)
    {
        return string.Format(FLOORLOCATION_MINE,floor + 1);
    }

    /// <summary>
    /// The two comparisons split floors into three bands of width IBCONST.LAYER_SPLIT. With a split
    /// of 5, floors 0 to 4 give FOREST1, 5 to 9 give FOREST2, and 10 or more give FOREST3. A
    /// negative floor falls into the first band.
    /// </summary>
    public static string floorlocation_forest(int floor)
    {
        if (floor < IBCONST.LAYER_SPLIT)
            return FLOORLOCATION_FOREST1;
        if (floor < IBCONST.LAYER_SPLIT*2)
            return FLOORLOCATION_FOREST2;
        return FLOORLOCATION_FOREST3;
    }

    /// <summary>
    /// Shows the 0-based floor index as floor + 1.
    /// </summary>
    public static string floorlocation_ctower(int floor)
    {
        return string.Format(FLOORLOCATION_CTOWER, floor+1);
    }

    /// <summary>
    /// Passes floor + 1 into the slot before "00m", so index 0 is shown as 100 and index 4 as 500.
    /// </summary>
    public static string floorlocation_alpine(int floor)
    {
        return string.Format(FLOORLOCATION_ALPINE, floor+1);
    }

    /// <summary>
    /// Dispatches on the IBDungeon constants in order. An index matching none of them gives
    /// string.Empty, not an exception.
    /// </summary>
    public static string floorlocation(int dungeon_index,int floor)
    {
        if (dungeon_index == IBDungeon.MINE)
            return floorlocation_mine(floor);
        if (dungeon_index == IBDungeon.FOREST)
            return floorlocation_forest(floor);
        if (dungeon_index == IBDungeon.CLOCKTOWER)
            return floorlocation_ctower(floor);
        if (dungeon_index == IBDungeon.ALPINE)
            return floorlocation_alpine(floor);
        return string.Empty;
    }

    /// <summary>
    /// week is 0-based and shown plus one; day 0 to 5 picks DATE_0 to DATE_5, and any other value,
    /// including 6, 7 or a negative number, picks DATE_6. For example, (0, 2) gives "1", DATE_WEEK,
    /// a space, DATE_2 and DATE_WEEKDAY.
    /// </summary>
    public static string date(int week, int day)
    {
        week = week + 1;
        switch (day)
        {
            case 0:
                return week.ToString() + DATE_WEEK + " " + DATE_0 + DATE_WEEKDAY;
            case 1:
                return week.ToString() + DATE_WEEK + " " + DATE_1 + DATE_WEEKDAY;
            case 2:
                return week.ToString() + DATE_WEEK + " " + DATE_2 + DATE_WEEKDAY;
            case 3:
                return week.ToString() + DATE_WEEK + " " + DATE_3 + DATE_WEEKDAY;
            case 4:
                return week.ToString() + DATE_WEEK + " " + DATE_4 + DATE_WEEKDAY;
            case 5:
                return week.ToString() + DATE_WEEK + " " + DATE_5 + DATE_WEEKDAY;
            default:
                return week.ToString() + DATE_WEEK + " " + DATE_6 + DATE_WEEKDAY;

        }
    }

    /// <summary>
    /// Uses the same week and day mapping as date, but puts the day name in parentheses right after
    /// DATE_WEEK, with no space and without DATE_WEEKDAY.
    /// </summary>
    public static string date_short(int week, int day)
    {
        week = week + 1;
        switch (day)
        {
            case 0:
                return week.ToString() + DATE_WEEK + "(" + DATE_0 + ")";
            case 1:
                return week.ToString() + DATE_WEEK + "(" + DATE_1 + ")";
            case 2:
                return week.ToString() + DATE_WEEK + "(" + DATE_2 + ")";
            case 3:
                return week.ToString() + DATE_WEEK + "(" + DATE_3 + ")";
            case 4:
                return week.ToString() + DATE_WEEK + "(" + DATE_4 + ")";
            case 5:
                return week.ToString() + DATE_WEEK + "(" + DATE_5 + ")";
            default:
                return week.ToString() + DATE_WEEK + "(" + DATE_6 + ")";

        }
    }

    /// <summary>
    /// Uses the same mapping as date without the DATE_WEEKDAY suffix. blacksmith_orderdlg_days uses
    /// this form.
    /// </summary>
    public static string date_short2(int week, int day)
    {
        week = week + 1;
        switch (day)
        {
            case 0:
                return week.ToString() + DATE_WEEK + " " + DATE_0;
            case 1:
                return week.ToString() + DATE_WEEK + " " + DATE_1;
            case 2:
                return week.ToString() + DATE_WEEK + " " + DATE_2;
            case 3:
                return week.ToString() + DATE_WEEK + " " + DATE_3;
            case 4:
                return week.ToString() + DATE_WEEK + " " + DATE_4;
            case 5:
                return week.ToString() + DATE_WEEK + " " + DATE_5;
            default:
                return week.ToString() + DATE_WEEK + " " + DATE_6;

        }
    }

    /// <summary>
    /// The full date text becomes the only argument, so the loaded template may refer only to {0}.
    /// </summary>
    public static string ui_town_dialog_today_is(int week, int day)
    {
        return string.Format(UI_TOWN_DIALOG_TODAY_IS,date(week,day));
    }

    /// <summary>
    /// Builds the date the same way as ui_town_dialog_today_is and inserts it into the delivery-day
    /// template as {0}.
    /// </summary>
    public static string ui_town_dialog_todaysdeliver_is(int week, int day)
    {
        return string.Format(UI_TOWN_DIALOG_TODAYSDELIVER_IS,date(week,day));
    }

    /// <summary>
    /// Formats in two stages: client_request_content first fills CLIENT_REQUEST_CONTENT with the
    /// item name and count, and that text is then put into {0} of the loaded dialog template.
    /// </summary>
    public static string ui_client_dialog_recieve_order(string itemname,int itemnum)
    {
        return string.Format(UI_CLIENT_DIALOG_RECIEVE_ORDER, client_request_content(itemname, itemnum));
    }

    /// <summary>
    /// Puts the same request text as in ui_client_dialog_recieve_order into the deliver-order
    /// template.
    /// </summary>
    public static string ui_client_dialog_deliver_order(string itemname, int itemnum)
    {
        return string.Format(UI_CLIENT_DIALOG_DELIVER_ORDER, client_request_content(itemname, itemnum));
    }

    /// <summary>
    /// Only the delay count is passed, so the template may use {0} and nothing else.
    /// </summary>
    public static string ui_client_dialog_miss_deadline(int num_delayed)
    {
        return string.Format(UI_CLIENT_DIALOG_MISS_DEADLINE, num_delayed);
    }

    /// <summary>
    /// Wraps the request text in the received template, the same way as the other two order
    /// dialogs.
    /// </summary>
    public static string ui_client_dialog_recieved(string itemname, int itemnum)
    {
        return string.Format(UI_CLIENT_DIALOG_RECIEVED, client_request_content(itemname, itemnum));
    }

    /// <summary>
    /// This is the shared inner piece for the three order dialogs; changing CLIENT_REQUEST_CONTENT
    /// changes all of them at once.
    /// </summary>
    public static string client_request_content(string itemname, int itemnum)
    {
        return string.Format(CLIENT_REQUEST_CONTENT, itemname, itemnum);
    }

    /// <summary>
    /// is_halt is checked before is_cleared, so when both are true the refuse text wins over the
    /// game-over text. The greeting is returned only when both are false, and a client outside the
    /// five known values gets string.Empty.
    /// </summary>
    public static string CLIENT_GREETING(IBCLIENT cliend_id, bool is_halt, bool is_cleared)
    {
        if (is_halt)
            return CLIENT_REFUSE(cliend_id);
        if (is_cleared)
            return CLIENT_GAMEOVER(cliend_id);

        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_GREETING;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_GREETING;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_GREETING;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_GREETING;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_GREETING;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the client's refuse text, or string.Empty for a client outside the five cases.
    /// </summary>
    public static string CLIENT_REFUSE(IBCLIENT cliend_id)
    {
        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_REFUSE;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_REFUSE;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_REFUSE;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_REFUSE;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_REFUSE;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the client's game-over text, or string.Empty for a client outside the five cases.
    /// </summary>
    public static string CLIENT_GAMEOVER(IBCLIENT cliend_id)
    {
        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_GAMEOVER;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_GAMEOVER;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_GAMEOVER;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_GAMEOVER;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_GAMEOVER;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The three talk lookups differ only in which field group they read; CLIENT_TALK chooses among
    /// them by level.
    /// </summary>
    public static string client_talk_level0(IBCLIENT cliend_id)
    {
        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_TALK_LEVEL0;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_TALK_LEVEL0;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_TALK_LEVEL0;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_TALK_LEVEL0;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_TALK_LEVEL0;
            default:
                return string.Empty;
        }
    }

    public static string client_talk_level1(IBCLIENT cliend_id)
    {
        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_TALK_LEVEL1;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_TALK_LEVEL1;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_TALK_LEVEL1;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_TALK_LEVEL1;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_TALK_LEVEL1;
            default:
                return string.Empty;
        }
    }

    public static string client_talk_level2(IBCLIENT cliend_id)
    {
        switch (cliend_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_TALK_LEVEL2;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_TALK_LEVEL2;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_TALK_LEVEL2;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_TALK_LEVEL2;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_TALK_LEVEL2;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// A non-empty objection_comment is returned in place of any talk text. A null argument also
    /// differs from string.Empty, so it is returned as null. Levels 2 and 3 share the level-2 text,
    /// and any other level gives string.Empty.
    /// </summary>
    public static string CLIENT_TALK(IBCLIENT cliend_id, int level, string objection_comment = "")
    {
        if (objection_comment != string.Empty)
            return objection_comment;

        switch (level)
        {
            case 0:
                return client_talk_level0(cliend_id);
            case 1:
                return client_talk_level1(cliend_id);
            case 2:
            case 3:
                return client_talk_level2(cliend_id);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the client's request text unformatted, or string.Empty for a client outside the five
    /// cases.
    /// </summary>
    public static string client_please(IBCLIENT client_id)
    {
        switch (client_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_PLEASE;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_PLEASE;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_PLEASE;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_PLEASE;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_PLEASE;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the unleveled thanks text; client_thanks_lv is the separate path for levels 1 to 3.
    /// </summary>
    public static string client_thanks(IBCLIENT client_id)
    {
        switch (client_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_THANKS;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_THANKS;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_THANKS;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_THANKS;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_THANKS;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Only rellv 1, 2 or 3 selects a text. Level 0 or anything above 3 returns string.Empty rather
    /// than the unleveled thanks. An unknown client breaks out of the switch, fails the later rellv
    /// checks and also ends at string.Empty.
    /// </summary>
    public static string client_thanks_lv(IBCLIENT client_id,int rellv)
    {
        if (rellv == 1)
        {
            switch (client_id)
            {
                case IBCLIENT.MINISTER:
                    return CLIENT_MINISTER_THANKS_LV1;
                case IBCLIENT.GENERAL:
                    return CLIENT_GENERAL_THANKS_LV1;
                case IBCLIENT.MERCHANT:
                    return CLIENT_MERCHANT_THANKS_LV1;
                case IBCLIENT.BISHOP:
                    return CLIENT_BISHOP_THANKS_LV1;
                case IBCLIENT.ACADEMICIAN:
                    return CLIENT_ACADEMICIAN_THANKS_LV1;
                default:
                    break;
            }
        }
        if (rellv == 2)
        {
            switch (client_id)
            {
                case IBCLIENT.MINISTER:
                    return CLIENT_MINISTER_THANKS_LV2;
                case IBCLIENT.GENERAL:
                    return CLIENT_GENERAL_THANKS_LV2;
                case IBCLIENT.MERCHANT:
                    return CLIENT_MERCHANT_THANKS_LV2;
                case IBCLIENT.BISHOP:
                    return CLIENT_BISHOP_THANKS_LV2;
                case IBCLIENT.ACADEMICIAN:
                    return CLIENT_ACADEMICIAN_THANKS_LV2;
                default:
                    break;
            }
        }
        if (rellv == 3)
        {
            switch (client_id)
            {
                case IBCLIENT.MINISTER:
                    return CLIENT_MINISTER_THANKS_LV3;
                case IBCLIENT.GENERAL:
                    return CLIENT_GENERAL_THANKS_LV3;
                case IBCLIENT.MERCHANT:
                    return CLIENT_MERCHANT_THANKS_LV3;
                case IBCLIENT.BISHOP:
                    return CLIENT_BISHOP_THANKS_LV3;
                case IBCLIENT.ACADEMICIAN:
                    return CLIENT_ACADEMICIAN_THANKS_LV3;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// Returns the GETANGLY field for the client, or string.Empty for a client outside the five
    /// cases.
    /// </summary>
    public static string client_getangry(IBCLIENT client_id)
    {
        switch (client_id)
        {
            case IBCLIENT.MINISTER:
                return CLIENT_MINISTER_GETANGLY;
            case IBCLIENT.GENERAL:
                return CLIENT_GENERAL_GETANGLY;
            case IBCLIENT.MERCHANT:
                return CLIENT_MERCHANT_GETANGLY;
            case IBCLIENT.BISHOP:
                return CLIENT_BISHOP_GETANGLY;
            case IBCLIENT.ACADEMICIAN:
                return CLIENT_ACADEMICIAN_GETANGLY;
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Returns the client's full name, or string.Empty for a client outside the five cases.
    /// </summary>
    public static string client_name(IBCLIENT client_id)
    {
        switch (client_id)
        {
            case IBCLIENT.MINISTER:
                return MINISTER_NAME;
            case IBCLIENT.GENERAL:
                return GENERAL_NAME;
            case IBCLIENT.MERCHANT:
                return MERCHANT_NAME;
            case IBCLIENT.BISHOP:
                return BISHOP_NAME;
            case IBCLIENT.ACADEMICIAN:
                return ACADEMICIAN_NAME;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Returns the client's short name, or string.Empty for a client outside the five cases.
    /// </summary>
    public static string client_shortname(IBCLIENT client_id)
    {
        switch (client_id)
        {
            case IBCLIENT.MINISTER:
                return MINISTER_SHORT_NAME;
            case IBCLIENT.GENERAL:
                return GENERAL_SHORT_NAME;
            case IBCLIENT.MERCHANT:
                return MERCHANT_SHORT_NAME;
            case IBCLIENT.BISHOP:
                return BISHOP_SHORT_NAME;
            case IBCLIENT.ACADEMICIAN:
                return ACADEMICIAN_SHORT_NAME;
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Builds the compact date without DATE_WEEKDAY first, then puts the day count in {0} and that
    /// date in {1}.
    /// </summary>
    public static string blacksmith_orderdlg_days(int days, int week, int day)
    {
        string date = date_short2(week, day);
        return string.Format(BLACKSMITH_ORDERDLG_DAYS, days, date);
    }

    /// <summary>
    /// Only smith and para have full names here; rookie, swiftrunner and ex_sergeant return
    /// string.Empty.
    /// </summary>
    public static string subcontractor_name(IBPARTNER partner)
    {
        switch (partner)
        {
            case IBPARTNER.smith:
                return BLACKSMITH_NAME;
            case IBPARTNER.para:
                return PARA_NAME;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Covers all five IBPARTNER members named in this file; any other value returns string.Empty.
    /// </summary>
    public static string subcontractor_shortname(IBPARTNER partner)
    {
        switch (partner)
        {
            case IBPARTNER.smith:
                return BLACKSMITH_SHORT_NAME;
            case IBPARTNER.para:
                return PARA_SHORT_NAME;
            case IBPARTNER.rookie:
                return ROOKIE_SHORT_NAME;
            case IBPARTNER.swiftrunner:
                return SWIFTRUNNER_SHORT_NAME;
            case IBPARTNER.ex_sergeant:
                return EXSERGEANT_SHORT_NAME;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Puts the item name in {0} and the full date text from date in {1}.
    /// </summary>
    public static string subcontractor_blacksmith_ordered(string itemname, int week, int day)
    {
        string date_text = date(week,day);
        return string.Format(SUBCONTRACTOR_BLACKSMITH_ORDERED,itemname,date_text);
    }

    /// <summary>
    /// Puts the item name in {0} and the count in {1} of the blacksmith's can't-deliver template.
    /// </summary>
    public static string subcontractor_blacksmith_cantdeliver(string itemname, int count)
    {
        return string.Format(SUBCONTRACTOR_BLACKSMITH_CANTDELIVER,itemname,count);
    }

    /// <summary>
    /// Puts only the item name, in {0}, into the deliver-again template.
    /// </summary>
    public static string subcontractor_blacksmith_deliveragain(string itemname)
    {
        return string.Format(SUBCONTRACTOR_BLACKSMITH_DELIVERAGAIN,itemname );
    }

    /// <summary>
    /// Uses a literal format instead of a loaded template, so the output is the item name, one
    /// space and the count, for example a name followed by " 3", whatever language init loaded.
    /// </summary>
    public static string subcontractor_delivered(string itemname,int count)
    {
        return string.Format("{0} {1}", itemname, count);
    }

    /// <summary>
    /// Handles only rookie, swiftrunner and ex_sergeant; smith and para have their own ordered
    /// helpers and get string.Empty here. The date text is built before the switch, even when it is
    /// not used.
    /// </summary>
    public static string subcontractor_partner_ordered(IBPARTNER partner,string itemname, int week, int day)
    {
        string date_text = date(week, day);

        switch (partner)
        {
            case IBPARTNER.rookie:
                return string.Format(SUBCONTRACTOR_ROOKIE_ORDERED, itemname, date_text);
            case IBPARTNER.swiftrunner:
                return string.Format(SUBCONTRACTOR_SWIFTRUNNER_ORDERED, itemname, date_text);
            case IBPARTNER.ex_sergeant:
                return string.Format(SUBCONTRACTOR_EXSERGEANT_ORDERED, itemname, date_text);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Uses the same three partners as subcontractor_partner_ordered, with the item name in {0} and
    /// the count in {1}; any other partner gives string.Empty.
    /// </summary>
    public static string subcontractor_partner_cantdeliver(IBPARTNER partner, string itemname, int count)
    {
        switch (partner)
        {
            case IBPARTNER.rookie:
                return string.Format(SUBCONTRACTOR_ROOKIE_CANTDELIVER, itemname, count);
            case IBPARTNER.swiftrunner:
                return string.Format(SUBCONTRACTOR_SWIFTRUNNER_CANTDELIVER, itemname, count);
            case IBPARTNER.ex_sergeant:
                return string.Format(SUBCONTRACTOR_EXSERGEANT_CANTDELIVER, itemname, count);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Only the item name is passed, so each of the three templates may use only {0}.
    /// </summary>
    public static string subcontractor_partner_deliveragain(IBPARTNER partner, string itemname)
    {
        switch (partner)
        {
            case IBPARTNER.rookie:
                return string.Format(SUBCONTRACTOR_ROOKIE_DELIVERAGAIN, itemname);
            case IBPARTNER.swiftrunner:
                return string.Format(SUBCONTRACTOR_SWIFTRUNNER_DELIVERAGAIN, itemname );
            case IBPARTNER.ex_sergeant:
                return string.Format(SUBCONTRACTOR_EXSERGEANT_DELIVERAGAIN, itemname);
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// Uses the same slot layout as the blacksmith order text: the item name in {0} and the full
    /// date in {1}.
    /// </summary>
    public static string subcontractor_para_ordered(string itemname, int week, int day)
    {
        return string.Format(SUBCONTRACTOR_PARA_ORDERED, itemname, date(week,day));
    }

    /// <summary>
    /// Puts the item name in {0} and the count in {1} of the para can't-deliver template.
    /// </summary>
    public static string subcontractor_para_cantdeliver(string itemname, int count)
    {
        return string.Format(SUBCONTRACTOR_PARA_CANTDELIVER, itemname, count);
    }

    /// <summary>
    /// Puts only the item name, in {0}, into the para deliver-again template.
    /// </summary>
    public static string subcontractor_para_deliveragain(string itemname)
    {
        return string.Format(SUBCONTRACTOR_PARA_DELIVERAGAIN, itemname);
    }

    /// <summary>
    /// The price comes from IBCONST.get_giveaway_price. Exactly 0 switches to the slotless
    /// dump-only text, and any other value, including a negative one, is shown through {0}.
    /// </summary>
    public static string home_giveaway_price(int itemid, int item_times)
    {
        int price = IBCONST.get_giveaway_price(itemid, item_times);
        if (price == 0)
            return HOME_ONLY_DUMP;
        else
            return string.Format(HOME_GIVEAWAY_PRICE, price);
    }

    /// <summary>
    /// Puts the given file name in {0} of HOME_SAVED.
    /// </summary>
    public static string home_saved(string filename)
    {
        return string.Format(HOME_SAVED, filename);
    }

    /// <summary>
    /// Only the three tavern partners have greetings; smith, para and other values return
    /// string.Empty.
    /// </summary>
    public static string subcontractor_intavern_greeting(IBPARTNER partner)
    {
        switch (partner)
        {
            case IBPARTNER.rookie:
                return SUBCONTRACTOR_ROOKIE_GREETING;
            case IBPARTNER.swiftrunner:
                return SUBCONTRACTOR_SWIFTRUNNER_GREETING;
            case IBPARTNER.ex_sergeant:
                return SUBCONTRACTOR_EXSERGEANT_GREETING;
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// A non-positive amount always shows the borrow label, even when is_borrowed is true. For
    /// example, (0, true) gives HOME_COMMAND_BORROW, while (100, true) gives HOME_COMMAND_REPAY.
    /// </summary>
    public static string home_command_borrow(int amount, bool is_borrowed)
    {
        if (amount <= 0)
            return HOME_COMMAND_BORROW;

        return is_borrowed ? HOME_COMMAND_REPAY : HOME_COMMAND_BORROW;
    }

    /// <summary>
    /// A non-positive amount returns the can't-borrow outline before the flag is read. Otherwise a
    /// current loan shows amount_borrowed in {0} of the repay outline, and no loan shows amount in
    /// {0} and interest in {1} of the borrow outline.
    /// </summary>
    public static string home_command_borrow_outline(int amount,int interest,
        int amount_borrowed, bool is_borrowed)
    {
        if (amount <= 0)
            return HOME_COMMAND_CANTBORROW_OUTLINE;

        return is_borrowed ? string.Format(HOME_COMMAND_REPAY_OUTLINE, amount_borrowed):
            string.Format(HOME_COMMAND_BORROW_OUTLINE,  amount,interest);
    }

    /// <summary>
    /// Puts the amount in {0} and the interest in {1} of HOME_MESSAGE_BORROW.
    /// </summary>
    public static string home_message_borrow(int amount, int interest)
    {
        return string.Format(HOME_MESSAGE_BORROW, amount, interest);
    }

    /// <summary>
    /// Only the amount is passed, so the repay message may use {0} and nothing else.
    /// </summary>
    public static string home_message_repay(int amount)
    {
        return string.Format(HOME_MESSAGE_REPAY, amount);
    }

    /// <summary>
    /// Passes the three strings as {0}, {1} and {2} in parameter order; the loaded template decides
    /// where each one appears.
    /// </summary>
    public static string home_info_outline(string outline,string dropitem,string living)
    {
        return string.Format(HOME_INFO_OUTLINE, outline, dropitem, living);
    }
}
