/*
 * Spins this object around its z axis from vertical touch swipes. Dragging rotates it directly,
 * and a released swipe sets a spin speed that SmoothDamp eases toward zero each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwipeLevelsScript : MonoBehaviour {
	public float smoothTime;
	public Text speed;
	private Vector2 startPos;
	private Vector2 direction;
	private bool directionChosen;
	private float distance;
	private float startTime;
	private float timeDifference;
	private float lerpSpeed;
	private float directionY;
	private float yVelocity;
	public float lerpControlerValue=700;

	void OnDisable()
	{
		lerpSpeed = 0;
	}

	void Update () {

		if(Input.touchCount>0) {

			Touch touch = Input.GetTouch(0);
			switch (touch.phase) {
				
			case TouchPhase.Began:
				startPos = touch.position;
				directionChosen = false;
				startTime=Time.time;
				break;

			// Holding still restarts the timing, so the release speed counts only the motion since
			// the last pause.
			case TouchPhase.Stationary:
				startPos = touch.position;
				startTime=Time.time;
				break;

			case TouchPhase.Moved:
				// Each 6 pixels of vertical drag adds one degree of z rotation.
				float delta = touch.deltaPosition.y/6;
				transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+delta);
				break;
				
			case TouchPhase.Ended:
				// Report that a direction has been chosen when the finger is lifted
				if(Vector2.Distance(startPos,touch.position)<.5f)
					break;
				directionChosen = true;
				timeDifference=Time.time-startTime;
				directionY=touch.position.y-startPos.y;
				print (directionY);
				// Pixels per second scaled down; e.g. 350 pixels in 0.5 s with 700 gives 1 degree
				// per frame, later clamped to ±3.
				lerpSpeed=directionY/timeDifference/lerpControlerValue;
				break;
			}
		}

		lerpSpeed=Mathf.Clamp(lerpSpeed,-3,3);

		if(directionChosen){
			lerpSpeed=Mathf.SmoothDamp(lerpSpeed,0,ref yVelocity,smoothTime);
			transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,transform.eulerAngles.z+lerpSpeed);
		}
	}
}
