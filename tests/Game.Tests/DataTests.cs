/*
 * Checks that texts, giveaway prices, door levels, shop stock and the resume and character dialogs
 * match known table values. Each test first boots a Game, after which the static IBTEXT, IBCONST
 * and IBData calls are compared with those values.
 */
using Xunit;

public class DataTests
{
    [Fact]
    public void texts_come_from_the_dictionary()
    {
        new Game();
        Assert.Equal("薬草を3納品をお願いしたい。", IBTEXT.ui_client_dialog_recieve_order("薬草", 3));
        Assert.Equal("2日後 1週 水", IBTEXT.blacksmith_orderdlg_days(2, 0, 2));
        Assert.Equal("韋駄天", IBTEXT.subcontractor_shortname(IBPARTNER.swiftrunner));
        Assert.Equal("元軍曹", IBTEXT.subcontractor_shortname(IBPARTNER.ex_sergeant));
        Assert.Equal("30000Gを借りる。利息500G。", IBTEXT.home_command_borrow_outline(30000, 500, 0, false));

        // Loading a one-row dictionary and re-running IBTEXT.init shows the named texts are
        // re-read: a key the dictionary holds gives its value, a key it lacks gives an empty
        // string.
        csvdictionary.CCSVDictionary.load_csv("key,value\nminister_name,大臣\n");
        IBTEXT.init();
        Assert.Equal("大臣", IBTEXT.MINISTER_NAME);
        Assert.Equal(string.Empty, IBTEXT.GENERAL_NAME);
    }

    [Fact]
    public void prices_doors_and_shops_follow_the_tables()
    {
        new Game();
        // 鉄の剣: 400G, 20 uses; 薬草: 20G, bandable
        Assert.Equal(200, IBCONST.get_giveaway_price(3, 20));
        Assert.Equal(40, IBCONST.get_giveaway_price(3, 10));
        Assert.Equal(4, IBCONST.get_giveaway_price(30, 1));
        // An item id with no table row gives -1 rather than a price.
        Assert.Equal(-1, IBCONST.get_giveaway_price(99, 1));

        // 鉄の扉 needs level 1, 封印の扉 level 2
        Assert.True(IBCONST.ableto_open((EIBObjectID)1, 0));
        Assert.False(IBCONST.ableto_open((EIBObjectID)2, 0));
        Assert.True(IBCONST.ableto_open((EIBObjectID)2, 1));
        Assert.False(IBCONST.ableto_open((EIBObjectID)3, 1));
        Assert.True(IBCONST.ableto_open((EIBObjectID)3, 2));
        // Object 9 stays shut even at level 2.
        Assert.False(IBCONST.ableto_open((EIBObjectID)9, 2));

        // Weapon 6 is not for sale at 0 but is at 1; shield 24 needs 2.
        Assert.False(IBCONST.weapon_forsale(6, 0));
        Assert.True(IBCONST.weapon_forsale(6, 1));
        Assert.False(IBCONST.shield_forsale(24, 1));
        Assert.True(IBCONST.shield_forsale(24, 2));
    }

    [Fact]
    public void resume_and_character_tables_feed_the_dialogs()
    {
        Game g = new Game();
        // A new game's title screen shows the first of four resume pages.
        Assert.Equal("(1/4)", g.text("Canvas/Title/Resume/Pager/Page"));
        Assert.Equal("見習い鍛冶", g.text("Canvas/Title/Resume/Title"));

        CUIIBCharacterInfoDialog info = g.sm.uitown.charinfo;
        // The value text holds three numbers, one per line, and the pager counts 18 characters, so
        // show_next moves from the first to the second.
        info.show(0, 1, 0, 0, 0);
        Assert.Equal("元兵士", g.text("Canvas/Town/CharacterInfoDialog/Name"));
        Assert.Equal("80\n8\n1", g.text("Canvas/Town/CharacterInfoDialog/Value"));
        info.show_next();
        Assert.Equal("トマト", g.text("Canvas/Town/CharacterInfoDialog/Name"));
        Assert.Equal("(2/18)", g.text("Canvas/Town/CharacterInfoDialog/Pager/Page"));

        // Ids with no row give null rather than throwing.
        Assert.Null(IBData.character.character_byid(50));
        Assert.Null(IBData.item.item((EIBItemID)99));
        Assert.Null(IBData.obj.objectdata((EIBObjectID)99));
    }
}
