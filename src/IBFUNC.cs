/*
 * Generic helpers used across the game scripts. A lazily created shared random generator drives
 * list shuffling. There are integer sequence and even-split builders, and IComparable-based max,
 * min and clamp. The generator is created once and then reused by every shuffle.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// ここでいう汎用メソッドとは、IBall.Script以下のスクリプトの中だけであれば、汎用的に使えるメソッド
/// つまり、IB以外の基本パラメータに依存しないメソッドを記述する
/// </summary>
public static class IBFUNC {

    /// <summary>
    /// The generator is shared by every caller and stays null until the first init_rand call.
    /// </summary>
    private static System.Random rng;

    public static void init_rand()
    {
        init_rand(System.Environment.TickCount);    // シードの初期化はランダムで行う
    }

    /// <summary>
    /// SystemのRandomを使う、型指定で引数をセットできる
    /// </summary>
    public static void init_rand(int seed) 			// シードの初期化を任意指定で行う
    {
        // Only the first call seeds the generator, and later calls are ignored whatever seed they
        // pass. A fixed seed is honoured only if it is set before any shuffle.
        if (null != rng)
        {
            return;
        }
        rng = new System.Random(seed);
    }

    public static void shuffle_list<Type>(IList<Type> list)
    {
        // This seeds from TickCount only when no generator exists yet.
        init_rand();

        Type tmp;
        int size = list.Count;
        while (size > 1)
        {
            size--;
            // Fisher–Yates: each step swaps the last unsorted slot with a random index from 0 to
            // size. Lists of 0 or 1 elements are left unchanged.
            int id = rng.Next(size + 1);
            tmp = list[id];
            list[id] = list[size];
            list[size] = tmp;
        }
    }

    /// <summary>
    /// fromからtoまで、diff刻みの整数を要素とするint配列を用意する
    /// </summary>
    public static int[] create_sequence(int from, int to, int diff)
    {
        // The count truncates toward zero: from=0, to=10, diff=3 gives size 4 and the sequence
        // 0,3,6,9.
        int size = (to - from) / diff + 1;
        int[] seq = new int[size];
        seq[0] = from;
        for (int i = 1; i < size; ++i)
        {
            seq[i] = seq[i-1] + diff;
        }
        return seq;
    }

    /// <summary>
    /// sumをnumで分割し、その数をそれぞれ1つずつ持ったint配列を返す
    /// </summary>
    public static int[] share_to_array(int sum, int num)
    {
        int deal = sum / num;
        int rem = sum - deal * num;

        int[] ret = new int[num];
        for (int i = 0; i < num; ++i)
        {
            // The remainder goes one unit each to the leading entries: sum 10 over 3 gives deal 3,
            // rem 1, and the result [4,3,3].
            ret[i] = deal + ((0 < rem) ? 1 : 0);
            --rem;
        }
        return ret;
    }

    /// <summary>
    /// IComparableを継承しているクラスの引数、または参照先型のTypeにしていないと、
    /// Mathfのmax, minを使う際、暗黙の変換ができないといってコンパイルエラーになる。
    /// </summary>
    public static Type max<Type>(Type a, Type b) where Type : IComparable
    {
        // Ties return b.
        return (0 >= (a.CompareTo(b))) ? b : a;
    }

    /// <summary>
    /// IComparableを継承しているクラスの引数でないとMathfのmax, minを使う際、
    /// 暗黙の変換ができないといってコンパイルエラーになる。
    /// </summary>
    public static Type min<Type>(Type a, Type b) where Type : IComparable
    {
        // Ties return b.
        return (0 <= (a.CompareTo(b))) ? b : a;
    }

    /// <summary>
    /// 値が最小値と最大値におさまっているかを確認して、その値を返す
    /// </summary>
    public static Type limit<Type>(Type target, Type a, Type b) where Type : IComparable
    {
        // This raises the value to at least a and then caps it at b, so it assumes a <= b.
        // limit(5,0,2) is 2 and limit(-1,0,2) is 0.
        return min(max(target, a), b);
    }
}
