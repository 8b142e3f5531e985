using UnityEngine;

/// <summary>
/// Empty template. Every Unity message here has no body, so it does nothing.
/// </summary>
public class EffectScriptSample : NcEffectBehaviour
{
	void Awake() 
	{
	}

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	// Update is called once per 0.02 sec
	void FixedUpdate ()
	{
	}

	// Update is called once per frame (after Update, FixedUpdate)
	public void LateUpdate () 
	{
	}

	void OnDrawGizmos()
	{
	}
}
