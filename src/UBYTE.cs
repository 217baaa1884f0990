/*
 * Packs and unpacks ints, floats, doubles, int arrays and marshalled structs to and from byte
 * arrays. Byte order follows BitConverter on the running machine. The set_ helpers return how many
 * bytes they wrote, and the pop_ helpers advance a ref offset. Together they let callers serialise
 * a record field by field. Reads must use the same order and types as the writes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;

public static class UBYTE
{
    /// <summary>
    /// src -> destのメモリコピー
    /// </summary>
    /// <param name="dest">コピー先</param>
    /// <param name="src">コピー元</param>
    /// <param name="destpos">destの何バイト目からコピーするのか</param>
    /// <param name="size">何バイト目までの分コピーするか</param>
    public static void memcpy(byte[] dest, byte[] src, int destpos = 0, int size = -1)
    {
        if (-1 == size)
        {
            // A size of -1 copies all of src. Buffer.BlockCopy throws if dest cannot hold size
            // bytes from destpos.
            size = src.Length;
        }

        Buffer.BlockCopy(src, 0, dest, destpos, size);
    }


    #region get_bytes系

    public static byte[] get_bytes(int src)
    {
        return (BitConverter.GetBytes(src));
    }

    public static byte[] get_bytes(float src)
    {
        return (BitConverter.GetBytes(src));
    }

    public static byte[] get_bytes(double src)
    {
        return (BitConverter.GetBytes(src));
    }

    public static byte[] get_bytes(int[] src)
    {
        // Each int takes 4 bytes, so three ints give a 12-byte array.
        byte[] ret = new byte[src.Length * 4];
        Buffer.BlockCopy(src, 0, ret, 0, ret.Length);
        return (ret);
    }

    public static byte[] get_bytes<StructureType>(StructureType obj)
    {
        // The size comes from the marshalled layout, which can differ from the managed size.
        int size = Marshal.SizeOf(obj);
        byte[] ret = new byte[size];

        // The array is pinned so its address stays fixed while StructureToPtr writes into it. The
        // pin is then released.
        GCHandle memHandle = GCHandle.Alloc(ret, GCHandleType.Pinned);
        Marshal.StructureToPtr(obj, memHandle.AddrOfPinnedObject(), false);
        memHandle.Free();
        return ret;
    }

    #endregion


    #region set_dest系
    /// <summary>
    /// The returned byte count lets a caller add it to its write offset, 4 for an int.
    /// </summary>
    public static int set_int(byte[] dest, int src, int pos)
    {
        byte[] b = get_bytes(src);
        memcpy(dest, b, pos);
        return (4);
    }

    public static int set_float(byte[] dest, float src, int pos)
    {
        byte[] b = get_bytes(src);
        memcpy(dest, b, pos);
        return (4);
    }

    public static int set_double(byte[] dest, double src, int pos)
    {
        byte[] b = get_bytes(src);
        memcpy(dest, b, pos);
        return (8);
    }

    public static int set_intarray(byte[] dest, int[] src, int pos)
    {
        byte[] b = get_bytes(src);
        memcpy(dest, b, pos);
        // The byte count is 4 per element, so five ints report 20.
        return (4 * src.Length);
    }

    public static int set_structure<StructureType>(byte[] dest, StructureType src, int pos)
    {
        byte[] b = get_bytes(src);
        memcpy(dest, b, pos);
        return Marshal.SizeOf(src);
    }
    #endregion

    #region get系
    public static int get_int(byte[] src, int pos = 0)
    {
        return (BitConverter.ToInt32(src, pos));
    }

    public static float get_float(byte[] src, int pos = 0)
    {
        return (BitConverter.ToSingle(src, pos));
    }

    public static double get_double(byte[] src, int pos = 0)
    {
        return (BitConverter.ToDouble(src, pos));
    }

    public static int[] get_intarray(byte[] src, int int_length, int pos = 0)
    {
        int[] ret = new int[int_length];
        Buffer.BlockCopy(src, pos, ret, 0, int_length * 4);
        return ret;
    }



    public static int get_structure<StructureType>(out StructureType obj, byte[] src, int pos = 0)
    {
        byte[] b;
        // At offset 0 the source array is read directly. Otherwise the struct's bytes are first
        // copied into a buffer of exactly the marshalled size.
        if (0 == pos)
        {
            b = src;
        }
        else
        {
            b = new byte[Marshal.SizeOf(typeof(StructureType))];
            Buffer.BlockCopy(src, pos, b, 0, b.Length);
        }

        GCHandle memHandle = GCHandle.Alloc(b, GCHandleType.Pinned);
        // The buffer is pinned so PtrToStructure can read it at a stable address.
        obj = (StructureType)Marshal.PtrToStructure(memHandle.AddrOfPinnedObject(), typeof(StructureType));
        memHandle.Free();
        return 0;
    }
    #endregion


    #region pop系
    public static int pop_int(byte[] src, ref int pos)
    {
        // The offset moves by the width just read, so the next pop starts at the following field.
        int ret = get_int(src, pos);
        pos += 4;
        return (ret);
    }

    public static float pop_float(byte[] src, ref int pos)
    {
        float ret = get_float(src, pos);
        pos += 4;
        return (ret);
    }

    public static double pop_double(byte[] src, ref int pos)
    {
        double ret = get_double(src, pos);
        pos += 8;
        return (ret);
    }

    public static int[] pop_intarray(byte[] src, int int_length, ref int pos)
    {
        int[] ret = get_intarray(src, int_length, pos);
        pos += 4 * ret.Length;
        return (ret);
    }

    public static StructureType pop_structure<StructureType>(byte[] src, ref int pos)
    {
        StructureType ret;
        get_structure(out ret, src, pos);
        // This advances by the marshalled size, matching what set_structure reported when writing.
        pos += Marshal.SizeOf(typeof(StructureType));
        return (ret);
    }
    #endregion
}
