/*
 * Reacts to 2D collisions against this target, and ignores all of them while the Controller's
 * BubbleManager reports costCoin false. Objects named with "ball" only play the hit sound, and
 * BounceBall objects are destroyed 0.4 s later. Ball53, Ball54, Ball59 and Ball60 monsters are
 * scored once; after 0.2 s each is replaced by a "_move" copy that flies to the position
 * transform, scales to scaleSet and is destroyed with an arrival sound.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

public class TrigerPen : MonoBehaviour
{
    #region public
    public int score;
    public Transform position;
    public AudioClip collider_pen;
    public AudioClip moveToPoint;
    #endregion

    #region Private

    BubbleManager bullemanage;
    GameObject controller;
    public GameObject monsterPoint;
    Vector3 moveSet;
    Vector3 scaleSet;
    #endregion
    void Start()
    {
        controller = GameObject.Find("Controller");
        bullemanage = controller.GetComponent<BubbleManager>();
        // Default target scale; Ball53 copies take it too.
        scaleSet.Set(25f, 25f, 40f);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        
        if (!bullemanage.costCoin)
        {
            return;
        }
        // This branch is tried first and is case-sensitive, so names with a capital "Ball", such
        // as Ball53 or BounceBall, pass to the later branches. A plain ball is neither scored nor
        // removed.
        if (col.gameObject.name.Contains("ball"))
        {

            Singleton<AudioManager>.Instance.PlaySound(collider_pen);
        }
        else if (col.gameObject.name.Contains("BounceBall"))
        {
            Destroy(col.gameObject, 0.4f);
        }
        else if (col.gameObject.name.Contains("Ball53") && !col.gameObject.GetComponent<Bubble>().isColliderRanged)
        {
            // Marked before the 0.2 s wait, so repeated contacts in the meantime don't score the
            // monster again.
            col.gameObject.GetComponent<Bubble>().isColliderRanged = true;

            bullemanage.ChangeFraction(score);
            Singleton<AudioManager>.Instance.PlaySound(collider_pen);
            StartCoroutine(jumpTOTargetTwo(col.gameObject));
        }
        else
        {
            // Anything reaching this branch must carry a Bubble component. Names other than
            // Ball54, Ball59 and Ball60 leave tag at 0 and are ignored.
            if (!col.gameObject.GetComponent<Bubble>().isColliderRanged)
            {
                int tag = 0;


                if (col.gameObject.name.Contains("Ball54"))
                {
                    tag = 1;
                    // The target scale is set again as the copy is made 0.2 s later, so a later
                    // hit doesn't change it. Ball59 gives 6,6,6 and Ball60 gives 7,7,7.
                    scaleSet.Set(25f, 25f, 40f);
                }
                else if (col.gameObject.name.Contains("Ball59"))
                {
                    tag = 2;
                    scaleSet.Set(6f, 6f, 6f);
                }
                else if (col.gameObject.name.Contains("Ball60"))
                {
                    tag = 3;
                    scaleSet.Set(7f, 7f, 7f);
                }

                if (tag != 0)
                {
                    col.gameObject.GetComponent<Bubble>().isColliderRanged = true;

                    bullemanage.ChangeFraction(score);
                    Singleton<AudioManager>.Instance.PlaySound(collider_pen);
                    StartCoroutine(jumpTOTarget(col.gameObject, tag));
                }
            }
        }
    }

    IEnumerator jumpTOTarget(GameObject ball, int tag)
    {
        // A new wait object is made for each hit. The ball may be gone when the wait ends, and
        // Unity's null test then skips the swap.
        yield return new WaitForSeconds(0.2f);
        if (ball)
        {
            ball.GetComponent<Rigidbody2D>().isKinematic = true;
            // Disabling the child monsterAC collider stops triggers that watch for it from firing
            // again.
            ball.transform.Find("monsterAC").GetComponent<Collider2D>().enabled = false;
            GameObject obj = null;
            if (tag == 1)
            {
                obj = Instantiate(Resources.Load("Monsters/Ball54_move"), ball.transform.position, ball.transform.rotation) as GameObject;
                scaleSet.Set(25f, 25f, 40f);
            }
            else if (tag == 2)
            {
                obj = Instantiate(Resources.Load("Monsters/Ball59_move"), ball.transform.position, ball.transform.rotation) as GameObject;
                scaleSet.Set(6f, 6f, 6f);

            }
            else if (tag == 3)
            {
                obj = Instantiate(Resources.Load("Monsters/Ball60_move"), ball.transform.position, ball.transform.rotation) as GameObject;
                scaleSet.Set(7f, 7f, 7f);

            }
            // A failed load leaves obj null, and the original ball then stays in place.
            if (obj)
            {
                Destroy(ball);
                onMoveToPoint(obj);
            }
        }
    }

    IEnumerator jumpTOTargetTwo(GameObject ball)
    {
        yield return new WaitForSeconds(0.2f);
        if (ball)
        {
            ball.GetComponent<Rigidbody2D>().isKinematic = true;
            ball.transform.Find("monsterAC").GetComponent<Collider2D>().enabled = false;
            GameObject obj = Instantiate(Resources.Load("Monsters/Ball53_move"), ball.transform.position, ball.transform.rotation) as GameObject;
            scaleSet.Set(25f, 25f, 40f);
            Destroy(ball);
            onMoveToPoint(obj);
        }
    }

    void onMoveToPoint(GameObject obj)
    {
        // The marker copy at the start point is removed after 1 s.
        GameObject monsterpointObj = Instantiate(monsterPoint, obj.transform.position, monsterPoint.transform.rotation);
        monsterpointObj.SetActive(true);
        Destroy(monsterpointObj, 1f);
        // Only x and y of the position transform are used, so the copy ends on z = 0. Example: a
        // target at (3.2, -4, 5) gives (3.2, -4, 0), which snapping then rounds to (3, -4, 0).
        moveSet.Set(position.position.x, position.position.y, 0f);
        // The move waits 0.3 s and lasts 1 s, so onEnd plays the arrival sound and destroys the
        // copy about 1.3 s after this call.
        obj.transform.DOMove(moveSet, 1f, true).SetDelay(0.3f).SetEase(Ease.Linear)
        .OnComplete(() =>
        {
            onEnd(obj);
        });

        // scaleSet is copied as a struct when passed, so the end scale is fixed now, whatever
        // later hits write to the field.
        obj.transform.DOScale(scaleSet, 1f).SetDelay(0.3f).SetEase(Ease.InOutSine);
        // The rotation to zero has no delay and ends after 0.8 s.
        obj.transform.DORotate(Vector3.zero, 0.8f).SetEase(Ease.InOutSine);

    }
    void onEnd(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlaySound(moveToPoint);
        Destroy(obj);
    }
}
