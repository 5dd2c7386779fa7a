/*
 * Moves its object in local space along a quadratic Bézier from a start point through a control
 * point to a target. Each frame it advances a parameter by speed times deltaTime and invokes the
 * end callback once when the parameter reaches 1. Both Launch methods funnel into Initialize,
 * which resets the parameter and places the object at the start.
 */
using UnityEngine;
using UnityEngine.UI;

public class BF_PlayerAIController : MonoBehaviour
{
	public delegate void BF_PlayerAIControllerCallbackEnd();
    private BF_PlayerAIControllerCallbackEnd _callbackEnd;

    private Vector3 _fromPosition;
    private Vector3 _toPosition;
    private Vector3 _controlPosition;
    private float _speed;

	private float _time = 0.0f;
	private bool _isFinished = false;

	private void OnEnable()
	{
		// Marks the curve finished so an object that is re-enabled stays still until it is
		// launched again.
		_time = 1.0f; // happy disable
		_isFinished = true;
	}

	void Update()
    {
		if (!_isFinished)
		{
			// The speed is in curve lengths per second, so a speed of 2 finishes in about half a
			// second.
			_time += _speed * Time.deltaTime;

			if (_time > 1)
			{
				_time = 1.0f;
				_isFinished = true;

				// The callback runs before this frame's final position is applied.
				if (_callbackEnd != null)
					_callbackEnd();
			}

			float x = Barycentre(_fromPosition.x, _controlPosition.x, _toPosition.x, _time);
			float y = Barycentre(_fromPosition.y, _controlPosition.y, _toPosition.y, _time);
			// Depth is always taken from the target.
			gameObject.transform.localPosition = new Vector3(x, y, _toPosition.z);
		}
	}

	private void Initialize(Vector3 fromPosition, Vector3 toPosition, Vector3 controlPosition, float speed, BF_PlayerAIControllerCallbackEnd callbackEnd, Sprite sprite = null)
    {
        if (sprite != null)
			GetComponent<SpriteRenderer>().sprite = sprite;

        _time = 0.0f;
        _isFinished = false;

        _speed = speed;
		_callbackEnd = callbackEnd;

		_fromPosition = fromPosition;
		_toPosition = toPosition;
		_controlPosition = controlPosition;

		gameObject.transform.localPosition = fromPosition;
    }

	public void LaunchWithRandomControl(Vector3 fromPosition, Vector3 toPosition, float speed, BF_PlayerAIControllerCallbackEnd callbackEnd, Sprite sprite = null)
	{
		// Picks a random control point inside a screen-sized rectangle centred on the origin.
		Vector3 controlPosition = new Vector3(Random.Range(0, Screen.width) - (Screen.width * 0.5f), Random.Range(0, Screen.height) - (Screen.height * 0.5f), 0.0f);
		Initialize(fromPosition, toPosition, controlPosition, speed, callbackEnd, sprite);
	}

	public void LaunchWithFixedControl(Vector3 fromPosition, Vector3 toPosition, Vector3 controlPosition, float speed, BF_PlayerAIControllerCallbackEnd callbackEnd, Sprite sprite = null)
	{
		Initialize(fromPosition, toPosition, controlPosition, speed, callbackEnd, sprite);
	}

	private float Barycentre(float a, float b, float c, float d)
	{
		// Quadratic Bernstein blend of a, b and c. At d = 0.5 it gives 0.25a + 0.5b + 0.25c.
		return (1.0f - d) * (1.0f - d) * a + 2.0f * (1.0f - d) * d * b + d * d * c;
	}
}
