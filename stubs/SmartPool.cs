// Stands in for the SmartPool plugin: a small working pool of GameObjects by prefab.
using System.Collections.Generic;
using UnityEngine;

public static class SmartPool
{
    private static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// Reuses an inactive instance of the prefab, or instantiates one, then places and activates it.
    /// </summary>
    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        if (!pools.TryGetValue(prefab, out List<GameObject> pool))
        {
            pools[prefab] = pool = new List<GameObject>();
        }
        GameObject instance = pool.Find(o => o && !o.activeSelf);
        if (instance == null)
        {
            instance = Object.Instantiate(prefab, position, rotation);
            pool.Add(instance);
        }
        instance.transform.position = position;
        instance.transform.rotation = rotation;
        instance.SetActive(true);
        return instance;
    }

    public static void Despawn(GameObject instance)
    {
        instance.SetActive(false);
    }

    public static void DestroyPool(GameObject prefab)
    {
        if (pools.Remove(prefab, out List<GameObject> pool))
        {
            pool.ForEach(Object.Destroy);
        }
    }
}
