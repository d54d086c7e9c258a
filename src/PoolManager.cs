using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;
    public GameObject dotPrefab;
    public List<GameObject> pool = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// An inactive dot from the pool, switched on; the pool grows when all are in use.
    /// </summary>
    public GameObject GetDot()
    {
        foreach (var t in pool)
        {
            if (!t.activeSelf)
            {
                t.SetActive(true);
                return t;
            }
        }
        GameObject dot = Instantiate(dotPrefab);
        pool.Add(dot);
        dot.SetActive(true);
        return dot;
    }

    public void InactivePool()
    {
        foreach (var t in pool)
        {
            t.SetActive(false);
        }
    }
}
