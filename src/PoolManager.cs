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

    public void InactivePool()
    {
        foreach (var t in pool)
        {
            t.SetActive(false);
        }
    }
}
