/*
 * Holds per-level settings keyed by level index in an inspector-editable dictionary. Awake stores
 * the instance in the static Instance, and CurrentLevelDetail looks up the entry for the static
 * currentLevelIndex.
 */
using System;
using UnityEngine;

[AdvancedInspector.AdvancedInspector]
public class LevelManager : MonoBehaviour {

    public static LevelManager Instance;
    /// <summary>
    /// Being static, it keeps its value when Instance is replaced, and CurrentLevelDetail reads
    /// whichever key it holds.
    /// </summary>
    public static int currentLevelIndex = 0;

	[AdvancedInspector.Inspect]
    public IntLevelDetailDictionary dictionaryLevelDetail = new IntLevelDetailDictionary();

    public LevelDetail CurrentLevelDetail { get { return dictionaryLevelDetail[currentLevelIndex]; } }

	void Awake (){
		Instance = this;
	}

    [Serializable]
    public class LevelDetail {

        public float rotationalSpeed;
        public int initialDot;
        public int playingDot;
        public Direction initialDirection;

        public bool isDirectionChange;
        /// <summary>
        /// Used together with isDirectionChange.
        /// </summary>
        public float timeAfterDirectionIsChange;

        public bool isRotationalSpeedChange;
        public float timeAfterRotationalSpeedIsChange;
        public float newRotationalSpeed;
    }
    
    [Serializable]
	public class IntLevelDetailDictionary : AdvancedInspector.UDictionary <int, LevelDetail> { }


    public enum Direction
    {
        ClockWise = -1,
        AntiClockWise = 1
    };
}
