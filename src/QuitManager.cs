/*
 * Handles leaving the game: Escape on the main menu quits directly if the quit panel is hidden.
 * The panel's yes and no handlers either quit or hide the panel, with a click sound.
 */
using UnityEngine;

public class QuitManager : MonoBehaviour {
	public static bool quitIt;
	public GameObject quitPanel;

	void Update()
	{
		if ((GameManager.Instance.currentState == GameManager.GameState.MainMenu) && Input.GetKeyDown(KeyCode.Escape) && quitPanel.activeInHierarchy == false)
		{
			Application.Quit();
			SoundManager.Instance.PlayAudioSourceWithName("Button");
		} 
	}

	public void onQuitYes()
	{
		SoundManager.Instance.PlayAudioSourceWithName("Button");
		Application.Quit();
	}

	public void onQuitNo()
	{
		SoundManager.Instance.PlayAudioSourceWithName("Button");
		quitPanel.SetActive(false);
	}

}
