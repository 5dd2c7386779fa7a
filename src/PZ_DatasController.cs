using UnityEngine;

/// <summary>
/// Stored values of a game, kept in PlayerPrefs under the game's prefix and the key together.
/// </summary>
public static class PZ_DatasController
{
	public static int RetrieveIntValue(string prefix, string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(prefix + key, defaultValue);
	}

	public static void SaveIntValue(string prefix, string key, int value)
	{
		PlayerPrefs.SetInt(prefix + key, value);
	}
}
