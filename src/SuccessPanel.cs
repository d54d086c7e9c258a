/*
 * Shows the success screen. When enabled, it writes the crossed-level count and slides six UI
 * elements into place with iTween. When disabled, it stops those tweens and restores the positions
 * recorded in Awake. Each tween is named so OnDisable can stop it by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuccessPanel : MonoBehaviour {

	public Text textMaxLevelCrossed;
	public GameObject playButton, leaderBoard, shareButton, rateButton, MedalLevelLabel, removeAddsButton;
	Vector3 initialPositionTitle, initialPositionPlayButton, initialPositionLeaderBoard, initialPositionShareButton, initialPositionRateButton, initialPositionMedalLevelLabelPosition, initialPositionRemoveAddsButton;
	
	/// <summary>
	/// Awake runs before the first OnEnable, so these are the layout positions before any tween has
	/// moved the objects.
	/// </summary>
	void Awake()
	{
		initialPositionPlayButton = playButton.transform.position;
		initialPositionLeaderBoard = leaderBoard.transform.position;
		initialPositionShareButton = shareButton.transform.position;
		initialPositionRateButton = rateButton.transform.position;
		initialPositionMedalLevelLabelPosition = MedalLevelLabel.transform.position;
		initialPositionRemoveAddsButton = removeAddsButton.transform.position;
	}

	void OnEnable()
	{
		// Shows one less than getNumberOfLevelsCrossed returns; e.g. a return of 5 displays 4.
		textMaxLevelCrossed.text = ( LevelLockManager.instance.getNumberOfLevelsCrossed()-1 ).ToString();

		// The play button slides in from 3 units to the right, the medal label from 5 units above,
		// and the others from 5 units below.
		animate("play", playButton, 1.2f, new Vector3(3, 0, 0));
		animate("leaderBoard", leaderBoard, 1.2f, new Vector3(0, -5, 0));
		animate("rateButton", rateButton, 1.2f, new Vector3(0, -5, 0));
		animate("shareButton", shareButton, 1.2f, new Vector3(0, -5, 0));
		animate("removeAddsButton", removeAddsButton, 1.2f, new Vector3(0, -5, 0));
		animate("medalLevelLabel", MedalLevelLabel, 1.2f, new Vector3(0, 5, 0));
	}

	void OnDisable()
	{
		iTween.StopByName("play");
		iTween.StopByName("medalLevelLabel");
		iTween.StopByName("leaderBoard");
		iTween.StopByName("rateButton");
		iTween.StopByName("shareButton");
		iTween.StopByName("removeAddsButton");

		// Without this reset, a panel closed mid-tween would keep a partial offset. The next
		// OnEnable would then measure its offset from that shifted spot.
		playButton.transform.position = initialPositionPlayButton;
		leaderBoard.transform.position = initialPositionLeaderBoard;
		shareButton.transform.position = initialPositionShareButton;
		rateButton.transform.position = initialPositionRateButton;
		MedalLevelLabel.transform.position = initialPositionMedalLevelLabelPosition;
		removeAddsButton.transform.position = initialPositionRemoveAddsButton;
	}

	/// <summary>
	/// MoveFrom jumps the object to desiredPosition and tweens it back to where it currently is.
	/// For example, a button at (0,0,0) with difference (0,-5,0) starts at (0,-5,0) and rises to
	/// the origin over time seconds.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition)
	{
		Vector3 desiredPosition = objectToAnimate.transform.position + differenceInPosition;

		iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName,
		                                             "position", desiredPosition,
		                                             "time", time));
	}

	/// <summary>
	/// Same as the overload above, but it waits delayTime before starting and uses spring easing.
	/// </summary>
	void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition, float delayTime)
	{
		Vector3 desiredPosition = objectToAnimate.transform.position + differenceInPosition;
		
		iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName,
		                                             "position", desiredPosition,
		                                             "time", time,
		                                             "delay", delayTime,
		                                             "easetype", iTween.EaseType.spring));
	}
}
