/*
 * Rewrites the saved per-stage values in PlayerPrefs when this component wakes, according to its
 * inspector checkboxes. The keys follow the pattern stageW_L, with W from 1 to 9 and L from 1 to
 * 12, giving 108 keys. A master flag gates three independent actions that run in a fixed order:
 * write the off values, write the on values, then delete all prefs. Each later step overwrites the
 * earlier ones, so ticking several boxes leaves only the result of the last one.
 */
using UnityEngine;

/// <summary>
/// The component acts only in Awake and does nothing afterwards, so it must sit on an object that
/// is active when the scene loads.
/// </summary>
public class stageManager : MonoBehaviour {

	/// <summary>
	/// This is the master switch, and without it the three boxes below are ignored. Awake runs
	/// again on every scene load, so leaving it ticked rewrites or wipes the stage values each
	/// time.
	/// </summary>
	[Header("CAUTION! USE ONCE AND TURN OFF")]
	public bool overrideStagePrefs;

	/// <summary>
	/// Writes 0 to every stage key except stage1_1, which gets 1, and then saves.
	/// </summary>
	[Header("SELECT WHICH PREFS TO CHANGE")]
	public bool allLevelsOff;

	/// <summary>
	/// Writes 1 to all 108 stage keys and then saves. It runs after the off step, so if both boxes
	/// are ticked every key ends at 1.
	/// </summary>
	public bool allLevelsOn;

	/// <summary>
	/// Removes every PlayerPrefs key, not only the stage keys. It runs after both write steps, so
	/// it also erases the values they just wrote.
	/// </summary>
	public bool deleteAllPrefs;

	/// <summary>
	/// Because this runs in Awake, the values are written before any Start method in the same scene
	/// runs. Awake methods on other objects have no fixed order relative to this one.
	/// </summary>
	void Awake () {
		// The three checks inside are separate ifs, not else-ifs, so more than one can run in a
		// single Awake.
		if (overrideStagePrefs == true)
		{
			if (allLevelsOff == true)
			{
				// stage1_1 is the only key the off step sets to 1, so it holds the same value in
				// both modes.
				PlayerPrefs.SetInt("stage1_1", 1);
				// The off list and the on list name the same keys by hand. A stage added to one
				// list must also be added to the other, or that key keeps whatever value it
				// already had.
				PlayerPrefs.SetInt("stage1_2", 0);
				PlayerPrefs.SetInt("stage1_3", 0);
				PlayerPrefs.SetInt("stage1_4", 0);
				PlayerPrefs.SetInt("stage1_5", 0);
				PlayerPrefs.SetInt("stage1_6", 0);
				PlayerPrefs.SetInt("stage1_7", 0);
				PlayerPrefs.SetInt("stage1_8", 0);
				PlayerPrefs.SetInt("stage1_9", 0);
				PlayerPrefs.SetInt("stage1_10", 0);
				PlayerPrefs.SetInt("stage1_11", 0);
				PlayerPrefs.SetInt("stage1_12", 0);
				// Every group W repeats the same twelve suffixes, 1 to 12.
				PlayerPrefs.SetInt("stage2_1", 0);
				PlayerPrefs.SetInt("stage2_2", 0);
				PlayerPrefs.SetInt("stage2_3", 0);
				PlayerPrefs.SetInt("stage2_4", 0);
				PlayerPrefs.SetInt("stage2_5", 0);
				PlayerPrefs.SetInt("stage2_6", 0);
				PlayerPrefs.SetInt("stage2_7", 0);
				PlayerPrefs.SetInt("stage2_8", 0);
				PlayerPrefs.SetInt("stage2_9", 0);
				PlayerPrefs.SetInt("stage2_10", 0);
				PlayerPrefs.SetInt("stage2_11", 0);
				PlayerPrefs.SetInt("stage2_12", 0);
				PlayerPrefs.SetInt("stage3_1", 0);
				PlayerPrefs.SetInt("stage3_2", 0);
				PlayerPrefs.SetInt("stage3_3", 0);
				PlayerPrefs.SetInt("stage3_4", 0);
				PlayerPrefs.SetInt("stage3_5", 0);
				PlayerPrefs.SetInt("stage3_6", 0);
				PlayerPrefs.SetInt("stage3_7", 0);
				PlayerPrefs.SetInt("stage3_8", 0);
				PlayerPrefs.SetInt("stage3_9", 0);
				PlayerPrefs.SetInt("stage3_10", 0);
				PlayerPrefs.SetInt("stage3_11", 0);
				PlayerPrefs.SetInt("stage3_12", 0);
				PlayerPrefs.SetInt("stage4_1", 0);
				PlayerPrefs.SetInt("stage4_2", 0);
				PlayerPrefs.SetInt("stage4_3", 0);
				PlayerPrefs.SetInt("stage4_4", 0);
				PlayerPrefs.SetInt("stage4_5", 0);
				PlayerPrefs.SetInt("stage4_6", 0);
				PlayerPrefs.SetInt("stage4_7", 0);
				PlayerPrefs.SetInt("stage4_8", 0);
				PlayerPrefs.SetInt("stage4_9", 0);
				PlayerPrefs.SetInt("stage4_10", 0);
				PlayerPrefs.SetInt("stage4_11", 0);
				PlayerPrefs.SetInt("stage4_12", 0);
				PlayerPrefs.SetInt("stage5_1", 0);
				PlayerPrefs.SetInt("stage5_2", 0);
				PlayerPrefs.SetInt("stage5_3", 0);
				PlayerPrefs.SetInt("stage5_4", 0);
				PlayerPrefs.SetInt("stage5_5", 0);
				PlayerPrefs.SetInt("stage5_6", 0);
				PlayerPrefs.SetInt("stage5_7", 0);
				PlayerPrefs.SetInt("stage5_8", 0);
				PlayerPrefs.SetInt("stage5_9", 0);
				PlayerPrefs.SetInt("stage5_10", 0);
				PlayerPrefs.SetInt("stage5_11", 0);
				PlayerPrefs.SetInt("stage5_12", 0);
				PlayerPrefs.SetInt("stage6_1", 0);
				PlayerPrefs.SetInt("stage6_2", 0);
				PlayerPrefs.SetInt("stage6_3", 0);
				PlayerPrefs.SetInt("stage6_4", 0);
				PlayerPrefs.SetInt("stage6_5", 0);
				PlayerPrefs.SetInt("stage6_6", 0);
				PlayerPrefs.SetInt("stage6_7", 0);
				PlayerPrefs.SetInt("stage6_8", 0);
				PlayerPrefs.SetInt("stage6_9", 0);
				PlayerPrefs.SetInt("stage6_10", 0);
				PlayerPrefs.SetInt("stage6_11", 0);
				PlayerPrefs.SetInt("stage6_12", 0);
				PlayerPrefs.SetInt("stage7_1", 0);
				PlayerPrefs.SetInt("stage7_2", 0);
				PlayerPrefs.SetInt("stage7_3", 0);
				PlayerPrefs.SetInt("stage7_4", 0);
				PlayerPrefs.SetInt("stage7_5", 0);
				PlayerPrefs.SetInt("stage7_6", 0);
				PlayerPrefs.SetInt("stage7_7", 0);
				PlayerPrefs.SetInt("stage7_8", 0);
				PlayerPrefs.SetInt("stage7_9", 0);
				PlayerPrefs.SetInt("stage7_10", 0);
				PlayerPrefs.SetInt("stage7_11", 0);
				PlayerPrefs.SetInt("stage7_12", 0);
				PlayerPrefs.SetInt("stage8_1", 0);
				PlayerPrefs.SetInt("stage8_2", 0);
				PlayerPrefs.SetInt("stage8_3", 0);
				PlayerPrefs.SetInt("stage8_4", 0);
				PlayerPrefs.SetInt("stage8_5", 0);
				PlayerPrefs.SetInt("stage8_6", 0);
				PlayerPrefs.SetInt("stage8_7", 0);
				PlayerPrefs.SetInt("stage8_8", 0);
				PlayerPrefs.SetInt("stage8_9", 0);
				PlayerPrefs.SetInt("stage8_10", 0);
				PlayerPrefs.SetInt("stage8_11", 0);
				PlayerPrefs.SetInt("stage8_12", 0);
				PlayerPrefs.SetInt("stage9_1", 0);
				PlayerPrefs.SetInt("stage9_2", 0);
				PlayerPrefs.SetInt("stage9_3", 0);
				PlayerPrefs.SetInt("stage9_4", 0);
				PlayerPrefs.SetInt("stage9_5", 0);
				PlayerPrefs.SetInt("stage9_6", 0);
				PlayerPrefs.SetInt("stage9_7", 0);
				PlayerPrefs.SetInt("stage9_8", 0);
				PlayerPrefs.SetInt("stage9_9", 0);
				PlayerPrefs.SetInt("stage9_10", 0);
				PlayerPrefs.SetInt("stage9_11", 0);
				PlayerPrefs.SetInt("stage9_12", 0);

				// Save writes the changed values to disk immediately. Otherwise Unity writes them
				// only when the application quits normally.
				PlayerPrefs.Save();
			}


			// This check comes after the off block, so with both boxes ticked the off values
			// written above are replaced here.
			if (allLevelsOn == true)
			{
				// Uses the same 108 keys as the off block, all set to 1.
				PlayerPrefs.SetInt("stage1_1", 1);
				PlayerPrefs.SetInt("stage1_2", 1);
				PlayerPrefs.SetInt("stage1_3", 1);
				PlayerPrefs.SetInt("stage1_4", 1);
				PlayerPrefs.SetInt("stage1_5", 1);
				PlayerPrefs.SetInt("stage1_6", 1);
				PlayerPrefs.SetInt("stage1_7", 1);
				PlayerPrefs.SetInt("stage1_8", 1);
				PlayerPrefs.SetInt("stage1_9", 1);
				PlayerPrefs.SetInt("stage1_10", 1);
				PlayerPrefs.SetInt("stage1_11", 1);
				PlayerPrefs.SetInt("stage1_12", 1);
				PlayerPrefs.SetInt("stage2_1", 1);
				PlayerPrefs.SetInt("stage2_2", 1);
				PlayerPrefs.SetInt("stage2_3", 1);
				PlayerPrefs.SetInt("stage2_4", 1);
				PlayerPrefs.SetInt("stage2_5", 1);
				PlayerPrefs.SetInt("stage2_6", 1);
				PlayerPrefs.SetInt("stage2_7", 1);
				PlayerPrefs.SetInt("stage2_8", 1);
				PlayerPrefs.SetInt("stage2_9", 1);
				PlayerPrefs.SetInt("stage2_10", 1);
				PlayerPrefs.SetInt("stage2_11", 1);
				PlayerPrefs.SetInt("stage2_12", 1);
				PlayerPrefs.SetInt("stage3_1", 1);
				PlayerPrefs.SetInt("stage3_2", 1);
				PlayerPrefs.SetInt("stage3_3", 1);
				PlayerPrefs.SetInt("stage3_4", 1);
				PlayerPrefs.SetInt("stage3_5", 1);
				PlayerPrefs.SetInt("stage3_6", 1);
				PlayerPrefs.SetInt("stage3_7", 1);
				PlayerPrefs.SetInt("stage3_8", 1);
				PlayerPrefs.SetInt("stage3_9", 1);
				PlayerPrefs.SetInt("stage3_10", 1);
				PlayerPrefs.SetInt("stage3_11", 1);
				PlayerPrefs.SetInt("stage3_12", 1);
				PlayerPrefs.SetInt("stage4_1", 1);
				PlayerPrefs.SetInt("stage4_2", 1);
				PlayerPrefs.SetInt("stage4_3", 1);
				PlayerPrefs.SetInt("stage4_4", 1);
				PlayerPrefs.SetInt("stage4_5", 1);
				PlayerPrefs.SetInt("stage4_6", 1);
				PlayerPrefs.SetInt("stage4_7", 1);
				PlayerPrefs.SetInt("stage4_8", 1);
				PlayerPrefs.SetInt("stage4_9", 1);
				PlayerPrefs.SetInt("stage4_10", 1);
				PlayerPrefs.SetInt("stage4_11", 1);
				PlayerPrefs.SetInt("stage4_12", 1);
				PlayerPrefs.SetInt("stage5_1", 1);
				PlayerPrefs.SetInt("stage5_2", 1);
				PlayerPrefs.SetInt("stage5_3", 1);
				PlayerPrefs.SetInt("stage5_4", 1);
				PlayerPrefs.SetInt("stage5_5", 1);
				PlayerPrefs.SetInt("stage5_6", 1);
				PlayerPrefs.SetInt("stage5_7", 1);
				PlayerPrefs.SetInt("stage5_8", 1);
				PlayerPrefs.SetInt("stage5_9", 1);
				PlayerPrefs.SetInt("stage5_10", 1);
				PlayerPrefs.SetInt("stage5_11", 1);
				PlayerPrefs.SetInt("stage5_12", 1);
				PlayerPrefs.SetInt("stage6_1", 1);
				PlayerPrefs.SetInt("stage6_2", 1);
				PlayerPrefs.SetInt("stage6_3", 1);
				PlayerPrefs.SetInt("stage6_4", 1);
				PlayerPrefs.SetInt("stage6_5", 1);
				PlayerPrefs.SetInt("stage6_6", 1);
				PlayerPrefs.SetInt("stage6_7", 1);
				PlayerPrefs.SetInt("stage6_8", 1);
				PlayerPrefs.SetInt("stage6_9", 1);
				PlayerPrefs.SetInt("stage6_10", 1);
				PlayerPrefs.SetInt("stage6_11", 1);
				PlayerPrefs.SetInt("stage6_12", 1);
				PlayerPrefs.SetInt("stage7_1", 1);
				PlayerPrefs.SetInt("stage7_2", 1);
				PlayerPrefs.SetInt("stage7_3", 1);
				PlayerPrefs.SetInt("stage7_4", 1);
				PlayerPrefs.SetInt("stage7_5", 1);
				PlayerPrefs.SetInt("stage7_6", 1);
				PlayerPrefs.SetInt("stage7_7", 1);
				PlayerPrefs.SetInt("stage7_8", 1);
				PlayerPrefs.SetInt("stage7_9", 1);
				PlayerPrefs.SetInt("stage7_10", 1);
				PlayerPrefs.SetInt("stage7_11", 1);
				PlayerPrefs.SetInt("stage7_12", 1);
				PlayerPrefs.SetInt("stage8_1", 1);
				PlayerPrefs.SetInt("stage8_2", 1);
				PlayerPrefs.SetInt("stage8_3", 1);
				PlayerPrefs.SetInt("stage8_4", 1);
				PlayerPrefs.SetInt("stage8_5", 1);
				PlayerPrefs.SetInt("stage8_6", 1);
				PlayerPrefs.SetInt("stage8_7", 1);
				PlayerPrefs.SetInt("stage8_8", 1);
				PlayerPrefs.SetInt("stage8_9", 1);
				PlayerPrefs.SetInt("stage8_10", 1);
				PlayerPrefs.SetInt("stage8_11", 1);
				PlayerPrefs.SetInt("stage8_12", 1);
				PlayerPrefs.SetInt("stage9_1", 1);
				PlayerPrefs.SetInt("stage9_2", 1);
				PlayerPrefs.SetInt("stage9_3", 1);
				PlayerPrefs.SetInt("stage9_4", 1);
				PlayerPrefs.SetInt("stage9_5", 1);
				PlayerPrefs.SetInt("stage9_6", 1);
				PlayerPrefs.SetInt("stage9_7", 1);
				PlayerPrefs.SetInt("stage9_8", 1);
				PlayerPrefs.SetInt("stage9_9", 1);
				PlayerPrefs.SetInt("stage9_10", 1);
				PlayerPrefs.SetInt("stage9_11", 1);
				PlayerPrefs.SetInt("stage9_12", 1);

				// Saved immediately, for the same reason as the off block.
				PlayerPrefs.Save();
			}

			// This is the last of the three checks. Ticking it together with either write mode
			// removes the values that were just written and saved.
			if (deleteAllPrefs == true)
			
			{
				// DeleteAll also clears keys written by any other script, including any non-stage
				// settings kept in PlayerPrefs.
				PlayerPrefs.DeleteAll();
			}
		}
	}
}
