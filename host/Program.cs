// The start: dotnet run --project host -- LEVEL [SEED]. Builds the scene, starts the level as the
// host platform does, taps once to start the run, then at random moments, prints the HUD once a
// second and what the end popup shows.
using System;
using UnityEngine;

public static class Program
{
	private const float FRAME = 1f / BF_Constants.FRAME_RATE;

	public static void Main(string[] args)
	{
		int level = int.Parse(args[0]);
		int seed = args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount;
		UnityEngine.Random.InitState(seed);
		System.Random taps = new System.Random(seed);

		Scene scene = Scene.Build();
		scene.Game.StartGame(level, new[] { 10, 25, 50 }, 2, new[] { 50, 120, 200 }, 1234);

		float nextTap = 0.6f;
		float nextPrint = 1f;
		while (!scene.Popup.gameObject.activeSelf)
		{
			if (Time.time >= nextTap)
			{
				Input.Tap(540f, 800f);
				nextTap += 0.2f + (float)taps.NextDouble() * 0.8f;
			}
			Engine.RunFrame(FRAME);
			if (Time.time >= nextPrint)
			{
				nextPrint += 1f;
				Console.WriteLine(string.Join(" | ", Show(scene, "Level", "Duration", "Goal", "Score", "Bubz", "BestScore")));
			}
		}
		Console.WriteLine(string.Join(" | ", Show(scene, "PopupTitle", "PopupLevel", "PopupBubz", "PopupZeep", "PopupScore"))
			+ " | stars " + Array.FindAll(scene.Popup.gameObject.GetComponentsInChildren<UnityEngine.UI.Image>(), i => i.enabled).Length);
	}

	private static string[] Show(Scene scene, params string[] names)
	{
		return Array.ConvertAll(names, name => scene.Texts[name].text);
	}
}
