/*
 * Runs one collectible item: Initialize loads a GAF animation prefab named after the item type and
 * registers frame triggers that move it from pop to idle and handle the end of collection. Bonus
 * time items expire after a set display time and play their disappear sequence. Collected bats
 * switch to a fly sequence and drift in random directions until they leave the bounds, then
 * destroy themselves. Bonus time and bubz items destroy themselves when the collect trigger fires.
 * _isDead makes Collect and DieWithoutAnim act only once.
 */
using UnityEngine;
using UnityEngine.UI;

using GAF.Core;
using GAFInternal.Core;

public class BF_ItemController : MonoBehaviour
{
    [Header("Sounds")]
    [SerializeField] private AudioClip _soundAppear;
    [SerializeField] private AudioClip _soundBatCollect;
    [SerializeField] private AudioClip _soundBubzCollect;
    [SerializeField] private AudioClip _soundBonusTimeCollect;
    [SerializeField] private AudioClip _soundBonusTimeDisappear;

	[Header("Progress")]
	[SerializeField] private Image _progressImage;

    private GAFMovieClip _clip;

    private BF_ItemType _type;

    private bool _isDead = false;

    public BF_ItemType Type { get { return _type; } }

    private float _duration;
    private float _currentDuration;

	public bool IsDead { get { return _isDead; } }

	private bool _isMoving = false;

	private int _numChange;
	private float _timeChange;

	private float _randomX;
	private float _randomY;

	void Update()
	{
		if (_type == BF_ItemType.BonusTime)
		{
			if (!_isDead)
			{
				_currentDuration += Time.deltaTime;
				if (_currentDuration >= _duration)
				{
					_isDead = true;
					_clip.setSequence("disapear", true);

					BF_SoundController.Instance.PlaySound(_soundBonusTimeDisappear);
				}
			}
		}
		else if (_type == BF_ItemType.Bat)
		{
			if (_isMoving)
			{
				if (Time.time >= _timeChange)
				{
					// A new direction is picked at most three times, on changes 0, 1 and 2, after
					// which the bat keeps its last heading.
					if (_numChange++ < 3)
					{
						// Each axis gets a random sign and a magnitude between 0.1 and 1, so the
						// bat never stalls on an axis.
						_randomX = ((Random.Range(0, 2) == 0) ? Random.Range(-1.0f, -0.1f) : Random.Range(0.1f, 1.0f));
						_randomY = ((Random.Range(0, 2) == 0) ? Random.Range(-1.0f, -0.1f) : Random.Range(0.1f, 1.0f));

						_timeChange = Time.time + Random.Range(1.0f, 3.0f);
					}
				}

				transform.Translate(new Vector3(_randomX, _randomY, 0.0f) * Time.deltaTime * 500.0f);

				// Destroys the bat once its world position leaves plus or minus 750 in x or plus
				// or minus 1050 in y.
				if (transform.position.x >= 750 || transform.position.x <= -750 || transform.position.y >= 1050 || transform.position.y <= -1050)
				{
					Destroy(this.gameObject);
				}
			}
		}
	}

	public void Initialize(BF_ItemType type)
	{
		_type = type;
		_isMoving = false;
		_isDead = false;

        // The prefab path ends with the enum name, so each BF_ItemType needs a matching AnimItem
        // prefab.
        GameObject itemObject = Instantiate(Resources.Load<GameObject>("Games/BatBatFurax/prefab/AnimItem" + type.ToString()));
        itemObject.transform.SetParent(transform);
		itemObject.transform.localPosition = Vector3.zero;

		_clip = itemObject.GetComponent<GAFMovieClip>();
        Debug.Log(">>> " + _clip?.ToString());

        // Only bats show the progress ring, and it starts full.
        _progressImage.enabled = (_type == BF_ItemType.Bat);
		_progressImage.fillAmount = 1.0f;

		switch (_type)
		{
		case BF_ItemType.Bat:
			_numChange = 0;
			_timeChange = 0;

			// Each trigger calls its callback when the clip reaches the given frame.
			_clip.addTrigger(EndAnimationSequence, 20);
			_clip.addTrigger(EndAnimationCollect, 66);
			_clip.addTrigger(EndAnimationFly, 81);
			break;

		case BF_ItemType.BonusTime:
			_duration = BF_Constants.BONUS_TIME_DISPLAY_DURATION;
			_currentDuration = 0.0f;

			_clip.addTrigger(EndAnimationSequence, 20);
			_clip.addTrigger(EndAnimationCollect, 58);
			_clip.addTrigger(EndAnimationCollect, 88);
			break;

		case BF_ItemType.Bubz:
			_clip.addTrigger(EndAnimationSequence, 12);
			_clip.addTrigger(EndAnimationCollect, 58);
			break;
		}

		BF_SoundController.Instance.PlaySound(_soundAppear);
		_clip.setSequence("pop", true);
	}

	public void Collect(int chain)
	{
		if (!_isDead)
		{
			_isDead = true;
			_clip.setSequence("collect", true);

			switch (_type)
			{
			case BF_ItemType.Bat:
				_progressImage.enabled = false;

				// Pitch is 0.7 plus 0.1 per chain step, capped at plus 2. A chain of 5 gives 1.2,
				// and a chain of 20 or more gives 2.7.
				float pitchOffset = 0.1f * chain;
				if (pitchOffset > 2)
					pitchOffset = 2.0f;
				BF_SoundController.Instance.PlaySoundWithPitch(_soundBatCollect, 0.7f + pitchOffset);
				break;

			case BF_ItemType.BonusTime:
				BF_SoundController.Instance.PlaySound(_soundBonusTimeCollect);
				break;

			case BF_ItemType.Bubz:
				BF_SoundController.Instance.PlaySound(_soundBubzCollect);
				break;
			}
		}
	}

	public void DieWithoutAnim()
	{
		if (!_isDead)
		{
			_isDead = true;
			Destroy(this.gameObject);
		}
	}

	public void UpdateProgress(float value)
	{
		// The ring empties as value grows, and at ITEM_COEF_SCORE_DELAY or above it is empty.
		float newFill = value / BF_Constants.ITEM_COEF_SCORE_DELAY;
		if (newFill > 1)
			newFill = 1.0f;

		_progressImage.fillAmount = 1.0f - newFill;
	}

    private void EndAnimationSequence(GAFBaseClip clip)
    {
        _clip.setSequence("idle", true);
    }

    private void EndAnimationCollect(GAFBaseClip clip)
	{
		switch (_type)
		{
		case BF_ItemType.Bat:
			// Before flying, the bat's clip is moved to sprite layer 22 and reloaded so the new
			// setting takes effect.
			_clip.settings.spriteLayerValue = 22;
			_clip.reload();

			_clip.setSequence("fly", true);
			_isMoving = true;
			break;

		case BF_ItemType.BonusTime:
			Destroy(this.gameObject);
			break;

		case BF_ItemType.Bubz:
			Destroy(this.gameObject);
			break;
		}
	}

	private void EndAnimationFly(GAFBaseClip clip)
    {
    }
}
