using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One pool for each kind of obstacle and one for the jetpack's coins.
/// </summary>
public class ObjectPoolingManager : MonoBehaviour
{
    public static ObjectPoolingManager instance;
    public ObjectPool redTrainPool;
    public ObjectPool greenTrainPool;
    public ObjectPool slantTrainPool;
    public ObjectPool smallBarigadePool;
    public ObjectPool largeBarigadePool;
    public ObjectPool coinPool;

    void Awake()
    {
        instance = this;
    }
}

/// <summary>
/// Hands back an inactive instance of the prefab for reuse, and makes a new one when none is free.
/// </summary>
[System.Serializable]
public class ObjectPool
{
    public GameObject prefab;
    List<GameObject> objects = new List<GameObject>();

    public GameObject GetObject()
    {
        foreach (GameObject pooled in objects)
        {
            if (!pooled.activeSelf)
                return pooled;
        }
        GameObject created = Object.Instantiate(prefab);
        created.SetActive(false);
        objects.Add(created);
        return created;
    }
}
