/*
 * Runs one round of a tap-to-jump game. StartGame resets the round and lays out the level's
 * obstacles, then unlocks input after half a second. The first tap calls Go, which starts delayed
 * coroutines that spawn bat, bubz and bonus-time items. Each frame Update advances a score timer,
 * resets the chain when the timer runs past a delay, makes the player jump on a tap, and passes
 * the timer to every item. ExploseItem scores a bat by how fast it followed the last one, times
 * the HUD combo, and NextItem schedules more spawns. EndGame clears the round and schedules the
 * loss or bonus step before the end popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BF_GameController : PZ_GameController {
	#region members
	
	#region public members
	
	[Header("Popup End")]
	[SerializeField] private PZ_EndGamePopupController _endGamePopupController;
	
	[Header("Hud")]
	[SerializeField] private BF_HudController _hudController;
	/// <summary>
	/// The HUD holds the score, goal count, combo, stars and bubz and zeep counts that scoring and
	/// the end popup read.
	/// </summary>
	public BF_HudController Hud { get { return _hudController; } }

	[Header("Player Controller")]
	[SerializeField] private BF_PlayerController _player;

	[Header("Background Controller")]
	[SerializeField] private BF_BackgroundController _backgroundController;

	[Header("Obstacles")]
	[SerializeField] private BF_ObstacleController[] _obstacles;

	[Header("Items")]
	[SerializeField] private GameObject _itemPrefab;
	[SerializeField] private GameObject _itemContainer;

	[Header("Score")]
	[SerializeField] private GameObject _scoreEffectPrefab;
	[SerializeField] private BF_ScoreAnimController _chainAnimController;
	[SerializeField] private BF_ScoreAnimController _comboAnimController;
	#endregion
	
	#region sounds/music
	[Header("Music/Sounds")]
	[SerializeField] private AudioClip _musicGame;
	[SerializeField] private AudioClip _soundGameWin;
	[SerializeField] private AudioClip _soundGameLose;
	[SerializeField] private AudioClip _soundBubz;
	#endregion
	
	#region particles
	
	[Header("Particles")]
	[SerializeField] private GameObject _particleContainer;
	[SerializeField] private GameObject _particlePrefab;
	[SerializeField] private GameObject _particleZeepPrefab;
	[SerializeField] private GameObject _particleCJPrefab;

	#endregion
	#endregion
	
	#region private members
	private BF_LevelData _levelData;
	private List<BF_ItemController> _items;
	/// <summary>
	/// Stays false until the first tap after unlock; Update uses it to choose between the running
	/// branch and waiting for the tap that calls Go.
	/// </summary>
	private bool _isStarted;
	private bool _isFinished;
	private bool _isPaused;
	/// <summary>
	/// Blocks all input in Update; set on enable, in StartGame and in EndGame, and cleared only by
	/// UnlockGame.
	/// </summary>
	private bool _isLocked;
	/// <summary>
	/// Number of bubz items still to spawn this round; BubzLaunch decrements it on each attempt.
	/// </summary>
	private int _gameBubz;
	
	/// <summary>
	/// Seconds since Go or since the last scored bat; it drives the chain reset, the bat time bonus
	/// and each item's progress.
	/// </summary>
	private float _timerItemScore;
	/// <summary>
	/// Count of bats scored, each within ITEM_COEF_SCORE_DELAY of the previous one; Update sets it
	/// back to zero once the timer passes that delay.
	/// </summary>
	private int _chain;
	public int Chain{ get { return _chain; } }
	#endregion

	#region monobehaviour
	
	// Use this for initialization  
	void Start() {
		// Start music
		BF_SoundController.Instance.PlayMusic(_musicGame, BF_Constants.MUSIC_VOLUME_DEFAULT);
	}

	/// <summary>
	/// Input is ignored from enable until StartGame's UnlockGame coroutine clears the lock.
	/// </summary>
	void OnEnable() {
		_isLocked = true;
	}
	
	// Update is called once per frame
	void Update() {
		if(!_isLocked) {
			if(_isStarted && !_isFinished && !_isPaused) {
				// Item update
				_timerItemScore += Time.deltaTime;
				
				// The timer is not reset here, so it keeps growing past the delay until the next
				// bat is scored.
				if(_timerItemScore > BF_Constants.ITEM_COEF_SCORE_DELAY) {
					_chain = 0;
				}
				
				// Taps with a screen y of 1500 pixels or more are ignored, both here and for the
				// start tap below.
				if(Input.GetMouseButtonDown(0) && Input.mousePosition.y < 1500) {
					_player.Jump();
				}

				// Update items activation
				ItemsUpdate();
			} else if(!_isStarted && Input.GetMouseButtonUp(0) && Input.mousePosition.y < 1500) {
				// The start is taken on release while jumps use press, so the tap that starts the
				// game cannot also trigger a jump.
				Go();
			}
		}
	}
	#endregion


	#region WelleVik interface implementation
	public override int GetGameID() {
		return BF_Constants.GAME_ID;
	}
	public override int GetAnalyticsCustomIndex() {
		return BF_Constants.ANALYTICS_CUSTOM_INDEX;
	}

	/// <summary>
	/// Items do not spawn here; the round waits, locked for 0.5 s and then idle, until the first
	/// tap calls Go. RestartGame runs this same path.
	/// </summary>
	public override void StartGame(int level, int[] starsZeep, int gameBubz, int[] starsBubz, int bestScore) {
		// Unduck the music
		BF_SoundController.Instance.FadeMusic(BF_Constants.MUSIC_VOLUME_DEFAULT, 0.02f);

		// The level number indexes LEVELS directly, so a level outside the table throws.
		_levelData = BF_Constants.LEVELS[level];
		_isStarted = false;
		_isFinished = false;
		_isPaused = false;
		_isLocked = true;
		// The incoming bubz count becomes the number of bubz items spawned this round.
		_gameBubz = gameBubz;
		_chain = 0;

		// Background initialization
		_backgroundController.StartBackground();

		// Hud initialization
		_hudController.InitializeWithData(level, _levelData.duration, 0, starsBubz, 
			starsZeep, 0, _levelData.goal, 0, bestScore, _levelData.starsScores);

		// Player initialization
		_player.Initialize();

		// Obstacles initialization
		ObstaclesInitialization(_levelData.obstacles);

		// Feedback score initalization
		FeedbackScoreInitialization();

		Debug.Log(">> JS_StartGame() >> level:" + level + ", gameBubz:" + gameBubz + ", starsBubz:" + string.Join(", ", new List<int>(starsBubz).ConvertAll(i => i.ToString()).ToArray()) + ", starsZeep:" + string.Join(", ", new List<int>(starsZeep).ConvertAll(i => i.ToString()).ToArray()) + ", duration:" + _levelData.duration + ", goal:" + _levelData.goal + ", obstacles:" + _levelData.obstacles);

		StartCoroutine(UnlockGame());
	}

	IEnumerator UnlockGame() {
		// Wait 500 ms before beeing tapable
		yield return new WaitForSeconds(0.5f);
		_isLocked = false;
	}

	/// <summary>
	/// _items is created here, so item spawning and ItemsUpdate only work after Go. The first bat
	/// comes at 1 s and the first bubz at 1 s.
	/// </summary>
	private void Go() {
		_isStarted = true;
		_hudController.IsRunning = true;
		_player.FlyOff();

		_timerItemScore = 0;
		_items = new List<BF_ItemController>();

		// Initialize the items
		ItemsInitialization();

		// Initialize the bubz
		BubzInitialization();

		// Initialize the bonus
		BonusInitialization();
	}

	/// <summary>
	/// StopAllCoroutines cancels any pending item, bubz and bonus spawns and a pending unlock. It
	/// runs before the end coroutines below are started, so those still run.
	/// </summary>
	public void EndGame(bool win) {
		_isFinished = true;
		_isLocked = true;

		// Duck the music
		BF_SoundController.Instance.FadeMusic(BF_Constants.MUSIC_VOLUME_FADED, 0.02f);

		// Sound
		BF_SoundController.Instance.PlaySound(win ? _soundGameWin : _soundGameLose);

		// Stop all coroutines
		StopAllCoroutines();

		// Clean up obstacles
		foreach(BF_ObstacleController obstacle in _obstacles) {
			obstacle.Reset();
		}

		// Clean all items
		foreach(BF_ItemController item in _items) {
			item.DieWithoutAnim();
		}
		// Cleared so ItemsUpdate, which checks for null, does nothing until the next Go.
		_items = null;

		// Player goes off the screen
		_player.GoOutScreen();
		
		// Add score if necessary
		float displayEndPopupDelayTime = 1f;
		// On a loss, stars are removed at 1 s and the popup shows at 2.5 s. On a win, the bonus is
		// added at 1.5 s and the popup shows at 3.5 s.
		if(!win) {
			StartCoroutine(GameLost(displayEndPopupDelayTime));

			displayEndPopupDelayTime += 1.5f;
		} else {				
			displayEndPopupDelayTime += 0.5f;

			StartCoroutine(AddScoreBonus(displayEndPopupDelayTime));
			
			displayEndPopupDelayTime += 2f; // 2 sec for add score bonus
		}

		// Display end of game popup
		StartCoroutine(DisplayEndPopup(win, displayEndPopupDelayTime));
	}

	IEnumerator GameLost(float delay) {
		yield return new WaitForSeconds(delay);

		// Remove all stars
		_hudController.RemoveStars();
	}

	IEnumerator AddScoreBonus(float delay) {
		yield return new WaitForSeconds(delay);

		int numScore = 0;
		// Counts goals scored above the level goal. With a goal of 10 and 13 bats hit, 3 times
		// ITEM_BONUS_SCORE_BEYOND_GOAL is added. Zero or less adds nothing and logs 0.
		int beyondGoal = _hudController.Goal - _levelData.goal;
		if(beyondGoal > 0) {
			// Remove the 3rd star
			_hudController.RemoveBeyondGoal();

			numScore = beyondGoal * BF_Constants.ITEM_BONUS_SCORE_BEYOND_GOAL;
			_hudController.AddScore(numScore);
		}
		Debug.Log(">> JS_AddScoreBonus() >> Bonus \"Beyond goal\" : " + numScore);
	}

	private IEnumerator DisplayEndPopup(bool win, float delay) {
		yield return new WaitForSeconds(delay);
		
		// Background destroy
		_backgroundController.StopBackground();

		// Runs after the win bonus step, so the HUD score shown already includes any beyond-goal
		// bonus.
		_endGamePopupController.DisplayWithDatas(win, _levelData.level, _hudController.GetBubz, _hudController.GetZeep, _hudController.NumStars, _hudController.Score);

		Debug.Log(">> JS_DisplayEndPopup() >> win:" + win.ToString().ToLower() + ", gameBubz:" + _hudController.GetBubz + ", gameZeep:" + _hudController.GetZeep + ", stars:" + _hudController.NumStars + ", score:" + _hudController.Score);
	}

	public override void DestroyGame() {
		// Unduck the music
		BF_SoundController.Instance.FadeMusic(BF_Constants.MUSIC_VOLUME_DEFAULT, 0.02f);
	}

	public override void RestartGame(int level, int[] starsZeep, int gameBubz, int[] starsBubz, int bestScore) {
		StartGame(level, starsZeep, gameBubz, starsBubz, bestScore);
	}

	/// <summary>
	/// Flies to a fixed HUD point in 1.5 s and only plays the bubz sound on arrival. Unlike
	/// LaunchBubzParticle, it adds no bubz to the HUD.
	/// </summary>
	public override void LaunchBubzParticleHUD(Vector3 fromPosition, int value) {
		GameObject go = Instantiate(_particlePrefab);
		go.transform.SetParent(_particleContainer.transform);
		go.transform.localScale = new Vector3(50f, 50f, 1f);
		
		go.GetComponent<TrailRenderer>().sortingOrder = 25;
		
		go.GetComponent<PZ_ParticleController>().Launch(fromPosition, new Vector3(-400f, 840f, 0f), false, 1.5f, value, EndBubzParticleHUD, null);
	}

	private void EndBubzParticleHUD(int value) {
		BF_SoundController.Instance.PlaySound(_soundBubz);
	}

	/// <summary>
	/// Same flight as the bubz HUD particle, with a larger scale and a different target point.
	/// </summary>
	public override void LaunchZeepParticleHUD(Vector3 fromPosition, int value) {
		GameObject go = Instantiate(_particleZeepPrefab);
		go.transform.SetParent(_particleContainer.transform);
		go.transform.localScale = new Vector3(60f, 60f, 1f);
		
		go.GetComponent<TrailRenderer>().sortingOrder = 25;
		
		go.GetComponent<PZ_ParticleController>().Launch(fromPosition, new Vector3(-340f, 780f, 0f), false, 1.5f, value, EndZeepParticleHUD, null);
	}

	private void EndZeepParticleHUD(int value) {
		BF_SoundController.Instance.PlaySound(_soundBubz);
	}
	
	/// <summary>
	/// The sprite is sorted above its own trail (29 over 28). Arrival runs an empty callback.
	/// </summary>
	public override void LaunchCJParticleHUD(Vector3 fromPosition, int value) {
		GameObject go = Instantiate(_particleCJPrefab);
		go.transform.SetParent(_particleContainer.transform);
		go.transform.localScale = new Vector3(80f, 80f, 1f);
		go.GetComponent<SpriteRenderer>().sortingOrder = 29;
		go.GetComponent<TrailRenderer>().sortingOrder = 28;
		go.GetComponent<PZ_ParticleController>().Launch(fromPosition, new Vector3(400f, 840f, 0f), false, 1.5f, value, EndCJParticleHUD, null);
	}
	
	private void EndCJParticleHUD(int value) {
		
	}
	#endregion



	#region private methods

	#region items
	private void ItemsInitialization() {
		StartCoroutine(ItemLaunch(1));
	}

	/// <summary>
	/// Counts only live items that are neither BonusTime nor BATS. For example, 5 items with 1 dead
	/// and 1 BonusTime gives 3.
	/// </summary>
	private int NumItemsOnScreen() {
		int num = _items.Count;
		foreach(BF_ItemController item in _items) {
			if(item.IsDead || item.Type == BF_ItemType.BonusTime || item.Type == BF_ItemType.BATS) {
				num--;
			}
		}
		
		return num;
	}

	/// <summary>
	/// Only Bat items score, but every item type leads to NextItem.
	/// </summary>
	public void ExploseItem(BF_ItemController item) {
		if(item.Type == BF_ItemType.Bat) {
		
			// The time bonus is the time left before the delay, in hundredths, times 10. With a 2
			// s delay and a timer of 1.234, 76.6 truncates to 76, giving 760. Past the delay it is
			// negative and clamped to 0 below.
			int itemScoreTime = (int)((BF_Constants.ITEM_COEF_SCORE_DELAY - _timerItemScore) * 100f) * 10;

			// For example, a base of 100 with a 760 bonus and a combo of 2 scores 1720.
			int score = (BF_Constants.ITEM_BAT_SCORE + (itemScoreTime < 0 ? 0 : itemScoreTime)) * _hudController.Combo;

			// Combo animation
			if(_hudController.Combo > 1) {
				_comboAnimController.DisplayCombo(_hudController.Combo);
			}

			// Display score effect
			Color32 effectColor = new Color32(0x68, 0x44, 0xc4, 0xFF);
			// A combo above 1 switches the popup score to a larger size and a different colour.
			float effectSize = 100f;
			if(_hudController.Combo > 1) {
				effectColor = new Color32(0xEB, 0x00, 0x55, 0xFF);
				effectSize = 150f;
			}
			BF_ScoreEffectController effect = Instantiate(_scoreEffectPrefab).GetComponent<BF_ScoreEffectController>();
			effect.gameObject.transform.SetParent(_particleContainer.transform);
			effect.InitializeWithData(item.transform.localPosition, score, effectColor, 2, 1.5f, effectSize, true);

			// Add score to hud
			_hudController.AddScore(score);

			_hudController.AddGoal(1);

			// Resetting the timer opens the time window for the next bat and keeps the chain
			// alive.
			_timerItemScore = 0;

			_chain++;

			_chainAnimController.DisplayChain(_chain);
		}
			
		// Next item
		NextItem(item.Type);
	}
	
	/// <summary>
	/// When a BATS item is cleared while bubz remain, a bubz spawns after 0.5 s instead of bats.
	/// Otherwise bats are scheduled 0.3 s apart, starting at 0.5 s.
	/// </summary>
	private void NextItem(BF_ItemType itemType) {
		if(itemType == BF_ItemType.BATS) {
			if(_gameBubz > 0) {
				StartCoroutine(BubzLaunch(0.5f));
				return;
			}
		}
		
		int nums = 1;
		if(NumItemsOnScreen() == 0) {
			// The integer Range excludes its maximum, so an empty screen gets 1 to 3 bats and
			// otherwise 0 or 1.
			nums = UnityEngine.Random.Range(1, 4);
		} else {
			nums = UnityEngine.Random.Range(0, 2);
		}
		
		for(int i=0; i<nums; i++) {
			StartCoroutine(ItemLaunch(0.5f + i * 0.3f));
		}
	}
	
	IEnumerator ItemLaunch(float delay) {
		yield return new WaitForSeconds(delay);
		
		// The cap is checked when the delay ends, not when the launch is scheduled, so stacked
		// launches stop at ITEM_MAX_ON_SCREEN.
		if(NumItemsOnScreen() < BF_Constants.ITEM_MAX_ON_SCREEN) {
		
			// Instantiate bat item
			BF_ItemController item = Instantiate(_itemPrefab).GetComponent<BF_ItemController>();
			item.transform.SetParent(_itemContainer.transform);
			item.transform.localPosition = GetItemPosition();
			item.Initialize(BF_ItemType.Bat);
			
			_items.Add(item);
		}
	}

	/// <summary>
	/// Picks a random column, then narrows the row range using obstacles whose Id equals the column
	/// index plus one. It retries until it finds a cell not held by a live item.
	/// </summary>
	private Vector3 GetItemPosition() {
		Vector3 position;
		while(true) {
			int colsPos = UnityEngine.Random.Range(0, BF_Constants.COLS_POSITION.Length);
			int rowsMin = 0;
			int rowsMax = BF_Constants.ROWS_POSITION.Length;
			foreach(BF_ObstacleController obstacle in _obstacles) {
				if(obstacle.Id == colsPos + 1) {
					if(obstacle.Position == BF_ObstaclePosition.Bottom) {
						rowsMin = obstacle.Level;
					} else if(obstacle.Position == BF_ObstaclePosition.Top) {
						rowsMax = BF_Constants.ROWS_POSITION.Length - (obstacle.Level);
					}
				}
			}
			
			// Obstacles fill the whole column, so another column is tried.
			if(rowsMin == rowsMax) {
				continue;
			}
			
			// With 8 rows, a bottom obstacle at level 2 and a top one at level 1, rows 2 to 6 are
			// possible; while the player is grounded, this becomes rows 3 to 6.
			if (_player.IsOnGround && rowsMin < 3) {	// Force an item to spawn up in the air so that the player can see it
				rowsMin = 3;
			}
			
			position = new Vector3(BF_Constants.COLS_POSITION[colsPos], BF_Constants.ROWS_POSITION[UnityEngine.Random.Range(rowsMin, rowsMax)], 0);
			if(!HasItemAtPosition(position)) {
				break;
			}
		}
		
		return position;
	}
	
	private bool HasItemAtPosition(Vector3 position) {
		foreach(BF_ItemController item in _items) {
			// Exact Vector3 equality holds because every position comes from the same column and
			// row tables.
			if(!item.IsDead && item.transform.localPosition == position) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Entries whose object has been destroyed (they compare equal to null in Unity) are removed
	/// without advancing the index. Live items get the current timer.
	/// </summary>
	private void ItemsUpdate() {
		if(_items != null && _items.Count > 0) {
			BF_ItemController item;
			int i = 0;
			while(i < _items.Count) {
				item = _items[i];
				if(item == null) {
					_items.Remove(item);
				} else {
					item.UpdateProgress(_timerItemScore);
					i++;
				}
			}
		}
	}
	
	#endregion
	
	#region bubz
	private void BubzInitialization() {
		StartCoroutine(BubzLaunch(1f));
	}
	
	IEnumerator BubzLaunch(float delay) {
		yield return new WaitForSeconds(delay);
		
		// The count is tested and then decremented, so at zero it goes negative and no item
		// spawns.
		if(_gameBubz-- > 0) {
		
			// Instantiate bubz item
			BF_ItemController item = Instantiate(_itemPrefab).GetComponent<BF_ItemController>();
			item.transform.SetParent(_itemContainer.transform);
			item.transform.localPosition = GetItemPosition();
			item.Initialize(BF_ItemType.Bubz);

			_items.Add(item);
		}
	}
	#endregion
	
	#region obstacles
	/// <summary>
	/// The level string holds comma-separated entries of the form "id|t-or-b|level"; empty entries,
	/// such as from a trailing comma, are skipped.
	/// </summary>
	private void ObstaclesInitialization(string obstacles) {
		foreach(string obstacle in obstacles.Split(',')) {
			if(obstacle != "") {
				DisplayObstacle(obstacle);
			}
		}
	}

	/// <summary>
	/// An entry sets the level of the obstacle that matches both its side and its id. A top
	/// obstacle's level later lowers the row maximum in GetItemPosition, and a bottom obstacle's
	/// level raises the row minimum.
	/// </summary>
	private void DisplayObstacle(string infos) { 
		string[] tabInfos = infos.Split('|');
		foreach(BF_ObstacleController obstacle in _obstacles) {
			if(tabInfos[1] == "t" && obstacle.Position == BF_ObstaclePosition.Top ||
				tabInfos[1] == "b" && obstacle.Position == BF_ObstaclePosition.Bottom) {
		
				if(int.Parse(tabInfos[0]) == obstacle.Id) {
					obstacle.Level = int.Parse(tabInfos[2]);
				}
			}
		}
	}
	#endregion
	
	#region bonus
	private void BonusInitialization() {
		// Spreads the bonuses evenly over the round with random jitter. A duration of 60 with 2
		// bonuses gives a spacing of 20, so they come near 20 s and 40 s, each shifted by up to
		// bonusTimeDelta.
		float timeDelta = _levelData.duration / (_levelData.bonusTimeNumber + 1);
		for(int i=1; i<=_levelData.bonusTimeNumber; i++) {
			StartCoroutine(LaunchBonus(i*timeDelta + UnityEngine.Random.Range(-_levelData.bonusTimeDelta, _levelData.bonusTimeDelta)));
		}
	}
	
	/// <summary>
	/// Bonus items skip the on-screen cap and do not count toward it.
	/// </summary>
	IEnumerator LaunchBonus(float delay) {
		yield return new WaitForSeconds(delay);
	
		// Instantiate bonus item
		BF_ItemController item = Instantiate(_itemPrefab).GetComponent<BF_ItemController>();
		item.transform.SetParent(_itemContainer.transform);
		item.transform.localPosition = GetItemPosition();
		item.Initialize(BF_ItemType.BonusTime);
		
		_items.Add(item);
	}
	#endregion
	
	#region particles
	/// <summary>
	/// An in-game bubz particle at a small scale, given the screen size, that flies to the HUD. On
	/// arrival it adds its value to the HUD bubz count and plays the sound.
	/// </summary>
	public void LaunchBubzParticle(Vector3 fromPosition, int value) {
		GameObject go = Instantiate(_particlePrefab);
		go.transform.SetParent(_particleContainer.transform);
		go.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
		
		go.GetComponent<TrailRenderer>().sortingOrder = 10;
		
		PZ_ParticleController particle = go.GetComponent<PZ_ParticleController>();
		particle.ScreenWidth = Screen.width;
		particle.ScreenHeight = Screen.height;
		particle.Launch(fromPosition, new Vector3(-375f, 630f, 0f), false, 1.5f, value, EndBubzParticle, Resources.Load<Sprite>("Games/QuavebexGames/ui/ui-bubz"));
		
	}
	
	private void EndBubzParticle(int value) {
		_hudController.AddBubz(value, true);
		BF_SoundController.Instance.PlaySound(_soundBubz);
	}
	#endregion			
	
	#region feedback score
	/// <summary>
	/// Sets the chain anchors from the level's membership in the position lists. The vertical and
	/// horizontal checks are independent, so one level can shift on both axes. Zero offsets make
	/// the rect match its anchors exactly.
	/// </summary>
	private void FeedbackScoreInitialization() {
		// *** CHAIN ***
		
		// Default chain position values
		float chainMinX = 0f;
		float chainMaxX = 1.0f;
		float chainMinY = -0.0519197f;
		float chainMaxY = 0.9480803f;
		
		// Top position
		if(BF_Constants.LEVEL_TOP.Contains(_levelData.level)) {
			chainMinY = 0.121687f;
			chainMaxY = 1.121687f;
		// Bottom position
		} else if(BF_Constants.LEVEL_BOTTOM.Contains(_levelData.level)) {
			chainMinY = -0.2266356f;
			chainMaxY = 0.7733644f;
		}
		// Right position
		if(BF_Constants.LEVEL_RIGHT.Contains(_levelData.level)) {
			chainMinX = 0.181337f;
			chainMaxX = 1.181337f;
		// Left position
		} else if(BF_Constants.LEVEL_LEFT.Contains(_levelData.level)) {
			chainMinX = -0.181337f;
			chainMaxX = 0.818663f;
		}
		
		// Init position with chainMin
		RectTransform chainRectTransform = _chainAnimController.GetComponent<RectTransform>();
		_chainAnimController.transform.localPosition = Vector3.zero;
		_chainAnimController.transform.localScale = Vector3.one;
		chainRectTransform.anchorMin = new Vector2(chainMinX, chainMinY);
		chainRectTransform.anchorMax = new Vector2(chainMaxX, chainMaxY);
		chainRectTransform.offsetMin = Vector2.zero;
		chainRectTransform.offsetMax = Vector2.zero;
		
		// *** COMBO ***
		
		// Top position
		chainMinY += 0.05403614f;
		chainMaxY += 0.05403614f;
		
		RectTransform comboRectTransform = _comboAnimController.GetComponent<RectTransform>();
		_comboAnimController.transform.localPosition = Vector3.zero;
		_comboAnimController.transform.localScale = Vector3.one;
		comboRectTransform.anchorMin = new Vector2(chainMinX, chainMinY);
		comboRectTransform.anchorMax = new Vector2(chainMaxX, chainMaxY);
		comboRectTransform.offsetMin = Vector2.zero;
		comboRectTransform.offsetMax = Vector2.zero;
	}
	#endregion
	#endregion
	
	
	#region overrided methods
	
	/// <summary>
	/// Both toggles are handled by the HUD, which returns the new state.
	/// </summary>
	public override int ChangeSoundState() {
		return _hudController.ChangeSoundState();
	}
	
	public override int ChangeMusicState() {
		return _hudController.ChangeMusicState();
	}
	#endregion
}
