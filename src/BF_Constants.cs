/*
 * Gathers the game's fixed settings in one place: frame rate, analytics ids, volumes, animation
 * timings, the per-level table, level groupings, item scoring and grid coordinates. LEVELS is
 * indexed by level number, since each entry's level field equals its position. Entry 0 holds
 * zeros, so playable levels are 1 to 63. Every playable level has four strictly increasing star
 * thresholds. Obstacles are comma-separated triples split by pipes: a number from 1 to 9, t or b,
 * and a number from 1 to 5. Level 3's "1|t|4,9|b|4" gives two triples, and levels 0, 1, 2, 37, 41,
 * 43 and 62 have an empty string.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every member is const or static, so callers read values as BF_Constants.NAME and need no
/// instance or scene object. Const values are compiled into the code that reads them, so a change
/// reaches that code only once it is rebuilt.
/// </summary>
public class BF_Constants : MonoBehaviour {

	// Frame Rate
	public const int FRAME_RATE = 60;
	// Analytics ID
	public const int GAME_ID = 7;
	/// <summary>
	/// Sits with GAME_ID under the analytics heading; neither value is derived from anything else
	/// in this class.
	/// </summary>
	public const int ANALYTICS_CUSTOM_INDEX = 9;

	// Sounds
	public const float MUSIC_VOLUME_DEFAULT = 0.3f;
	/// <summary>
	/// The faded music level is one third of MUSIC_VOLUME_DEFAULT (0.1 against 0.3). Both lie
	/// between 0 and 1, as does SOUND_VOLUME_DEFAULT below.
	/// </summary>
	public const float MUSIC_VOLUME_FADED = 0.1f;
	/// <summary>
	/// Sound effects default to 0.5, above the 0.3 music default, and have no faded counterpart
	/// here.
	/// </summary>
	public const float SOUND_VOLUME_DEFAULT = 0.5f;

	// Score Constants
	public const float SCORE_ANIM_INCREASE_DURATION = 0.5f;
	/// <summary>
	/// A falling score animates for 1, twice the 0.5 used for a rise, so a decrease always takes
	/// longer than an increase.
	/// </summary>
	public const float SCORE_ANIM_DECREASE_DURATION = 1f;
	/// <summary>
	/// Lies between the increase and decrease durations above: 0.5 &lt; 0.75 &lt; 1.
	/// </summary>
	public const float GOAL_ANIM_DURATION = 0.75f;

	// Bonus Time Duration
	public const float BONUS_TIME_DISPLAY_DURATION = 4f;
	/// <summary>
	/// The add duration of 5 is one more than the display duration of 4. Per-level bonusTimeNumber
	/// and bonusTimeDelta in LEVELS are set per level, apart from these two shared values.
	/// </summary>
	public const float BONUS_TIME_ADD_DURATION = 5f;

	// Levels data
	public static readonly BF_LevelData[] LEVELS = {
		new BF_LevelData () { level = 0, duration = 0, goal = 0, obstacles = "", bonusTimeNumber = 0, bonusTimeDelta = 0, starsScores = new int[4] },
		new BF_LevelData () { level = 1, duration = 30, goal = 4, obstacles = "", bonusTimeNumber = 0, bonusTimeDelta = 5f, starsScores = new int[]{25000, 48000, 50000, 82000}},
		new BF_LevelData () { level = 2, duration = 30, goal = 8, obstacles = "", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{55000, 75000, 85000, 121000}},
		new BF_LevelData () { level = 3, duration = 30, goal = 12, obstacles = "1|t|4,9|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{45000, 65000, 75000, 92000}},
		new BF_LevelData () { level = 4, duration = 30, goal = 15, obstacles = "1|b|4,2|b|3,3|b|2,4|b|1,6|b|1,7|b|2,8|b|3,9|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{55000, 95000, 110000, 130000}},
		new BF_LevelData () { level = 5, duration = 30, goal = 15, obstacles = "1|t|1,5|t|1,9|t|1,1|b|1,5|b|1,9|b|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{50000, 70000, 90000, 112000}},
		new BF_LevelData () { level = 6, duration = 30, goal = 20, obstacles = "1|t|1,5|b|4,9|t|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{60000, 75000, 90000, 107000}},
		new BF_LevelData () { level = 7, duration = 30, goal = 15, obstacles = "5|t|1,5|b|4", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{50000, 70000, 80000, 96000}},
		new BF_LevelData () { level = 8, duration = 30, goal = 15, obstacles = "5|t|3,5|b|3", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{60000, 65000, 75000, 88000}},
		new BF_LevelData () { level = 9, duration = 30, goal = 15, obstacles = "4|t|5,7|b|2", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{48000, 55000, 63000, 73000}},
		new BF_LevelData () { level = 10, duration = 30, goal = 13, obstacles = "3|t|3,4|t|2,5|t|2,6|t|2,7|t|3,5|b|3", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{40000, 50000, 65000, 82000}},
		new BF_LevelData () { level = 11, duration = 30, goal = 15, obstacles = "3|t|3,7|t|3,3|b|3,7|b|3", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{58000, 70000, 88000, 95000}},
		new BF_LevelData () { level = 12, duration = 45, goal = 30, obstacles = "7|t|5,3|b|5", bonusTimeNumber = 6, bonusTimeDelta = 0f, starsScores = new int[]{75000, 96000, 120000, 125000}},
		new BF_LevelData () { level = 13, duration = 45, goal = 30, obstacles = "6|t|4,7|t|3,8|t|2,9|t|2,6|b|4,7|b|3,8|b|2,9|b|2", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{125000, 145000, 168000, 180000}},
		new BF_LevelData () { level = 14, duration = 45, goal = 40, obstacles = "1|t|4,2|t|4,3|t|4,4|t|4,1|b|5,2|b|5,3|b|5,4|b|5", bonusTimeNumber = 5, bonusTimeDelta = 0f, starsScores = new int[]{135000, 185000, 205000, 230000}},
		new BF_LevelData () { level = 15, duration = 30, goal = 19, obstacles = "1|t|4,5|t|1,9|t|4,1|b|5,5|b|1,9|b|5", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{58000, 68000, 75000, 85000}},
		new BF_LevelData () { level = 16, duration = 20, goal = 13, obstacles = "3|t|2,6|t|4,5|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{35000, 48000, 62000, 80000}},
		new BF_LevelData () { level = 17, duration = 20, goal = 9, obstacles = "3|t|4,7|t|3,3|b|4,7|b|3", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{15000, 35000, 58000, 75000}},
		new BF_LevelData () { level = 18, duration = 45, goal = 25, obstacles = "3|t|3,6|t|4,5|b|4,7|b|3", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{82000, 92000, 103000, 115000}},
		new BF_LevelData () { level = 19, duration = 45, goal = 40, obstacles = "1|t|5,9|t|5,1|b|5,9|b|5", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{145000, 175000, 225000, 250000}},
		new BF_LevelData () { level = 20, duration = 20, goal = 5, obstacles = "1|t|3,5|t|3,9|t|3,1|b|3,5|b|3,9|b|3", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{8000, 16000, 23000, 30000}},
		new BF_LevelData () { level = 21, duration = 90, goal = 45, obstacles = "3|t|5,5|t|1,7|t|3,3|b|3,5|b|1,7|b|5", bonusTimeNumber = 6, bonusTimeDelta = 0f, starsScores = new int[]{115000, 235000, 285000, 300000}},
		new BF_LevelData () { level = 22, duration = 30, goal = 19, obstacles = "4|t|2,5|t|2,6|t|2,4|b|2,5|b|2,6|b|2", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{60000, 75000, 85000, 90000}},
		new BF_LevelData () { level = 23, duration = 30, goal = 14, obstacles = "4|t|3,5|t|2,6|t|1,4|b|1,5|b|2,6|b|3", bonusTimeNumber = 0, bonusTimeDelta = 5f, starsScores = new int[]{47000, 61000, 73000, 80000}},
		new BF_LevelData () { level = 24, duration = 30, goal = 30, obstacles = "4|t|2,5|t|2,6|t|2,4|b|2,5|b|2,6|b|2", bonusTimeNumber = 4, bonusTimeDelta = 3f, starsScores = new int[]{114000, 147000, 175000, 180000}},
		new BF_LevelData () { level = 25, duration = 30, goal = 21, obstacles = "1|t|4,2|t|4,8|t|4,9|t|4,1|b|4,2|b|4,8|b|4,9|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{61000, 97000, 133000, 136000}},
		new BF_LevelData () { level = 26, duration = 30, goal = 27, obstacles = "1|t|2,2|t|2,8|t|4,9|t|4,1|b|4,2|b|4,8|b|2,9|b|2", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{110000, 128000, 160000, 165000}},
		new BF_LevelData () { level = 27, duration = 30, goal = 18, obstacles = "1|t|3,2|t|2,7|t|5,3|b|3,9|b|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{68000, 75000, 91000, 95000}},
		new BF_LevelData () { level = 28, duration = 30, goal = 30, obstacles = "1|t|1,2|t|1,3|t|1,4|t|1,6|t|1,7|t|1,8|t|1,9|t|1,1|b|1,2|b|1,3|b|1,4|b|1,6|b|1,7|b|1,8|b|1,9|b|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{91000, 110000, 135000, 140000}},
		new BF_LevelData () { level = 29, duration = 30, goal = 15, obstacles = "1|t|1,2|t|1,3|t|3,7|t|3,8|t|1,9|t|1,1|b|1,2|b|1,3|b|3,7|b|3,8|b|1,9|b|1", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{61000, 78000, 116000, 121000}},
		new BF_LevelData () { level = 30, duration = 15, goal = 16, obstacles = "1|t|5,2|t|4,3|t|3,4|t|2,5|t|1,1|b|1,2|b|2,3|b|3,4|b|4,5|b|5", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{49000, 59000, 63000, 65000}},
		new BF_LevelData () { level = 31, duration = 30, goal = 19, obstacles = "1|t|4,2|t|3,3|t|2,4|t|1,5|t|1,6|t|1,7|t|2,8|t|3,9|t|4,1|b|1,2|b|2,3|b|3,4|b|4,5|b|4,6|b|4,7|b|3,8|b|2,9|b|1", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{68000, 93000, 107000, 113000}},
		new BF_LevelData () { level = 32, duration = 30, goal = 19, obstacles = "1|t|4,5|t|1,9|t|4,1|b|5,5|b|1,9|b|5", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{58000, 68000, 75000, 85000}},
		new BF_LevelData () { level = 33, duration = 30, goal = 30, obstacles = "3|t|1,4|t|1,5|t|1,6|t|1,7|t|1,3|b|1,4|b|1,5|b|1,6|b|1,7|b|1", bonusTimeNumber = 3, bonusTimeDelta = 0f, starsScores = new int[]{105000, 138000, 173000, 180000}},
		new BF_LevelData () { level = 34, duration = 30, goal = 34, obstacles = "3|t|1,4|t|1,5|t|3,6|t|1,7|t|1,3|b|1,4|b|1,5|b|3,6|b|1,7|b|1", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{110000, 140000, 151000, 156000}},
		new BF_LevelData () { level = 35, duration = 45, goal = 30, obstacles = "5|t|4,6|t|1,7|t|2,8|t|3,9|t|4,5|b|4,6|b|1,7|b|2,8|b|3,9|b|4", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{118000, 130000, 140000, 145000}},
		new BF_LevelData () { level = 36, duration = 30, goal = 40, obstacles = "1|t|1,2|t|1,3|t|1,4|t|1,5|t|1,6|t|1,7|t|1,8|t|1,9|t|1,1|b|3,2|b|3,3|b|3,4|b|3,5|b|1,6|b|3,7|b|3,8|b|3,9|b|3", bonusTimeNumber = 5, bonusTimeDelta = 0f, starsScores = new int[]{135000, 177000, 201000, 208000}},
		new BF_LevelData () { level = 37, duration = 20, goal = 30, obstacles = "", bonusTimeNumber = 6, bonusTimeDelta = 5f, starsScores = new int[]{92000, 135000, 150000, 155000}},
		new BF_LevelData () { level = 38, duration = 20, goal = 20, obstacles = "4|t|3,5|t|3,6|t|3,4|b|4,5|b|4,6|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{67000, 85000, 115000, 120000}},
		new BF_LevelData () { level = 39, duration = 20, goal = 16, obstacles = "2|t|1,4|t|3,5|t|3,6|t|3,8|t|1,2|b|1,4|b|4,5|b|4,6|b|4,8|b|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{55000, 72000, 115000, 120000}},
		new BF_LevelData () { level = 40, duration = 45, goal = 28, obstacles = "3|t|4,4|t|4,6|b|4,7|b|4", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{75000, 107000, 135000, 140000}},
		new BF_LevelData () { level = 41, duration = 45, goal = 40, obstacles = "", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{145000, 175000, 220000, 235000}},
		new BF_LevelData () { level = 42, duration = 15, goal = 13, obstacles = "1|t|2,2|t|1,3|t|2,4|t|1,5|t|1,6|t|1,7|t|2,8|t|1,9|t|2,1|b|3,2|b|3,3|b|3,4|b|1,5|b|1,6|b|1,7|b|3,8|b|3,9|b|3", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{70000, 96000, 108000, 112000}},
		new BF_LevelData () { level = 43, duration = 30, goal = 19, obstacles = "", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{70000, 88000, 119000, 125000}},
		new BF_LevelData () { level = 44, duration = 30, goal = 17, obstacles = "3|t|2,6|t|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{41000, 59000, 96000, 100000}},
		new BF_LevelData () { level = 45, duration = 20, goal = 12, obstacles = "6|t|4,7|t|3,8|t|2,9|t|2,6|b|4,7|b|3,8|b|2,9|b|2", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{41000, 46000, 57000, 60000}},
		new BF_LevelData () { level = 46, duration = 10, goal = 5, obstacles = "1|t|4,2|t|3,3|t|2,4|t|1,5|t|1,6|t|1,7|t|2,8|t|3,9|t|4,1|b|1,2|b|2,3|b|3,4|b|4,5|b|4,6|b|4,7|b|3,8|b|2,9|b|1", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{25000, 29000, 43000, 50000}},
		new BF_LevelData () { level = 47, duration = 30, goal = 30, obstacles = "1|t|1,5|b|4,9|t|1", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{84000, 110000, 129000, 135000}},
		new BF_LevelData () { level = 48, duration = 45, goal = 40, obstacles = "1|t|5,9|t|5,1|b|5,9|b|5", bonusTimeNumber = 3, bonusTimeDelta = 0f, starsScores = new int[]{180000, 218000, 258000, 265000}},
		new BF_LevelData () { level = 49, duration = 20, goal = 29, obstacles = "1|t|4,2|t|4,3|t|4,4|t|4,1|b|5,2|b|5,3|b|5,4|b|5", bonusTimeNumber = 5, bonusTimeDelta = 0f, starsScores = new int[]{85000, 120000, 185000, 190000}},
		new BF_LevelData () { level = 50, duration = 30, goal = 24, obstacles = "4|t|3,5|t|3,6|t|3,4|b|4,5|b|4,6|b|4", bonusTimeNumber = 3, bonusTimeDelta = 0f, starsScores = new int[]{96000, 106000, 121000, 125000}},
		new BF_LevelData () { level = 51, duration = 20, goal = 15, obstacles = "3|t|2,6|t|4,5|b|4", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{45000, 52000, 80000, 85000}},
		new BF_LevelData () { level = 52, duration = 30, goal = 24, obstacles = "1|t|1,5|t|1,9|t|1,1|b|1,5|b|1,9|b|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{74000, 101000, 140000, 150000}},
		new BF_LevelData () { level = 53, duration = 30, goal = 20, obstacles = "4|t|1,5|t|1,6|t|1,4|b|4,5|b|4,6|b|4", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{70000, 82000, 94000, 100000}},
		new BF_LevelData () { level = 54, duration = 30, goal = 30, obstacles = "1|t|1,2|t|1,3|t|1,4|t|1,5|t|1,6|t|1,7|t|1,8|t|1,9|t|1,1|b|3,2|b|3,3|b|3,4|b|3,5|b|1,6|b|3,7|b|3,8|b|3,9|b|3", bonusTimeNumber = 3, bonusTimeDelta = 0f, starsScores = new int[]{115000, 167000, 230000, 235000}},
		new BF_LevelData () { level = 55, duration = 45, goal = 32, obstacles = "6|t|4,7|t|3,8|t|2,9|t|2,6|b|4,7|b|3,8|b|2,9|b|2", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{117000, 120000, 160000, 175000}},
		new BF_LevelData () { level = 56, duration = 45, goal = 49, obstacles = "1|t|4,2|t|4,3|t|4,4|t|4,1|b|5,2|b|5,3|b|5,4|b|5", bonusTimeNumber = 5, bonusTimeDelta = 0f, starsScores = new int[]{207000, 225000, 250000, 255000}},
		new BF_LevelData () { level = 57, duration = 30, goal = 26, obstacles = "4|t|3,5|t|3,6|t|3,4|b|4,5|b|4,6|b|4", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{86000, 96000, 138000, 142000}},
		new BF_LevelData () { level = 58, duration = 15, goal = 12, obstacles = "1|t|1,5|b|4,9|t|1", bonusTimeNumber = 2, bonusTimeDelta = 0f, starsScores = new int[]{25000, 55000, 90000, 95000}},
		new BF_LevelData () { level = 59, duration = 35, goal = 40, obstacles = "1|t|1,2|t|1,3|t|1,4|t|1,5|t|1,6|t|1,7|t|1,8|t|1,9|t|1,1|b|3,2|b|3,3|b|3,4|b|3,5|b|1,6|b|3,7|b|3,8|b|3,9|b|3", bonusTimeNumber = 4, bonusTimeDelta = 0f, starsScores = new int[]{146000, 186000, 247000, 252000}},
		new BF_LevelData () { level = 60, duration = 30, goal = 19, obstacles = "1|t|4,2|t|3,3|t|2,4|t|1,5|t|1,6|t|1,7|t|2,8|t|3,9|t|4,1|b|1,2|b|2,3|b|3,4|b|4,5|b|4,6|b|4,7|b|3,8|b|2,9|b|1", bonusTimeNumber = 0, bonusTimeDelta = 0f, starsScores = new int[]{70000, 89000, 129000, 135000}},
		new BF_LevelData () { level = 61, duration = 10, goal = 11, obstacles = "1|t|5,9|t|5,1|b|5,9|b|5", bonusTimeNumber = 1, bonusTimeDelta = 0f, starsScores = new int[]{45000, 54000, 87000, 92000}},
		new BF_LevelData () { level = 62, duration = 30, goal = 44, obstacles = "", bonusTimeNumber = 6, bonusTimeDelta = 3f, starsScores = new int[]{150000, 168000, 183000, 200000}},
		new BF_LevelData () { level = 63, duration = 15, goal = 18, obstacles = "1|t|2,2|t|2,3|t|2,7|t|2,8|t|2,9|t|2,1|b|1,2|b|1,3|b|1,4|b|1,5|b|5,6|b|4,7|b|3,8|b|2,9|b|1", bonusTimeNumber = 3, bonusTimeDelta = 0f, starsScores = new int[]{70000, 96000, 120000, 127000}},
	};

	// Level groups
	public static readonly ArrayList LEVEL_CENTER = new ArrayList() {
		1, 2, 3, 4, 5, 8, 10, 11, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 28, 29, 31, 32, 33, 34,
		36, 37, 38, 39, 41, 42, 43, 46, 47, 48, 50, 52, 53, 54, 57, 58, 59, 60, 61, 62, 63
	};
	/// <summary>
	/// The groups are ArrayLists of boxed ints, so a Contains check with an int level number
	/// compares by value. Every level from 1 to 63 is in at least one of the five lists, and levels
	/// 12, 14, 17, 18 and 40 are in two; no list holds level 0. readonly fixes only the list
	/// reference, so items added or removed at runtime change the groups for every reader.
	/// </summary>
	public static readonly ArrayList LEVEL_TOP = new ArrayList() { 6, 7, 40};
	/// <summary>
	/// Level 12 is in this list and in LEVEL_RIGHT, so a lookup that stops at the first matching
	/// group depends on the order in which it tests them.
	/// </summary>
	public static readonly ArrayList LEVEL_BOTTOM = new ArrayList() { 9, 12, 44};
	/// <summary>
	/// The largest side group, with seven levels: 14 and 17 are also in LEVEL_CENTER, 12 is in
	/// LEVEL_BOTTOM and 40 is in LEVEL_TOP, while 30, 49 and 56 are here only.
	/// </summary>
	public static readonly ArrayList LEVEL_RIGHT = new ArrayList() { 12, 14, 17, 30, 40, 49, 56};
	/// <summary>
	/// Level 18 is also in LEVEL_CENTER; the other five, 27, 35, 45, 51 and 55, belong to this list
	/// alone.
	/// </summary>
	public static readonly ArrayList LEVEL_LEFT = new ArrayList() { 18, 27, 35, 45, 51, 55};

	// Gameplay Items Constants
	public const int ITEM_MAX_ON_SCREEN = 3;
	/// <summary>
	/// For scale: level 1's lowest star threshold of 25000 equals 25 of these, and level 20's
	/// lowest, 8000, equals 8.
	/// </summary>
	public const int ITEM_BAT_SCORE = 1000;
	/// <summary>
	/// Has the same 1000 as ITEM_BAT_SCORE but is a separate constant, so the two can be tuned
	/// apart.
	/// </summary>
	public const int ITEM_BONUS_SCORE_BEYOND_GOAL = 1000;
	/// <summary>
	/// Declared float, so the integer literal 4 is stored as 4f and arithmetic with it is
	/// floating-point.
	/// </summary>
	public const float ITEM_COEF_SCORE_DELAY = 4;

	// GRID : 9x10
	public static readonly int[] COLS_POSITION = {-480, -360, -240, -120, 0, 120, 240, 360, 480};
	/// <summary>
	/// COLS_POSITION has 9 values from -480 to 480, and ROWS_POSITION has 10 values from -600 to
	/// 480, both spaced 120 apart. So column i sits at -480 + 120·i and row j at -600 + 120·j; for
	/// example, column 4 and row 5 both give 0. The columns are symmetric about 0, but the rows
	/// reach five steps below 0 and only four above. Valid indices are 0–8 and 0–9; anything
	/// outside throws IndexOutOfRangeException. As with the groups, readonly fixes only the array,
	/// so an element changed at runtime is seen by every reader.
	/// </summary>
	public static readonly int[] ROWS_POSITION = {-600, -480, -360, -240, -120, 0, 120, 240, 360, 480};
}
