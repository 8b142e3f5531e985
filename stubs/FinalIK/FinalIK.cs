// Stand-in for FinalIK (RootMotion.FinalIK: InteractionSystem, InteractionObject, FullBodyBipedEffector).
using System.Collections.Generic;
using UnityEngine;

namespace RootMotion.FinalIK
{
    /// <summary>The body part that reaches for an object.</summary>
    public enum FullBodyBipedEffector { LeftHand, RightHand }

    /// <summary>An object a character can take up.</summary>
    public class InteractionObject : MonoBehaviour
    {
    }

    /// <summary>A character's interactions. No IK here: the effector takes the object up at once.</summary>
    public class InteractionSystem : MonoBehaviour
    {
        // Each effector's object, with the parent and local position it was taken from.
        readonly Dictionary<FullBodyBipedEffector, (InteractionObject obj, Transform parent, Vector3 pos)> held = new Dictionary<FullBodyBipedEffector, (InteractionObject, Transform, Vector3)>();

        /// <summary>
        /// Parents the object under this character and reports the interaction started. An effector
        /// holds one object: an interaction (the code always interrupts) puts its earlier one back
        /// where it was.
        /// </summary>
        public bool StartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject, bool interrupt)
        {
            if (held.TryGetValue(effector, out var was) && was.obj)
            {
                was.obj.transform.SetParent(was.parent);
                was.obj.transform.localPosition = was.pos;
            }
            held[effector] = (interactionObject, interactionObject.transform.parent, interactionObject.transform.localPosition);
            interactionObject.transform.SetParent(transform);
            return true;
        }
    }
}
