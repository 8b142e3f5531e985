/*
 * Offers two UI hooks. closeAnimation hides the target panel and ends guide mode on the
 * BubbleManager, but only while the panel is showing. playDialogShow plays the dialog sound
 * through the AudioManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;

public class endanim : MonoBehaviour
{

    public AudioClip dialog_show;
    public GameObject GameTargetPanel;
    public GameObject panel_guide;
    public BubbleManager manager;

    public  void closeAnimation() {
        if (GameTargetPanel.activeSelf)
        {
            GameTargetPanel.SetActive(false);
            manager.isGuide = false;
        }
    }
    public void playDialogShow()
    {
        Singleton<AudioManager>.Instance.PlaySound(dialog_show);
    }
}
