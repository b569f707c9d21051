/*
 * On Awake, fills a 100-entry pool with lengths drawn at random from MetalLengths, which holds 3,
 * 6 and 9 by default.
 */
using System.Collections.Generic;
using UnityEngine;

public class MaterialAttributes : MonoBehaviour
{
    public List<int> MetalLengths = new List<int> { 3, 6, 9 };
    public int[] LengthPool = new int[100];

    private void Awake()
    {
        Debug.LogError(gameObject.name);
        GenerateWeights();
    }

    public void GenerateWeights()
    {
        // Every entry is overwritten, so calling this again rerolls the whole pool.
        for (int i = 0; i < LengthPool.Length; i++)
        {
            var randomIndex = RandomNumberGenerator.RequestRandomInt(0, MetalLengths.Count);
            LengthPool[i] = MetalLengths[randomIndex];
        }
    }
}
