/*
 * Moves the bee through five waypoint paths in an endless cycle with DOTween. itweenMove picks the
 * path and duration for the current stage and starts a Catmull-Rom path tween. When that tween
 * ends, complete advances the stage, starts the next tween and plays the blink state on the child
 * Animator. Stage 4 mirrors the sprite with a negative x scale, and passing stage 5 restores the
 * scale and wraps back to stage 1.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

public class TheBeesPath : MonoBehaviour
{
    public Vector3[] path_one;
    public Vector3[] path_two;
    public Vector3[] path_three;
    public Vector3[] path_four;
    public Vector3[] path_five;
    Vector3[] pathSet;
    int flyModel;
    Transform[] path;
    float moveTime;
    Animator ani;
    Vector3 setScale;
    // Use this for initialization
    void Start()
    {

        flyModel = 1;
        ani = gameObject.transform.FindChild("shenti").GetComponent<Animator>();
        itweenMove();
    }
    void OnDrawGizmos()
    {
        DOTween.drawGizmos = true;
    }

    public void itweenMove()
    {
        switch (flyModel)
        {
            case 1:
                pathSet = path_one;
                moveTime = 7f;
                break;
            case 2:
                pathSet = path_two;
                moveTime = 5f;
                break;
            case 3:
                pathSet = path_three;
                moveTime = 2f;
                break;
            case 4:
                setScale.Set(-95f, 95f, 0f);
                gameObject.transform.localScale = setScale;
                pathSet = path_four;
                moveTime = 6f;
                break;
            case 5:
                
                pathSet = path_five;
                moveTime = 2.5f;
                break;

        }
        // At stage 6 no case matched, so no tween is started here: the scale is restored and the
        // stage set to 0, and complete then bumps it to 1 and starts path_one again.
        if (flyModel > 5)
        {
           
                setScale.Set(95f, 95f, 0f);
                gameObject.transform.localScale = setScale;
                flyModel = 0;
                complete();
                
           
            
        }
        else
        {

            // PathMode.Ignore leaves the rotation untouched, and resolution 8 sets how finely each
            // curved segment is sampled.
            gameObject.transform.DOPath(pathSet, moveTime, PathType.CatmullRom, PathMode.Ignore, 8).OnStepComplete(
            () => complete());
        }
    }

   

    void complete()
    {
        flyModel++;
        itweenMove();
        ani.Play("mifeng_zhayan_Animation");
    }
}
