/*
 * Tracks in a static flag whether a pop-up is showing: the flag is set on enable and cleared when
 * the object is removed or disabled.
 */
using UnityEngine;

public class popUpMessage : MonoBehaviour {

	public static bool popUpPresent;
	void OnEnable () {
		popUpPresent = true;
	}

	// Update is called once per frame
	void Update () {
	
	}
	public void SuccessfulyRemoved()
	{
		this.gameObject.SetActive(false);
		popUpPresent = false;
	}
	void OnDisable()
	{
		popUpPresent = false;
	}
}
