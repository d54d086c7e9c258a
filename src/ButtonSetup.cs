/*
 * Starts the level a button stands for when it is clicked, taking the level number from the
 * button's own name in the same "Level - Button N" form that ButtonGenerationScript gives it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSetup : MonoBehaviour
{

    public GameObject myText;
    public GameObject myLock;
    public Button myButton;

    public static  ButtonSetup instance;

    public int levelNumber ; 
    public void clickMe()
    {

        PlayerPrefs.SetInt("FailForSkip",0);

        SoundManager.Instance.PlayAudioSourceWithName ("Button");

        string tempText;
        tempText = gameObject.name;

        string tempText2;
        tempText2 = tempText.Substring(15, tempText.Length - 15);
        tempText2 = tempText2.Trim();

        levelNumber = int.Parse(tempText2);
        LevelManager.currentLevelIndex = levelNumber;
        UIManager.Instance.InactiveAllWithFaddingEffect();
        GameManager.Instance.currentState = GameManager.GameState.GamePlay;
        EventManager.Instance.StartGame();
        if (!InputManager.once)
        {
            InputManager._instance.tapToPlayStart();
        }
    }

    private void Start()
    {
        instance = this;

        // Start wires clickMe to the Button's onClick; instance ends up holding whichever button
        // ran Start last.
        gameObject.GetComponent<Button>().onClick.AddListener(() => { clickMe(); });
    }
}
