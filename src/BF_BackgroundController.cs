/*
 * Fires the smoke animator's PlaySmoke trigger at random 15 to 25 second intervals from
 * StartBackground until StopBackground stops this component's coroutines.
 */
using UnityEngine;
using System.Collections;
using GAF.Core;

public class BF_BackgroundController : MonoBehaviour
{
    [Header("Smoke")]
    [SerializeField]
    private Animator _smokeAnimator;

    void Start()
    {

    }

    void Update()
    {

    }

    private IEnumerator LaunchSmoke(float delay)
    {
        yield return new WaitForSeconds(delay);

        _smokeAnimator.SetTrigger("PlaySmoke");

        // Rescheduling itself keeps the loop alive, so a second StartBackground call runs two
        // loops at once.
        StartCoroutine(LaunchSmoke(Random.Range(15f, 25f)));
    }

    public void StartBackground()
    {
        StartCoroutine(LaunchSmoke(Random.Range(15f, 25f)));
    }

    public void StopBackground()
    {
        StopAllCoroutines();
    }
}
