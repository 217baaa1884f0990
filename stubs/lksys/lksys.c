/* Stands in for the native library lksys: the dungeon floor generator and the licence check.
 * A floor is a grid of 2-4 x 2-3 cells, each holding a room or a one-cell node, joined by
 * L-shaped paths (a spanning tree of neighbouring cells plus a few extra). */
#include <stdlib.h>
#include <string.h>

#define MAP_W 40
#define MAP_H 30
#define MAX_ROOMS 12
#define MAX_PATHS 24
#define MAX_FLOORS 1024

typedef struct { int x, y, hv_x, hv_y, width, height, id, isnode, isrect; } dg_room;
typedef struct { int roomid_from, roomid_to, length; } dg_path;
typedef struct { int x, y; } dg_pos;

typedef struct {
    int seed, mountain;
    unsigned int rng;
    int nrooms, npaths;
    dg_room rooms[MAX_ROOMS];
    dg_path paths[MAX_PATHS];
    dg_pos pos[MAX_PATHS][MAP_W + MAP_H];
} floor_t;

static floor_t *floors[MAX_FLOORS];

static int rnd(floor_t *f, int n)
{
    f->rng = f->rng * 1103515245u + 12345u;
    return (int)((f->rng >> 16) % (unsigned int)n);
}

static int open_floors(int *handles, int count, int seed, int mountain)
{
    int i, h = 0;
    for (i = 0; i < count; i++) {
        while (h < MAX_FLOORS && floors[h]) h++;
        if (h == MAX_FLOORS) return -1;
        floors[h] = calloc(1, sizeof(floor_t));
        floors[h]->seed = seed + i;
        floors[h]->mountain = mountain;
        handles[i] = h;
    }
    return 0;
}

int lkdg_init(int *handles, int dungeon_id, int seed)
{
    if (dungeon_id < 0 || dungeon_id > 2) return -1;
    return open_floors(handles, 15, seed, 0);
}

int lkdg_init_mountain(int *handles, int seed)
{
    return open_floors(handles, 10, seed, 1);
}

int lkdg_close(int *handles, int count)
{
    int i;
    for (i = 0; i < count; i++) {
        free(floors[handles[i]]);
        floors[handles[i]] = NULL;
    }
    return 0;
}

static int in_room(const dg_room *r, int x, int y)
{
    int row = y - r->y;
    int shrink = r->isrect ? 0 : row;
    return row >= 0 && row < r->height && x >= r->x + shrink && x <= r->x + r->width - 1 - shrink;
}

/* the cells from a's centre to b's centre, horizontal then vertical, outside both rooms */
static void join(floor_t *f, int a, int b)
{
    dg_room *ra = &f->rooms[a], *rb = &f->rooms[b];
    dg_path *p = &f->paths[f->npaths];
    int x = ra->x + ra->width / 2, y = ra->y + ra->height / 2;
    int bx = rb->x + rb->width / 2, by = rb->y + rb->height / 2;
    p->roomid_from = a;
    p->roomid_to = b;
    p->length = 0;
    for (;;) {
        if (!in_room(ra, x, y) && !in_room(rb, x, y)) {
            f->pos[f->npaths][p->length].x = x;
            f->pos[f->npaths][p->length].y = y;
            p->length++;
        }
        if (x != bx) x += (bx > x) ? 1 : -1;
        else if (y != by) y += (by > y) ? 1 : -1;
        else break;
    }
    f->npaths++;
}

static int find(int *set, int i) { while (set[i] != i) i = set[i]; return i; }

static void layout(floor_t *f)
{
    int nx = 2 + rnd(f, 3), ny = 2 + rnd(f, 2);
    int cw = MAP_W / nx, ch = MAP_H / ny;
    int hx, hy, i, set[MAX_ROOMS], edges[MAX_PATHS][2], nedges = 0, extra;

    f->nrooms = 0;
    f->npaths = 0;
    for (hy = 0; hy < ny; hy++) {
        for (hx = 0; hx < nx; hx++) {
            dg_room *r = &f->rooms[f->nrooms];
            r->hv_x = hx;
            r->hv_y = hy;
            r->id = f->nrooms;
            r->isrect = f->mountain ? 0 : 1;
            r->isnode = rnd(f, 4) == 0;
            if (r->isnode) {
                r->width = r->height = 1;
            } else if (f->mountain) {
                /* each row one cell narrower on each side: width >= 2 * height - 1 */
                int hmax = (cw - 1) / 2 < ch - 2 ? (cw - 1) / 2 : ch - 2;
                r->height = 2 + rnd(f, hmax - 1);
                r->width = 2 * r->height - 1 + rnd(f, cw - 2 - (2 * r->height - 1) + 1);
            } else {
                r->width = 3 + rnd(f, cw - 4);
                r->height = 3 + rnd(f, ch - 4);
            }
            r->x = hx * cw + 1 + rnd(f, cw - 2 - r->width + 1);
            r->y = hy * ch + 1 + rnd(f, ch - 2 - r->height + 1);
            f->nrooms++;
        }
    }
    /* neighbouring cells, shuffled, then a spanning tree by union-find */
    for (i = 0; i < f->nrooms; i++) {
        set[i] = i;
        if (i % nx + 1 < nx) { edges[nedges][0] = i; edges[nedges][1] = i + 1; nedges++; }
        if (i + nx < f->nrooms) { edges[nedges][0] = i; edges[nedges][1] = i + nx; nedges++; }
    }
    for (i = nedges - 1; i > 0; i--) {
        int j = rnd(f, i + 1), a = edges[i][0], b = edges[i][1];
        edges[i][0] = edges[j][0]; edges[i][1] = edges[j][1];
        edges[j][0] = a; edges[j][1] = b;
    }
    extra = 1 + rnd(f, 2);
    for (i = 0; i < nedges; i++) {
        int a = find(set, edges[i][0]), b = find(set, edges[i][1]);
        if (a != b) {
            set[a] = b;
            join(f, edges[i][0], edges[i][1]);
        } else if (extra > 0) {
            extra--;
            join(f, edges[i][0], edges[i][1]);
        }
    }
}

int lkdg_generate(int *handles, int count, int try_times)
{
    int i, t, rooms;
    for (i = 0; i < count; i++) {
        floor_t *f = floors[handles[i]];
        f->rng = (unsigned int)f->seed;
        /* a layout needs two rooms that are not nodes */
        for (t = 0; t < try_times; t++) {
            int k;
            layout(f);
            for (k = 0, rooms = 0; k < f->nrooms; k++) rooms += !f->rooms[k].isnode;
            if (rooms >= 2) break;
        }
    }
    return 0;
}

int lkdg_count_rooms(int handle) { return floors[handle]->nrooms; }

int lkdg_get_room(int handle, dg_room *rooms, int size)
{
    floor_t *f = floors[handle];
    memcpy(rooms, f->rooms, sizeof(dg_room) * (size < f->nrooms ? size : f->nrooms));
    return 0;
}

int lkdg_count_paths(int handle) { return floors[handle]->npaths; }

int lkdg_get_path(int handle, dg_path *path, int size)
{
    floor_t *f = floors[handle];
    memcpy(path, f->paths, sizeof(dg_path) * (size < f->npaths ? size : f->npaths));
    return 0;
}

int lkdg_get_pathpos(int handle, int from, int to, dg_pos *pos, int size)
{
    floor_t *f = floors[handle];
    int i;
    for (i = 0; i < f->npaths; i++) {
        if (f->paths[i].roomid_from == from && f->paths[i].roomid_to == to) {
            memcpy(pos, f->pos[i], sizeof(dg_pos) * (size < f->paths[i].length ? size : f->paths[i].length));
            return 0;
        }
    }
    return -1;
}

int lkdg_get_map(int handle, unsigned char *map, int width, int height)
{
    floor_t *f = floors[handle];
    int x, y, i;
    memset(map, 0, (size_t)width * height);
    for (y = 0; y < height; y++)
        for (x = 0; x < width; x++)
            for (i = 0; i < f->nrooms; i++)
                if (in_room(&f->rooms[i], x, y)) map[x + y * width] = 1;
    for (i = 0; i < f->npaths; i++) {
        int k;
        for (k = 0; k < f->paths[i].length; k++)
            if (f->pos[i][k].x < width && f->pos[i][k].y < height)
                map[f->pos[i][k].x + f->pos[i][k].y * width] = 2;
    }
    return 0;
}

int lkdg_randseed(int handle) { return floors[handle]->seed; }

/* the licence check: this stand-in refuses every key */
int verify_ibkey(const char *key) { (void)key; return 0; }
