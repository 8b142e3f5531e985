using System;
using UnityEngine;

/// <summary>
/// The pet: records its type for the rest of the game, plays the action buttons' animations and
/// tells the props (MoveItems, MoveRain, MoveMirror, DragonTornado) which action runs.
/// </summary>
public class PlayerAniController : MonoBehaviour
{
    /// <summary>
    /// Same list and order as PlayerSleepReaction.PlayerType.
    /// </summary>
    public enum PlayerType
    {
        Monkey,
        Dog,
        Chick,
        Mouse,
        Dragon,
        Snake,
        Rabbit,
        Sheep,
        Pig,
        Pony,
        Calf,
        Tiger,
        Cat,
        PuppyAndChick,
        HuskyDog,
        Dinosaur,
        Bird,
        Parrot,
        Puppy
    }

    public PlayerType CurrentPlayerType;
    public RepeatStateMachine repeatSet;
    /// <summary>
    /// The pet's ball; ResetBall puts it back where it was when the pet woke.
    /// </summary>
    public Transform ball;

    /// <summary>
    /// Raised with the action's number (Item3 gives 3), or -1 when the pet is put back to idle.
    /// </summary>
    public event EventHandler<int> MoveComplete;

    Vector3 idle_position;
    Quaternion idle_rotation;
    Vector3 ball_position;
    Quaternion ball_rotation;

    void Awake()
    {
        PlayerPrefsKey.SetPlayerType(CurrentPlayerType);
        if (!repeatSet)
        {
            repeatSet = GetComponent<RepeatStateMachine>();
        }
        idle_position = transform.localPosition;
        idle_rotation = transform.localRotation;
        if (ball)
        {
            ball_position = ball.localPosition;
            ball_rotation = ball.localRotation;
        }
    }

    /// <summary>
    /// Plays action "Item1".."Item5" (or a stage such as "Item5_1", numbered 5) as an Animator
    /// trigger of the same name.
    /// </summary>
    public void ClickAniButton(string name)
    {
        Animator _ani = GetComponentInChildren<Animator>();
        if (_ani)
        {
            _ani.SetTrigger(name);
        }
        repeatSet.currentState = RepeatStateMachine.AnimalsStates.PlayAction;
        if (MoveComplete != null)
        {
            MoveComplete(this, int.Parse(name.Replace("Item", string.Empty).Split('_')[0]));
        }
    }

    /// <summary>
    /// Back to the place and pose the pet woke with, idling again.
    /// </summary>
    public void ResetPlayerIdlePos()
    {
        transform.localPosition = idle_position;
        transform.localRotation = idle_rotation;
        repeatSet.currentState = RepeatStateMachine.AnimalsStates.Idle;
        if (MoveComplete != null)
        {
            MoveComplete(this, -1);
        }
    }

    /// <summary>
    /// Plays a clip through the pet's AudioSource: once over the current sound, or as its clip
    /// (looping if asked).
    /// </summary>
    public void PlayAudio(AudioClip clip, bool loop, bool oneShot)
    {
        AudioSource _source = GetComponent<AudioSource>();
        if (oneShot)
        {
            _source.PlayOneShot(clip);
        }
        else
        {
            _source.clip = clip;
            _source.loop = loop;
            _source.Play();
        }
    }

    public void ResetBall()
    {
        ball.localPosition = ball_position;
        ball.localRotation = ball_rotation;
    }
}
