/*
 * Scores 2D collisions against this target, and ignores all of them while the Controller's
 * BubbleManager reports costCoin false. Objects named with "ball" or "Ball_21_26" are scored at
 * once and lose their physics. They are returned to the "poolBall" pool or destroyed, then
 * replaced by a score popup and a drop effect from the same pool, which are despawned after 0.5 s
 * and 1 s. Ball53, Ball54, Ball59 and Ball60 monsters are scored once; 0.2 s later each is swapped
 * for a "_move" copy that flies to the position transform and is destroyed. The scaleSet field
 * carries the chosen end scale from the coroutine into onMoveToPoint.
 */
using UnityEngine;
using DG.Tweening;
using PathologicalGames;
using System.Collections;


public class Pot : MonoBehaviour
{

    #region Public
    public int score;
    public GameObject ScorePopPerfab;
    public Transform position;
    BubbleManager bullemanage;
    GameObject controller;
    public GameObject ballFallEffect;
    public AudioClip collider_pen;
    public AudioClip moveToPoint;
    public GameObject monsterPoint;
    #endregion

    #region Private
    /// <summary>
    /// Cached yield instructions that every coroutine reuses instead of allocating one per hit: 0.5
    /// s for the score popup, 1 s for the drop effect and 0.2 s before a monster is swapped.
    /// </summary>
    WaitForSeconds secondFra = new WaitForSeconds(0.5f);
    Vector3 scaleSet;
    Vector3 moveSet;
    WaitForSeconds seconds = new WaitForSeconds(1f);
    SpawnPool ballPool;
    WaitForSeconds secondsMove = new WaitForSeconds(0.2f);
    #endregion

    #region Functions

    void Start()
    {
        controller = GameObject.Find("Controller");
        bullemanage = controller.GetComponent<BubbleManager>();
        // Default target scale, equal to the Ball54 value; Ball53 copies take it too.
        scaleSet.Set(25f, 25f, 40f);
        // Every Spawn and Despawn below goes through this one pool.
        ballPool = PoolManager.Pools["poolBall"];
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (!bullemanage.costCoin)
        {
            return;
        }
        // This branch is tried first, and Contains is case-sensitive, so names with a capital
        // "Ball", such as Ball53 or BounceBall, don't match "ball" and fall through to the later
        // branches.
        if (col.gameObject.name.Contains("ball") || col.gameObject.name.Contains("Ball_21_26"))
        {
            bullemanage.ChangeFraction(score);


            Singleton<AudioManager>.Instance.PlaySound(collider_pen);
            Rigidbody2D rigid = col.gameObject.GetComponent<Rigidbody2D>();
            Collider2D collider = col.gameObject.GetComponent<Collider2D>();
            FallEffect fallElement = col.gameObject.GetComponent<FallEffect>();
            if (rigid)
            {
                // Physics parts are switched off before Destroy, which only takes effect at the
                // end of the frame, so the object stops reacting at once.
                rigid.isKinematic = true;
                Destroy(rigid);
            }
            if (collider)
            {
                collider.enabled = false;
                Destroy(collider);
            }
            if (fallElement)
            {
                Destroy(fallElement);
            }
            // Objects tagged poolBall go back to the pool, parented under the pool's transform;
            // all others are destroyed.
            if (col.gameObject.tag == "poolBall")
            {
                ballPool.Despawn(col.transform, ballPool.transform);
            }
            else
            {
                Destroy(col.gameObject);
            }
            // The score popup appears at this target's position with the prefab's own rotation and
            // shows score.
            Transform fractionPop = ballPool.Spawn(ScorePopPerfab);
            fractionPop.position = transform.position;
            fractionPop.rotation = ScorePopPerfab.transform.rotation;
            FractionScript fracScr = fractionPop.GetComponent<FractionScript>();
            fracScr.setNumber(score);
            StartCoroutine(FractionEffectHide(fractionPop));

            // The drop effect appears where the ball was.
            Transform ballDropEffect = ballPool.Spawn(ballFallEffect);
            ballDropEffect.position = col.transform.position;
            ballDropEffect.rotation = ballFallEffect.transform.rotation;
            StartCoroutine(BallFallEffectHide(ballDropEffect));
        }
        else if (col.gameObject.name.Contains("BounceBall"))
        {
            // BounceBall objects are removed 0.4 s later and are not scored.
            Destroy(col.gameObject, 0.4f);
        }
        else if (col.gameObject.name.Contains("Ball53") && !col.gameObject.GetComponent<Bubble>().isColliderRanged)
        {
            // The flag is set before the 0.2 s wait, so further contacts during the wait don't
            // score the same monster again.
            col.gameObject.GetComponent<Bubble>().isColliderRanged = true;

            bullemanage.ChangeFraction(score);
            Singleton<AudioManager>.Instance.PlaySound(collider_pen);
            StartCoroutine(jumpTOTargetTwo(col.gameObject));
        }
        else
        {
            // Every object not matched above is expected to carry a Bubble component. Names other
            // than Ball54, Ball59 and Ball60 leave tag at 0, and nothing happens.
            if (!col.gameObject.GetComponent<Bubble>().isColliderRanged)
            {
                int tag = 0;


                if (col.gameObject.name.Contains("Ball54"))
                {
                    tag = 1;
                }
                else if (col.gameObject.name.Contains("Ball59"))
                {
                    tag = 2;
                }
                else if (col.gameObject.name.Contains("Ball60"))
                {
                    tag = 3;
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

    IEnumerator BallFallEffectHide(Transform effect)
    {
        yield return seconds;
        ballPool.Despawn(effect);
    }

    IEnumerator FractionEffectHide(Transform effect)
    {
        yield return secondFra;
        ballPool.Despawn(effect);
    }

    IEnumerator jumpTOTarget(GameObject ball, int tag)
    {
        yield return secondsMove;
        // The ball may have been destroyed during the wait; Unity's overloaded null test then
        // skips the swap.
        if (ball)
        {
            ball.GetComponent<Rigidbody2D>().isKinematic = true;
            // The child monsterAC collider is switched off so that triggers watching for it, such
            // as monsterCollider's, don't fire again during the swap.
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
            // If the resource is missing or isn't a GameObject, obj stays null and the original
            // ball is left in place.
            if (obj)
            {
                Destroy(ball);
                onMoveToPoint(obj);
            }
        }
    }

    IEnumerator jumpTOTargetTwo(GameObject ball)
    {
        yield return secondsMove;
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
        // A marker copy appears at the start point and is destroyed after 1 s.
        GameObject monsterpointObj = Instantiate(monsterPoint, obj.transform.position, monsterPoint.transform.rotation);
        monsterpointObj.SetActive(true);
        Destroy(monsterpointObj, 1f);
        // Only x and y of the position transform are kept, so the copy lands on z = 0.
        moveSet.Set(position.position.x, position.position.y, 0f);
        // Snapping is on, so positions are rounded to whole units. After a 0.3 s delay the 1 s
        // move ends about 1.3 s from now, and onEnd then runs.
        obj.transform.DOMove(moveSet, 1f, true).SetDelay(0.3f).SetEase(Ease.Linear)
        .OnComplete(() =>
        {
            onEnd(obj);
        });

        // scaleSet is a Vector3 passed by value, so the end scale is fixed here even if a later
        // hit changes the field.
        obj.transform.DOScale(scaleSet, 1f).SetDelay(0.3f).SetEase(Ease.InOutSine);
        // The rotation back to zero starts at once and ends after 0.8 s, before the move finishes.
        obj.transform.DORotate(Vector3.zero, 0.8f).SetEase(Ease.InOutSine);

    }
    void onEnd(GameObject obj)
    {
        Singleton<AudioManager>.Instance.PlaySound(moveToPoint);
        Destroy(obj);
    }


    #endregion

}
