/*
 * Checks the dungeon generator on its own, without the game. Each mine floor must be 40 by 30, and
 * a flood fill from the top room over non-zero map cells must reach every cell of every room,
 * while path points stay on the map. Mountain rooms are checked for their narrowing shape, and an
 * unknown dungeon number must give null.
 */
using System.Collections.Generic;
using Xunit;

public class GeneratorTests
{
    /// <summary>
    /// Breadth-first flood fill over the four neighbours, starting at the top room's corner and
    /// crossing any cell whose map byte is non-zero; it returns which cells were reached.
    /// </summary>
    static bool[,] reachable(CRogueLikeDangeonGenerator dg, byte[,] map)
    {
        bool[,] seen = new bool[dg.width(), dg.height()];
        CRLDGRoom top = dg.get_room_top();
        Queue<(int, int)> q = new Queue<(int, int)>();
        q.Enqueue((top.x(), top.y()));
        seen[top.x(), top.y()] = true;
        while (q.Count > 0)
        {
            var (x, y) = q.Dequeue();
            foreach (var (nx, ny) in new[] { (x + 1, y), (x - 1, y), (x, y + 1), (x, y - 1) })
            {
                // Skips cells off the map, already seen, or blocked (0).
                if (nx < 0 || ny < 0 || nx >= dg.width() || ny >= dg.height() || seen[nx, ny] || map[nx, ny] == 0) continue;
                seen[nx, ny] = true;
                q.Enqueue((nx, ny));
            }
        }
        return seen;
    }

    [Fact]
    public void floors_are_inside_the_map_and_joined()
    {
        // A fixed seed keeps the layout the same on each run.
        List<CRogueLikeDangeonGenerator> floors = CRLDGeneratorDll.generate_dungeons(IBDungeon.MINE, 1234);
        Assert.Equal(15, floors.Count);
        foreach (CRogueLikeDangeonGenerator dg in floors)
        {
            Assert.Equal(40, dg.width());
            Assert.Equal(30, dg.height());
            byte[,] map = new byte[dg.width(), dg.height()];
            dg.copyto(map);
            bool[,] seen = reachable(dg, map);
            for (int i = 0; i < dg.num_room(); i++)
            {
                CRLDGRoom r = dg.room(i);
                Assert.Equal(i, r.roomid());
                Assert.True(r.x() >= 0 && r.y() >= 0 && r.x_right() < 40 && r.y_bottom() < 30);
                // Room rows can be indented: x(row) and x_right(row) give the span of each row,
                // counted from the room's top row.
                for (int y = r.y(); y <= r.y_bottom(); y++)
                    for (int x = r.x(y - r.y()); x <= r.x_right(y - r.y()); x++)
                        Assert.True(seen[x, y]);
            }
            for (int i = 0; i < dg.num_path(); i++)
                for (int k = 0; k < dg.path(i).num_path(); k++)
                    Assert.True(dg.path(i).path_x(k) < 40 && dg.path(i).path_y(k) < 30);
        }
    }

    [Fact]
    public void mountain_rooms_narrow_and_unknown_dungeons_are_refused()
    {
        List<CRogueLikeDangeonGenerator> floors = CRLDGeneratorDll.generate_dungeons(IBDungeon.ALPINE, 99);
        // The mountain has 10 floors, against the mine's 15.
        Assert.Equal(10, floors.Count);
        foreach (CRLDGRoom r in floors[0].get_roomlist())
        {
            // The bottom row sits height - 1 cells in from x and from x_right; a room at x 5 with
            // height 3 has x_lb 7. The width bound keeps that bottom row at least one cell wide.
            Assert.Equal(r.x() + r.height() - 1, r.x_lb());
            Assert.Equal(r.x_right() - (r.height() - 1), r.x_rb());
            Assert.True(r.width() >= 2 * r.height() - 1);
        }
        // Dungeon number 7 is none of IBDungeon's four, so no floors come back.
        Assert.Null(CRLDGeneratorDll.generate_dungeons(7, 99));
    }
}
