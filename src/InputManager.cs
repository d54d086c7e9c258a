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

    public void tapToPlayStart()
    {
        once = true;
    }
}
