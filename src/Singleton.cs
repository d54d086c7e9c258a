/*
 * GetInstance gives the last woken object of type T, or null before any has woken.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    void Awake()
    {
        instance = this as T;
    }

    public static T GetInstance()
    {
        return instance;
    }
}
