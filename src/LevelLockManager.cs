/*
 * Keeps the player's progress, the number of levels crossed, as an encrypted string in PlayerPrefs
 * under one key, and exposes it through a singleton set in Awake.
 */
using UnityEngine;

public class LevelLockManager : MonoBehaviour
{

    #region Singleton

    public static LevelLockManager instance;

    void Awake()
    {
        instance = this;
    }

    #endregion
    void Start()
    {
        if (!PlayerPrefs.HasKey("LEVELS-CROSSED-NEW"))
        {
            PlayerPrefs.SetString("LEVELS-CROSSED-NEW", EncryptionHandler64.Encrypt("1"));
        }
        // Migrates an older plain-integer key: values above 146 restart at 1, the value is copied
        // in encrypted form and the old key is deleted.
        if(PlayerPrefs.HasKey("LEVELS-CROSSED"))
        {
            if (PlayerPrefs.GetInt("LEVELS-CROSSED") > 146)
            {
                PlayerPrefs.SetInt("LEVELS-CROSSED", 1);
            }
            PlayerPrefs.SetString("LEVELS-CROSSED-NEW", EncryptionHandler64.Encrypt("" + PlayerPrefs.GetInt("LEVELS-CROSSED")));
            PlayerPrefs.DeleteKey("LEVELS-CROSSED");
        }
    }
    public long getNumberOfLevelsCrossed()
    {
        // A stored 0 or below reads as 1, so the result is never below 1.
        if(EncryptionHandler64.Decrypt(PlayerPrefs.GetString("LEVELS-CROSSED-NEW")) <= 0)
        {
            return 1;
        }
        return EncryptionHandler64.Decrypt(PlayerPrefs.GetString("LEVELS-CROSSED-NEW"));
    }

    public void setNumberOfLevelsCrossed(long crossedLevel)
    {

        // Values above 146 wrap back to 1, so setting 147 stores 1.
        if (crossedLevel > 146)
        {
            PlayerPrefs.SetString("LEVELS-CROSSED-NEW", EncryptionHandler64.Encrypt("1"));
        }
        else
        {
            PlayerPrefs.SetString("LEVELS-CROSSED-NEW", EncryptionHandler64.Encrypt("" + crossedLevel));
        }
    }
}
