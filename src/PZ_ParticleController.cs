using UnityEngine;

/// <summary>
/// A particle flown from a point to a HUD counter along the curve of BF_PlayerAIController. On
/// arrival it calls back once with its value, then its object is destroyed unless it is kept.
/// </summary>
public class PZ_ParticleController : BF_PlayerAIController
{
	public delegate void PZ_ParticleControllerCallbackEnd(int value);

	public int ScreenWidth { get; set; }
	public int ScreenHeight { get; set; }

	public void Launch(Vector3 fromPosition, Vector3 toPosition, bool keepAlive, float speed, int value, PZ_ParticleControllerCallbackEnd callbackEnd, Sprite sprite)
	{
		// The curve bends toward a random point of the screen, centred on zero.
		Vector3 controlPosition = new Vector3(Random.Range(0, ScreenWidth) - (ScreenWidth * 0.5f), Random.Range(0, ScreenHeight) - (ScreenHeight * 0.5f), 0.0f);
		Fly(fromPosition, toPosition, controlPosition, keepAlive, speed, value, callbackEnd, sprite);
	}

	public void LaunchWithFixedControl(Vector3 fromPosition, Vector3 toPosition, Vector3 controlPosition, float speed, int value, PZ_ParticleControllerCallbackEnd callbackEnd, Sprite sprite)
	{
		Fly(fromPosition, toPosition, controlPosition, false, speed, value, callbackEnd, sprite);
	}

	private void Fly(Vector3 fromPosition, Vector3 toPosition, Vector3 controlPosition, bool keepAlive, float speed, int value, PZ_ParticleControllerCallbackEnd callbackEnd, Sprite sprite)
	{
		LaunchWithFixedControl(fromPosition, toPosition, controlPosition, speed, () => {
			if (callbackEnd != null)
				callbackEnd(value);

			if (!keepAlive)
				Destroy(gameObject);
		}, sprite);
	}
}
