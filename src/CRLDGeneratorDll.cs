/*
 * Wraps a native dungeon generator and turns its output into managed room and path objects.
 * generate_dungeons starts a set of native handles, generates them together, then reads the rooms,
 * paths and path cells from each handle into one CRogueLikeDangeonGenerator. It closes the handles
 * only after everything has been copied out. The manager classes answer position queries with
 * linear scans. They also stamp rooms and then paths into a byte map indexed [x, y].
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;


/// <summary>
/// ダンジョンの部屋情報(dll版)
/// </summary>
public struct dg_room
{
    /// <summary>
    /// Structs use sequential layout by default, so the declaration order here is the marshalled
    /// layout. Reordering or adding fields changes what the native side reads and writes. isnode
    /// and isrect count as true only when they equal 1.
    /// </summary>
    public int x, y, hv_x, hv_y, width, height, id, isnode, isrect;
    
    /// <summary>
    /// A non-rectangular room narrows by one cell on each side per row down. For x=10, width=7 and
    /// row 2, the left edge is 12, the width is 3 and the right edge is 14.
    /// </summary>
    public int _width(int room_y) { return (isrect != 1) ? width - (room_y * 2) : width; }
    public int _x_left(int room_y) { return (isrect != 1) ? x + room_y : x; }
    /// <summary>
    /// The right edge is inclusive: left + width - 1.
    /// </summary>
    public int _x_right(int room_y) { return _x_left(room_y) + _width(room_y) - 1; }
}

/// <summary>
/// ダンジョンの通路情報(dll版)
/// </summary>
public struct dg_path
{
    /// <summary>
    /// length is the number of cells in the path. The wrapper uses it as the capacity of the
    /// position buffer.
    /// </summary>
    public int roomid_from, roomid_to, length;
}

/// <summary>
/// 通路の位置(dll版)
/// </summary>
public struct dg_pos
{
    public int x, y;
}


/// <summary>
/// for Unity, Exported from lksys.dll
/// </summary>
public static class CRLDGeneratorDll
{
	//ロビー機能とダンジョン間のスコア引継ぎ機能で使用
	[DllImport("lksys", EntryPoint = "verify_ibkey")]
	public static extern int verify_ibkey(string key);
	
    /// <summary>
    /// The caller allocates handles, and its length decides how many handles the native init fills.
    /// </summary>
    [DllImport("lksys", EntryPoint = "lkdg_init")]
    public static extern int lkdg_init(int[] handles, int dungeon_id, int randseed);
    [DllImport("lksys", EntryPoint = "lkdg_init_mountain")]
    public static extern int lkdg_init_mountain(int[] handles, int randseed);
    
    [DllImport("lksys", EntryPoint = "lkdg_close")]
    public static extern int lkdg_close(int[] handles, int count_handles);
    /// <summary>
    /// The third argument is the try count the wrappers pass as 256. The result is not checked by
    /// generate_dungeons.
    /// </summary>
    [DllImport("lksys", EntryPoint = "lkdg_generate")]
    public static extern int lkdg_generate(int[] handles, int count_handles, int try_times);
    
    [DllImport("lksys", EntryPoint = "lkdg_count_rooms")]
    public static extern int lkdg_count_rooms(int handle);
    /// <summary>
    /// size is the capacity of rooms. The wrapper sizes it from lkdg_count_rooms so the two match.
    /// </summary>
    [DllImport("lksys", EntryPoint = "lkdg_get_room")]
    public static extern int lkdg_get_room(int handle, [In, Out] dg_room[] rooms, int size);

    [DllImport("lksys", EntryPoint = "lkdg_count_paths")]
    public static extern int lkdg_count_paths(int handle);
    [DllImport("lksys", EntryPoint = "lkdg_get_path")]
    public static extern int lkdg_get_path(int handle, [In, Out] dg_path[] path, int size);

    /// <summary>
    /// The path is selected by its pair of room ids, not by an index.
    /// </summary>
    [DllImport("lksys", EntryPoint = "lkdg_get_pathpos")]
    public static extern int lkdg_get_pathpos(int handle, int roomid_from, int roomid_to, [In, Out] dg_pos[] pos, int size);
    
    [DllImport("lksys", EntryPoint = "lkdg_get_map")]
    public static extern int lkdg_get_map(int handle, byte[] map, int width, int height);

    [DllImport("lksys", EntryPoint = "lkdg_randseed")]
    public static extern int lkdg_randseed(int handle);




    /// <summary>
    /// dll版ハンドル数
    /// </summary>
    static int num_handle = 15;
    /// <summary>
    /// The mountain initialiser fills 10 handles, against 15 for the other dungeons, so the number
    /// of generators returned differs.
    /// </summary>
    static int num_handle_mountain = 10;

    /// <summary>
    /// Every generator built by generate_dungeons is given these map dimensions, 40 by 30 by
    /// default.
    /// </summary>
    public static int width = IBCONST.MAP_WIDTH;
    public static int height = IBCONST.MAP_HEIGHT;

    // 以下wrapper

    public static int lkdg_init(out int[] handles, int dungeon_id, int randseed, bool key_verified)
    {
        // The array length chosen here is what the native init sees through the array overload.
        handles = new int[num_handle];
        return lkdg_init(handles, dungeon_id, randseed);
    }
    public static int lkdg_init_mountain(out int[] handles, int randseed, bool key_verified)
    {
        handles = new int[num_handle_mountain];
        return lkdg_init_mountain(handles, randseed);
    }
    public static int lkdg_get_room(int handle, out dg_room[] rooms)
    {
        // The count is queried first so the buffer exactly fits the rooms the handle holds.
        rooms = new dg_room[lkdg_count_rooms(handle)];
        return lkdg_get_room(handle, rooms, rooms.Length);
    }
    public static int lkdg_get_path(int handle, out dg_path[] path)
    {
        // Same count-then-fetch pattern as the rooms.
        path = new dg_path[lkdg_count_paths(handle)];
        return lkdg_get_path(handle, path, path.Length);
    }
    public static int lkdg_get_pathpos(int handle, out dg_pos[] pos, dg_path path)
    {
        // The buffer is sized from the path's own length field, so that field must match the cell
        // count the native side writes.
        pos = new dg_pos[path.length];
        return lkdg_get_pathpos(handle, path.roomid_from, path.roomid_to, pos, pos.Length);
    }
    /// <summary>
    /// ダンジョン全層分のマップを自動生成する
    /// </summary>
    public static List<CRogueLikeDangeonGenerator> generate_dungeons(int dungeon_id, int randseed, bool key_verified = true)
    {
        List<CRogueLikeDangeonGenerator> o_rldgs = new List<CRogueLikeDangeonGenerator>();

        int[] hdg_handles;
        int retdg;

        // The alpine dungeon is built by the separate mountain initialiser, with its own handle count.
        if (IBDungeon.ALPINE == dungeon_id)
        {
            retdg = CRLDGeneratorDll.lkdg_init_mountain(out hdg_handles, randseed, key_verified);
        }
        else
        {
            retdg = CRLDGeneratorDll.lkdg_init(out hdg_handles, dungeon_id, randseed, key_verified);
        }
        // Only -1 from init is treated as failure, and it returns null. Callers must check for
        // null before using the list.
        if (-1 == retdg)
        {
            
            return null;
        }
        // All handles are generated in one call before any of them is read.
        retdg = CRLDGeneratorDll.lkdg_generate(hdg_handles, hdg_handles.Length, 256);

        // 部屋情報と通路情報をもったダンジョンを各層分作るループ
        for (int i = 0; i < hdg_handles.Length; ++i)
        {

            dg_room[] rooms;
            retdg = CRLDGeneratorDll.lkdg_get_room(hdg_handles[i], out rooms);

            dg_path[] path;
            retdg = CRLDGeneratorDll.lkdg_get_path(hdg_handles[i], out path);

            // This is a jagged array with one position array per path. Index j lines up with
            // path[j], which CRLDGPathManager relies on when pairing them.
            dg_pos[][] dgposs = new dg_pos[path.Length][];
            for (int j = 0; j < path.Length; ++j)
            {
                retdg = CRLDGeneratorDll.lkdg_get_pathpos(hdg_handles[i], out dgposs[j], path[j]);
            }

            // Generators are added in handle order, so list index i corresponds to hdg_handles[i].
            o_rldgs.Add(new CRogueLikeDangeonGenerator(rooms, path, dgposs, width, height));
        }

        // The handles are closed last, after every room, path and cell array has been copied into
        // managed arrays.
        retdg = CRLDGeneratorDll.lkdg_close(hdg_handles, hdg_handles.Length);
        return o_rldgs;
    }
}

/// <summary>
/// dllの自動生成結果から取得する部屋情報
/// </summary>
public class CRLDGRoom
{
    /// <summary>
    /// These fields copy a dg_room, so the object no longer depends on the native buffer.
    /// </summary>
    int rx;    // 左上の位置
    int ry;
    int hvx;   // 横番号, 縦番号
    int hvy;
    int wid;   // 横幅, 高さ
    int hei;
    int id;
    bool node;
    bool rect;

    public CRLDGRoom(dg_room dgroom)
    {
        this.id = dgroom.id;

        this.rx = dgroom.x;
        this.ry = dgroom.y;
        this.hvx = dgroom.hv_x;
        this.hvy = dgroom.hv_y;
        this.wid = dgroom.width;
        this.hei = dgroom.height;
        this.node = (1 == dgroom.isnode);
        this.rect = (1 == dgroom.isrect);
    }

    public int x() { return rx; }
    /// <summary>
    /// For non-rectangular rooms the left edge moves right by one per row below the top row,
    /// matching dg_room._x_left.
    /// </summary>
    public int x(int y_inroom) { return (!rect) ? rx + y_inroom : rx; }
    public int y() { return ry; }
    public int hv_x() { return hvx; }
    public int hv_y() { return hvy; }
    public int width() { return wid; }
    public int height() { return hei; }
    public int x_right() { return rx + wid - 1; }
    /// <summary>
    /// Mirrors the left edge: for a non-rect room the right edge moves left by one per row. With
    /// rx=10, wid=7 and row 2, this gives 14.
    /// </summary>
    public int x_right(int y_inroom) { return (!rect) ? rx + wid - 1 - y_inroom : rx + wid - 1; }
    public int y_bottom() { return ry + hei - 1; }

    public int x_lt() { return x(); }                   // LeftTop,
    public int x_rt() { return x_right(); }             // RightTop,
    /// <summary>
    /// The bottom corners use the last row, height-1, so for a non-rect room they are inset by
    /// height-1 cells.
    /// </summary>
    public int x_lb() { return x(height() - 1); }       // LeftBottom,
    public int x_rb() { return x_right(height() - 1); } // RightBottom

    public bool is_node() { return node; }
    public int roomid() { return id; }

    public bool is_in_room(int x, int y)
    {
        // y_inroom is the row relative to the room top. The y range check rejects rows outside the
        // room, whatever the extrapolated x bounds give for them.
        int y_inroom = y - ry;
        return ((x >= this.x(y_inroom)) && (x <= x_right(y_inroom)) && (y >= ry) && (y < ry + hei));
    }

    public int copyto(byte[,] map, int dest_x = 0, int dest_y = 0)
    {
        int x;
        for (int y = 0; y < hei; ++y)
        {
            // x starts at this.x(y), which already includes rx. Only the row needs offsetting by
            // ry, plus dest_x and dest_y for both axes.
            for (x = this.x(y); x <= x_right(y); ++x)
            {
                map[x + dest_x, y + ry + dest_y] = (byte)IBData.COMPLEXTERRAIN_ID.ROOM;
            }
        }
        return 0;
    }
}

internal struct CRLDGPath_Pos
{
    public int x, y;
    public CRLDGPath_Pos(dg_pos pos) { x = pos.x; y = pos.y; }
}

/// <summary>
/// dllの自動生成結果から取得する通路情報
/// </summary>
public class CRLDGPath
{
    int ridf;
    int ridt;

    /// <summary>
    /// Cells are kept in the order the native side returned them, and path_x/path_y index into that
    /// order.
    /// </summary>
    List<CRLDGPath_Pos> path = new List<CRLDGPath_Pos>();

    public CRLDGPath(dg_path dgpath, dg_pos[] dgposs)
    {
        this.ridf = dgpath.roomid_from;
        this.ridt = dgpath.roomid_to;

        foreach (dg_pos pos in dgposs)
        {
            path.Add(new CRLDGPath_Pos(pos));
        }
    }

    public int copyto(byte[,] map, int dest_x, int dest_y)
    {
        for (int i = 0; i < path.Count; ++i) 
        {
            // Every cell is written as PATH, overwriting whatever the map held there.
            map[path[i].x + dest_x, path[i].y + dest_y] = (byte)IBData.COMPLEXTERRAIN_ID.PATH;
        }
        return 0;
    }

    public bool is_contained(int x, int y)
    {
        foreach (CRLDGPath_Pos pos in path)
        {
            // Linear scan: cost grows with path length, and the first matching cell returns true.
            if ((pos.x == x) && (pos.y == y)) return true;
        }
        return false;
    }

    public int num_path() { return path.Count; }
    public int path_x(int index) { return path[index].x; }
    public int path_y(int index) { return path[index].y; }
    public int roomid_from() { return ridf; }
    public int roomid_to() { return ridt; }
}

/// <summary>
/// dllの自動生成結果から取得する部屋情報をまとめたクラス
/// </summary>
public class CRLDGRoomManager
{
    List<CRLDGRoom> rooms = new List<CRLDGRoom>();

    public CRLDGRoomManager(dg_room[] dgrooms)
    {
        foreach (dg_room dgroom in dgrooms)
        {
            rooms.Add(new CRLDGRoom(dgroom));
        }
    }
    
    public CRLDGRoom get_room(int x, int y)
    {
        foreach(CRLDGRoom room in rooms)
        {
            // The first room in list order that contains the point wins.
            if(room.is_in_room(x,y)) return room;
        }
        return null;
    }

    public CRLDGRoom get_room(int roomid)
    {
        // This indexes by list position, not by the id field, so it matches the room id only when
        // the native order puts room id n at position n.
        return rooms[roomid];
    }

    public CRLDGRoom get_room_bottom()
    {
        // At least one room is required, because rooms[0] is read first. The strict comparison
        // keeps the earliest room when bottoms tie.
        CRLDGRoom roomBottom = rooms[0];
        foreach (CRLDGRoom room in rooms)
        {
            if (roomBottom.y_bottom() < room.y_bottom()) roomBottom = room;
        }
        return roomBottom;
    }

    public CRLDGRoom get_room_top()
    {
        CRLDGRoom roomTop = rooms[0];
        foreach (CRLDGRoom room in rooms)
        {
            // Smallest top y wins, and ties keep the earliest room.
            if (room.y() < roomTop.y()) roomTop = room;
        }
        return roomTop;
    }

    public bool is_exist_room(int x, int y)
    {
        return null != get_room(x, y);
    }
    
    public void copyto(ref byte[,] map, int dest_x, int dest_y)
    {
        foreach (CRLDGRoom room in rooms)
        {
            room.copyto(map, dest_x, dest_y);
        }
    }

    public int num_room() { return rooms.Count; }
    public CRLDGRoom room(int index) { return rooms[index]; }
    public List<CRLDGRoom> get_roomlist(bool without_node = true)
    {
        List<CRLDGRoom> ret = new List<CRLDGRoom>();
        foreach (CRLDGRoom room in rooms)
        {
            // With the default without_node=true, node rooms are skipped. Passing false returns
            // every room.
            if (room.is_node() && without_node) continue;
            ret.Add(room);
        }
        return ret;
    }
    public int getmax_hor()
    {
        // The maximum starts at 0, so an empty list or all-zero indices both yield 0.
        int max = 0;
        foreach (CRLDGRoom room in rooms)
        {
            if (max < room.hv_x()) max = room.hv_x();
        }
        return max;
    }
    public int getmax_ver()
    {
        int max = 0;
        foreach (CRLDGRoom room in rooms)
        {
            if (max < room.hv_y()) max = room.hv_y();
        }
        return max;
    }
}

/// <summary>
/// dllの自動生成結果から取得する通路情報をまとめたクラス
/// </summary>
public class CRLDGPathManager
{
    List<CRLDGPath> paths = new List<CRLDGPath>();

    public CRLDGPathManager(dg_path[] dgpath, dg_pos[][] dgposs)
    {
        for (int i = 0; i < dgpath.Length; ++i)
        {
            // dgposs must have at least as many entries as dgpath, paired by index.
            paths.Add(new CRLDGPath(dgpath[i], dgposs[i]));
        }
    }

    public int copyto(ref byte[,] map, int dest_x, int dest_y)
    {
        foreach (CRLDGPath path in paths)
        {
            path.copyto(map, dest_x, dest_y);
        }
        return 0;
    }

    public CRLDGPath get_path(int x, int y)
    {
        foreach (CRLDGPath path in paths)
        {
            // The first path in list order containing the cell is returned, or null when none
            // contains it.
            if(path.is_contained(x, y)) return path;
        }
        return null;
    }

    public CRLDGPath path(int index) { return paths[index]; }
    public int num_path() { return paths.Count; }

    public bool is_exist(int x, int y)
    {
        return null != get_path(x, y);
    }
}

/// <summary>
///  dll生成データ統括クラス
/// </summary>
public class CRogueLikeDangeonGenerator
{
    CRLDGRoomManager rooms;
    CRLDGPathManager paths;

    /// <summary>
    /// These hold the map size from construction. nh and nv hold the grid counts derived from the
    /// room indices.
    /// </summary>
    int w, h;               // マップ生成時の幅
    int nh, nv;

    /// <summary>
    /// This leaves both managers null, so set_dgdata must run before any other member is called.
    /// </summary>
    public CRogueLikeDangeonGenerator()
    {
        
    }

    public CRogueLikeDangeonGenerator(dg_room[] dgrooms, dg_path[] dgpath, dg_pos[][] dgposs, int width, int height)
    {
        set_dgdata(dgrooms, dgpath, dgposs, width, height);
    }

    public void set_dgdata(dg_room[] dgrooms, dg_path[] dgpath, dg_pos[][] dgposs, int width, int height)
    {
        this.rooms = new CRLDGRoomManager(dgrooms);
        this.paths = new CRLDGPathManager(dgpath, dgposs);

        // The counts are the maximum index plus one. hv_x values 0..3 give nh=4, and with no rooms
        // the count is 1.
        this.nh = rooms.getmax_hor() + 1;
        this.nv = rooms.getmax_ver() + 1;

        this.w = width;
        this.h = height;
    }

    public int width() { return w; }
    public int height() { return h; }

    public int num_path() { return paths.num_path(); }
    public CRLDGPath path(int index) { return paths.path(index); }

    public int num_room() { return rooms.num_room(); }
    public CRLDGRoom room(int index) { return rooms.room(index); }
    public List<CRLDGRoom> get_roomlist(bool without_node = true) { return rooms.get_roomlist(without_node); }

    public CRLDGRoom get_room_bottom() { return rooms.get_room_bottom(); }
    public CRLDGRoom get_room_top() { return rooms.get_room_top(); }

    /// <summary>
    /// map情報に入れる
    /// </summary>
    public int copyto(byte[,] map, int dest_x = 0, int dest_y = 0)
    {
        // Rooms are drawn first and paths second, so a path cell overlapping a room ends up as
        // PATH.
        for (int i = 0; i < rooms.num_room(); ++i)
        {
            rooms.room(i).copyto(map, dest_x, dest_y);
        }
        for (int i = 0; i < paths.num_path(); ++i)
        {
            paths.path(i).copyto(map, dest_x, dest_y);
        }
        return 0;
    }

    public CRLDGPath path(int x, int y) { return paths.get_path(x, y); }
    public CRLDGRoom room(int x, int y) { return rooms.get_room(x, y); }

    public bool is_exist_path(int x, int y) { return null != path(x, y); }
    public bool is_exist_room(int x, int y) { return null != room(x, y); }

    /// <summary>
    /// A cell counts as passable if any path holds it or any room covers it. Both checks are linear
    /// scans.
    /// </summary>
    public bool is_passable(int x, int y) { return this.is_exist_path(x, y) || this.is_exist_room(x, y); }

    public int hv_width() { return nh; }
    public int hv_height() { return nv; }
}
