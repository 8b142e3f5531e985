/*
 * Animates the middle star flying into place. Start looks up the BubbleManager through the
 * BallController tag and plays its star sound. It then plays the DOTweenPath in myTween while the
 * star grows to full size over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;

public class starmoveMiddle : MonoBehaviour {
    bool isMoved;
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
        itweenMoveToMiddle();
	    Singleton<AudioManager>.Instance.PlaySound(BubleManager.mainscenegetstar);
	}

    void itweenMoveToMiddle()
    {


        myTween.DOPlay();
        setVector.Set(1f, 1f, 1f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(() => scaleComplete());
    }
    /// <summary>
    /// Chained from the grow's completion, this shrinks the star to 0.28 over one second. Its own
    /// completion calls complete, which lights star 2 on the BubbleManager, plays the arrival sound
    /// and destroys the parent object.
    /// </summary>
    void scaleComplete() {

        setVector.Set(0.28f, 0.28f, 0.28f);
        gameObject.transform.DOScale(setVector, 1f).SetEase(Ease.InOutSine).OnComplete(()=>complete());
    }

        void complete()
    {

        BubleManager.setStarImage(2, true);
        Singleton<AudioManager>.Instance.PlaySound(BubleManager.moveToPoint);
        Destroy(parent);
    }
}
