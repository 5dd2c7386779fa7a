using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup shown at the end of a level: win or lose, the level, its rewards, stars and score.
/// </summary>
public class PZ_EndGamePopupController : MonoBehaviour
{
	[Header("Texts")]
	[SerializeField] private Text _titleValue;
	[SerializeField] private Text _levelValue;
	[SerializeField] private Text _bubzValue;
	[SerializeField] private Text _zeepValue;
	[SerializeField] private Text _scoreValue;

	[Header("Stars")]
	[SerializeField] private Image[] _stars;

	public void DisplayWithDatas(bool win, int level, int bubz, int zeep, int stars, int score)
	{
		gameObject.SetActive(true);

		_titleValue.text = Quavebex.Localization.GetText(win ? "games.popup.win" : "games.popup.lose").ToUpper();
		_levelValue.text = Quavebex.Localization.GetText("games.ui.level").ToUpper() + " " + level.ToString("d2");
		// Bubz are held in hundredths, as on the HUD.
		_bubzValue.text = (bubz * 0.01f).ToString("f2");
		_zeepValue.text = zeep.ToString();
		_scoreValue.text = score.ToString("n0");

		for (int i = 0; i < _stars.Length; i++)
			_stars[i].enabled = i < stars;
	}
}
