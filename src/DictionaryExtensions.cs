/*
 * Adds a Shuffle extension: it copies the entries into a list, swaps them with a Fisher–Yates pass
 * and builds a new dictionary from the result.
 */
using System.Collections.Generic;
using System.Linq;

public static class DictionaryExtensions
{
    /// <summary>
    /// The same entries in a random order.
    /// </summary>
    public static Dictionary<TKey, TValue> Shuffle<TKey, TValue>(this Dictionary<TKey, TValue> dictionary)
    {
        var entries = dictionary.ToList();
        for (int i = entries.Count - 1; i > 0; i--)
        {
            // The max is exclusive, so j runs from 0 to i and an entry may stay where it is.
            int j = RandomNumberGenerator.RequestRandomInt(0, i + 1);
            var entry = entries[i];
            entries[i] = entries[j];
            entries[j] = entry;
        }
        return entries.ToDictionary(entry => entry.Key, entry => entry.Value);
    }
}
