/*
 * Turns ChildItem on DelayTime seconds after the pet starts move CurrentAniType, and off MoveTime
 * seconds later. With the defaults it appears at 10 s and hides at 20 s.
 */
using UnityEngine;

public class MoveRain : MonoBehaviour
{
    public PlayerAniController playerControl;
    public GameObject ChildItem;
    bool IsMove;
    public int CurrentAniType = 4;
    public float MoveTime = 10f;
    public float DelayTime = 10f;

    void Awake()
    {
        playerControl = FindObjectOfType<PlayerAniController>();
    }

    void Start()
    {
        playerControl.MoveComplete += HandleMoveComplete;
    }

    void HandleMoveComplete(object sender, int e)
    {
        if (e == -1 && IsMove)
        {
            IsMove = false;

            // CancelInvoke drops whichever of DelayShow or HideChildItem is still pending.
            CancelInvoke();

            ChildItem.SetActive(false);
        }
        else if (e == CurrentAniType)
        {
            if (!IsMove)
            {
                IsMove = true;

                Invoke("DelayShow", DelayTime);
            }
        }
        else
        {
            // IsMove stays true through the delay, so another move cancels both a pending show and
            // a visible effect.
            if (ChildItem.activeSelf || IsMove)
            {
                IsMove = false;

                CancelInvoke();

                ChildItem.SetActive(false);
            }
        }
    }

    void DelayShow()
    {
        ChildItem.SetActive(true);
        Invoke("HideChildItem", MoveTime);
    }

    void HideChildItem()
    {
        IsMove = false;

        ChildItem.SetActive(false);
    }

    void OnDestroy()
    {
        playerControl.MoveComplete -= HandleMoveComplete;
    }
}
