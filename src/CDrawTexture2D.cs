using UnityEngine;

/// <summary>
/// texture drawing
/// </summary>
public class CDrawTexture2D : MonoBehaviour
{
    /// <summary>
    /// Side length; the texture is always square, so w and h both equal size.
    /// </summary>
    public int size;

    private int w;
    private int h;

    private SpriteRenderer srend;
    private Renderer rend;
    private Texture2D tex2d;
    // pixelbuffer
    private Color[] px;

    /// <summary>
    /// destroyed
    /// </summary>
    private void OnDestroy()
    {
        // A Texture2D is not freed with the GameObject, so it is destroyed here.
        Object.Destroy(this.tex2d);
    }

    /// <summary>
    /// input position is out of texture
    /// </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    /// <returns>is out of texture</returns>
    public bool out_of_range(int x, int y)
    {
        if ((x < 0) || (this.w <= x))
        {
            return true;
        }
        if ((y < 0) || (this.h <= y))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// get index that has assing to (x,y)
    /// </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    private int get_index(int x, int y)
    {
        // Row-major layout; for example, (3,2) at width 256 gives index 515.
        return x + y * this.w;
    }

    // initialize
    public void init()
    {
        this.resize(this.size);
    }

    /// <summary>
    /// resize of texture
    /// </summary>
    /// <param name="newsize">new size</param>
    public void resize(int newsize)
    {
        this.size = newsize;
        this.w = this.size;
        this.h = this.size;

        // The pixel buffer is replaced, so earlier drawing is lost until it is redrawn.
        this.px = new Color[this.size * this.size];

        // rebuild
        Object.Destroy(this.tex2d);
        // Point filtering keeps 5-pixel icons sharp instead of blurred.
        this.tex2d = new Texture2D(this.size, this.size, TextureFormat.ARGB32, true);
        this.tex2d.filterMode = FilterMode.Point;

        // get component
        this.srend = this.GetComponent<SpriteRenderer>();
        // A SpriteRenderer is preferred; Renderer is looked up only when there is none.
        if( null == this.srend )
        {
            this.rend = this.GetComponent<Renderer>();
        }
    }

    /// <summary>
    /// draw a pixel
    /// </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    /// <param name="color">color</param>
    public void set_pixel(int x, int y, Color color)
    {
        // Writes outside the texture are silently dropped, which clips everything drawn through
        // here.
        if (this.out_of_range(x, y)) {
            return;
        }
        this.px[this.get_index(x, y)] = color;
    }

    /// <summary>
    /// fill a rectangle area with specified color
    /// </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    /// <param name="width">rectangle width</param>
    /// <param name="height">rectangle height</param>
    /// <param name="color">filled color</param>
    public void fillrect(int x, int y, int width, int height, Color color)
    {
        // The loops cover width x height pixels from (x, y).
        for (int py = y; py < y + height; py++) {
            for (int px = x; px < x + width; px++) {
                this.set_pixel(px, py, color);
            }
        }
    }

    /// <summary>
    /// fill all area with specified color
    /// </summary>
    /// <param name="color">filled color</param>
    public void fill(Color color)
    {
        this.fillrect(0, 0, this.w, this.h, color);
    }

    /// <summary>
    /// draw rectangle
    /// </summary>
    /// <param name="x">position</param>
    /// <param name="y">position</param>
    /// <param name="width">rectangle width</param>
    /// <param name="height">rectangle height</param>
    /// <param name="color">rectangle line color</param>
    public void rect(int x, int y, int width, int height, Color color)
    {
        // Lines are drawn on the rectangle's own rows y and y+height-1 and columns x and x+width-1.
        for(int px=x;px<x+width;px++) {
            this.set_pixel(px, y, color);
            this.set_pixel(px, y+height-1, color);
        }
        for(int py=y;py<y+height;py++) {
            this.set_pixel(x, py, color);
            this.set_pixel(x+width-1, py, color);
        }
    }

    /// <summary>
    /// from bitmap drawing
    /// </summary>
    /// <param name="destx">destination position</param>
    /// <param name="desty">destination position</param>
    /// <param name="pixel">pixel of bitmap</param>
    /// <param name="srcwidth">width of bitmap</param>
    /// <param name="srcheight">height of bitmap</param>
    public void bitblt(int destx, int desty, Color[] pixel, int srcwidth, int srcheight)
    {
        for (int y = 0; y < srcheight; y++) {
            for (int x = 0; x < srcwidth; x++) {
                // pixel must hold at least srcwidth * srcheight entries.
                this.set_pixel(x + destx, y + desty, pixel[x + y * srcwidth]);
            }
        }
    }

    /// <summary>
    /// from bitmap drawing
    /// </summary>
    /// <param name="destx">destination position</param>
    /// <param name="desty">destination position</param>
    /// <param name="pixel">pixel of bitmap</param>
    /// <param name="srcwidth">width of bitmap</param>
    /// <param name="srcheight">height of bitmap</param>
    /// <param name="color">pixel color</param>
    public void bitblt(int destx, int desty, byte[] pixel, int srcwidth, int srcheight, Color color)
    {
        for (int y = 0; y < srcheight; y++) {
            for (int x = 0; x < srcwidth; x++) {
                // Zero entries leave the destination pixel as it was.
                if (pixel[x + y * srcwidth] != 0) {
                    this.set_pixel(x + destx, y + desty, color);
                }
            }
        }
    }

    /// <summary>
    /// get width
    /// </summary>
    /// <returns>width</returns>
    public int width()
    {
        return this.w;
    }

    /// <summary>
    /// get height
    /// </summary>
    /// <returns>height</returns>
    public int height()
    {
        return this.h;
    }

    /// <summary>
    /// get texture size
    /// </summary>
    /// <returns>texture size</returns>
    public int texsize()
    {
        return this.size;
    }

    /// <summary>
    /// write to texture
    /// </summary>
    public void apply()
    {
        // texture write
        this.tex2d.SetPixels(this.px);
        // Uploads the buffer to the GPU; this is needed after every SetPixels.
        this.tex2d.Apply();

        if( null != rend ) {
            // set renderer reference
            this.rend.material.mainTexture = this.tex2d;
        }
        else if( null != srend ) {
            // A Sprite is created only for a new texture; later applies update it in place.
            if( null == this.srend.sprite || this.srend.sprite.texture != this.tex2d ) {
                this.srend.sprite = Sprite.Create(this.tex2d, new Rect(0, 0, this.w, this.h), new Vector2(0.5f, 0.5f));
            }
        }
        else {
            Debug.Log("CDrawTexture2D:Assert   add component <Renderer> or <SpriteRenderer>");
        }
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start() {
        this.resize(this.size);
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update() {
    }
}
