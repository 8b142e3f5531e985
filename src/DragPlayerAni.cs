using UnityEngine;

/// <summary>
/// While enabled (CanDragPlayer turns it on when the pointer reaches the pet and off on release),
/// the pet follows the pointer at its own depth from the main camera.
/// </summary>
public class DragPlayerAni : MonoBehaviour
{
    void Update()
    {
        Vector3 _screen = Camera.main.WorldToScreenPoint(transform.position);
        transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screen.z));
    }
}
