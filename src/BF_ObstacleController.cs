/*
 * Tracks an obstacle's level, capped at 5. Setting a positive level fires ObstacleOut with that
 * number, while 0 or below is stored with no trigger. Reset fires the matching ObstacleIn and
 * returns the level to 0.
 */
using UnityEngine;

public class BF_ObstacleController : MonoBehaviour
{
	[Header("Datas")]
	[SerializeField] private BF_ObstaclePosition _position;
	[SerializeField] private int _id;

    [Header("Animator")]
    [SerializeField] private Animator _animator;

	private int _level = 0;

	public BF_ObstaclePosition Position { get { return _position; } }
	public int Id { get { return _id; } }
	public int Level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value > 5 ? 5 : value;
			if (_level > 0)
				_animator.SetTrigger("ObstacleOut" + _level.ToString());
		}
	}

	public void Reset()
	{
		if (_level > 0)
		{
			_animator.SetTrigger("ObstacleIn" + _level.ToString());
			_level = 0;
		}
	}
}
