/*
 * Animates the home screen on entry: the title and five buttons slide from offsets back to their
 * resting positions over 1.2 seconds, and the restore button is hidden. Resting positions are
 * taken in Awake, before any tween moves them. OnDisable stops the named tweens and writes those
 * positions back, so each enable starts from the same layout.
 */
using UnityEngine;

public class HomePanel : MonoBehaviour
{
    public GameObject Title;
    public GameObject playButton, leaderBoard, shareButton, rateButton, removeAddsButton,restoreButton;

    Vector3 initialPositionTitle;
    Vector3 initialPositionPlayButton;
    Vector3 initialPositionLeaderBoard;
    Vector3 initialPositionShareButton;
    Vector3 initialPositionRateButton;
    Vector3 initialPositionRemoveAddsButton;
    void Awake()
    {
        initialPositionTitle = Title.transform.position;
        initialPositionPlayButton = playButton.transform.position;
        initialPositionLeaderBoard = leaderBoard.transform.position;
        initialPositionShareButton = shareButton.transform.position;
        initialPositionRateButton = rateButton.transform.position;
        initialPositionRemoveAddsButton = removeAddsButton.transform.position;
    }

    void OnEnable()
    {
        // Hidden again on every enable, whatever state it was left in.
        restoreButton.SetActive(false);
        animate("play", playButton, 1.2f, new Vector3(3, 0, 0));
        // The title drops in from 5 units above, while the play button enters from 3 units right
        // and the rest from 5 units below.
        animate("title", Title, 1.2f, new Vector3(0, 5, 0));
        animate("leaderBoard", leaderBoard, 1.2f, new Vector3(0, -5, 0));
        animate("rateButton", rateButton, 1.2f, new Vector3(0, -5, 0));
        animate("shareButton", shareButton, 1.2f, new Vector3(0, -5, 0));
        animate("removeAddsButton", removeAddsButton, 1.2f, new Vector3(0, -5, 0));

    }

    void OnDisable()
    {
        iTween.StopByName("play");
        iTween.StopByName("title");
        iTween.StopByName("leaderBoard");
        iTween.StopByName("rateButton");
        iTween.StopByName("shareButton");
        iTween.StopByName("removeAddsButton");

        Title.transform.position = initialPositionTitle;
        playButton.transform.position = initialPositionPlayButton;
        leaderBoard.transform.position = initialPositionLeaderBoard;
        shareButton.transform.position = initialPositionShareButton;
        rateButton.transform.position = initialPositionRateButton;
        removeAddsButton.transform.position = initialPositionRemoveAddsButton;
    }

    /// <summary>
    /// iTween.MoveFrom jumps the object to the target and tweens it back to where it stood, so
    /// differenceInPosition is the start offset from rest.
    /// </summary>
    void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition)
    {
        Vector3 target = objectToAnimate.transform.position + differenceInPosition;
        iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName, "position", target, "time", time));
    }

    void animate(string animName, GameObject objectToAnimate, float time, Vector3 differenceInPosition, float delayTime)
    {
        Vector3 target = objectToAnimate.transform.position + differenceInPosition;
        iTween.MoveFrom(objectToAnimate, iTween.Hash("name", animName, "position", target, "time", time, "delay", delayTime, "easetype", iTween.EaseType.spring));
    }
}
