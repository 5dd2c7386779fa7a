// The host's part: builds in code what the game's scene and prefabs hold (engine scenes are not
// written). Private [SerializeField] fields are set by reflection, as Unity's loader does; the
// scene is built inactive, wired, then activated. Prefabs wait under an inactive holder, so only
// their clones run. Art and sounds are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using GAF.Core;

/// <summary>
/// Each public field keeps one built object so the host loop can read the HUD texts and the popup
/// during and after the run; the constructor fills them all before the root is activated.
/// </summary>
public class Scene
{
	public BF_GameController Game;
	public BF_HudController Hud;
	public BF_PlayerController Player;
	public BF_BackgroundController Background;
	public BF_ObstacleController[] Obstacles = new BF_ObstacleController[18];
	public PZ_EndGamePopupController Popup;
	public GameObject ItemContainer;
	public GameObject ParticleContainer;
	public GameObject[] Stars = new GameObject[3];
	public Image Jauge;
	public Button ButtonSound;
	public Button ButtonMusic;
	/// <summary>
	/// Text fills this under each text object's name, so Program can look up "Score" or
	/// "PopupTitle". A name used twice keeps only the later Text, and looking up a name that was
	/// never built throws.
	/// </summary>
	public readonly Dictionary<string, Text> Texts = new Dictionary<string, Text>();

	/// <summary>
	/// Starts the engine afresh and builds the scene in it.
	/// </summary>
	public static Scene Build()
	{
		Engine.Reset();
		return new Scene();
	}

	private Scene()
	{
		// These are registered before the HUD is built, because Button loads its sprite by the
		// same path, and a path that was never registered gives null.
		foreach (string sprite in new[] { "ui-sound-on", "ui-sound-off", "ui-music-on", "ui-music-off", "ui-bubz" })
			Resources.Register("Games/QuavebexGames/ui/" + sprite, new Sprite { name = sprite });

		// The holder is set inactive before any prefab is added under it, so no prefab component
		// starts running in between.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		// Each tuple is a sequence name with its first and last frame. At the clip's 30 frames a
		// second, the Bat's 20-frame pop sequence lasts two thirds of a second.
		RegisterAnimItem(prefabs, BF_ItemType.Bat, ("pop", 1, 20), ("idle", 21, 40), ("collect", 41, 66), ("fly", 67, 81));
		RegisterAnimItem(prefabs, BF_ItemType.BonusTime, ("pop", 1, 20), ("idle", 21, 40), ("collect", 41, 58), ("disapear", 59, 88));
		RegisterAnimItem(prefabs, BF_ItemType.Bubz, ("pop", 1, 12), ("idle", 13, 30), ("collect", 31, 58));

		GameObject item = Add(prefabs, "Item", typeof(CircleCollider2D), typeof(BF_ItemController));
		item.GetComponent<CircleCollider2D>().radius = 50f;
		Wire(item.GetComponent<BF_ItemController>(), "_progressImage", Add(item, "Progress", typeof(Image)).GetComponent<Image>());
		GameObject scoreEffect = Add(prefabs, "ScoreEffect", typeof(Text), typeof(BF_ScoreEffectController));
		Wire(scoreEffect.GetComponent<BF_ScoreEffectController>(), "_scoreValue", scoreEffect.GetComponent<Text>());
		GameObject particle = Particle(prefabs, "Particle");

		GameObject root = new GameObject("Game");
		// The root stays inactive until every field is wired, so no controller wakes and reads a
		// field that is still null.
		root.SetActive(false);
		Game = root.AddComponent<BF_GameController>();
		Hud = BuildHud(root, particle);
		Popup = BuildPopup(root);

		// BF_PlayerController calls GetComponent for BF_PlayerAIController in Initialize and
		// GoOutScreen, so both must sit on this one object.
		GameObject player = Add(root, "Player", typeof(CircleCollider2D), typeof(BF_PlayerAIController), typeof(BF_PlayerController));
		player.GetComponent<CircleCollider2D>().radius = 60f;
		Player = player.GetComponent<BF_PlayerController>();
		Wire(Player, "_gameController", Game);

		GameObject background = Add(root, "Background", typeof(BF_BackgroundController));
		Background = background.GetComponent<BF_BackgroundController>();
		Wire(Background, "_smokeAnimator", Add(background, "Smoke", typeof(Animator)).GetComponent<Animator>());

		GameObject obstacles = Add(root, "Obstacles");
		for (int i = 0; i < Obstacles.Length; i++)
		{
			// Indices 0 to 8 are top and 9 to 17 are bottom, with ids 1 to 9 on each side. For
			// example, i = 10 gives Bottom, id 2, and the name "ObstacleBottom2".
			BF_ObstaclePosition position = i < 9 ? BF_ObstaclePosition.Top : BF_ObstaclePosition.Bottom;
			GameObject obstacle = Add(obstacles, "Obstacle" + position + (i % 9 + 1), typeof(Animator), typeof(BF_ObstacleController));
			Obstacles[i] = obstacle.GetComponent<BF_ObstacleController>();
			Wire(Obstacles[i], "_position", position, "_id", i % 9 + 1, "_animator", obstacle.GetComponent<Animator>());
		}

		ItemContainer = Add(root, "Items");
		ParticleContainer = Add(root, "Particles");
		// Every name must match a private field declared on BF_GameController itself; a misspelt
		// one makes GetField return null and SetValue throw. ScoreAnim and Particle build the
		// Chain, Combo and two more particle objects while the arguments are evaluated.
		Wire(Game, "_endGamePopupController", Popup, "_hudController", Hud, "_player", Player,
			"_backgroundController", Background, "_obstacles", Obstacles,
			"_itemPrefab", item, "_itemContainer", ItemContainer,
			"_scoreEffectPrefab", scoreEffect, "_chainAnimController", ScoreAnim(root, "Chain"), "_comboAnimController", ScoreAnim(root, "Combo"),
			"_particleContainer", ParticleContainer, "_particlePrefab", particle,
			"_particleZeepPrefab", Particle(prefabs, "ParticleZeep"), "_particleCJPrefab", Particle(prefabs, "ParticleCJ"));
		// Only these three components get placeholder clips. The item controller's clips are set
		// on the prefab before any clone of it is made.
		foreach (Component component in new Component[] { Game, Hud, item.GetComponent<BF_ItemController>() })
			AddClips(component);

		root.SetActive(true);
	}

	private BF_HudController BuildHud(GameObject root, GameObject particle)
	{
		GameObject hud = Add(root, "Hud", typeof(Animator), typeof(BF_HudController));
		BF_HudController controller = hud.GetComponent<BF_HudController>();
		// Each star spans the middle six hundredths of the HUD's width and its full height, and
		// has an "Earned" image child.
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i] = Add(hud, "Star" + (i + 1), typeof(Image), typeof(Animator));
			RectTransform rect = Stars[i].GetComponent<RectTransform>();
			rect.anchorMin = new Vector2(0.47f, 0f);
			rect.anchorMax = new Vector2(0.53f, 1f);
			Add(Stars[i], "Earned", typeof(Image));
		}
		ButtonSound = Button(hud, "ButtonSound", "ui-sound-on");
		ButtonMusic = Button(hud, "ButtonMusic", "ui-music-on");
		// The HUD's own toggle methods answer the clicks, and the buttons start with the "on"
		// sprites.
		ButtonSound.onClick.AddListener(controller.SoundButtonClicked);
		ButtonMusic.onClick.AddListener(controller.MusicButtonClicked);
		Jauge = Add(hud, "Jauge", typeof(Image)).GetComponent<Image>();

		// Text both creates each label and registers it in Texts, so every HUD value that Program
		// prints gets its name here.
		Wire(controller, "_gamePathPrefix", "BF_", "_gameController", Game,
			"_levelValue", Text(hud, "Level"), "_durationValue", Text(hud, "Duration"),
			"_durationImage", Add(hud, "DurationImage", typeof(Image)).GetComponent<Image>(),
			"_bubzValue", Text(hud, "Bubz"), "_bubzLostParticle", Add(hud, "BubzLost", typeof(ParticleSystem)),
			"_scoreValue", Text(hud, "Score"), "_bestScoreValue", Text(hud, "BestScore"),
			"_goalLabel", Text(hud, "GoalLabel"), "_goalValue", Text(hud, "Goal"),
			"_buttonSound", ButtonSound, "_buttonMusic", ButtonMusic, "_jauge", Jauge, "_stars", Stars,
			"_particleContainer", Add(hud, "Particles"), "_particlePrefab", particle);
		return controller;
	}

	private PZ_EndGamePopupController BuildPopup(GameObject root)
	{
		GameObject popup = Add(root, "Popup", typeof(PZ_EndGamePopupController));
		// Program's loop runs while this object's own active flag is false, so without this line
		// the loop would end before the first frame. The flag stays false even after its parent is
		// activated.
		popup.SetActive(false);
		Image[] stars = new Image[3];
		for (int i = 0; i < stars.Length; i++)
			stars[i] = Add(popup, "PopupStar" + (i + 1), typeof(Image)).GetComponent<Image>();
		PZ_EndGamePopupController controller = popup.GetComponent<PZ_EndGamePopupController>();
		Wire(controller, "_titleValue", Text(popup, "PopupTitle"), "_levelValue", Text(popup, "PopupLevel"),
			"_bubzValue", Text(popup, "PopupBubz"), "_zeepValue", Text(popup, "PopupZeep"),
			"_scoreValue", Text(popup, "PopupScore"), "_stars", stars);
		return controller;
	}

	private BF_ScoreAnimController ScoreAnim(GameObject root, string name)
	{
		GameObject anim = Add(root, name, typeof(Animator), typeof(BF_ScoreAnimController));
		// The value text is named after the animation, for example "ChainValue", so it also goes
		// into Texts.
		Wire(anim.GetComponent<BF_ScoreAnimController>(), "_value", Text(anim, name + "Value"));
		return anim.GetComponent<BF_ScoreAnimController>();
	}

	private Button Button(GameObject hud, string name, string sprite)
	{
		GameObject button = Add(hud, name, typeof(Image), typeof(Button));
		button.GetComponent<Image>().sprite = Resources.Load<Sprite>("Games/QuavebexGames/ui/" + sprite);
		return button.GetComponent<Button>();
	}

	private Text Text(GameObject parent, string name)
	{
		Texts[name] = Add(parent, name, typeof(Text)).GetComponent<Text>();
		return Texts[name];
	}

	private static GameObject Particle(GameObject prefabs, string name)
	{
		return Add(prefabs, name, typeof(TrailRenderer), typeof(SpriteRenderer), typeof(PZ_ParticleController));
	}

	// The placeholder timeline of an item's animation, its frames agreeing with the triggers
	// that BF_ItemController.Initialize sets.
	private static void RegisterAnimItem(GameObject prefabs, BF_ItemType type, params (string name, int first, int last)[] sequences)
	{
		// The clip is registered at a path ending in "AnimItem" plus the enum name. Only Bat,
		// BonusTime and Bubz are registered, so a load for BATS gives null.
		GameObject anim = Add(prefabs, "AnimItem" + type, typeof(GAFMovieClip));
		foreach (var sequence in sequences)
			anim.GetComponent<GAFMovieClip>().AddSequence(sequence.name, sequence.first, sequence.last);
		Resources.Register("Games/BatBatFurax/prefab/AnimItem" + type, anim);
	}

	// A child made under its parent before its components, so that none wakes before it is wired.
	private static GameObject Add(GameObject parent, string name, params Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent.transform);
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	// A placeholder clip, named after its field, in each AudioClip field.
	private static void AddClips(Component component)
	{
		// GetFields on the runtime type finds that type's private fields but not those private to
		// a base class. Only fields typed exactly AudioClip are filled, not arrays of clips.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip { name = field.Name });
		}
	}

	// Sets private fields by name, as Unity's loader does: name, value, name, value...
	private static void Wire(object target, params object[] fieldsAndValues)
	{
		// Names and values alternate, so an odd count reads past the end of the array. A value
		// whose type does not fit its field makes SetValue throw, and private fields of a base
		// class are not found.
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
		{
			FieldInfo field = target.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.NonPublic);
			field.SetValue(target, fieldsAndValues[i + 1]);
		}
	}
}
