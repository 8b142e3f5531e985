// Stand-in for FinalIK (RootMotion.FinalIK: InteractionSystem, InteractionObject, FullBodyBipedEffector).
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
        /// <summary>Parents the object under this character and reports the interaction started.</summary>
        public bool StartInteraction(FullBodyBipedEffector effector, InteractionObject interactionObject, bool interrupt)
        {
            interactionObject.transform.SetParent(transform);
            return true;
        }
    }
}
