/*
 * Drives the in-game HUD. A caller seeds it through InitializeWithData, which leaves the timer
 * stopped until IsRunning is set true. Each frame, Update eases the shown score and goal toward
 * their targets, counts the timer down and calls the game controller's EndGame once time runs out.
 * Score changes flow through UpdateScoreText into UpdateJauge, which fills the gauge and lights or
 * clears stars, adding or removing the bubz and zeep reward for each star crossed. Sound and music
 * toggles are saved under the game prefix and shown by swapping button sprites loaded from
 * Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BF_HudController : MonoBehaviour
{
	[Header("Game informations")]
	[SerializeField] private string _gamePathPrefix;

	[Header("Game controller")]
	[SerializeField] private BF_GameController _gameController;

	[Header("Level")]
	[SerializeField] private Text _levelValue;

	[Header("Duration")]
	[SerializeField] private Text _durationValue;
	[SerializeField] private Image _durationImage;

	[Header("Bubz")]
	[SerializeField] private Text _bubzValue;
	[SerializeField] private GameObject _bubzLostParticle;

	[Header("Score")]
	[SerializeField] private Text _scoreValue;

	[Header("Best Score")]
	[SerializeField] private Text _bestScoreValue;

	[Header("Goal")]
	[SerializeField] private Text _goalLabel;
	[SerializeField] private Text _goalValue;

	[Header("Buttons")]
	[SerializeField] private Button _buttonSound;
	[SerializeField] private Button _buttonMusic;

	[Header("Sounds")]
	[SerializeField] private AudioClip _soundButtonClicked;
	[SerializeField] private AudioClip _soundProgressDecrease;
	[SerializeField] private AudioClip _soundStarAdd;
	[SerializeField] private AudioClip _soundStarRemove;
	[SerializeField] private AudioClip _soundGoal;
	[SerializeField] private AudioClip _soundTimerAlarm;

	[Header("Jauge")]
	[SerializeField] private Image _jauge;
	[SerializeField] private GameObject[] _stars;
	
	[Header("Particles")]
	[SerializeField] private GameObject _particleContainer;
	[SerializeField] private GameObject _particlePrefab;

	/// <summary>
	/// Per-star thresholds set by InitializeStars and indexed in step with _stars, so each needs at
	/// least _stars.Length entries. The last score entry is the full-gauge value. Bubz and zeep
	/// entries are cumulative, so star i awards its entry minus the entry of star i-1.
	/// </summary>
	private int[] _starsScores;
	private int[] _starsBubz;
	private int[] _starsZeep;

	private const float ALARM_DURATION = 4.0f;

	// Components
	private Animator _animator;

	// Informations
	private float _scoreAnimDuration;
	/// <summary>
	/// Score animation state: _scoreLastDisplayed is where the current ease started, and
	/// _scoreFinal is only written when the timer hits zero.
	/// </summary>
	private float _scoreAnimTimer;
	private int _scoreDisplayed = 0;
	private int _scoreLastDisplayed = 0;
	private int _scoreCurrent = 0;
	private int _scoreFinal = 0;

	private float _goalAnimTimer;
	private int _goalDisplayed = 0;
	private int _goalLastDisplayed = 0;
	private int _goal = 0;
	private int _goalTotal = 0;
	private bool _goalAnimation;

	private float _duration = 0.0f;
	private float _totalDuration = 0.0f;

	private bool _isAlarm = false;
	private bool _isRunning = false;

	private int _combo = 0;
	private int _bubz = 0;
	private int _zeep = 0;

	public int Score { get { return _scoreCurrent; } }
	public int ScoreFinal { get { return _scoreFinal; } }
	public int Goal { get { return _goal; } }
	public bool IsRunning { get { return _isRunning; } set { _isRunning = value; } }
	public int Combo { get { return _combo; } set { _combo = value; } }
	public int GetBubz { get { return _bubz; } }
	public int GetZeep { get { return _zeep; } }

	/// <summary>
	/// Counts stars whose second Image from GetComponentsInChildren is enabled. That list includes
	/// the star object's own Image, if it has one.
	/// </summary>
	public int NumStars
	{
		get
		{
			int num = 0;
			for (int i = 0; i < _stars.Length; i++)
			{
				if (_stars[i].GetComponentsInChildren<Image>()[1].enabled == true)
					num++;
			}

			return num;
		}
	}

	private void Awake()
	{
		_animator = GetComponent<Animator>();

		// Applies the saved mute states before any InitializeWithData call.
		UpdateSound();
	}

	private void Start()
	{

	}

	private void Update()
	{
		if (_scoreDisplayed != _scoreCurrent)
		{
			_scoreAnimTimer += Time.deltaTime;
			float ratio = _scoreAnimTimer / _scoreAnimDuration;
			// Mathf.Lerp clamps the ratio to 1, so once the timer passes the duration the
			// displayed score equals the target and this branch stops running. For example, easing
			// from 100 to 300 with a duration of 0.5 and a timer of 0.25 gives a ratio of 0.5 and
			// shows 200.
			_scoreDisplayed = Mathf.RoundToInt(Mathf.Lerp(_scoreLastDisplayed, _scoreCurrent, ratio));
			// After RemoveStars the target is 0, so increase is false. The text then stays put
			// while the gauge drains and stars are cleared.
			UpdateScoreText(_scoreCurrent > 0);
		}

		if (_goalDisplayed != _goal)
		{
			_goalAnimTimer += Time.deltaTime;
			float ratio = _goalAnimTimer / BF_Constants.GOAL_ANIM_DURATION;
			_goalDisplayed = Mathf.RoundToInt(Mathf.Lerp(_goalLastDisplayed, _goal, ratio));
			UpdateGoalText();

			// _goalAnimation is only reset in InitializeWithData, so the goal-reached trigger and
			// sound fire at most once per initialization.
			if (_goalDisplayed >= _goalTotal && _goalAnimation == true)
			{
				_goalAnimation = false;
				_animator.SetTrigger("UpdatePanelGoal");

				BF_SoundController.Instance.PlaySound(_soundGoal, 1.0f);
			}
		}

		if (_isRunning)
		{
			_duration -= Time.deltaTime;
			// The alarm starts at 4 seconds left and is cancelled if AddDuration pushes the time
			// back above that.
			if (_duration <= ALARM_DURATION && _isAlarm == false)
			{
				_isAlarm = true;
				_animator.SetTrigger("AlertPanelDuration");

				BF_SoundController.Instance.PlaySoundLoop(_soundTimerAlarm);
			}
			else if (_isAlarm && _duration > ALARM_DURATION)
			{
				_isAlarm = false;

				// blink stop in animation controller behaviour
				BF_SoundController.Instance.StopSoundLoop();
			}
			// On expiry the time is clamped to 0 and EndGame receives whether the goal target was
			// met. The score reached becomes final, and clearing _isRunning stops both this block
			// and further alarm handling.
			if (_duration <= 0)
			{
				_duration = 0;

				// game end
				_gameController.EndGame(_goal >= _goalTotal);
				_scoreFinal = _scoreCurrent;
				_isRunning = false;

				BF_SoundController.Instance.StopSoundLoop();
			}
			UpdateDuration(_duration);
		}
	}

	public void CheckAlertPanelDuration()
	{
		// Fires the stop trigger when time is back above the alarm threshold or the timer is no
		// longer running.
		if (_duration > ALARM_DURATION || !_isRunning)
			_animator.SetTrigger("StopPanelDuration");
	}

	private void UpdateSound()
	{
		// A missing key defaults to 1, which means on.
		int soundState = PZ_DatasController.RetrieveIntValue (_gamePathPrefix, "keySoundState", 1);
		UpdateButton(_buttonSound, (soundState == 0 ? "off" : "on"));
		BF_SoundController.Instance.SetSoundMute(soundState == 0);

		int musicState = PZ_DatasController.RetrieveIntValue (_gamePathPrefix, "keyMusicState", 1);
		UpdateButton (_buttonMusic, (musicState == 0 ? "off" : "on"));
		BF_SoundController.Instance.SetMusicMute(musicState == 0);
	}

	/// <summary>
	/// Stars must be set up before the score text, because UpdateJauge reads _starsScores.
	/// _totalDuration must be set before UpdateDuration, because the fill divides by it.
	/// </summary>
	public void InitializeWithData(int currentLevel, int currentDuration, int currentBubz, int[] starsBubz, int[] starsZeep, int currentGoal, int goal, int currentScore, int currentBestScore, int[] starsScores)
	{
		_bubz = 0;
		_zeep = 0;
		_combo = 1;

		InitializeStars(starsScores, starsBubz, starsZeep);

		// Setting all three values equal keeps Update from animating. Stars already reached by
		// currentScore are lit here, and their bubz rewards are then overwritten by UpdateBubz
		// below, while their zeep rewards stay added.
		_scoreDisplayed = _scoreLastDisplayed = _scoreCurrent = currentScore;
		UpdateScoreText(true);

		_goalLabel.text = Quavebex.Localization.GetText("games.ui.goal").ToUpper();
		_goalAnimation = true;

		_goalDisplayed = _goalLastDisplayed = _goal = currentGoal;
		_goalTotal = goal;
		UpdateGoalText();

		_duration = currentDuration;
		_totalDuration = _duration;
		_isRunning = false;
		_isAlarm = false;

		UpdateDuration(currentDuration);
		UpdateLevel(currentLevel);
		UpdateBubz(currentBubz, false);
		UpdateBestScore(currentBestScore);

		UpdateSound();
	}

	private void UpdateDuration(float currentDuration)
	{        
		// Example: 75.4 seconds gives minutes 1 and seconds 15, shown as 1'15.
		int minutes = (int)(currentDuration / 60.0f);
		int seconds = (int)(currentDuration % 60.0f);
        
		_durationValue.text = minutes.ToString ("d1") + "'" + seconds.ToString ("d2");
		_durationImage.fillAmount = currentDuration / _totalDuration;
	}

	public void AddDuration(float addDuration)
	{
		_duration += addDuration;
	}

	public void UpdateBubz(int currentBubz, bool animate = true)
	{
		if (animate)
			_animator.SetTrigger("UpdatePanelBubz");

		_bubz = currentBubz;
		// Bubz are held in hundredths, so 250 is shown as 2.50.
		_bubzValue.text = (_bubz * 0.01f).ToString("f2");
	}

	public void AddBubz(int addBubz, bool animate = true)
	{
		if (animate)
			_animator.SetTrigger("UpdatePanelBubz");

		_bubz += addBubz;
		_bubzValue.text = (_bubz * 0.01f).ToString("f2");
	}

	public void AddZeep(int addZeep)
	{
		_zeep += addZeep;
	}

	public void UpdateGoal(int currentGoal)
	{
		// Restarts the goal ease from the previous target rather than the displayed value, so a
		// change made mid-animation jumps the display to the old target first.
		_goalAnimTimer = 0.0f;
		_goalLastDisplayed = _goal;
		_goal = currentGoal;
	}

	public void AddGoal(int addGoal)
	{
		_goalAnimTimer = 0.0f;
		_goalLastDisplayed = _goal;
		_goal += addGoal;
	}

	public void AddScore(int add)
	{
		_scoreAnimDuration = BF_Constants.SCORE_ANIM_INCREASE_DURATION;
		_scoreAnimTimer = 0;
		_scoreLastDisplayed = _scoreCurrent;
		_scoreCurrent += add;

		// Every score add raises the combo, and InitializeWithData resets it to 1.
		_combo++;
	}

	private void UpdateBestScore(int currentBestScore)
	{
		_bestScoreValue.text = Quavebex.Localization.GetText("games.ui.bestScore").ToUpper() + " : " + currentBestScore.ToString ("n0");
	}

	private void UpdateLevel(int currentLevel)
	{
		_levelValue.text = Quavebex.Localization.GetText("games.ui.level").ToUpper() + " " +currentLevel.ToString("d2");
	}

	/// <summary>
	/// Drops the score target to 0 over the decrease duration. Update then drains the gauge and
	/// clears each passed star, subtracting its rewards.
	/// </summary>
	public void RemoveStars()
	{
		BF_SoundController.Instance.PlaySound(_soundProgressDecrease);

		_scoreAnimDuration = BF_Constants.SCORE_ANIM_DECREASE_DURATION;
		_scoreAnimTimer = 0;
		_scoreLastDisplayed = _scoreCurrent;
		_scoreCurrent = 0;

		_bubzLostParticle.GetComponent<ParticleSystem>().Play();
	}

	public void RemoveBeyondGoal()
	{
		// Eases the goal back down to the total when it has gone past it.
		if (_goal - _goalTotal > 0)
			UpdateGoal(_goalTotal);
	}

	private IEnumerator RemoveGoal(float delay, int newCurrentGoal)
	{
		yield return new WaitForSeconds(delay);
		UpdateGoal(newCurrentGoal);
	}

	/// <summary>
	/// Spawns a particle under the container, scaled in x and y only and drawn at sorting order 25.
	/// It then hands the screen size, a fixed target, a control point, a speed of 2.5 and the value
	/// to PZ_ParticleController.
	/// </summary>
	private void LaunchParticle(Vector3 fromPosition, int value, Sprite sprite, float scale)
	{
		GameObject particle = Instantiate(_particlePrefab);
		particle.transform.SetParent(_particleContainer.transform);
		particle.transform.localScale = new Vector3(scale, scale, 1.0f);
		particle.GetComponent<TrailRenderer>().sortingOrder = 25;

		PZ_ParticleController controller = particle.GetComponent<PZ_ParticleController>();
		controller.ScreenWidth = Screen.width;
		controller.ScreenHeight = Screen.height;
		controller.LaunchWithFixedControl(fromPosition, new Vector3(0.0f, 765.0f, 0.0f), new Vector3(0.0f, 600.0f, 0.0f), 2.5f, value, null, sprite);
	}

	private void InitializeStars(int[] starsScores, int[] starsBubz, int[] starsZeep)
	{
		_starsScores = starsScores;
		_starsBubz = starsBubz;
		_starsZeep = starsZeep;

		for (int i = 0; i < _stars.Length; i++)
		{
			RectTransform starRectTransform = _stars[i].GetComponent<RectTransform>();
			// Keeps each star's anchor width and recentres it on its threshold's fraction of the
			// last threshold. For example, thresholds 1000, 2500 and 5000 place the stars at 0.2,
			// 0.5 and 1.0.
			var offset = (starRectTransform.anchorMax.x - starRectTransform.anchorMin.x) / 2.0f;
			float anchorX = (float)_starsScores[i] / _starsScores[_starsScores.Length - 1];
			starRectTransform.anchorMin = new Vector2(anchorX - offset, 0.0f);
			starRectTransform.anchorMax = new Vector2(anchorX + offset, 1.0f);
			// Zeroes the vertical offsets so the star spans the full height of its anchors.
			starRectTransform.offsetMin = new Vector2(starRectTransform.offsetMin.x, 0);
			starRectTransform.offsetMax = new Vector2(starRectTransform.offsetMax.x, 0);

			_stars[i].GetComponentsInChildren<Image>()[1].enabled = false;
			_stars[i].GetComponent<Animator>().SetTrigger("Default");
		}
	}

	private void UpdateScoreText(bool increase)
	{
		if (increase)
			_scoreValue.text = _scoreDisplayed.ToString("n0");

		UpdateJauge(increase);
	}

	private void UpdateGoalText()
	{
		_goalValue.text = _goalDisplayed.ToString() + "/" + _goalTotal.ToString();
	}

	private void UpdateJauge(bool increase)
	{
		// Example: a displayed score of 2500 with a last threshold of 5000 fills the gauge to 0.5.
		_jauge.fillAmount = (float)_scoreDisplayed / _starsScores[_starsScores.Length - 1];

		for (int i = 0; i < _stars.Length; i++)
		{
			// Rising scores only light stars and falling scores only clear them. The enabled check
			// means a star's reward is added once per lighting and removed once per clearing.
			if (increase && _scoreDisplayed >= _starsScores[i])
			{
				Image image = _stars[i].GetComponentsInChildren<Image>()[1];
				if (image.enabled == false)
				{
					image.enabled = true;
					_stars[i].GetComponent<Animator>().SetTrigger("WinStar");

					BF_SoundController.Instance.PlaySound(_soundStarAdd, 1.0f);

					// With cumulative bubz of 10, 30 and 60, lighting star 1 adds 20.
					AddBubz(i > 0 ? _starsBubz[i] - _starsBubz[i - 1] : _starsBubz[i], true);
					AddZeep(i > 0 ? _starsZeep[i] - _starsZeep[i - 1] : _starsZeep[i]);
				}
			}
			else if (!increase && _scoreDisplayed < _starsScores[i])
			{
				Image image = _stars[i].GetComponentsInChildren<Image>()[1];
				if (image.enabled == true)
				{
					image.enabled = false;
					_stars[i].GetComponent<Animator>().SetTrigger("LoseStar");

					BF_SoundController.Instance.PlaySound(_soundStarRemove, 1.0f);

					AddBubz(-(i > 0 ? _starsBubz[i] - _starsBubz[i - 1] : _starsBubz[i]), true);
					AddZeep(-(i > 0 ? _starsZeep[i] - _starsZeep[i - 1] : _starsZeep[i]));
				}
			}
		}
	}

	public void SoundButtonClicked()
	{
		BF_SoundController.Instance.PlaySound(_soundButtonClicked, 1.0f);
		ChangeSoundState();
	}

	public void MusicButtonClicked()
	{
		BF_SoundController.Instance.PlaySound(_soundButtonClicked, 1.0f);
		ChangeMusicState();
	}

	private void UpdateButton(Button button, string state)
	{
		Image image = button.GetComponent<Image>();
		string path = "Games/QuavebexGames/ui/" + image.sprite.name;
		// Keeps the sprite name up to and including its last hyphen and appends the state, so a
		// sprite named sound-on becomes sound-off.
		path = path.Substring(0, path.LastIndexOf("-") + 1) + state;
		image.sprite = Resources.Load<Sprite> (path);
	}

	// Sets sound state
	// returns index for sound state (0 for off, 1 for on)
	public int ChangeSoundState()
	{
		// A stored 1 becomes 0, and any other value becomes 1.
		int soundState = PZ_DatasController.RetrieveIntValue (_gamePathPrefix, "keySoundState", 1) == 1 ? 0 : 1;
		PZ_DatasController.SaveIntValue (_gamePathPrefix, "keySoundState", soundState);
		UpdateButton(_buttonSound, (soundState == 0 ? "off" : "on"));
		BF_SoundController.Instance.SetSoundMute(soundState == 0);

		return soundState;
	}

	// Sets music state
	// returns index for music state (0 for off, 1 for on)
	public int ChangeMusicState()
	{
		int musicState = PZ_DatasController.RetrieveIntValue (_gamePathPrefix, "keyMusicState", 1) == 1 ? 0 : 1;
		PZ_DatasController.SaveIntValue (_gamePathPrefix, "keyMusicState", musicState);
		UpdateButton (_buttonMusic, (musicState == 0 ? "off" : "on"));
		BF_SoundController.Instance.SetMusicMute(musicState == 0);

		return musicState;
	}
}
