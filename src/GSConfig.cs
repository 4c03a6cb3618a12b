/*
 * On mobile builds, starts the play-games plugin and records a successful sign-in in a static
 * flag. Start subscribes to the authentication event and OnDisable unsubscribes, both under the
 * same gameConfigs.ForMobile check so the pair stays balanced. checkAchievments unlocks
 * achievements from the saved count of unlocked levels.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {

    public static string LB_1 = "LEADERBOARD_ID_PLACEHOLDER";
    public static string ACH_1 = "ACHIEVEMENT_ID_1_PLACEHOLDER";
    public static string ACH_2 = "ACHIEVEMENT_ID_2_PLACEHOLDER";
    public static string ACH_3 = "ACHIEVEMENT_ID_3_PLACEHOLDER";
    public static string ACH_4 = "ACHIEVEMENT_ID_4_PLACEHOLDER";
    public static string ACH_5 = "ACHIEVEMENT_ID_5_PLACEHOLDER";

  
    /// <summary>
    /// Only the sign-in callback sets this, and nothing here resets it to false.
    /// </summary>
    public static bool isSignG;
     void Start () {

        if (gameConfigs.ForMobile)
        {
            PlayGameServices.init("YOUR_CLIENT_ID", true, true, true);
            GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
        }
	}

    void Update()
    {
        
    }
    void OnDisable()
    {
        if (gameConfigs.ForMobile)
        {
            GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
        }
    }
    /// <summary>
    /// The param value is ignored, so any successful authentication sets the flag.
    /// </summary>
    private void authenticationSucceededEvent(string param)
    {
        isSignG = true;
    }
    /// <summary>
    /// The checks are independent, so each call asks again for every threshold reached. For
    /// example, UnlockedLevels 5 unlocks ACH_1 and ACH_2. A missing key reads as 0 and unlocks
    /// none.
    /// </summary>
    public static void checkAchievments()
    {
        if (gameConfigs.ForMobile)
        {
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 2)
            {
                PlayGameServices.unlockAchievement(GSConfig.ACH_1, true);
               
            }

            if (PlayerPrefs.GetInt("UnlockedLevels") >= 4)
            {
                PlayGameServices.unlockAchievement(GSConfig.ACH_2, true);
            }
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 6)
            {
                PlayGameServices.unlockAchievement(GSConfig.ACH_3, true);
            }

            if (PlayerPrefs.GetInt("UnlockedLevels") >= 8)
            {
                PlayGameServices.unlockAchievement(GSConfig.ACH_4, true);
            }
            if (PlayerPrefs.GetInt("UnlockedLevels") >= 10)
            {
                PlayGameServices.unlockAchievement(GSConfig.ACH_5, true);
            }
        }
       
    }


}
