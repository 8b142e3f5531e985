/*
 * Animates the left star flying into place. Start finds the BubbleManager on the
 * BallController-tagged object and plays its star sound. It also starts the DOTweenPath in myTween
 * together with a one-second grow to full size.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;

public class starmoveLeft : MonoBehaviour {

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
        itweenMoveToLeft();
        Singleton<AudioManager>.Instance.PlaySound(BubleManager.mainscenegetstar);
	    
	}

    void itweenMoveToLeft()
    {


        myTween.DOPlay();
        setVector.Set(1f, 1f, 1f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(() => scaleComplete());
    }
    /// <summary>
    /// Runs after the grow ends and starts a one-second shrink to 0.28. Only when the shrink
    /// finishes does complete mark star 1 lit on the BubbleManager, play the arrival sound and
    /// destroy the parent object.
    /// </summary>
    void scaleComplete() {

        setVector.Set(0.28f, 0.28f, 0.28f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(()=>complete());
    }

        void complete()
    {

        BubleManager.setStarImage(1, true);
        Singleton<AudioManager>.Instance.PlaySound(BubleManager.moveToPoint);
        Destroy(parent);
    }
}
