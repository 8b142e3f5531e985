/*
 * After the delay set in PlayerReaction, starts a FinalIK interaction of effect_type with
 * interactionObj, and does nothing while interactionObj is empty. ProductFood fills both fields.
 * If none was assigned, Init finds a scene InteractionSystem.
 */
using UnityEngine;
using RootMotion.FinalIK;
public class PLayerFinalIkEnterReaction : PlayerReaction
{
	[HideInInspector]
    public InteractionSystem interactionSystem;
    public InteractionObject interactionObj;
    public FullBodyBipedEffector effect_type = FullBodyBipedEffector.RightHand;

    protected override void SpecificInit()
    {
        base.SpecificInit();

		if (!interactionSystem) {
            interactionSystem = GameObject.FindObjectOfType<InteractionSystem>();
        }
    }
    protected override void ImmediateReaction()
    {
        if (interactionObj)
        {
            interactionSystem.StartInteraction(effect_type, interactionObj, true);
        }
    }
}
