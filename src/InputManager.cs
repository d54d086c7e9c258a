using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static InputManager _instance;
    /// <summary>
    /// Set by the first level started; taps are read from then on.
    /// </summary>
    public static bool once;

    void Awake()
    {
        _instance = this;
    }

    void Update()
    {
        if (once && GameManager.Instance.currentState == GameManager.GameState.GamePlay && Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            GameManager.Instance.OnTap();
        }
    }

    public void tapToPlayStart()
    {
        once = true;
    }
}
