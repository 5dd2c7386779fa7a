/*
 * Tests game rules through the Play helpers: a scene is started, frames are advanced, and private
 * members of the game object are read or called by name with Play.Get and Play.Call. The last test
 * reads level constants only and needs no scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and error paths that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BatScoreHasASpeedBonusTruncatedToHundredthsTimesTheCombo()
	{
		Scene s = Play.Run(3);
		// 4 - (1.194 + one frame) = 2.7893..., truncated to 2.78: (1000 + 2780) x combo 1
		Play.Catch(s, timer: 1.194f);
		Assert.Equal(3780, s.Hud.Score);

		// No bonus after 4 s, and combo 2
		Play.Catch(s, timer: 5f);
		// The base of 1000 times combo 2 gives the added 2000.
		Assert.Equal(3780 + 2000, s.Hud.Score);
		Assert.Equal("x2", s.Texts["ComboValue"].text);
	}

	[Fact]
	public void AtMostThreeLiveItemsCountedLeavingOutBonusTimeAndDeadItems()
	{
		Scene s = Play.Run(3, gameBubz: 1);
		Play.Frames(1.1f);
		List<BF_ItemController> items = Play.Get<List<BF_ItemController>>(s.Game, "_items");
		GameObject prefab = Play.Get<GameObject>(s.Game, "_itemPrefab");
		foreach (BF_ItemType type in new[] { BF_ItemType.BonusTime, BF_ItemType.Bat, BF_ItemType.Bat })
		{
			BF_ItemController item = Object.Instantiate(prefab).GetComponent<BF_ItemController>();
			item.Initialize(type);
			items.Add(item);
		}
		// Collecting the last added bat takes it out of the live count.
		items.Last().Collect(0);

		// A live bat, a bubz and a bat are counted: no launch adds a fourth
		Assert.Equal(3, (int)Play.Call(s.Game, "NumItemsOnScreen"));
		s.Game.StartCoroutine((IEnumerator)Play.Call(s.Game, "ItemLaunch", 0f));
		Engine.RunFrame(Play.FRAME);
		// Five entries means the two earlier ones plus the three added, so the launch added
		// nothing.
		Assert.Equal(5, items.Count);

		// Once the count drops to two, the next launch adds one entry, giving six.
		items[1].DieWithoutAnim();
		Assert.Equal(2, (int)Play.Call(s.Game, "NumItemsOnScreen"));
		s.Game.StartCoroutine((IEnumerator)Play.Call(s.Game, "ItemLaunch", 0f));
		Engine.RunFrame(Play.FRAME);
		Assert.Equal(6, items.Count);
	}

	[Fact]
	public void NewBatsAfterACatchOnAnEmptyScreenAreStaggered()
	{
		Scene s = Play.Run(3, seed: 5);
		Play.Catch(s);
		// The waits add up, so bats are counted at 0.45, 0.55, 0.85 and 1.15 seconds after the
		// catch.
		int[] counts = new[] { 0.45f, 0.1f, 0.3f, 0.3f }.Select(t => { Play.Frames(t); return Play.Items(s, BF_ItemType.Bat).Length; }).ToArray();
		Assert.Equal(new[] { 0, 1, 2, 3 }, counts);
	}

	[Fact]
	public void ObstacleStringsSkipEmptyEntries()
	{
		Scene s = Play.Start(1);
		Assert.All(s.Obstacles, o => Assert.Equal(0, o.Level));

		// Only two entries remain between the commas, and the levels they set add up to four.
		Play.Call(s.Game, "ObstaclesInitialization", ",2|b|3,,9|t|1,");
		Assert.Equal(3, s.Obstacles[9 + 1].Level);
		Assert.Equal(1, s.Obstacles[8].Level);
		Assert.Equal(4, s.Obstacles.Sum(o => o.Level));
	}

	[Fact]
	public void LevelsAreIndexedByTheirNumber()
	{
		Assert.Equal(64, BF_Constants.LEVELS.Length);
		// Each entry's level equals its index, from 0 to 63.
		for (int i = 0; i < BF_Constants.LEVELS.Length; i++)
			Assert.Equal(i, BF_Constants.LEVELS[i].level);
	}
}
