/*
 * Gives one shared point where StartGame raises onStartGame to its subscribers, and does nothing
 * when there are none.
 */
using System;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public static EventManager Instance;
    public event Action onStartGame;

    void Awake()
    {
        Instance = this;
    }

    public void StartGame()
    {
        if (onStartGame != null)
        {
            onStartGame();
        }
    }
}
