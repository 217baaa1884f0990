// Stands in for the engine (UnityEngine): Resources reads Application.dataPath + "/Resources/".
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static string file(string path) { return Path.Combine(Application.dataPath, "Resources", path); }

        /// <summary>A TextAsset of path.csv or path.txt, or null.</summary>
        public static Object Load(string path)
        {
            // Only text files load through this overload here; Unity's Load returns whatever asset
            // sits at the path.
            foreach (string ext in new[] { ".csv", ".txt" })
            {
                if (File.Exists(file(path) + ext))
                {
                    return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file(path) + ext) };
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
            {
                Sprite[] all = sheet(path, false);
                return all.Length > 0 ? all[0] as T : null;
            }
            if (typeof(T) == typeof(Font))
            {
                return File.Exists(file(path) + ".ttf") ? new Font { name = Path.GetFileName(path) } as T : null;
            }
            return Load(path) as T;
        }

        /// <summary>The PNG cut into square frames of its height, left to right.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            Sprite[] all = sheet(path, true);
            T[] ret = new T[all.Length];
            Array.Copy(all, ret, all.Length);
            return ret;
        }

        static Sprite[] sheet(string path, bool cut)
        {
            string png = file(path) + ".png";
            if (!File.Exists(png)) return new Sprite[0];
            byte[] head = new byte[24];
            using (FileStream fs = File.OpenRead(png)) fs.Read(head, 0, 24);
            // Only the width and height are read, from the PNG header; the texture's pixels stay
            // empty, unlike Unity, which loads the image.
            int w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
            int h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
            string name = Path.GetFileName(path);
            Texture2D tex = new Texture2D(w, h, TextureFormat.ARGB32, false);
            if (!cut)
            {
                Sprite s = Sprite.Create(tex, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
                s.name = name;
                return new[] { s };
            }
            Sprite[] ret = new Sprite[w / h];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = Sprite.Create(tex, new Rect(i * h, 0, h, h), new Vector2(0.5f, 0.5f));
                ret[i].name = name + "_" + i;
            }
            return ret;
        }
    }
}
