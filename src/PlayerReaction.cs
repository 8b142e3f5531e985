using UnityEngine;
using System.Collections;

/// <summary>
/// Asset-based reaction; Init must run before React, since the wait is built there.
/// </summary>
public abstract class PlayerReaction : ScriptableObject
{
    public float delay = 0;
	public AudioSource audiosource;
    protected WaitForSeconds wait;
    protected abstract void ImmediateReaction();// This does the actual reaction.


	// This sets up the reaction.
	public void Init()
	{
		// The wait is made once from delay, so later changes to delay take effect only after
		// another Init.
		wait = new WaitForSeconds(delay);
        if (!audiosource)
        {
			// Without an assigned source, the first AudioSource found in the scene is used.
			audiosource = GameObject.FindObjectOfType<AudioSource>();
        }
        SpecificInit();
    }

    protected virtual void SpecificInit()
    {
    }





	// This does the reaction after the delay.
	public void React(MonoBehaviour monoBehaviour)
	{
		monoBehaviour.StartCoroutine(ReactCoroutine());
	}

	IEnumerator ReactCoroutine()
	{
		yield return wait;
		ImmediateReaction();
	}
}
