using UnityEngine;

/// <summary>
/// What the host platform calls on a game: its ids, the level's start, restart and end, the
/// particles it flies to the HUD and the sound and music toggles.
/// </summary>
public abstract class PZ_GameController : MonoBehaviour
{
	public abstract int GetGameID();
	public abstract int GetAnalyticsCustomIndex();

	public abstract void StartGame(int level, int[] starsZeep, int gameBubz, int[] starsBubz, int bestScore);
	public abstract void DestroyGame();
	public abstract void RestartGame(int level, int[] starsZeep, int gameBubz, int[] starsBubz, int bestScore);

	public abstract void LaunchBubzParticleHUD(Vector3 fromPosition, int value);
	public abstract void LaunchZeepParticleHUD(Vector3 fromPosition, int value);
	public abstract void LaunchCJParticleHUD(Vector3 fromPosition, int value);

	// Each returns the new state (0 for off, 1 for on)
	public abstract int ChangeSoundState();
	public abstract int ChangeMusicState();
}
