/*
 * Plays short 0.5 s DOTween path moves on a given object. With type 1, move follows path and, on
 * finishing, kills every tween on that object. With type 2 it follows path_back with no callback,
 * and any other type does nothing.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

public class bullpath : MonoBehaviour
{
    public Vector3[] path;
    public Vector3[] path_back;
    Vector3 setVec;
   
    void OnDrawGizmos()
    {
        DOTween.drawGizmos = true;
    }

    public void move(GameObject obj,int type)
    {
        if (type == 1)
        {
            obj.transform.DOPath(path, 0.5f, PathType.CatmullRom, PathMode.Ignore, 5).OnStepComplete(
            () => complete(obj));
        }
        if (type == 2)
        {
            obj.transform.DOPath(path_back, 0.5f, PathType.CatmullRom, PathMode.Ignore, 5);
        }
        if (type == 3)
        {
            
        }
        
    }
    void complete(GameObject obj)
    {
        obj.transform.DOKill(false);
    }
}
