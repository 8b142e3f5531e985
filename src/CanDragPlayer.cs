/*
 * Lets the player drag the pet by holding a button, with a rewarded video gating a stored
 * HaveBuyBall flag. While that flag is unset and an ad is ready, pressing the button or calling
 * ClickButton plays the ad, and a finished view sets the flag and flashes UpgradeLight for three
 * seconds. Otherwise a press sends a touch guide toward the pet, Update enables DragPlayerSet once
 * the pointer ray hits the pet, and release disables it. Other code toggles the action buttons and
 * progress bar through the public methods.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using DG.Tweening;

public class CanDragPlayer : MonoBehaviour 
{
    public GameObject Button;
    public GameObject ButtonPoint;
    public GameObject UpgradeLight;
    /// <summary>
    /// Follows the button's press state; Update only searches for the pet while it is true.
    /// </summary>
    private bool IsDrag;
    public DragPlayerAni DragPlayerSet;
    public GameObject[] ActionButtons;
    public GameObject DragButton;
    public GameObject AdsIcon;
    public UIProgressBar Progress;
    public GameObject TouchGuide;
    public Camera UICamera;
    void OnEnable()
    {
        // With the flag unset and no ad ready, ButtonPoint keeps whatever state it already had.
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                ButtonPoint.SetActive(true);
            }
        }
        else
        {
            ButtonPoint.SetActive(false);
        }

        if (UpgradeLight.activeSelf)
        {
            UpgradeLight.SetActive(false);
        }

        // An empty type falls to ShowButton's default branch, so every action button is shown on
        // each enable.
        ShowButton(string.Empty);

        // The ad icon needs both a ready ad and the Action_4 key still at zero.
        if (Advertisement.IsReady("rewardedVideo") && PlayerPrefs.GetInt("Action_4", 0) == 0)
        {
            AdsIcon.SetActive(true);
        }
        else
        {
            AdsIcon.SetActive(false);
        }

        if (TouchGuide.activeSelf)
        {
            TouchGuide.SetActive(false);
        }

        if (Progress.gameObject.activeSelf)
        {
            Progress.gameObject.SetActive(false);
        }
    }

	void Start () 
    {
        // Overwrites any inspector value with the camera at this scene path; ButtonPress maps the
        // guide position through it.
        UICamera = GameObject.Find("UI Root(Player State)/Camera").GetComponent<Camera>();
        UIEventListener.Get(Button).onPress = ButtonPress;
        // A panel made from a template drags the pet it was made beside.
        if (DragPlayerSet == null)
            DragPlayerSet = FindObjectOfType<DragPlayerAni>();
	}

    /// <summary>
    /// Press callback set in Start: state is true on press and false on release.
    /// </summary>
    void ButtonPress(GameObject Button, bool state)
    {
        // While the ad marker is up, a press plays the ad and returns before IsDrag changes, so no
        // drag starts.
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0 && Advertisement.IsReady("rewardedVideo") && ButtonPoint.activeSelf)
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                    {
                        PlayerPrefs.SetInt("HaveBuyBall", 1);
                        ButtonPoint.SetActive(false);
                        UpgradeLight.SetActive(true);
                        Invoke("HideLight", 3f);

                        // The icon is hidden only when no further ad is ready after this one.
                        if (!Advertisement.IsReady("rewardedVideo"))
                        {
                            AdsIcon.SetActive(false);
                        }
                    }
                }
            });
            return;
        }

        if (state)
        {
            // The pet is found through the first child of the player holder, where its
            // PlayerAniController sits.
            PlayerAniController playerAni = GameObject.Find("OutDoor/CameraOutDoor/Player").transform.GetChild(0).GetComponentInChildren<PlayerAniController>();

            Vector3 screenPos = Camera.main.WorldToScreenPoint(playerAni.transform.position);
            // Zeroing z drops the pet's depth from the main camera, so the point resolves at the
            // UI camera's depth and the guide stays on the UI plane.
            screenPos.z = 0f;
            Vector3 guidePos = UICamera.ScreenToWorldPoint(screenPos);

            // Infinite loops restart the 1.5 s slide, so the guide keeps sweeping from its resting
            // spot to the pet until it is killed.
            TouchGuide.transform.DOMove(guidePos, 1.5f).SetLoops(-1).SetAutoKill(true);
            TouchGuide.SetActive(true);
        }
        else
        {
            // Release always ends dragging, even if the ray never hit the pet.
            DragPlayerSet.enabled = false;
            if (TouchGuide.activeSelf)
            {
                // The tween is killed before the reset so it cannot move the guide again, and the
                // next press starts from the same spot.
                TouchGuide.transform.DOKill();
                TouchGuide.transform.localPosition = new Vector3(-178f, 132f);
                TouchGuide.SetActive(false);
            }
        }

        IsDrag = state;
    }

    void Update()
    {
        if (IsDrag)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);  //从摄像机发出到点击坐标的射线  
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 800, 1 << LayerMask.NameToLayer("PlayerAni")))  //3D射线碰撞  
            {
                // Enables dragging once per press; later hits while it is already enabled change
                // nothing.
                if (!DragPlayerSet.enabled)
                {
                    DragPlayerSet.enabled = true;

                    TouchGuide.transform.DOKill();
                    TouchGuide.transform.localPosition = new Vector3(-178f, 132f);
                    TouchGuide.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Gives the same unlock as the press path, but leaves AdsIcon untouched and does nothing once
    /// the flag is set.
    /// </summary>
    public void ClickButton()
    {
        if (PlayerPrefs.GetInt("HaveBuyBall", 0) == 0)
        {
            if (Advertisement.IsReady("rewardedVideo") && ButtonPoint.activeSelf)
            {
                Advertisement.Show("rewardedVideo", new ShowOptions()
                {
                    resultCallback = result =>
                    {
                        if (result == ShowResult.Finished)
                        {
                            PlayerPrefs.SetInt("HaveBuyBall", 1);
                            ButtonPoint.SetActive(false);
                            UpgradeLight.SetActive(true);
                            // Invoke finds HideLight by name, so renaming that method would leave
                            // the light on.
                            Invoke("HideLight", 3f);
                        }
                    }
                });
            }
        }
    }

    void HideLight()
    {
        UpgradeLight.SetActive(false);
    }

    /// <summary>
    /// Item1 to Item4, Default and any other type hide every button. Item5_1 hides only index 4,
    /// and Item5 leaves only index 4 visible, so these two need at least five buttons.
    /// </summary>
    public void HideButton(string Type)
    {
        switch (Type)
        {
            case "Item1":
            case "Item2":
            case "Item3":
            case "Item4":
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    ActionButtons[i].SetActive(false);
                }
                break;
            case "Item5_1":
                ActionButtons[4].SetActive(false);
                break;
            case "Item5":
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    if (i != 4)
                    {
                        ActionButtons[i].SetActive(false);
                    }
                    else 
                    { 
                        ActionButtons[i].SetActive(true);
                    }
                }
                break;
            case "Default":
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    ActionButtons[i].SetActive(false);
                }
                break;
            default:
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    ActionButtons[i].SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Every type, including the empty string from OnEnable, shows all non-null buttons.
    /// </summary>
    public void ShowButton(string Type)
    {
        switch (Type)
        {
            case "Item1":
            case "Item2":
            case "Item3":
            case "Item4":
            case "Item5":
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    if (ActionButtons[i] != null)
                    {
                        ActionButtons[i].SetActive(true);
                    }
                }
                break;
            default:
                for (int i = 0; i < ActionButtons.Length; i++)
                {
                    if (ActionButtons[i] != null)
                    {
                        ActionButtons[i].SetActive(true);
                    }
                }
                break;
        }
    }

    public void ShowProgerss()
    {
        if (!Progress.gameObject.activeSelf)
        {
            Progress.gameObject.SetActive(true);
        }
        // Showing always restarts the bar full at 1, and SetProgress moves it from there.
        Progress.value = 1f;
    }

    public void HideProgerss()
    {
        // Returns quietly when Progress is unassigned; the other progress methods expect it to be
        // set.
        if (Progress != null)
        {
            if (Progress.gameObject.activeSelf)
            {
                Progress.gameObject.SetActive(false);
            }
        }
    }

    public void SetProgress(float value)
    {
        Progress.value = value;
    }
}
