/*
 * Shows ChildItem while the player's animation reports the move type CurrentAniType, for at most
 * MoveTime seconds. It listens to the PlayerAniController's MoveComplete event from Start until
 * OnDestroy.
 */
using UnityEngine;

public class MoveItems : MonoBehaviour
{
    bool IsMove;
    public PlayerAniController playerControl;
    public int CurrentAniType = 4;
    public GameObject ChildItem;
    public float MoveTime = 10;

    void Awake()
    {
        playerControl = FindObjectOfType<PlayerAniController>();
    }
    // Use this for initialization
    void Start()
    {
        playerControl.MoveComplete += HandleMoveComplete;
    }

    void HandleMoveComplete(object sender, int e)
    {
        // A value of -1 or any other type hides the item and cancels the timer, while a repeat of
        // the current type leaves the running timer alone.
        if (e == -1 && IsMove) {
            IsMove = false;
            CancelInvoke();
            ChildItem.SetActive(false);
            return;
        }
        if (e == CurrentAniType && !IsMove) {
            IsMove = true;
            ChildItem.SetActive(true);
            Invoke ("HideChildItem", MoveTime);
        } else if (e == CurrentAniType && IsMove) {
            return;
        } else {
            if (ChildItem.activeSelf)
            {
                IsMove = false;
                CancelInvoke();
                ChildItem.SetActive(false);
            }
        }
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
