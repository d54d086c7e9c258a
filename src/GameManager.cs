using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public enum GameState
    {
        MainMenu, GamePlay
    }
    public GameState currentState = GameState.MainMenu;
    public Background background;

    void Awake()
    {
        Instance = this;
    }
}
