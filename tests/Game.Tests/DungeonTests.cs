/*
 * Plays the mine through the booted game by feeding it input tokens. mine() starts a new game and
 * walks the menus into the first floor, and step_onto places the player beside a chosen cell and
 * presses the arrow toward it. The tests then check walls, pickups, mining, the exit and the
 * dungeon menus through the shown texts, the minimap texture and the game state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    const string dungeon = "Canvas/Dungeon/";

    /// <summary>
    /// Each arrow key with the cell offset one press of it should move the player; DOWN raises y,
    /// so y grows downward on the map.
    /// </summary>
    static (string key, int dx, int dy)[] arrows = { ("DOWN", 0, 1), ("UP", 0, -1), ("RIGHT", 1, 0), ("LEFT", -1, 0) };

    // a new game in the mine's first floor
    static Game mine()
    {
        Game g = new Game().play("OK");
        for (int i = 0; i < 10; i++) g.play("RIGHT");
        return g.play("OK");
    }

    /// <summary>
    /// A cell the player can stand on with nothing to trigger: passable, holding no item, and not
    /// the exit.
    /// </summary>
    static bool plain(CDungeonLayer l, int x, int y)
    {
        return l.is_passable(x, y) && !l.is_exist_item(x, y) && !(x == l.exit_x && y == l.exit_y);
    }

    // stands the player on a plain cell beside the first cell that fits, and presses the arrow to it
    static (int x, int y) step_onto(Game g, Func<CDungeonLayer, int, int, bool> fits)
    {
        CDungeonLayer l = g.ibbrave.layer();
        CIBCharacter p = g.ibbrave.char_player();
        for (int y = 0; y < l.height(); y++)
            for (int x = 0; x < l.width(); x++)
                foreach (var a in arrows)
                {
                    // Cells are scanned row by row and the arrows tried in order, so the first
                    // fitting cell with a plain neighbour opposite the arrow is used; for DOWN (0,
                    // 1) the player is put at (x, y - 1) and steps onto (x, y).
                    if (!fits(l, x, y) || !plain(l, x - a.dx, y - a.dy)) continue;
                    p.x = x - a.dx;
                    p.y = y - a.dy;
                    // The target is returned whether or not the step succeeds, so callers compare
                    // the player's position with it themselves.
                    g.play(a.key);
                    return (x, y);
                }
        // A floor with no fitting cell makes the calling test fail here.
        throw new InvalidOperationException("no such cell");
    }

    [Fact]
    public void the_mine_is_entered_and_walked()
    {
        Game g = mine();
        CIBCharacter p = g.ibbrave.char_player();
        Assert.Equal("廃坑 地下1階", g.text(dungeon + "Location"));
        Assert.False(g.shown("Canvas/Town"));
        Texture2D tex = Host.find("MiniMap").GetComponent<SpriteRenderer>().sprite.texture;
        // Each map cell is 5 pixels square from the origin (28, 53), and the player's cell is
        // marked red at its centre: for cell (3, 4) that is pixel (45, 75).
        Assert.Equal(new Color(1, 0, 0), tex.GetPixel(28 + p.x * 5 + 2, 53 + p.y * 5 + 2));

        // A wall is an inside cell with block id 0; pushing into it leaves the player where he
        // stood.
        var wall = step_onto(g, (l, x, y) => l.is_inside(x, y) && l.mapblockid(x, y) == 0);
        Assert.NotEqual(wall, (p.x, p.y));
        Assert.False(g.ibbrave.layer().is_passable(wall.x, wall.y));

        var cell = step_onto(g, plain);
        Assert.Equal(cell, (p.x, p.y));
        Assert.True(g.ibbrave.layer().is_visited(cell.x + 1, cell.y + 1, false));
        Assert.Equal(new Color(1, 0, 0), tex.GetPixel(28 + p.x * 5 + 2, 53 + p.y * 5 + 2));

        // a walk of another length starts at its first sprite and holds it for a keyframe
        CSpriteAnimation anim = Host.find("Player").GetComponent<CSpriteAnimation>();
        anim.pushback_sprite(99, new List<Sprite> { IBSPRITE.get_charimg("player1", 0, 1, true, 0), IBSPRITE.get_charimg("player1", 0, 1, true, 1) });
        g.host.frames(60);
        anim.play(99);
        g.host.frame();
        // One frame after play(99) the index must be 0, the new animation's first sprite.
        Assert.Equal(0, anim.sprite_index());
    }

    [Fact]
    public void items_are_picked_up_while_there_is_room()
    {
        Game g = mine();
        var cell = step_onto(g, (l, x, y) => l.is_exist_item(x, y));
        // A new game carries nothing, as the mining test's single-item list shows, so the picked
        // item is items[0].
        int id = g.ibbrave.items[0];
        Assert.Equal(IBData.item.item((EIBItemID)id).item_name() + "を拾った。", g.text(dungeon + "Message"));
        Assert.False(g.ibbrave.layer().is_exist_item(cell.x, cell.y));

        while (g.ibbrave.items.Count < IBCONST.STRAGE_MAX) g.ibbrave.items.Add(1);
        cell = step_onto(g, (l, x, y) => l.is_exist_item(x, y));
        Assert.Equal("これ以上、ものを持てない。", g.text(dungeon + "Message"));
        Assert.True(g.ibbrave.layer().is_exist_item(cell.x, cell.y));
    }

    [Fact]
    public void minerals_are_mined_into_a_path()
    {
        Game g = mine();
        var cell = step_onto(g, (l, x, y) => l.is_inside(x, y) && l.is_mineral(x, y));
        Assert.Equal("鉄鉱石を採掘した。", g.text(dungeon + "Message"));
        // Mining adds item 40 to the empty inventory and turns the cell passable.
        Assert.Equal(new[] { 40 }, g.ibbrave.items);
        Assert.True(g.ibbrave.layer().is_passable(cell.x, cell.y));
    }

    [Fact]
    public void the_exit_goes_down_or_home()
    {
        Game g = mine();
        step_onto(g, (l, x, y) => x == l.exit_x && y == l.exit_y);
        // Stepping on the exit of floor 1 offers floor 2; CANCEL declines it and goes back to
        // town, whose date is then checked.
        Assert.Equal("廃坑 地下2階", g.text(dungeon + "Message"));
        g.play("CANCEL");
        Assert.False(g.shown("Canvas/Dungeon"));
        Assert.Equal("1週 火曜日", g.text("Canvas/Town/InfoFrame/DateText"));

        g = mine();
        // Goes down with OK until the last of the mine's 15 floors; there the exit shows no prompt
        // and OK leaves the dungeon.
        while (g.ibbrave.floor + 1 < g.ibbrave.floors.Count)
        {
            step_onto(g, (l, x, y) => x == l.exit_x && y == l.exit_y);
            g.play("OK");
        }
        Assert.Equal("廃坑 地下15階", g.text(dungeon + "Location"));
        step_onto(g, (l, x, y) => x == l.exit_x && y == l.exit_y);
        Assert.Equal(string.Empty, g.text(dungeon + "Message"));
        g.play("OK");
        Assert.False(g.shown("Canvas/Dungeon"));
    }

    [Fact]
    public void menus_toggle_the_minimap_and_equip_items()
    {
        // From the first floor, CANCEL then OK brings up the item pages, which read 0/0 while
        // nothing is carried.
        Game g = mine().play("CANCEL", "OK");
        Assert.Equal("0/0", g.text(dungeon + "PageFrame/Text"));
        g.play("OK");
        Assert.True(g.shown(dungeon + "PageFrame"));

        // Items 20 and 1 make two pages; the first shows 木の盾, and RIGHT then OK, OK equips the
        // second, setting equiped to 1 and closing the pages.
        g.ibbrave.items.AddRange(new[] { 20, 1 });
        // MISC hides the minimap; after MISC and OK it is shown again and the item pages read 1/2.
        g.play("CANCEL", "MISC");
        Assert.False(g.shown("MiniMap"));
        g.play("MISC", "OK");
        Assert.True(g.shown("MiniMap"));
        Assert.Equal("1/2", g.text(dungeon + "PageFrame/Text"));
        Assert.Equal("木の盾", g.text(dungeon + "Message"));
        g.play("RIGHT", "OK", "OK");
        Assert.Equal(1, g.ibbrave.equiped);
        Assert.Equal("木の剣を装備した。", g.text(dungeon + "Message"));
        Assert.False(g.shown(dungeon + "PageFrame"));
    }
}
