using UnityEngine;

/// <summary>
/// The character. Once flown off it falls under gravity, jumps on each tap, lands on the ground
/// and crosses the grid of BF_Constants sideways, turning back at its edges. In flight it
/// catches the live items it touches.
/// </summary>
public class BF_PlayerController : MonoBehaviour
{
	[Header("Game controller")]
	[SerializeField] private BF_GameController _gameController;

	[Header("Movement")]
	[SerializeField] private float _horizontalSpeed = 400.0f;
	[SerializeField] private float _jumpSpeed = 800.0f;
	[SerializeField] private float _gravity = 2400.0f;
	[SerializeField] private float _outScreenSpeed = 0.8f;

	private bool _isFlying = false;
	private bool _isOnGround = true;
	private float _verticalSpeed;
	private float _direction = 1.0f;

	public bool IsOnGround { get { return _isOnGround; } }

	void Update()
	{
		if (!_isFlying)
			return;

		// The play area is the item grid: ground on the lowest row, ceiling on the highest, walls
		// on the outer columns.
		float ground = BF_Constants.ROWS_POSITION[0];
		float top = BF_Constants.ROWS_POSITION[BF_Constants.ROWS_POSITION.Length - 1];
		float left = BF_Constants.COLS_POSITION[0];
		float right = BF_Constants.COLS_POSITION[BF_Constants.COLS_POSITION.Length - 1];

		Vector3 position = transform.localPosition;
		_verticalSpeed -= _gravity * Time.deltaTime;
		position.x += _direction * _horizontalSpeed * Time.deltaTime;
		position.y += _verticalSpeed * Time.deltaTime;

		if (position.x >= right || position.x <= left)
		{
			position.x = position.x >= right ? right : left;
			_direction = -_direction;
		}
		if (position.y >= top)
		{
			position.y = top;
			_verticalSpeed = 0.0f;
		}
		if (position.y <= ground)
		{
			position.y = ground;
			_verticalSpeed = 0.0f;
			_isOnGround = true;
		}
		transform.localPosition = position;
	}

	public void Initialize()
	{
		// Stops a curve still running from the last end
		GetComponent<BF_PlayerAIController>().enabled = false;

		_isFlying = false;
		_isOnGround = true;
		_verticalSpeed = 0.0f;
		_direction = 1.0f;
		transform.localPosition = new Vector3(0.0f, BF_Constants.ROWS_POSITION[0], 0.0f);
	}

	public void FlyOff()
	{
		_isFlying = true;
		Jump();
	}

	public void Jump()
	{
		if (_isFlying)
		{
			_verticalSpeed = _jumpSpeed;
			_isOnGround = false;
		}
	}

	public void GoOutScreen()
	{
		_isFlying = false;

		BF_PlayerAIController ai = GetComponent<BF_PlayerAIController>();
		ai.enabled = true;
		ai.LaunchWithRandomControl(transform.localPosition, new Vector3(transform.localPosition.x, Screen.height, 0.0f), _outScreenSpeed, null);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		BF_ItemController item = other.GetComponent<BF_ItemController>();
		if (!_isFlying || item == null || item.IsDead)
			return;

		item.Collect(_gameController.Chain);

		if (item.Type == BF_ItemType.BonusTime)
			_gameController.Hud.AddDuration(BF_Constants.BONUS_TIME_ADD_DURATION);
		else if (item.Type == BF_ItemType.Bubz)
			_gameController.LaunchBubzParticle(item.transform.localPosition, 100);	// one bubz, in hundredths

		_gameController.ExploseItem(item);
	}
}
