// Stands in for the engine (UnityEngine): textures, sprites, renderers, sounds and fonts, kept as
// plain data; nothing is drawn or played aloud.
namespace UnityEngine
{
    public enum TextureFormat { ARGB32, RGBA32 }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture2D : Object
    {
        Color[] pixels;
        Color[] applied;

        public int width, height;
        public FilterMode filterMode;

        /// <summary>
        /// The format and mipChain arguments are ignored in this stub.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            applied = new Color[width * height];
        }

        public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }

        /// <summary>
        /// GetPixel reads only what Apply copied, so in this stub SetPixels shows after Apply;
        /// Unity's GetPixel already sees it.
        /// </summary>
        public void Apply() { pixels.CopyTo(applied, 0); }

        /// <summary>The pixel as of the last Apply.</summary>
        public Color GetPixel(int x, int y) { return applied[x + y * width]; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = string.Empty };
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Font : Object { }
}
