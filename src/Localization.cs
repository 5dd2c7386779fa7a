using System.Collections.Generic;

namespace Quavebex
{
	/// <summary>
	/// English texts of the keys the games ask for; an unknown key gives itself back.
	/// </summary>
	public static class Localization
	{
		private static readonly Dictionary<string, string> _texts = new Dictionary<string, string>()
		{
			{ "games.ui.level", "Level" },
			{ "games.ui.goal", "Goal" },
			{ "games.ui.bestScore", "Best score" },
			{ "games.popup.win", "Well done!" },
			{ "games.popup.lose", "Time's up!" }
		};

		public static string GetText(string key)
		{
			string text;
			return _texts.TryGetValue(key, out text) ? text : key;
		}
	}
}
