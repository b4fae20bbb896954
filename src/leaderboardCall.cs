/*
 * Opens the Google Play Games leaderboard screen that matches the current stage and level, or
 * opens the achievements screen. Awake looks up the levelManager on the object named
 * gameController and keeps it. callLeaderboard reads that manager's stageNumber and levelNumber at
 * call time, so the board shown follows whatever level the manager holds at that moment. The pair
 * is matched against a fixed table of string fields: twelve per stage for stages one to five, and
 * ten for stage six. At most one ShowLeaderboardUI call results. callAchievements skips the table
 * and goes through Unity's Social API.
 */
using UnityEngine;

/// <summary>
/// Both public methods take no parameters, so they can be added to a UI Button's OnClick list
/// without extra wiring.
/// </summary>
public class leaderboardCall : MonoBehaviour {
    // The scripts
    private levelManager lManager;

    // The leaderboards
    private string level1 = "LEADERBOARD_ID_S1_L1";
    /// <summary>
    /// Field levelN holds the ID that callLeaderboard passes when stageNumber is 1 and levelNumber
    /// is N. Unlike the fields for later stages, the stage 1 fields have no st prefix.
    /// </summary>
    private string level2 = "LEADERBOARD_ID_S1_L2";
    private string level3 = "LEADERBOARD_ID_S1_L3";
    private string level4 = "LEADERBOARD_ID_S1_L4";
    private string level5 = "LEADERBOARD_ID_S1_L5";
    private string level6 = "LEADERBOARD_ID_S1_L6";
    private string level7 = "LEADERBOARD_ID_S1_L7";
    private string level8 = "LEADERBOARD_ID_S1_L8";
    private string level9 = "LEADERBOARD_ID_S1_L9";
    private string level10 = "LEADERBOARD_ID_S1_L10";
    private string level11 = "LEADERBOARD_ID_S1_L11";
    private string level12 = "LEADERBOARD_ID_S1_L12";
    /// <summary>
    /// Stage 2 fields follow the st2levelN pattern. Each branch in callLeaderboard names its field
    /// directly, so renaming a field also means changing its matching branch.
    /// </summary>
    private string st2level1 = "LEADERBOARD_ID_S2_L1";
    private string st2level2 = "LEADERBOARD_ID_S2_L2";
    private string st2level3 = "LEADERBOARD_ID_S2_L3";
    private string st2level4 = "LEADERBOARD_ID_S2_L4";
    private string st2level5 = "LEADERBOARD_ID_S2_L5";
    private string st2level6 = "LEADERBOARD_ID_S2_L6";
    private string st2level7 = "LEADERBOARD_ID_S2_L7";
    private string st2level8 = "LEADERBOARD_ID_S2_L8";
    private string st2level9 = "LEADERBOARD_ID_S2_L9";
    private string st2level10 = "LEADERBOARD_ID_S2_L10";
    private string st2level11 = "LEADERBOARD_ID_S2_L11";
    private string st2level12 = "LEADERBOARD_ID_S2_L12";
    /// <summary>
    /// Each string is passed unchanged to ShowLeaderboardUI, so it must be the exact leaderboard ID
    /// that the Play Games service holds for that stage and level.
    /// </summary>
    private string st3level1 = "LEADERBOARD_ID_S3_L1";
    private string st3level2 = "LEADERBOARD_ID_S3_L2";
    private string st3level3 = "LEADERBOARD_ID_S3_L3";
    private string st3level4 = "LEADERBOARD_ID_S3_L4";
    private string st3level5 = "LEADERBOARD_ID_S3_L5";
    private string st3level6 = "LEADERBOARD_ID_S3_L6";
    private string st3level7 = "LEADERBOARD_ID_S3_L7";
    private string st3level8 = "LEADERBOARD_ID_S3_L8";
    private string st3level9 = "LEADERBOARD_ID_S3_L9";
    private string st3level10 = "LEADERBOARD_ID_S3_L10";
    private string st3level11 = "LEADERBOARD_ID_S3_L11";
    private string st3level12 = "LEADERBOARD_ID_S3_L12";
    /// <summary>
    /// These fields are private and set only by their initializers, so the Inspector cannot
    /// override them, and changing an ID means editing this file.
    /// </summary>
    private string st4level1 = "LEADERBOARD_ID_S4_L1";
    private string st4level2 = "LEADERBOARD_ID_S4_L2";
    private string st4level3 = "LEADERBOARD_ID_S4_L3";
    private string st4level4 = "LEADERBOARD_ID_S4_L4";
    private string st4level5 = "LEADERBOARD_ID_S4_L5";
    private string st4level6 = "LEADERBOARD_ID_S4_L6";
    private string st4level7 = "LEADERBOARD_ID_S4_L7";
    private string st4level8 = "LEADERBOARD_ID_S4_L8";
    private string st4level9 = "LEADERBOARD_ID_S4_L9";
    private string st4level10 = "LEADERBOARD_ID_S4_L10";
    private string st4level11 = "LEADERBOARD_ID_S4_L11";
    private string st4level12 = "LEADERBOARD_ID_S4_L12";
    /// <summary>
    /// Stage 5 uses the same twelve-level layout as stages 1 to 4.
    /// </summary>
    private string st5level1 = "LEADERBOARD_ID_S5_L1";
    private string st5level2 = "LEADERBOARD_ID_S5_L2";
    private string st5level3 = "LEADERBOARD_ID_S5_L3";
    private string st5level4 = "LEADERBOARD_ID_S5_L4";
    private string st5level5 = "LEADERBOARD_ID_S5_L5";
    private string st5level6 = "LEADERBOARD_ID_S5_L6";
    private string st5level7 = "LEADERBOARD_ID_S5_L7";
    private string st5level8 = "LEADERBOARD_ID_S5_L8";
    private string st5level9 = "LEADERBOARD_ID_S5_L9";
    private string st5level10 = "LEADERBOARD_ID_S5_L10";
    private string st5level11 = "LEADERBOARD_ID_S5_L11";
    private string st5level12 = "LEADERBOARD_ID_S5_L12";
    /// <summary>
    /// Stage 6 has only ten fields, st6level1 to st6level10, matching the ten stage 6 branches in
    /// callLeaderboard.
    /// </summary>
    private string st6level1 = "LEADERBOARD_ID_S6_L1";
    private string st6level2 = "LEADERBOARD_ID_S6_L2";
    private string st6level3 = "LEADERBOARD_ID_S6_L3";
    private string st6level4 = "LEADERBOARD_ID_S6_L4";
    private string st6level5 = "LEADERBOARD_ID_S6_L5";
    private string st6level6 = "LEADERBOARD_ID_S6_L6";
    private string st6level7 = "LEADERBOARD_ID_S6_L7";
    private string st6level8 = "LEADERBOARD_ID_S6_L8";
    private string st6level9 = "LEADERBOARD_ID_S6_L9";
    private string st6level10 = "LEADERBOARD_ID_S6_L10";

    // Use this for initialization
    void Awake() {
        // GameObject.Find returns null when no active object is named gameController, and calling
        // GetComponent on that null throws here. If the object exists but has no levelManager,
        // lManager stays null and the failure moves to the first callLeaderboard call.
        lManager = GameObject.Find("gameController").GetComponent<levelManager>();
    }
	
    /// <summary>
    /// Reads stage and level once, then tests every stage/level pair in turn. The ifs are not
    /// chained with else, but each one tests a distinct pair, so at most one matches and at most
    /// one leaderboard opens. Any pair outside the table, such as stage 0 or stage 7, falls through
    /// with no UI shown and no error.
    /// </summary>
    public void callLeaderboard()
    {
        // The values are copied into locals, so every test below compares the same snapshot of
        // levelManager state.
        int stageNo = lManager.stageNumber;
        int levelNo = lManager.levelNumber;
        // This log runs before matching, so the line appears even when no branch opens a board.
        print("This is stage "+stageNo+ " This is level " +levelNo);

        // Example: stageNumber 1 with levelNumber 1 matches only here. Every later test fails on
        // one half of its pair, so exactly one ShowLeaderboardUI(level1) call is made.
        if (stageNo == 1 && levelNo == 1)
        {
            // This calls the Play Games platform singleton directly, rather than going through
            // Social.Active as callAchievements does.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level1);
        }

        // Stage 1 levels 2 to 12 follow the same pattern, where level number N selects field
        // levelN.
        if (stageNo == 1 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level2);
        }
        if (stageNo == 1 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level3);
        }
        if (stageNo == 1 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level4);
        }
        if (stageNo == 1 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level5);
        }
        if (stageNo == 1 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level6);
        }
        if (stageNo == 1 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level7);
        }
        if (stageNo == 1 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level8);
        }
        if (stageNo == 1 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level9);
        }
        // Levels must match exactly and there is no range test, so a levelNumber of 13 in stage 1
        // matches nothing.
        if (stageNo == 1 && levelNo == 10)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level10);
        }
        if (stageNo == 1 && levelNo == 11)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level11);
        }
        if (stageNo == 1 && levelNo == 12)
        {
            // This is the last stage 1 branch; the stage 2 tests below use the st2 fields.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(level12);
        }

        // STAGE 2

        if (stageNo == 2 && levelNo == 1)
        {
            // Example: stage 2 level 1 sends st2level1. Every stage 1 test above has already
            // failed because stageNo is 2.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level1);
        }

        if (stageNo == 2 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level2);
        }
        if (stageNo == 2 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level3);
        }
        if (stageNo == 2 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level4);
        }
        if (stageNo == 2 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level5);
        }
        if (stageNo == 2 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level6);
        }
        if (stageNo == 2 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level7);
        }
        if (stageNo == 2 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level8);
        }
        if (stageNo == 2 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level9);
        }
        if (stageNo == 2 && levelNo == 10)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level10);
        }
        if (stageNo == 2 && levelNo == 11)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level11);
        }
        if (stageNo == 2 && levelNo == 12)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st2level12);
        }

        // STAGE 3

        if (stageNo == 3 && levelNo == 1)
        {
            // The stage 3 branches mirror stage 2, using the st3 fields instead.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level1);
        }

        if (stageNo == 3 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level2);
        }
        if (stageNo == 3 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level3);
        }
        if (stageNo == 3 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level4);
        }
        if (stageNo == 3 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level5);
        }
        if (stageNo == 3 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level6);
        }
        if (stageNo == 3 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level7);
        }
        if (stageNo == 3 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level8);
        }
        if (stageNo == 3 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level9);
        }
        if (stageNo == 3 && levelNo == 10)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level10);
        }
        if (stageNo == 3 && levelNo == 11)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level11);
        }
        if (stageNo == 3 && levelNo == 12)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st3level12);
        }

        // STAGE 4

        if (stageNo == 4 && levelNo == 1)
        {
            // Stage 4 uses the same pairing, with the st4 fields.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level1);
        }

        if (stageNo == 4 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level2);
        }
        if (stageNo == 4 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level3);
        }
        if (stageNo == 4 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level4);
        }
        if (stageNo == 4 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level5);
        }
        if (stageNo == 4 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level6);
        }
        if (stageNo == 4 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level7);
        }
        if (stageNo == 4 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level8);
        }
        if (stageNo == 4 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level9);
        }
        if (stageNo == 4 && levelNo == 10)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level10);
        }
        if (stageNo == 4 && levelNo == 11)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level11);
        }
        if (stageNo == 4 && levelNo == 12)
        {
            // Example: stage 4 level 12 reaches this call after 47 earlier tests have failed. The
            // tests after it still run but cannot match.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st4level12);
        }
        // STAGE 5

        if (stageNo == 5 && levelNo == 1)
        {
            // Stage 5 uses the same pairing, with the st5 fields.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level1);
        }

        if (stageNo == 5 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level2);
        }
        if (stageNo == 5 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level3);
        }
        if (stageNo == 5 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level4);
        }
        if (stageNo == 5 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level5);
        }
        if (stageNo == 5 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level6);
        }
        if (stageNo == 5 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level7);
        }
        if (stageNo == 5 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level8);
        }
        if (stageNo == 5 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level9);
        }
        if (stageNo == 5 && levelNo == 10)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level10);
        }
        if (stageNo == 5 && levelNo == 11)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level11);
        }
        if (stageNo == 5 && levelNo == 12)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st5level12);
        }

        // STAGE 6

        if (stageNo == 6 && levelNo == 1)
        {
            // The stage 6 block covers levels 1 to 10 only.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level1);
        }

        if (stageNo == 6 && levelNo == 2)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level2);
        }
        if (stageNo == 6 && levelNo == 3)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level3);
        }
        if (stageNo == 6 && levelNo == 4)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level4);
        }
        if (stageNo == 6 && levelNo == 5)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level5);
        }
        if (stageNo == 6 && levelNo == 6)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level6);
        }
        if (stageNo == 6 && levelNo == 7)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level7);
        }
        if (stageNo == 6 && levelNo == 8)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level8);
        }
        if (stageNo == 6 && levelNo == 9)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level9);
        }
        if (stageNo == 6 && levelNo == 10)
        {
            // With stage 6 level 11 or 12, no branch matches, and the method returns having
            // written only the log line.
            GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(st6level10);
        }

    }

    /// <summary>
    /// Shows the achievements screen of whichever platform is set as Social.Active. Unlike
    /// callLeaderboard, it reads no levelManager state, so it does not depend on lManager at all.
    /// </summary>
    public void callAchievements()
    {
        Social.ShowAchievementsUI();
    }
}
