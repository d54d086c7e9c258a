/*
 * Plays, stops and mutes audio sources looked up by name in an inspector-filled list, and starts
 * the "InGameMusic" source in Awake.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{

	public static SoundManager Instance;
	public List<AudioSourceDetail> audioSourceList;

	void Awake()
	{
		Instance = this;
		StartInGameMusic();
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}



	public void PlayAudioSourceWithName(string name)
	{
		// List.Find returns null when no entry has this exact, case-sensitive name, so an unknown
		// name ends in a NullReferenceException.
		var audioSource = audioSourceList.Find(p=>p.name.Equals(name)).audioSource;
		audioSource.Play();
	}

	public void StopAllAudioSource()
	{
		foreach(AudioSourceDetail t in audioSourceList)
		{
			if(t.audioSource.isPlaying)
			{
				t.audioSource.Stop();
			}
		}
	}

	public void ToggleSound()
	{
		foreach(var t in audioSourceList)
		{
				Debug.Log("source is "+t.audioSource.mute);
			Debug.Log("name is "+ t.name);
			t.audioSource.mute = !t.audioSource.mute;
			// Unmuting InGameMusic also calls Play on it again.
			if( t.name == "InGameMusic" && t.audioSource.mute == false )
            {
				StartInGameMusic();
				Debug.Log("playing start");
			}

		}
	}


	private void StartInGameMusic()
	{
		PlayAudioSourceWithName("InGameMusic");
	}

	[Serializable]
	public class AudioSourceDetail
	{
		public string name;
		public AudioSource audioSource;
	}

}
