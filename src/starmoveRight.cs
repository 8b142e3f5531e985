/*
 * Animates the right star flying into place. Start looks up the BubbleManager through the
 * BallController tag and plays its star sound. It then starts the DOTweenPath in myTween alongside
 * a one-second grow to full size.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;

public class starmoveRight : MonoBehaviour {

    BubbleManager BubleManager;
    Vector3 setVector;
    public DOTweenPath myTween;

    public GameObject  parent;
	// Use this for initialization
	void Start () {
        GameObject obj=GameObject.FindGameObjectWithTag("BallController");
        if (obj!= null)
        {
            BubleManager = obj.GetComponent<BubbleManager>();
        }
        itweenMoveToRight();
	    Singleton<AudioManager>.Instance.PlaySound(BubleManager.mainscenegetstar);
	}

    void itweenMoveToRight()
    {


        myTween.DOPlay();
        setVector.Set(1f, 1f, 1f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(() => scaleComplete());
    }
    /// <summary>
    /// Follows the grow with a one-second shrink to 0.28. When the shrink ends, complete lights
    /// star 3 on the BubbleManager, plays the arrival sound and destroys the parent object.
    /// </summary>
    void scaleComplete() {

        setVector.Set(0.28f, 0.28f, 0.28f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(()=>complete());
    }

        void complete()
    {

        BubleManager.setStarImage(3, true);
        Singleton<AudioManager>.Instance.PlaySound(BubleManager.moveToPoint);
        Destroy(parent);
    }
}
