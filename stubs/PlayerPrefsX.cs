// Stand-in for PlayerPrefsX, the outside helper that keeps arrays in PlayerPrefs: own code, each
// array kept as one string of its numbers.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));

    /// <summary>
    /// The array kept under the key; a key never set gives an empty array.
    /// </summary>
    public static int[] GetIntArray(string key)
    {
        var kept = PlayerPrefs.GetString(key);
        return kept == "" ? new int[0] : Array.ConvertAll(kept.Split(','), int.Parse);
    }
}
