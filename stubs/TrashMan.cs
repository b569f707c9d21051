// Stand-in for the TrashMan pooling library: a small working replacement written from its callers in
// the game's scripts. spawn hands back a despawned copy of the prefab, active again, or a new one;
// despawn deactivates a copy and keeps it for the next spawn of its prefab.
using System.Collections.Generic;
using UnityEngine;

public static class TrashMan
{
    private static readonly Dictionary<GameObject, GameObject> _prefabOfCopy = new Dictionary<GameObject, GameObject>();
    private static readonly Dictionary<GameObject, Stack<GameObject>> _despawned = new Dictionary<GameObject, Stack<GameObject>>();

    public static GameObject spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        Stack<GameObject> pool;
        if (_despawned.TryGetValue(prefab, out pool))
        {
            while (pool.Count > 0)
            {
                var copy = pool.Pop();
                if (!copy) continue;
                copy.transform.position = position;
                copy.SetActive(true);
                return copy;
            }
        }

        var newCopy = Object.Instantiate(prefab, position, rotation);
        _prefabOfCopy[newCopy] = prefab;
        return newCopy;
    }

    /// <summary>
    /// A copy that this pool did not spawn is destroyed instead.
    /// </summary>
    public static void despawn(GameObject gameObject)
    {
        GameObject prefab;
        if (!_prefabOfCopy.TryGetValue(gameObject, out prefab))
        {
            Object.Destroy(gameObject);
            return;
        }

        gameObject.SetActive(false);
        if (!_despawned.ContainsKey(prefab)) _despawned[prefab] = new Stack<GameObject>();
        _despawned[prefab].Push(gameObject);
    }
}
