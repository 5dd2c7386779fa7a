/*
 * Drives the game through Play, whose Start seeds Random, builds the scene and calls StartGame,
 * and whose Run also waits 0.6 s and taps at y 800 to begin the run. Frames and Engine.RunFrame
 * advance time in fixed 1/60 s steps, so timings are counted in frames. A check just before an
 * event and another just after it pin down when the event happens. Results are read from scene
 * texts, Animator trigger lists, the sound controller's audio sources, and private fields read or
 * called by reflection.
 */
using System.Collections.Generic;
using System.Linq;
using GAF.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, run as the host runs it.
public class JobTests
{
	/// <summary>
	/// Returns the texts in the order the names are given, so each expected array lines up with its
	/// names.
	/// </summary>
	private static string[] Show(Scene scene, params string[] names) { return names.Select(n => scene.Texts[n].text).ToArray(); }

	/// <summary>
	/// AlarmLoopsAtFourSecondsLeft keeps this list and later reads triggers fired after it was
	/// taken.
	/// </summary>
	private static List<string> Triggers(Component component) { return component.GetComponent<Animator>().Triggers; }

	[Fact]
	public void StartALevel()
	{
		// Level 12: 45 s, goal 30, obstacles "7|t|5,3|b|5", in the bottom and right groups
		Scene s = Play.Start(12);

		// Duration reads minutes'seconds, so 45 s is 0'45; the best score that Play.Start passes,
		// 1234, shows with a thousands separator.
		Assert.Equal(new[] { "LEVEL 12", "0'45", "0/30", "0", "BEST SCORE : 1,234" }, Show(s, "Level", "Duration", "Goal", "Score", "BestScore"));
		RectTransform star = s.Stars[0].GetComponent<RectTransform>();
		// The first star's anchor midpoint sits at 75000 / 125000 = 0.6 along the bar.
		Assert.Equal(75000f / 125000f, (star.anchorMin.x + star.anchorMax.x) / 2f, 4);
		// Obstacle "7|t|5" is column 7 of the top group, index 7 - 1 = 6, and it goes out to
		// height 5.
		Assert.Equal(new[] { "ObstacleOut5" }, Triggers(s.Obstacles[6]));
		// Bottom obstacles follow the nine top ones, so "3|b|5" is index 9 + (3 - 1) = 11.
		Assert.Equal(new[] { "ObstacleOut5" }, Triggers(s.Obstacles[9 + 2]));
		Assert.Equal(2, s.Obstacles.Sum(o => Triggers(o).Count));
		RectTransform chain = Play.Get<BF_ScoreAnimController>(s.Game, "_chainAnimController").GetComponent<RectTransform>();
		RectTransform combo = Play.Get<BF_ScoreAnimController>(s.Game, "_comboAnimController").GetComponent<RectTransform>();
		Assert.Equal(new Vector2(0.181337f, -0.2266356f), chain.anchorMin);
		Assert.Equal(-0.2266356f + 0.05403614f, combo.anchorMin.y);
		Assert.Equal(7, s.Game.GetGameID());
		Assert.Equal(9, s.Game.GetAnalyticsCustomIndex());

		// A tap 0.3 s after StartGame does not begin the run; Play.Run waits 0.6 s before its
		// first tap.
		Play.Frames(0.3f);
		Play.Tap(800f);
		// Audio[0] is the music source, and the game tune starts at volume 0.3.
		Assert.Equal(0.3f, Play.Audio[0].volume);
		Assert.Equal("_musicGame", Play.Audio[0].clip.name);
		Assert.False(s.Hud.IsRunning);
	}

	[Fact]
	public void FirstTapStartsTheRun()
	{
		Scene s = Play.Run(3, gameBubz: 1);
		Assert.True(s.Hud.IsRunning);
		Assert.False(s.Player.IsOnGround);

		// The first items come between 0.9 s and 1.1 s after the starting tap.
		Play.Frames(0.9f);
		Assert.Empty(s.ItemContainer.GetComponentsInChildren<BF_ItemController>());
		Play.Frames(0.2f);
		Assert.Single(Play.Items(s, BF_ItemType.Bat));
		Assert.Single(Play.Items(s, BF_ItemType.Bubz));

		// Level 3 spreads its 2 bonus-time items over 30 s: at 10 s and 20 s
		Play.Frames(8.8f);
		// At 1.1 + 8.8 = 9.9 s after the tap no bonus is out yet; by 10.1 s the first one is.
		Assert.Empty(Play.Items(s, BF_ItemType.BonusTime));
		Play.Frames(0.2f);
		Assert.Single(Play.Items(s, BF_ItemType.BonusTime));
		// 30 s less about 10.1 s leaves 19.9 s, shown as 0'19, so partial seconds are dropped.
		Assert.Equal("0'19", s.Texts["Duration"].text);
	}

	[Fact]
	public void TapsMakeThePlayerJumpBelowScreenY1500()
	{
		Scene s = Play.Start(3);
		Play.Frames(0.6f);
		// A tap at y 1500 is not below the line, so it does not even start the run.
		Play.Tap(1500f);
		Assert.False(s.Hud.IsRunning);

		Play.Tap(800f);
		Play.Frames(1f);
		Assert.True(s.Player.IsOnGround);
		Play.Tap(1500f);
		Assert.True(s.Player.IsOnGround);
		// 1499 jumps and 1500 does not, so the bound is strict.
		Play.Tap(1499f);
		Assert.False(s.Player.IsOnGround);
	}

	[Fact]
	public void CatchABat()
	{
		Scene s = Play.Run(3);
		// Play.Catch moves the player onto the first live bat for one frame.
		BF_ItemController bat = Play.Catch(s);

		Assert.True(bat.IsDead);
		Assert.Equal("collect", bat.gameObject.GetComponentsInChildren<GAFMovieClip>()[0].CurrentSequence);
		Assert.Equal(1, s.Game.Chain);
		Assert.Equal("1", s.Texts["ChainValue"].text);
		// The score effect spawned in the particle container shows the catch's points, which are
		// the whole score so far.
		BF_ScoreEffectController effect = s.ParticleContainer.GetComponentsInChildren<BF_ScoreEffectController>().Single();
		Assert.Equal(s.Hud.Score.ToString("n0"), effect.GetComponent<Text>().text);
		Assert.InRange(s.Hud.Score, 1000, 5000);

		// The goal and score texts catch up 1.2 s later; level 3's goal is 12.
		Play.Frames(1.2f);
		Assert.Equal("1/12", s.Texts["Goal"].text);
		Assert.Equal(s.Hud.Score.ToString("n0"), s.Texts["Score"].text);
		Assert.Equal("fly", bat.gameObject.GetComponentsInChildren<GAFMovieClip>()[0].CurrentSequence);
		BF_ItemController[] bats = Play.Items(s, BF_ItemType.Bat);
		Assert.InRange(bats.Length, 1, 3);
		// Each live bat's ring drains over the 4 s chain window: 1.2 s in, it is 1 - 1.2 / 4 =
		// 0.7, checked to one decimal.
		Assert.Equal(1f - 1.2f / 4f, bats[0].gameObject.GetComponentsInChildren<Image>()[0].fillAmount, 1);

		// No catch for 4 s: the chain resets and the rings are empty
		Play.Frames(2.7f);
		// At 3.9 s after the catch the chain still holds; at 4.1 s it is 0 and the ring is empty.
		Assert.Equal(1, s.Game.Chain);
		Play.Frames(0.2f);
		Assert.Equal(0, s.Game.Chain);
		Assert.Equal(0f, bats[0].gameObject.GetComponentsInChildren<Image>()[0].fillAmount);

		// Allows up to 1800 frames (30 s) for the caught bat to be destroyed; == is used because a
		// destroyed Unity object equals null while the reference stays set.
		for (int i = 0; i < 1800 && bat != null; i++)
			Engine.RunFrame(Play.FRAME);
		Assert.True(bat == null);
		Assert.DoesNotContain(bat, s.ItemContainer.GetComponentsInChildren<BF_ItemController>());
	}

	[Fact]
	public void BonusTimeAddsFiveSecondsOrDisappearsAfterFour()
	{
		Scene s = Play.Run(3);
		Play.Frames(10.1f);
		float before = Play.Get<float>(s.Hud, "_duration");
		BF_ItemController bonus = Play.Catch(s, BF_ItemType.BonusTime);
		// The catch frame ticks one FRAME off the clock, then the bonus adds 5 s.
		Assert.Equal(before - Play.FRAME + 5f, Play.Get<float>(s.Hud, "_duration"), 3);
		Play.Frames(0.7f);
		Assert.True(bonus == null);

		Play.Frames(9.3f);
		// About 20.1 s in, the second bonus item appears and is left uncaught.
		BF_ItemController second = Play.Items(s, BF_ItemType.BonusTime).Single();
		Play.Frames(3.8f);
		// It dies once 4 s pass uncaught, plays disapear, and is destroyed about 1.1 s later.
		Assert.False(second.IsDead);
		Play.Frames(0.2f);
		Assert.True(second.IsDead);
		Assert.Equal("disapear", second.gameObject.GetComponentsInChildren<GAFMovieClip>()[0].CurrentSequence);
		Play.Frames(1.1f);
		Assert.True(second == null);
		Assert.DoesNotContain(s.ItemContainer.GetComponentsInChildren<BF_ItemController>(), i => i.Type == BF_ItemType.BonusTime);
	}

	[Fact]
	public void BubzItemFliesItsBubzToTheHud()
	{
		Scene s = Play.Run(3, gameBubz: 1);
		Play.Catch(s, BF_ItemType.Bubz);
		// Catching Bubz launches one particle with the ui-bubz sprite, and the HUD counter waits
		// for it to arrive.
		PZ_ParticleController particle = s.ParticleContainer.GetComponentsInChildren<PZ_ParticleController>().Single();
		Assert.Equal("ui-bubz", particle.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("0.00", s.Texts["Bubz"].text);

		Play.Frames(0.7f);
		// Within 0.7 s the particle lands and is destroyed, the counter rises, and _soundBubz
		// plays on source 1.
		Assert.Equal("1.00", s.Texts["Bubz"].text);
		Assert.True(particle == null);
		Assert.Contains("_soundBubz", Play.Played(1));
	}

	[Fact]
	public void StarsLightAndAddTheirStepOfRewards()
	{
		// Level 3 thresholds: 45000, 65000, 75000, last 92000
		Scene s = Play.Run(3);
		// 70000 passes 45000 and 65000 but not 75000, so two stars are lit.
		s.Hud.AddScore(70000);
		Play.Frames(0.6f);

		// The gauge fills as score over the last threshold: 70000 / 92000 ≈ 0.761.
		Assert.Equal(70000f / 92000f, s.Jauge.fillAmount, 4);
		Assert.Equal(2, s.Hud.NumStars);
		Assert.Equal(new[] { "Default", "WinStar" }, Triggers(s.Stars[1].transform));
		// Rewards are the entry for the star reached, StarsBubz[1] = 120 and StarsZeep[1] = 25,
		// not the sum 50 + 120.
		Assert.Equal(120, s.Hud.GetBubz);
		Assert.Equal(25, s.Hud.GetZeep);
	}

	[Fact]
	public void EndOfTheLevelWon()
	{
		// Level 1: goal 4 in 30 s; catches beyond the goal earn 1000 each at the end
		Scene s = Play.Run(1);
		// Five catches, one over the goal; the final count is read back from Hud.Goal and checked
		// to be at least 5.
		for (int i = 0; i < 5; i++)
			Play.Catch(s);
		while (s.Hud.IsRunning)
			Engine.RunFrame(Play.FRAME);
		int caught = s.Hud.Goal;
		int score = s.Hud.Score;

		Assert.Contains("_soundGameWin", Play.Played(1));
		Assert.Empty(Play.Items(s, BF_ItemType.Bat));
		Play.Frames(2f);
		// Two seconds on, the music is down to 0.1 and the player has left at the top, y =
		// Screen.height.
		Assert.Equal(0.1f, Play.Audio[0].volume, 3);
		Assert.Equal(Screen.height, s.Player.transform.localPosition.y);
		Play.Frames(1.4f);
		// The popup is still hidden 3.4 s after the end and is filled by 3.6 s.
		Assert.False(s.Popup.gameObject.activeSelf);
		Play.Frames(0.2f);

		Assert.True(caught >= 5);
		// Each catch over the goal adds 1000, so 5 catches give score + 1000, while the goal text
		// stops at 4/4.
		Assert.Equal(score + (caught - 4) * 1000, s.Hud.Score);
		Assert.Equal("4/4", s.Texts["Goal"].text);
		// Level numbers take two digits, bubz show as GetBubz * 0.01 with two decimals, and the
		// score shows with separators.
		Assert.Equal(new[] { "WELL DONE!", "LEVEL 01", (s.Hud.GetBubz * 0.01f).ToString("f2"), s.Hud.GetZeep.ToString(), s.Hud.Score.ToString("n0") },
			Show(s, "PopupTitle", "PopupLevel", "PopupBubz", "PopupZeep", "PopupScore"));
		// The popup has one enabled star image per star earned.
		Assert.Equal(s.Hud.NumStars, s.Popup.gameObject.GetComponentsInChildren<Image>().Count(i => i.enabled));
	}

	[Fact]
	public void EndOfTheLevelLost()
	{
		Scene s = Play.Run(3);
		// 50000 passes the first threshold, 45000, but the goal of 12 catches is never met.
		s.Hud.AddScore(50000);
		Play.Frames(30f);

		Assert.False(s.Hud.IsRunning);
		Assert.Contains("_soundGameLose", Play.Played(1));
		// Obstacles[0] and the last bottom obstacle, index 9 + 8, both end on ObstacleIn4 when
		// time is up.
		Assert.Equal("ObstacleIn4", Triggers(s.Obstacles[0]).Last());
		Assert.Equal("ObstacleIn4", Triggers(s.Obstacles[9 + 8]).Last());
		Assert.Empty(s.ItemContainer.GetComponentsInChildren<BF_ItemController>());
		Play.Frames(2.6f);

		// A lost level earns no star, fires LoseStar on the first star, and shows zero rewards and
		// score despite the 50000 added.
		Assert.Equal(0, s.Hud.NumStars);
		Assert.Equal("LoseStar", Triggers(s.Stars[0].transform).Last());
		Assert.Equal(new[] { "TIME'S UP!", "LEVEL 03", "0.00", "0", "0" }, Show(s, "PopupTitle", "PopupLevel", "PopupBubz", "PopupZeep", "PopupScore"));
		Assert.DoesNotContain(s.Popup.gameObject.GetComponentsInChildren<Image>(), i => i.enabled);
	}

	[Fact]
	public void AlarmLoopsAtFourSecondsLeft()
	{
		Scene s = Play.Run(1);
		List<string> panel = Triggers(s.Hud);
		// At 25.9 s, 4.1 s remain and the loop source Audio[3] is quiet; 0.2 s later under 4 s
		// remain and the alarm loops.
		Play.Frames(25.9f);
		Assert.False(Play.Audio[3].isPlaying);
		Play.Frames(0.2f);
		Assert.True(Play.Audio[3].isPlaying);
		Assert.Equal("_soundTimerAlarm", Play.Audio[3].clip.name);
		// The game fired the panel alert itself, without a manual check.
		Assert.Contains("AlertPanelDuration", panel);

		// Bonus time lifts the countdown out of the alarm window
		s.Hud.AddDuration(BF_Constants.BONUS_TIME_ADD_DURATION);
		// One frame later, with about 8.9 s left, the alarm stops.
		Engine.RunFrame(Play.FRAME);
		Assert.False(Play.Audio[3].isPlaying);
		// Called by hand outside the window, the check fires StopPanelDuration.
		s.Hud.CheckAlertPanelDuration();
		Assert.Equal("StopPanelDuration", panel.Last());

		// Five seconds on, about 3.9 s remain, and the alarm and a second alert have come back by
		// themselves.
		Play.Frames(5f);
		Assert.True(Play.Audio[3].isPlaying);
		Assert.Equal(2, panel.Count(t => t == "AlertPanelDuration"));
		// A manual check inside the window fires the alert again.
		s.Hud.CheckAlertPanelDuration();
		Assert.Equal("AlertPanelDuration", panel.Last());
		// Four more seconds end the level, so the alarm stops and the check fires
		// StopPanelDuration.
		Play.Frames(4f);
		Assert.False(Play.Audio[3].isPlaying);
		s.Hud.CheckAlertPanelDuration();
		Assert.Equal("StopPanelDuration", panel.Last());
	}

	[Fact]
	public void SoundAndMusicToggles()
	{
		Scene s = Play.Start(3);
		Image sound = s.ButtonSound.GetComponent<Image>();
		Image music = s.ButtonMusic.GetComponent<Image>();

		s.ButtonSound.onClick.Invoke();
		Assert.Equal("ui-sound-off", sound.sprite.name);
		Assert.True(Play.Audio[1].mute);
		// ChangeSoundState toggles the sound and returns the new state, 1 for on.
		Assert.Equal(1, s.Game.ChangeSoundState());
		Assert.Equal("ui-sound-on", sound.sprite.name);
		Assert.False(Play.Audio[1].mute);

		// Music starts on, so the first toggle returns 0 and mutes Audio[0].
		Assert.Equal(0, s.Game.ChangeMusicState());
		Assert.Equal("ui-music-off", music.sprite.name);
		Assert.True(Play.Audio[0].mute);
		s.ButtonMusic.onClick.Invoke();
		Assert.Equal(1, PlayerPrefs.GetInt("BF_keyMusicState", -1));
		Assert.False(Play.Audio[0].mute);

		// The HUD starts from the stored states; one other than 0 or 1 counts as on and flips to 1
		PlayerPrefs.SetInt("BF_keyMusicState", 0);
		PlayerPrefs.SetInt("BF_keySoundState", 2);
		// StartGame rereads both stored states.
		s.Game.StartGame(3, Play.StarsZeep, 0, Play.StarsBubz, 0);
		Assert.Equal("ui-music-off", music.sprite.name);
		Assert.True(Play.Audio[0].mute);
		Assert.Equal("ui-sound-on", sound.sprite.name);
		Assert.Equal(1, s.Game.ChangeSoundState());
	}

	[Fact]
	public void RestartAndDestroy()
	{
		Scene s = Play.Run(1);
		Play.Catch(s);
		// 31 s is past level 1's 30 s, so the level is over and the music is lowered to 0.1.
		Play.Frames(31f);
		Assert.Equal(0.1f, Play.Audio[0].volume, 3);

		s.Game.RestartGame(3, Play.StarsZeep, 0, Play.StarsBubz, 99);
		// Restarting at level 3 with best score 99 resets every HUD text.
		Assert.Equal(new[] { "LEVEL 03", "0'30", "0/12", "0", "BEST SCORE : 99" }, Show(s, "Level", "Duration", "Goal", "Score", "BestScore"));
		Assert.Equal("ObstacleOut4", Triggers(s.Obstacles[0]).Last());
		Assert.True(s.Player.IsOnGround);
		Play.Frames(0.3f);
		// As at a fresh start, a tap 0.3 s in is ignored and a tap at 0.6 s begins the run.
		Play.Tap(800f);
		Assert.False(s.Hud.IsRunning);
		Play.Frames(0.3f);
		Play.Tap(800f);
		Assert.True(s.Hud.IsRunning);

		s.Game.DestroyGame();
		// DestroyGame brings the music back to 0.3 within 0.2 s.
		Play.Frames(0.2f);
		Assert.Equal(0.3f, Play.Audio[0].volume, 3);
	}

	[Fact]
	public void HostParticlesFlyToTheirHudCounters()
	{
		Scene s = Play.Start(3);
		// All three particles start from one point; the third, from LaunchCJParticleHUD, draws at
		// sorting order 29.
		s.Game.LaunchBubzParticleHUD(new Vector3(100f, -200f, 0f), 5);
		s.Game.LaunchZeepParticleHUD(new Vector3(100f, -200f, 0f), 5);
		s.Game.LaunchCJParticleHUD(new Vector3(100f, -200f, 0f), 5);
		PZ_ParticleController[] particles = s.ParticleContainer.GetComponentsInChildren<PZ_ParticleController>();
		Assert.Equal(3, particles.Length);
		Assert.Equal(29, particles[2].GetComponent<SpriteRenderer>().sortingOrder);

		// Each flies for between 0.6 s and 0.7 s, then is destroyed.
		Play.Frames(0.6f);
		Assert.DoesNotContain(particles, p => p == null);
		Play.Frames(0.1f);
		Assert.All(particles, p => Assert.True(p == null));
		// Each particle ends on its own HUD counter.
		Assert.Equal(new[] { new Vector3(-400f, 840f, 0f), new Vector3(-340f, 780f, 0f), new Vector3(400f, 840f, 0f) }, particles.Select(p => p.transform.localPosition));
		// Two of the three arrivals play _soundBubz on source 1.
		Assert.Equal(2, Play.Played(1).Count(n => n == "_soundBubz"));
	}

	[Fact]
	public void BackgroundSmokeEvery15To25Seconds()
	{
		Scene s = Play.Start(3);
		List<string> smoke = Play.Get<Animator>(s.Background, "_smokeAnimator").Triggers;
		float last = Time.time;
		// Runs 4800 frames (80 s) and checks the gap before each new smoke trigger; the 0.05 s
		// slack allows for frame rounding.
		for (int i = 0; i < 60 * 80; i++)
		{
			int count = smoke.Count;
			Engine.RunFrame(Play.FRAME);
			if (smoke.Count > count)
			{
				Assert.InRange(Time.time - last, 15f, 25.05f);
				last = Time.time;
			}
		}
		// With puffs 15 s to 25 s apart, 80 s gives 3 to 5 of them.
		Assert.InRange(smoke.Count, 3, 5);
		Assert.All(smoke, t => Assert.Equal("PlaySmoke", t));

		s.Background.StopBackground();
		int stopped = smoke.Count;
		Play.Frames(30f);
		Assert.Equal(stopped, smoke.Count);
	}

	[Fact]
	public void ObstaclesGoOutAndIn()
	{
		Scene s = Play.Start(1);
		BF_ObstacleController obstacle = s.Obstacles[0];

		// Level 7 is clamped to 5 and fires ObstacleOut5.
		obstacle.Level = 7;
		Assert.Equal(5, obstacle.Level);
		// Reset fires ObstacleIn5 and sets the level to 0; a second Reset and setting 0 again fire
		// nothing, and setting 2 fires ObstacleOut2.
		obstacle.Reset();
		Assert.Equal(0, obstacle.Level);
		obstacle.Reset();
		obstacle.Level = 0;
		obstacle.Level = 2;
		Assert.Equal(new[] { "ObstacleOut5", "ObstacleIn5", "ObstacleOut2" }, Triggers(obstacle));
	}

	[Fact]
	public void CurveFlightEndsOnItsPointAndCallsBackOnce()
	{
		Scene s = Play.Start(1);
		BF_PlayerAIController flight = new GameObject("Flight", typeof(BF_PlayerAIController)).GetComponent<BF_PlayerAIController>();
		int calls = 0;

		// The last argument acts as a rate: t grows by 2 per second, so this flight takes 0.5 s.
		flight.LaunchWithFixedControl(Vector3.zero, new Vector3(100f, 0f, 0f), new Vector3(50f, 100f, 0f), 2f, () => calls++);
		Play.Frames(0.25f);
		// At 0.25 s, t = 0.5, and the curve point is 0.25·(0,0) + 0.5·(50,100) + 0.25·(100,0) =
		// (50,50).
		Assert.Equal(50f, flight.transform.localPosition.x, 1);
		Assert.Equal(50f, flight.transform.localPosition.y, 1);
		Play.Frames(0.5f);
		// Past its end, the flight sits exactly on the end point; each of the two flights calls
		// back once.
		Assert.Equal(new Vector3(100f, 0f, 0f), flight.transform.localPosition);

		flight.LaunchWithRandomControl(Vector3.zero, new Vector3(-200f, 300f, 0f), 2f, () => calls++);
		Play.Frames(0.6f);
		Assert.Equal(new Vector3(-200f, 300f, 0f), flight.transform.localPosition);
		Assert.Equal(2, calls);
	}

	[Fact]
	public void ItemCellsAvoidObstaclesAndLiveItemsAndTheGround()
	{
		// Level 13: "6|t|4,7|t|3,8|t|2,9|t|2,6|b|4,7|b|3,8|b|2,9|b|2"; the player on the ground
		// leaves rows 3 and up
		int[] rowsMin = { 3, 3, 3, 3, 3, 4, 3, 3, 3 };
		// Column index 5 (column 6) has obstacles of height 4 at top and bottom, which leaves only
		// rows 4 and 5 free.
		int[] rowsMax = { 10, 10, 10, 10, 10, 6, 7, 8, 8 };
		Scene s = Play.Run(13);
		Play.Frames(1f);
		Assert.True(s.Player.IsOnGround);
		// Uses the game's private item list and prefab, so items made by the test count as live.
		List<BF_ItemController> items = Play.Get<List<BF_ItemController>>(s.Game, "_items");
		GameObject prefab = Play.Get<GameObject>(s.Game, "_itemPrefab");

		// Fills every free cell: 79 - 28 = 51 live items in all.
		while (items.Count(i => !i.IsDead) < rowsMax.Sum() - rowsMin.Sum())
		{
			// GetItemPosition is private; its cell is mapped back to a column and row through the
			// constant position tables.
			Vector3 position = (Vector3)Play.Call(s.Game, "GetItemPosition");
			int col = System.Array.IndexOf(BF_Constants.COLS_POSITION, (int)position.x);
			int row = System.Array.IndexOf(BF_Constants.ROWS_POSITION, (int)position.y);
			// Each cell must lie inside its column's free rows and must not be held by a live
			// item.
			Assert.InRange(row, rowsMin[col], rowsMax[col] - 1);
			Assert.DoesNotContain(items, i => !i.IsDead && i.transform.localPosition == position);

			// A new item placed there takes the cell before the next call.
			BF_ItemController item = Object.Instantiate(prefab).GetComponent<BF_ItemController>();
			item.transform.localPosition = position;
			items.Add(item);
		}
	}
}
