using System;
using UnityEngine;

/// <summary>
/// The pet's activity: while Idle it plays an idle action now and then, Stop holds it still (a
/// panel or video is open), and PlayAction lets an action run before it idles again.
/// </summary>
public class RepeatStateMachine : MonoBehaviour
{
    public enum AnimalsStates
    {
        Idle,
        Stop,
        PlayAction
    }

    public Enum currentState = AnimalsStates.Idle;

    /// <summary>
    /// Seconds between idle actions, and how long an action runs before the pet idles again.
    /// </summary>
    public float idleActionTime = 8f;
    public float actionTime = 5f;

    Enum last_state;
    float state_time;

    void Update()
    {
        // Any change of state, from here or outside, starts its clock again.
        if (!currentState.Equals(last_state))
        {
            last_state = currentState;
            state_time = 0f;
        }
        state_time += Time.deltaTime;
        if (currentState.Equals(AnimalsStates.Idle) && state_time >= idleActionTime)
        {
            state_time = 0f;
            Animator _ani = GetComponentInChildren<Animator>();
            if (_ani && !PlayerPrefsKey.PlayerIsSleep)
            {
                _ani.SetTrigger("Idle");
            }
        }
        else if (currentState.Equals(AnimalsStates.PlayAction) && state_time >= actionTime)
        {
            currentState = AnimalsStates.Idle;
        }
    }
}
