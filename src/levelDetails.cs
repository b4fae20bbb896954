/*
 * Sets up one round's button on a stage menu from saved PlayerPrefs progress. Awake shows the
 * round number and name, then reads an int lock flag and a star string, both keyed by stage and
 * round. From these it picks the locked, no-star, or one- to three-star sprite, and it blanks the
 * number when the round is locked. Round 1 of each stage then gets a second pass that can override
 * that result. Stage 1 round 1 always shows as open, and round 1 of stages 2 to 6 shows as open
 * once round 12 of the previous stage has a star value of none, bronze, silver or gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelDetails : MonoBehaviour {

    // The round number for the level. Used on the menu to assign each round to the correct LevelDetails in stageIntro.
    public int roundNumber;
    public string roundName; // The round name for the level. Used on the menu to assign each round to the correct LevelDetails in stageIntro.
    /// <summary>
    /// Together with roundNumber, this builds the PlayerPrefs keys read in Awake. For example,
    /// stage 3 round 7 reads the int "stage3_7" and the string "stage3_7star".
    /// </summary>
    public int stageNumber; // The stage number for the level. Used on the menu to assign each round to the correct LevelDetails in stageIntro.

    public int roundScore; // The score for that round
    public string starRating; // The round star rating.

    // THE IMAGE ASSETS - locked, star levels
    [Header("Images")]
    public Sprite locked;
    /// <summary>
    /// noStar is used for both the none and failed star values, and also as the fallback for an
    /// open round 1.
    /// </summary>
    public Sprite noStar;
    public Sprite oneStar;
    public Sprite twoStar;
    public Sprite threeStar;
    /// <summary>
    /// Awake only ever writes false here, in the round-1 overrides. The locked branch leaves it
    /// untouched, so every other round keeps its Inspector value.
    /// </summary>
    public bool lockedBool;

    /// <summary>
    /// This is the one Image whose sprite every branch in Awake swaps. A star string that matches
    /// no branch leaves the current sprite in place.
    /// </summary>
    public Image IMG;

    [Header("Text objects")]
    public Text roundNumberText;
    public Text roundNameText;

    [Header("Level to Load")]
    public bool newLevelLoadImage;  // tick the box if you want to open a new level when the numerical order changes.
    public GameObject stageIntroItem; // This is the object to unhide at that level

    void Awake () {
        // This is written before the lock check because the locked branch may blank it afterwards,
        // and the round-1 overrides then restore it as "1".
        roundNumberText.text = roundNumber.ToString(); // The round number
        roundNameText.text = roundName; // The round name
        
        // Get key reference from playerprefs for check on star rating and lock status.
        int lockCheck = PlayerPrefs.GetInt("stage" +stageNumber+ "_" +roundNumber);
        // PlayerPrefs.GetInt returns 0 for a missing key and GetString returns an empty string, so
        // a round that was never saved reads as locked with no star.
        string starCheck = PlayerPrefs.GetString("stage" +stageNumber+ "_" +roundNumber+ "star");

        // Only the exact value 1 counts as unlocked; 0, a missing key, or any other number takes
        // the locked path.
        if (lockCheck == 1)
        {
             // level unlocked

             // Star check
            if(starCheck == "none")
            {
                // no star
                IMG.sprite = noStar;
            } else if (starCheck == "failed"){
                // no star
                IMG.sprite = noStar;
            } else if (starCheck == "bronze"){
                // 1 star
                IMG.sprite = oneStar;
            } else if (starCheck == "silver"){
                // 2 stars
                IMG.sprite = twoStar;
            } else if (starCheck == "gold"){
                // 3 stars
                IMG.sprite = threeStar;
            }

        } else
        {
            // level locked

            // Lock graphic
            IMG.sprite = locked;

            // Hide the round number on locked levels
            roundNumberText.text = string.Empty;
        }


        // This runs after the generic pass, so its sprite and text overwrite whatever that pass
        // chose. As a result, stage 1 round 1 never depends on lockCheck.
        if (stageNumber == 1 && roundNumber ==1 )
        {
            print("this is round 1 stage 1");
            // first level
            lockedBool = false;
            // Sets noStar first; after that, only bronze, silver or gold replace it.
            IMG.sprite = noStar;

            // Example: a value of "failed" or an empty string falls through to the final else,
            // which shows noStar with the number 1.
            if (starCheck == "none")
            {
                // no star
                IMG.sprite = noStar;
                // The number is restored because the generic locked branch blanked it if
                // "stage1_1" was never saved as 1.
                roundNumberText.text = "1";
            }
            else if (starCheck == "bronze")
            {
                // 1 star
                IMG.sprite = oneStar;
                roundNumberText.text = "1";
            }
            else if (starCheck == "silver")
            {
                // 2 stars
                IMG.sprite = twoStar;
                roundNumberText.text = "1";
            }
            else if (starCheck == "gold")
            {
                // 3 stars
                IMG.sprite = threeStar;
                roundNumberText.text = "1";
            }
            else
            {
                lockedBool = false;
                IMG.sprite = noStar;
                roundNumberText.text = "1";
            }
        } // end of first level check

        // Whether stage 2 round 1 opens depends on the last round of stage 1, not on its own lock
        // flag.
        if (stageNumber == 2 && roundNumber == 1) {
            // Round 12 is taken as the last round of the previous stage. The key is written out
            // literally rather than built from stageNumber.
            string lastLevelPrefsCheck = PlayerPrefs.GetString("stage1_12star");
            // A value of "failed" or an empty string fails this test, so the earlier lockCheck
            // result stands. Example: if stage1_12star is "bronze", stage 2 round 1 opens even
            // when "stage2_1" is 0.
            if (lastLevelPrefsCheck == "none" || lastLevelPrefsCheck == "bronze" || lastLevelPrefsCheck == "silver" || lastLevelPrefsCheck == "gold")
            {
                // This reads the same key as starCheck. string.Empty is also GetString's own
                // default, so a missing key lands in the final else.
                string roundCheck = PlayerPrefs.GetString("stage2_1star", string.Empty);
                if (roundCheck == "none")
                {
                    // no star
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "bronze")
                {
                    // 1 star
                    IMG.sprite = oneStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "silver")
                {
                    // 2 stars
                    IMG.sprite = twoStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "gold")
                {
                    // 3 stars
                    IMG.sprite = threeStar;
                    roundNumberText.text = "1";
                }
                else
                {
                    // A round 1 that is unsaved or failed still shows as open, with no star.
                    lockedBool = false;
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
            }
        }

        // The stage 3 gate has the same shape as stage 2, reading stage2_12star and then
        // stage3_1star.
        if (stageNumber == 3 && roundNumber == 1)
        {
            string lastLevelPrefsCheck = PlayerPrefs.GetString("stage2_12star");
            if (lastLevelPrefsCheck == "none" || lastLevelPrefsCheck == "bronze" || lastLevelPrefsCheck == "silver" || lastLevelPrefsCheck == "gold")
            {
                string roundCheck = PlayerPrefs.GetString("stage3_1star", string.Empty);
                if (roundCheck == "none")
                {
                    // no star
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "bronze")
                {
                    // 1 star
                    IMG.sprite = oneStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "silver")
                {
                    // 2 stars
                    IMG.sprite = twoStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "gold")
                {
                    // 3 stars
                    IMG.sprite = threeStar;
                    roundNumberText.text = "1";
                }
                else
                {
                    lockedBool = false;
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
            }
        }

        // The stage 4 gate checks stage3_12star.
        if (stageNumber == 4 && roundNumber == 1)
        {
            string lastLevelPrefsCheck = PlayerPrefs.GetString("stage3_12star");
            if (lastLevelPrefsCheck == "none" || lastLevelPrefsCheck == "bronze" || lastLevelPrefsCheck == "silver" || lastLevelPrefsCheck == "gold")
            {
                string roundCheck = PlayerPrefs.GetString("stage4_1star", string.Empty);
                if (roundCheck == "none")
                {
                    // no star
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "bronze")
                {
                    // 1 star
                    IMG.sprite = oneStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "silver")
                {
                    // 2 stars
                    IMG.sprite = twoStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "gold")
                {
                    // 3 stars
                    IMG.sprite = threeStar;
                    roundNumberText.text = "1";
                }
                else
                {
                    lockedBool = false;
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
            }
        }


        // The stage 5 gate checks stage4_12star.
        if (stageNumber == 5 && roundNumber == 1)
        {
            string lastLevelPrefsCheck = PlayerPrefs.GetString("stage4_12star");
            if (lastLevelPrefsCheck == "none" || lastLevelPrefsCheck == "bronze" || lastLevelPrefsCheck == "silver" || lastLevelPrefsCheck == "gold")
            {
                string roundCheck = PlayerPrefs.GetString("stage5_1star", string.Empty);
                if (roundCheck == "none")
                {
                    // no star
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "bronze")
                {
                    // 1 star
                    IMG.sprite = oneStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "silver")
                {
                    // 2 stars
                    IMG.sprite = twoStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "gold")
                {
                    // 3 stars
                    IMG.sprite = threeStar;
                    roundNumberText.text = "1";
                }
                else
                {
                    lockedBool = false;
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
            }
        }

        // This is the last gate; rounds in stages above 6 keep only the result of the generic
        // pass.
        if (stageNumber == 6 && roundNumber == 1)
        {
            string lastLevelPrefsCheck = PlayerPrefs.GetString("stage5_12star");
            if (lastLevelPrefsCheck == "none" || lastLevelPrefsCheck == "bronze" || lastLevelPrefsCheck == "silver" || lastLevelPrefsCheck == "gold")
            {
                string roundCheck = PlayerPrefs.GetString("stage6_1star", string.Empty);
                if (roundCheck == "none")
                {
                    // no star
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "bronze")
                {
                    // 1 star
                    IMG.sprite = oneStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "silver")
                {
                    // 2 stars
                    IMG.sprite = twoStar;
                    roundNumberText.text = "1";
                }
                else if (roundCheck == "gold")
                {
                    // 3 stars
                    IMG.sprite = threeStar;
                    roundNumberText.text = "1";
                }
                else
                {
                    lockedBool = false;
                    IMG.sprite = noStar;
                    roundNumberText.text = "1";
                }
            }
        }
        
    } // end of void awake

} // end of script
