/*
 * Shows a clone of ChildItem for MoveTime seconds when the pet reports move CurrentAniType through
 * MoveComplete. Code -1, or any other code, removes a clone that is still up and cancels its timed
 * removal.
 */
using UnityEngine;

public class MoveMirror : MonoBehaviour
{
    public PlayerAniController playerControl;
    public GameObject ChildItem;
    GameObject Mirror;
    bool IsMove;
    public int CurrentAniType = 4;
    public float MoveTime = 10f;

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

            CancelInvoke();

            if (Mirror)
            {
                Destroy(Mirror);
            }
        }
        else if (e == CurrentAniType)
        {
            if (!IsMove)
            {
                IsMove = true;

                // The clone copies ChildItem's world pose, and reparenting it afterwards keeps
                // that pose.
                Mirror = Instantiate(ChildItem, ChildItem.transform.position, ChildItem.transform.rotation);

                Mirror.transform.parent = transform;
                Mirror.SetActive(true);
                // Invoke finds HideChildItem by name; CancelInvoke in the handler drops it if the
                // move ends early.
                Invoke("HideChildItem", MoveTime);
            }
        }
        else
        {
            if (IsMove)
            {
                IsMove = false;

                CancelInvoke();

                if (Mirror)
                {
                    Destroy(Mirror);
                }
            }
        }
    }

    void HideChildItem()
    {
        IsMove = false;

        if (Mirror)
        {
            Destroy(Mirror);
        }
    }

    void OnDestroy()
    {
        playerControl.MoveComplete -= HandleMoveComplete;
    }
}
