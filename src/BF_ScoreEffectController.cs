using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A score that appears where it was made, rises and is destroyed after its duration.
/// </summary>
public class BF_ScoreEffectController : MonoBehaviour
{
	private const float RISE_STEP = 100.0f;

	[Header("Score")]
	[SerializeField] private Text _scoreValue;

	private Vector3 _startPosition;
	private Color _color;
	private int _riseSteps;
	private float _duration;
	private bool _fadeOut;
	private float _timer;

	/// <summary>
	/// The score rises riseSteps times RISE_STEP over the duration; with fadeOut its text fades
	/// to clear meanwhile.
	/// </summary>
	public void InitializeWithData(Vector3 position, int score, Color32 color, int riseSteps, float duration, float size, bool fadeOut)
	{
		_startPosition = position;
		_color = color;
		_riseSteps = riseSteps;
		_duration = duration;
		_fadeOut = fadeOut;
		_timer = 0.0f;

		transform.localPosition = position;
		_scoreValue.text = score.ToString("n0");
		_scoreValue.color = _color;
		_scoreValue.fontSize = (int)size;
	}

	void Update()
	{
		_timer += Time.deltaTime;
		float ratio = Mathf.Lerp(0.0f, 1.0f, _timer / _duration);

		transform.localPosition = _startPosition + new Vector3(0.0f, _riseSteps * RISE_STEP * ratio, 0.0f);
		if (_fadeOut)
			_scoreValue.color = new Color(_color.r, _color.g, _color.b, _color.a * (1.0f - ratio));

		if (_timer >= _duration)
			Destroy(gameObject);
	}
}
