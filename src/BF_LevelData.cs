/// <summary>
/// One entry of BF_Constants.LEVELS: duration in seconds, goal in catches, obstacles as
/// comma-separated "id|t|level" or "id|b|level" entries, the bonus-time items spread over the
/// duration with their jitter, and the ascending star thresholds.
/// </summary>
public class BF_LevelData
{
	public int level;
	public int duration;
	public int goal;
	public string obstacles;
	public int bonusTimeNumber;
	public float bonusTimeDelta;
	public int[] starsScores;
}
