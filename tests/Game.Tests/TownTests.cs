/*
 * Each test reaches the town through go, which starts the first scenario and then steps through
 * the destinations. Each test then checks the shown text or the hero's state after it interacts
 * with that destination. The destinations covered are home, the castle, a client, the smith, the
 * armour shop and the tavern, plus the town and dungeon music.
 */
using System.Linq;
using Xunit;

public class TownTests
{
    const string town = "Canvas/Town/";

    /// <summary>
    /// Each RIGHT moves one destination on from home, so go(2) picks the client, go(7) the smith,
    /// go(8) the armour shop and go(9) the tavern.
    /// </summary>
    static Game go(int rights)
    {
        Game g = new Game().play("OK");
        for (int i = 0; i < rights; i++) g.play("RIGHT");
        return g;
    }

    [Fact]
    public void town_shows_cash_date_status_and_destinations()
    {
        Game g = go(0);
        Assert.Equal("1000 G", g.text(town + "InfoFrame/CashText"));
        Assert.Equal("1週 月曜日", g.text(town + "InfoFrame/DateText"));
        Assert.Equal("H100 A5 D1", g.text(town + "InfoFrame/StatusText"));
        Assert.Equal("我が家", g.text(town + "StakeholderInfo/Name"));
        Assert.Equal("今日は1週 月曜日です。", g.text(town + "Message"));
        g.play("RIGHT");
        Assert.Equal("王城", g.text(town + "StakeholderInfo/Name"));
        // Two LEFTs from the castle pass home and wrap to the last destination.
        g.play("LEFT", "LEFT");
        Assert.Equal("高山", g.text(town + "StakeholderInfo/Name"));
    }

    [Fact]
    public void town_plays_its_bgm_and_each_dungeon_band_its_own()
    {
        Game g = go(0);
        UnityEngine.Transform bgm = Host.find("Sounds/BGM").transform;
        // Of all the sources under Sounds/BGM, only TownDay is playing.
        Assert.Equal(new[] { "TownDay" }, Enumerable.Range(0, bgm.childCount).Select(i => bgm.GetChild(i).gameObject)
            .Where(s => s.GetComponent<UnityEngine.AudioSource>().isPlaying).Select(s => s.name));
        int split = IBCONST.LAYER_SPLIT, mountain = IBCONST.LAYER_SPLIT_MOUNTAIN;
        // For each dungeon the track number rises at depth split and again at twice split, so a
        // depth of split-1 still gets track 1. An unknown dungeon id of -1 falls back to MINE1.
        Assert.Equal(new[] { IBBGM.MINE1, IBBGM.MINE2, IBBGM.MINE3, IBBGM.ALPINE1, IBBGM.ALPINE2, IBBGM.ALPINE3, IBBGM.MINE1 }, new[] {
            IBBGM.get_dungeonbgm(IBDungeon.MINE, split - 1), IBBGM.get_dungeonbgm(IBDungeon.MINE, split), IBBGM.get_dungeonbgm(IBDungeon.MINE, split * 2),
            IBBGM.get_dungeonbgm(IBDungeon.ALPINE, mountain - 1), IBBGM.get_dungeonbgm(IBDungeon.ALPINE, mountain),
            IBBGM.get_dungeonbgm(IBDungeon.ALPINE, mountain * 2), IBBGM.get_dungeonbgm(-1, 0) });
    }

    [Fact]
    public void home_pages_through_the_characters()
    {
        // OK at home opens an 18-page character dialog that starts on the chosen scenario's
        // character.
        Game g = go(0).play("OK");
        string dlg = town + "CharacterInfoDialog/";
        Assert.Equal("見習い鍛冶", g.text(dlg + "Name"));
        Assert.Equal("(1/18)", g.text(dlg + "Pager/Page"));
        g.play("RIGHT");
        Assert.Equal("トマト", g.text(dlg + "Name"));
        g.play("LEFT", "LEFT");
        Assert.Equal("(18/18)", g.text(dlg + "Pager/Page"));
        Assert.Equal("魔王", g.text(dlg + "Name"));
        g.play("CANCEL");
        Assert.False(g.shown(dlg + "Name"));
    }

    [Fact]
    public void a_client_takes_the_requested_items_only_when_they_suffice()
    {
        Game g = go(2).play("OK");
        Assert.Equal("大臣", g.text(town + "ClientInfo/Name"));
        Assert.Equal("薬草を3納品をお願いしたい。", g.text(town + "Message"));
        // The request is drawn in the not-enough colour while the hero holds none of the item.
        Assert.Equal(IBCOLOR.MISSIONLIST_NOT_ENOUGH, g.sm.uitown.message.color);
        // Pressing OK without enough items pays nothing and shows the client's refusal line.
        g.play("OK");
        Assert.Equal(1000, g.ibbrave.cash);
        Assert.Contains("大臣「まだ足りないようだ。」", g.text(town + "Message"));

        // This adds four of item 30 and one of 31. CANCEL and then OK reopen the client, so the
        // colour is checked again.
        g.ibbrave.items.AddRange(new[] { 30, 31, 30, 30, 30 });
        g.play("CANCEL", "OK");
        Assert.Equal(IBCOLOR.MISSIONLIST_ENOUGH, g.sm.uitown.message.color);
        g.play("OK");
        // Delivery removes only the first three 30s and keeps the order of the rest. It pays 300
        // and earns one reliability point.
        Assert.Equal(new[] { 31, 30 }, g.ibbrave.items);
        Assert.Equal("1300 G", g.text(town + "InfoFrame/CashText"));
        Assert.Equal(1, g.ibbrave.relpt);
        Assert.Equal("reliability_2", Host.find(town + "ClientInfo/ReliabilityPtImg1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal("reliability_3", Host.find(town + "ClientInfo/ReliabilityPtImg2").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // the sixth point makes the next level
        g.ibbrave.relpt = 5;
        // The two new 30s join the one left over, which makes three again.
        g.ibbrave.items.AddRange(new[] { 30, 30 });
        g.play("OK");
        Assert.Equal(1, g.ibbrave.rellv);
        Assert.Equal(0, g.ibbrave.relpt);
    }

    [Fact]
    public void the_smith_books_paid_orders_that_arrive_on_their_day()
    {
        Game g = go(7).play("OK");
        string dlg = town + "OrderDialog/";
        Assert.Equal("鍛冶屋", g.text(town + "StakeholderInfo/Name"));
        Assert.Equal("木の剣", g.text(dlg + "Item"));
        Assert.Equal("500G", g.text(dlg + "Price"));
        // UP and DOWN cancel each other out, so the order costs the shown 500G and cash falls from
        // 1000 to 500.
        g.play("UP", "DOWN", "OK");
        Assert.Equal(500, g.ibbrave.cash);
        Assert.Equal("木の剣は1週 火曜日に届けよう。", g.text(dlg + "Text"));
        Assert.Empty(g.ibbrave.items);
        // The order is booked for the next day, so the items arrive only when next_day runs: five
        // of item 1, and the order list is then empty.
        g.ibbrave.next_day();
        Assert.Equal(Enumerable.Repeat(1, 5), g.ibbrave.items);
        Assert.Empty(g.ibbrave.orders);

        // 銅の剣 x 5 costs 1000
        g.play("OK", "OK", "MISC");
        Assert.Equal("1000G", g.text(dlg + "Price"));
        // With only 500 in cash the 1000G order is refused. Nothing is charged or booked, and the
        // dialog stays open.
        g.play("OK");
        Assert.Equal(500, g.ibbrave.cash);
        Assert.Empty(g.ibbrave.orders);
        Assert.True(g.shown(dlg + "Item"));
    }

    [Fact]
    public void the_para_sells_shields_and_no_orders_nothing()
    {
        Game g = go(8).play("OK");
        Assert.Equal("木の盾", g.text(town + "OrderDialog/Item"));
        // Choosing the option right of the shield leaves cash at 1000 and returns to the shop's
        // daily message.
        g.play("RIGHT", "OK");
        Assert.Equal(1000, g.ibbrave.cash);
        Assert.Equal("防具屋", g.text(town + "StakeholderInfo/Name"));
        Assert.Equal("今日は1週 月曜日です。", g.text(town + "Message"));
    }

    [Fact]
    public void the_tavern_shows_each_partner()
    {
        Game g = go(9).play("OK");
        Assert.Equal("新米", g.text(town + "StakeholderInfo/Name"));
        Assert.Equal("新米「よろしくお願いします！」", g.text(town + "Message"));
        // RIGHT steps to the next partner, and both the name and the greeting change.
        g.play("RIGHT");
        Assert.Equal("韋駄天", g.text(town + "StakeholderInfo/Name"));
        Assert.Equal("韋駄天「速さなら任せろ。」", g.text(town + "Message"));
    }
}
