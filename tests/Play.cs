using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the host does: the scene built, frames run, StartGame called, taps fed.
public static class Play
{
	public const float FRAME = 1f / 60f;
	public static readonly int[] StarsZeep = { 10, 25, 50 };
	public static readonly int[] StarsBubz = { 50, 120, 200 };

	public static Scene Start(int level, int gameBubz = 0, int seed = 1)
	{
		Random.InitState(seed);
		Scene scene = Scene.Build();
		scene.Game.StartGame(level, StarsZeep, gameBubz, StarsBubz, 1234);
		return scene;
	}

	// Started, then the first tap.
	public static Scene Run(int level, int gameBubz = 0, int seed = 1)
	{
		Scene scene = Start(level, gameBubz, seed);
		Frames(0.6f);
		Tap(800f);
		return scene;
	}

	public static void Frames(float seconds)
	{
		for (float end = Time.time + seconds - FRAME / 2; Time.time < end; )
			Engine.RunFrame(FRAME);
	}

	public static void Tap(float y)
	{
		Input.Tap(540f, y);
		Engine.RunFrame(FRAME);
	}

	public static BF_ItemController[] Items(Scene scene, BF_ItemType type)
	{
		return scene.ItemContainer.GetComponentsInChildren<BF_ItemController>().Where(i => i.Type == type && !i.IsDead).ToArray();
	}

	// Runs until a live item of the type is there, then puts the player on it for a frame; the
	// catch timer is set first when given.
	public static BF_ItemController Catch(Scene scene, BF_ItemType type = BF_ItemType.Bat, float timer = -1f)
	{
		for (int i = 0; i < 600 && Items(scene, type).Length == 0; i++)
			Engine.RunFrame(FRAME);
		BF_ItemController item = Items(scene, type)[0];
		scene.Player.transform.localPosition = item.transform.localPosition;
		if (timer >= 0f)
			Set(scene.Game, "_timerItemScore", timer);
		Engine.RunFrame(FRAME);
		return item;
	}

	// The music, sound, pitched sound and loop sources of the sound controller.
	public static AudioSource[] Audio { get { return BF_SoundController.Instance.gameObject.GetComponentsInChildren<AudioSource>(); } }

	public static string[] Played(int source) { return Audio[source].Played.Select(c => c.name).ToArray(); }

	public static T Get<T>(object target, string field)
	{
		return (T)Member(target, field).GetValue(target);
	}

	public static void Set(object target, string field, object value) { Member(target, field).SetValue(target, value); }

	public static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
	}

	private static FieldInfo Member(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
	}
}
