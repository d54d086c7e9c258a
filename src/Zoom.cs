/*
 * Makes the object pulse by scaling all three axes together, shrinking until x drops below
 * zoomAfter and then growing until x exceeds zoomBefore.
 */
using UnityEngine;

public class Zoom : MonoBehaviour {

	bool zooming;
	public float zoomAfter =.9f;
	public float zoomBefore =1.0f;
	void Start () {
	
	}

	void Update () {

		if (zooming == false) {
			// Scale changes by 0.2 per second, so with the defaults, going from 1.0 to 0.9 takes
			// about half a second.
			transform.localScale = new Vector3(transform.localScale.x-Time.deltaTime/5.0f ,transform.localScale.y-Time.deltaTime/5.0f,transform.localScale.z-Time.deltaTime/5.0f);
			if(transform.localScale.x < zoomAfter){zooming = true;}
		}
		else{
			transform.localScale = new Vector3(transform.localScale.x+Time.deltaTime/5.0f ,transform.localScale.y+Time.deltaTime/5.0f,transform.localScale.z+Time.deltaTime/5.0f);
			if(transform.localScale.x > zoomBefore){zooming = false;}
		}
	}
}
