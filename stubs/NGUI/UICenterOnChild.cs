// Stand-in for NGUI's UICenterOnChild.
using UnityEngine;

/// <summary>Sits on a scroll view's grid and moves the grid so a child sits at the scroll view's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public void CenterOn(Transform target)
    {
        Vector3 centre = transform.parent != null ? transform.parent.position : Vector3.zero;
        transform.position += centre - target.position;
    }
}
