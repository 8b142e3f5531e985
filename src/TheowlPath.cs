/*
 * Moves the owl through four waypoint paths in an endless cycle with DOTween, the same way as the
 * bee. itweenMove starts the current stage's Catmull-Rom path tween, and when it ends, complete
 * advances the stage, starts the next tween and plays the owl's blink state. Stage 3 mirrors the
 * sprite with a negative x scale, and reaching 5 restores the scale and wraps to stage 1.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

public class TheowlPath : MonoBehaviour
{
    public Vector3[] path_one;
    public Vector3[] path_two;
    public Vector3[] path_three;
    public Vector3[] path_four;
    Vector3[] pathSet;
    Animator ani;
    int flyModel;
    float moveTime;
    Vector3 setScale;
    // Use this for initialization
    void Start()
    {
        flyModel = 1;
        itweenMove();
        // The Animator is only needed in complete, which first runs after the first tween has
        // ended, so fetching it after itweenMove is still in time.
        ani = gameObject.transform.FindChild("shenti").GetComponent<Animator>();
    }
    void OnDrawGizmos()
    {
        
    }

    public void itweenMove()
    {
        switch (flyModel)
        {
            case 1:
                pathSet = path_one;
                moveTime = 5f;
                break;
            case 2:
                pathSet = path_two;
                moveTime = 2f;
                break;
            case 3:
                setScale.Set(-35f, 35f, 0f);
                gameObject.transform.localScale = setScale;
                pathSet = path_three;
                moveTime = 6f;
                break;
            case 4:
                pathSet = path_four;
                moveTime = 2.5f;
                break;
        }
        if (flyModel >= 5)
        {
            setScale.Set(35f, 35f, 0f);
            gameObject.transform.localScale = setScale;
            flyModel = 0;
            complete();
        }
        else
        {
            gameObject.transform.DOPath(pathSet, moveTime, PathType.CatmullRom, PathMode.Ignore, 8).OnStepComplete(
            () => complete());
        }
    }

   
    void complete()
    {
        flyModel++;
        itweenMove();
        ani.Play("maotouying_zhayan_Animation");
       
    }
}
