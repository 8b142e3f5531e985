/*
 * Starts the same delayed FinalIK interaction as the enter reaction. Here interactionObj is hidden
 * from the inspector and is copied in by PLayerReactionCollection.React from the collection's own
 * interactionObj just before each run.
 */
using UnityEngine;
using RootMotion.FinalIK;
public class PLayerFinalIkTransferReaction : PlayerReaction
{
	[HideInInspector]
    public InteractionSystem interactionSystem;
	[HideInInspector]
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
		if (interactionObj) {
            interactionSystem.StartInteraction(effect_type, interactionObj, true);
        }
    }
}
