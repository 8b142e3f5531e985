/*
 * Living-room UI holder that exposes a static instance, shows or hides its common panel, and
 * forwards pet-animation and rate-panel buttons to PlayerAniController and UIOutDoor.
 */
using UnityEngine;

public class UILivingRoom : MonoBehaviour
{
    public static UILivingRoom instance;
    public PlayerAniController playerSet;
    public Transform CommonPanel;
    
    private void Awake()
    {
        instance = this;
        // Falls back to a child named Panel_Common; if neither exists, ShowCommon and HideCommon
        // do nothing.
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

    private void OnEnable()
    {
        // Restores normal time flow whenever this object is enabled.
        Time.timeScale = 1;
    }

    public void ClickPlayerAni(string name)
    {
        playerSet.ClickAniButton(name);
    }

    #region UIOutDoor
    public void ShowRatePanel()
    {
        UIOutDoor.instance.ShowRatePanel();
    }

    public void CloseRatePanel()
    {
        UIOutDoor.instance.CloseRatePanel();
    }
    #endregion
}
