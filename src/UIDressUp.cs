/*
 * Holds the dress-up screen's references and exposes the static instance. It also toggles the
 * shared common panel on and off.
 */
using UnityEngine;

public class UIDressUp : MonoBehaviour {
    /// <summary>
    /// Static default that outlives scene loads.
    /// </summary>
    public static string LastSceneName = "SceneOutDoor";

    public PlayerDressUp playerdress;

    public GameObject downpanel;

    public static UIDressUp instance;

    public Transform CommonPanel;

    public UILabel dress_name;

    public GameObject current;

    public GameObject sure;

    void Awake()
    {
        instance = this;

        // If the inspector leaves CommonPanel empty, a direct child named "Panel_Common" is used.
        // When there is no such child, both toggles do nothing.
        if (CommonPanel == null)
        {
            CommonPanel = transform.FindChild("Panel_Common");
        }
    }

    public void HideCommon()
    {
        if (CommonPanel != null)
        {
            CommonPanel.gameObject.SetActive(false);
        }
    }

    public void ShowCommon()
    {
        if (CommonPanel != null)
        {
            CommonPanel.gameObject.SetActive(true);
        }
    }

    void Start () {
	
	}
	
    public void ButtonLeft()
    {
    }
    public void ButtonRight()
    {
    }
    public void ButtonSure()
    {
    }

    void ChangeUI()
    {
    }

    public void ButtonClose()
    {
    }
}
