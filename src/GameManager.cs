/*
 * Runs one round of the game. When EventManager raises onStartGame, the level's settings from
 * LevelManager reset the rotator and pin its starting dots. Each GamePlay frame turns the rotator,
 * runs the direction and speed timers and re-places the dots. OnTap pins a dot, failing the level
 * when it lands too close to another and clearing it when the level's dots run out. Dot angles are
 * stored relative to the rotator's turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public enum GameState
    {
        MainMenu, GamePlay
    }
    public GameState currentState = GameState.MainMenu;
    public Background background;
    /// <summary>
    /// A dot pinned closer than this, in degrees, to another fails the level.
    /// </summary>
    public float minimumAngle = 15f;
    public float dotDistance = 1f;

    LevelManager.LevelDetail detail;
    LevelManager.Direction direction;
    float speed;
    float directionTime, speedTime;
    int dotsToPlay;
    Vector3 startPosition, startScale;
    List<float> dotAngles = new List<float>();
    List<GameObject> dots = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        startPosition = background.transform.position;
        startScale = background.transform.localScale;
        // Subscribing in Start relies on EventManager.Instance, which its Awake sets; Unity runs
        // the Awakes of loaded objects before any Start.
        EventManager.Instance.onStartGame += StartLevel;
    }

    void StartLevel()
    {
        detail = LevelManager.Instance.CurrentLevelDetail;
        background.transform.eulerAngles = Vector3.zero;
        background.transform.position = startPosition;
        background.transform.localScale = startScale;
        dotAngles.Clear();
        dots.Clear();
        for (int i = 0; i < detail.initialDot; i++)
        {
            // initialDot 3 pins dots at 0, 120 and 240 degrees; these starting dots are not
            // checked against minimumAngle.
            PinDot(360f * i / detail.initialDot);
        }
        dotsToPlay = detail.playingDot;
        direction = detail.initialDirection;
        speed = detail.rotationalSpeed;
        directionTime = speedTime = 0;
    }

    void Update()
    {
        if (currentState != GameState.GamePlay)
        {
            return;
        }
        // (int)direction multiplies the turn, so the sign of the direction's value decides which
        // way the rotator goes.
        background.transform.Rotate(0, 0, speed * (int)direction * Time.deltaTime);
        directionTime += Time.deltaTime;
        speedTime += Time.deltaTime;
        if (detail.isDirectionChange && directionTime >= detail.timeAfterDirectionIsChange)
        {
            directionTime = 0;
            // Negating the numeric value flips the direction, and the timer restarts, so an
            // interval of 2 reverses the turn every 2 seconds.
            direction = (LevelManager.Direction)(-(int)direction);
        }
        if (detail.isRotationalSpeedChange && speedTime >= detail.timeAfterRotationalSpeedIsChange)
        {
            speedTime = 0;
            // Speed toggles between its two values: level 6 turns at 90, at 150 after 2 seconds,
            // then at 90 again 2 seconds later.
            speed = speed == detail.rotationalSpeed ? detail.newRotationalSpeed : detail.rotationalSpeed;
        }
        for (int i = 0; i < dots.Count; i++)
        {
            PlaceDot(i);
        }
    }

    /// <summary>
    /// A tap pins a dot at the bottom of the rotator, 270 degrees less its turn.
    /// </summary>
    public void OnTap()
    {
        // Subtracting the turn means PlaceDot, which adds it back, puts the dot at 270 degrees,
        // straight below the centre: with z 30 the stored angle is 240.
        float angle = 270f - background.transform.eulerAngles.z;
        foreach (float t in dotAngles)
        {
            // The difference is folded into -180 to 180 (C#'s % keeps the sign, hence the 540): t
            // 10 and angle 355 give 15, which is not under 15, so the tap stands.
            if (Mathf.Abs(((t - angle) % 360f + 540f) % 360f - 180f) < minimumAngle)
            {
                LevelFailed();
                return;
            }
        }
        PinDot(angle);
        dotsToPlay--;
        if (dotsToPlay == 0)
        {
            LevelCleared();
        }
    }

    void PinDot(float angle)
    {
        GameObject dot = PoolManager.Instance.GetDot();
        dot.transform.SetParent(background.transform);
        dotAngles.Add(angle);
        dots.Add(dot);
        // Placing the dot at once puts it in position in the frame it is pinned rather than only
        // after the next Update.
        PlaceDot(dots.Count - 1);
    }

    void PlaceDot(int i)
    {
        float angle = dotAngles[i] + background.transform.eulerAngles.z;
        dots[i].transform.eulerAngles = new Vector3(0, 0, angle);
        // Angle 90 with dotDistance 1 puts the dot 1 unit straight above the rotator's centre,
        // turned to match.
        dots[i].transform.position = background.transform.position + new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0) * dotDistance;
    }

    void LevelFailed()
    {
        currentState = GameState.MainMenu;
        PlayerPrefs.SetInt("FailForSkip", PlayerPrefs.GetInt("FailForSkip") + 1);
        RotatorEffect.Instance.effect = RotatorEffect.Effect.GameOver;
        RotatorEffect.Instance.ApplyEffect();
        // The skip-level offer comes from the third counted failure on, and only while HZManager
        // reports a video.
        if (PlayerPrefs.GetInt("FailForSkip") >= 3 && Singleton<HZManager>.GetInstance().VideoAvailable())
        {
            scriptForSkipLevel.instance.ActivatingSkipLevel();
        }
    }

    void LevelCleared()
    {
        currentState = GameState.MainMenu;
        // The crossed count rises only when the cleared level's index equals it: with count 3,
        // clearing level 3 stores 4, while clearing level 2 leaves it.
        if (LevelManager.currentLevelIndex == LevelLockManager.instance.getNumberOfLevelsCrossed())
        {
            LevelLockManager.instance.setNumberOfLevelsCrossed(LevelManager.currentLevelIndex + 1);
        }
        RotatorEffect.Instance.effect = RotatorEffect.Effect.LevelClear;
        RotatorEffect.Instance.ApplyEffect();
    }
}
