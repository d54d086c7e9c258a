/*
 * Slides the fail screen's buttons into place each time the panel is enabled and puts them back
 * when it is disabled. Awake records each button's resting position, and OnEnable starts named
 * iTween MoveFrom tweens that begin at an offset and end at the current position. OnDisable stops
 * those tweens by name and restores the recorded positions.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour
{
    public GameObject playButton,leaderBoard,shareButton,rateButton,removeAddsButton,failText;

    Vector3 initialPositionTitle;
    Vector3 initialPositionPlayButton;
    Vector3 initialPositionLeaderBoard;
    Vector3 initialPositionShareButton;
    Vector3 initialPositionRateButton;
    Vector3 initialPositionRemoveAddsButton;
    Vector3 initialPositionfailText;
    void Awake()
    {
        initialPositionPlayButton = playButton.transform.position;
        initialPositionLeaderBoard = leaderBoard.transform.position;
        initialPositionShareButton = shareButton.transform.position;
        initialPositionRateButton = rateButton.transform.position;
        initialPositionRemoveAddsButton = removeAddsButton.transform.position;
    }

    void OnEnable()
    {
        // The play button comes in from 3 units to the right, the other four from 5 units below,
        // each over 1.2 seconds.
        animate("play", playButton, 1.2f, new Vector3(3, 0, 0));
        animate("leaderBoard", leaderBoard, 1.2f, new Vector3(0, -5, 0));
        animate("rateButton", rateButton, 1.2f, new Vector3(0, -5, 0));
        animate("shareButton", shareButton, 1.2f, new Vector3(0, -5, 0));
        animate("removeAddsButton", removeAddsButton, 1.2f, new Vector3(0, -5, 0));

    }

    /// <summary>
    /// Stopping and restoring here matters: a tween cut off mid-way would leave a button displaced,
    /// and the next OnEnable would compute its start offset from that wrong spot.
    /// </summary>
    void OnDisable()
    {
        iTween.StopByName("play");
        iTween.StopByName("leaderBoard");
        iTween.StopByName("rateButton");
        iTween.StopByName("shareButton");
        iTween.StopByName("removeAddsButton");

        playButton.transform.position = initialPositionPlayButton;
        leaderBoard.transform.position = initialPositionLeaderBoard;
        shareButton.transform.position = initialPositionShareButton;
        rateButton.transform.position = initialPositionRateButton;
        removeAddsButton.transform.position = initialPositionRemoveAddsButton;
    }

    void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition)
    {
        Vector3 target = objectToAnimate.transform.position + differenceInPosition;
        iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName, "position", target, "time", time));
    }

    /// <summary>
    /// Same as the four-argument form, but waits delayTime before moving and uses spring easing.
    /// </summary>
    void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition, float delayTime)
    {
        Vector3 target = objectToAnimate.transform.position + differenceInPosition;
        iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName, "position", target, "time", time, "delay", delayTime, "easetype", iTween.EaseType.spring));
    }

    /// <summary>
    /// Passes the object's current position to iTween.PunchScale as the punch amount.
    /// </summary>
    void animatePunchScale(string animName, GameObject objectToAnimate, float time, Vector3 differeceInPosition)
    {
        Vector3 target = objectToAnimate.transform.position;
        iTween.PunchScale(objectToAnimate, iTween.Hash("name", animName, "amount", target, "time", time));
    }
}
