/*
 * Before a camera draws this renderer, OnWillRenderObject asks the MirrorCameraScript found under
 * the parent to render the reflection.
 */
using UnityEngine;

public class MirrorReflectionScript : MonoBehaviour
{
    private MirrorCameraScript childScript;

    void Start()
    {
        // Getting the 'MirrorCameraScript' from a sibling object
        childScript = gameObject.transform.parent.gameObject.GetComponentInChildren<MirrorCameraScript>();

        if (childScript == null)
        {
            Debug.LogError("Child script (MirrorCameraScript) should be in sibling object");
        }
    }

    void OnWillRenderObject()
    {
        childScript.RenderMirror();
    }
}
