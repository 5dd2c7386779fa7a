using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chain or combo feedback: shows its number and plays its animation.
/// </summary>
public class BF_ScoreAnimController : MonoBehaviour
{
	[Header("Value")]
	[SerializeField] private Text _value;

	// Components
	private Animator _animator;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
	}

	public void DisplayChain(int chain)
	{
		_value.text = chain.ToString();
		_animator.SetTrigger("Display");
	}

	public void DisplayCombo(int combo)
	{
		_value.text = "x" + combo.ToString();
		_animator.SetTrigger("Display");
	}
}
