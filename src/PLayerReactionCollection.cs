/*
 * Initializes every PlayerReaction in Start. React first hands the collection's interactionObj to
 * each transfer reaction, then starts every reaction's delayed coroutine on this component.
 */
using UnityEngine;

public class PLayerReactionCollection : MonoBehaviour
{
	[HideInInspector]
	public RootMotion.FinalIK.InteractionObject interactionObj;
    public PlayerReaction[] reactions = new PlayerReaction[0];  

    private void Start()
    {
        for (int i = 0; i < reactions.Length; i++)
        {
            reactions[i].Init();
        }
    }

    public void React()
    {
		for (int i = 0; i < reactions.Length; i++) {
			PLayerFinalIkTransferReaction _transfer = reactions[i] as PLayerFinalIkTransferReaction;
			if (_transfer) {
				_transfer.interactionObj = interactionObj;
			}
			reactions[i].React(this);
		}
    }
}
