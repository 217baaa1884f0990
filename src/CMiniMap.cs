using UnityEngine;

/// <summary>
/// Draws a dungeon layer into a 256x256 texture at five pixels per map cell, centred, with a player
/// marker on top.
/// </summary>
public class CMiniMap : MonoBehaviour {
    // minimap texture
    CDrawTexture2D mmtex;
    // minimap drawing ref
    CMapchipManager mm;
    // player struct
    private Color cplayer = new Color(1.0f, 0.0f, 0.0f);
    // character struct
    private Color cchar = new Color(1.0f, 1.0f, 0.0f);
    // item struct
    private Color citem = new Color(1.0f, 0.0f, 0.0f);
    // player struct
    private byte[] iplayer = new byte[25];
    // character struct
    private byte[] ichar = new byte[25];
    // item struct
    private byte[] iitem = new byte[25];

    /// <summary>
    /// constructor
    /// </summary>
    public CMiniMap()
    {
        
    }

    /// <summary>
    /// draw minimap of CDungeonLayer
    /// </summary>
    /// <param name="layer">drawing target CDungeonLayer</param>
    /// <param name="player_x">X of the player position</param>
    /// <param name="player_y">Y of the player position</param>
    public void drawmap(CDungeonLayer layer, int player_x, int player_y)
    {
        int x, y;
        // Centres the map. For example, a 40-cell-wide layer takes 200 pixels, so offsetx = (256 -
        // 200) / 2 = 28. Layers wider than 51 cells give a negative offset, and set_pixel clips
        // the cells that fall off the edge.
        int offsetx = (this.mmtex.width() - layer.width() * 5) / 2;
        int offsety = (this.mmtex.height() - layer.height() * 5) / 2;
        // Clears to fully transparent so unvisited cells show nothing.
        this.mmtex.fill(new Color(0, 0, 0, 0));
        for (y = 0; y < layer.height(); y++) {
            for (x = 0; x < layer.width(); x++) {
                if (layer.is_visited(x, y, false)) {
                    this.mmtex.bitblt(offsetx + x * 5, offsety + y * 5,
                        this.mm.minimap_icon(layer.mapblockid(x, y)), 5, 5);
                    // The item marker is drawn after the tile icon, so its 3x3 centre overlays the
                    // cell.
                    if (layer.is_exist_item(x, y)) {
                        this.mmtex.bitblt(offsetx + x * 5, offsety + y * 5,
                            this.iitem, 5, 5, this.citem);
                    }
                }
                else if (layer.is_mineral(x, y) && layer.is_visited(x, y, true)) {
                    this.mmtex.bitblt(offsetx + x * 5, offsety + y * 5,
                        this.mm.minimap_icon(layer.mapblockid(x, y)), 5, 5);
                }
            }
        }
        // player
        for (y = 0; y < 5; y++) {
            for (x = 0; x < 5; x++) {
                if (this.iplayer[x + y * 5] == 1) {
                    this.mmtex.set_pixel(offsetx + x + player_x * 5, offsety + y + player_y * 5, this.cplayer);
                }
            }
        }
        // Drawing calls only fill the pixel buffer; nothing reaches the screen until apply.
        this.mmtex.apply();
    }

    /// <summary>
    /// initialize
    /// </summary>
    /// <param name="mapchipmanager">mapchipmanager class</param>
    public void init(CMapchipManager mapchipmanager)
    {
        this.mm = mapchipmanager;
    }

    /// <summary>
    /// change visible state
    /// </summary>
    /// <param name="visible">visible</param>
    public void set_visible(bool visible)
    {
        this.gameObject.SetActive(visible);
    }

    /// <summary>
    /// check whether visible state
    /// </summary>
    /// <returns></returns>
    public bool is_visible()
    {
        return this.gameObject.activeSelf;
    }

	// Use this for initialization
	void Start () {
        // Needs a CDrawTexture2D on the same GameObject; drawmap before Start fails because mmtex
        // is still unset.
        this.mmtex = this.GetComponent<CDrawTexture2D>();
        this.mmtex.resize(256);
        // Each marker is a 5x5 mask where 1 means the pixel is painted in the marker colour and 0
        // leaves it untouched.
        // player struct
        this.iplayer = new byte[] {
			0, 1, 1, 1, 0,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			0, 1, 1, 1, 0,
        };
        // character struct
        this.ichar = new byte[] {
			0, 1, 1, 1, 0,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			1, 1, 1, 1, 1,
			0, 1, 1, 1, 0,
        };
        // item struct
        this.iitem = new byte[] {
			0, 0, 0, 0, 0,
			0, 1, 1, 1, 0,
			0, 1, 1, 1, 0,
			0, 1, 1, 1, 0,
			0, 0, 0, 0, 0,
        };
    }
	
	// Update is called once per frame
	void Update () {

	}
}
