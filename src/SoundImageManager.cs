/*
 * Toggles the game's sound and swaps the button sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundImageManager : MonoBehaviour {
	public Button soundButton;
	public Sprite SoundActive, SoundDeActive;
		
	public void onSoundButtonPress()
	{
		SoundManager.Instance.PlayAudioSourceWithName ("Button");
		// Any sprite other than SoundActive is treated as off, so the next press shows
		// SoundActive.
		if(soundButton.image.sprite == SoundActive)
		{
			soundButton.image.sprite = SoundDeActive;
		}
		else
		{
			soundButton.image.sprite = SoundActive;
		}
		
		SoundManager.Instance.ToggleSound();
	}
}
