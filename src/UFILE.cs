/*
 * Reads and writes text files and a single shared binary buffer. All paths are resolved against
 * the folder containing Application.dataPath. The buffer is filled by create_buffer or
 * read_buffer, then accessed with push and pop at explicit offsets, and saved with write_buffer.
 * Failures return -1 and leave the exception text in the static exception field. get_filenames
 * lists the files in a folder under the same base.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

using UnityEngine;

/// <summary>
/// UnityRAPTORのFILEスクリプトのIBall版
/// データってC#内蔵やんけ！
/// </summary>


/// <summary>
/// ファイル入出力クラス（バイナリ形式専用）
/// </summary>
public static class UFILE
{
    public static string exepath;
    public static string exception;
    /// <summary>
    /// This one buffer is shared by every caller of the buffer methods.
    /// </summary>
    static byte[] buff;

    static UFILE()
    {
        // The part after the last '/' is dropped, so a data path of /game/App_Data leaves /game as
        // the base.
        string runpath = Application.dataPath;
        int index = runpath.LastIndexOf('/');
        exepath = runpath.Substring(0, index);  // 実行ファイルのあるフォルダ。フルパス。最初のしか使わない。
    }

    #region テキストファイル読み書き

    /// <summary>
    /// テキストを書く
    /// </summary>
    /// <param name="path">ファイル名（パスを含む）</param>
    /// <param name="text">テキスト</param>
    public static int write_text(string path, string text)
    {
        StreamWriter sw = null;
        exception = string.Empty;

        try
        {
            // The path is joined to the base with '/', and the StreamWriter overwrites any
            // existing file. WriteLine appends a line terminator after the text.
            sw = new StreamWriter(exepath + "/" + path);
            sw.WriteLine(text);
        }
        catch (Exception e)
        {
            exception = e.ToString();
            return -1;
        }
        finally
        {
            if (sw != null) sw.Dispose();
        }
        return 0;
    }

    /// <summary>
    /// テキストを読む
    /// </summary>
    /// <param name="path">ファイル名（パスを含む）</param>
    /// <param name="text">読まれたテキスト</param>
    public static int read_text(string path, out string text)
    {
        StreamReader sr = null;

        try
        {
            sr = new StreamReader(exepath + "/" + path);
            // On success the full contents are returned in text. On failure text is empty and the
            // return is -1.
            text = sr.ReadToEnd();
        }
        catch (Exception e)
        {
            text = string.Empty;
            exception = e.ToString();
            return -1;
        }
        finally
        {
            if (sr != null) sr.Close();
        }
        return 0;
    }

    #endregion

    #region バッファfunctions

    public static int create_buffer(int size)
    {
        // Array.Resize keeps the existing bytes up to the new size and creates the array when it
        // is null.
        Array.Resize(ref buff, size);
        return 0;
    }

    public static int push_buffer(int pos, byte[] obj)
    {
        if (null == buff) return -1;
        // A write that would run past the end of the buffer is refused with -1, and nothing is
        // copied.
        if (buff.Length < pos + obj.Length) return -1;
        Array.Copy(obj, 0, buff, pos, obj.Length);
        return 0;
    }

    public static int push_buffer<StructureType>(int pos, StructureType obj)
    {
        return (push_buffer(pos, UBYTE.get_bytes(obj)));
    }

    public static int pop_buffer(int pos, int size, out byte[] obj)
    {
        obj = null;
        if (null == buff) return -1;
        // A read past the end returns -1 and leaves obj null.
        if (buff.Length < pos + size) return -1;
        obj = new byte[size];
        Array.Copy(buff, pos, obj, 0, size);
        return 0;
    }

    public static int pop_buffer<StructureType>(int pos, out StructureType obj)
    {
        byte[] buf;
        int ret;
        obj = default(StructureType);
        // The size comes from the marshalled layout of a default instance, so the read length
        // matches what push_buffer wrote for that type.
        int size = Marshal.SizeOf(obj);
        ret = pop_buffer(pos, size, out buf);
        if (0 != ret) return ret;
        UBYTE.get_structure(out obj, buf);
        return 0;
    }

    public static int write_buffer(string path)
    {
        FileStream fs = null;
        exception = string.Empty;
        try
        {
            fs = new FileStream(exepath + "/" + path, FileMode.Create, FileAccess.Write);
            fs.Write(buff, 0, buff.Length);
        }
        catch (Exception e)
        {
            exception = e.ToString();
            return -1;
        }
        finally
        {
            if (fs != null) fs.Dispose();
        }
        return 0;
    }

    public static int read_buffer(string path)
    {
        FileStream fs = null;
        exception = string.Empty;

        try
        {
            fs = new FileStream(exepath + "/" + path, FileMode.Open, FileAccess.Read);
            // read_buffer replaces the shared buffer with one sized to the whole file, dropping
            // the earlier contents.
            buff = new byte[fs.Length];
            fs.Read(buff, 0, buff.Length);
        }
        catch (Exception e)
        {
            exception = e.ToString();
            return -1;
        }
        finally
        {
            if (fs != null) fs.Dispose();
        }
        return 0;
    }

    public static int buffer_size()
    {
        if (null == buff) return 0;
        return buff.Length;
    }

    public static int size_of<StructureType>(StructureType obj)
    {
        return (Marshal.SizeOf(obj));
    }

    #endregion

    #region stringcontent

    /// <summary>
    /// 指定ディレクトリのファイル名を取得する、配列を返す
    /// </summary>
    /// <param name="dir">指定ディレクトリ</param>
    /// <param name="searchPattern">ワイルドカードによるファイルフィルター</param>
    /// <param name="fullpath">ファイル名にフルパスを加えるか否か</param>
    /// <param name="include_subdirectory">下位のディレクトリも検索するかどうか</param>
    /// <returns>文字列配列</returns>
    public static List<string> get_filenames(string searchPattern, string dir = "", bool fullpath = false, bool include_subdirectory = false)
    {
        if (fullpath)
        {
            // An empty dir searches the base folder itself. include_subdirectory switches to a
            // recursive search.
            return new List<string>(Directory.GetFiles(exepath + "/" + dir, searchPattern, (!include_subdirectory) ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories));
        }
        else
        {
            // The short-name form reuses the full-path search and strips each result to its file
            // name.
            List<string> arr = get_filenames(searchPattern, dir, true, include_subdirectory);
            for (int i = 0; i < arr.Count; ++i)
            {
                arr[i] = Path.GetFileName(arr[i]);
            }
            return arr;
        }
    }

    #endregion
}
