/*
 * Turns pointer clicks into calls to ClickMethod or ClickMoveMethed, which subclasses override.
 * Start attaches an EventTrigger with click and drag entries. Clicks are ignored while the pointer
 * is over UI or before Delay_Time has elapsed. A drag sets ismove, which swallows the click that
 * follows it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickTrigger:MonoBehaviour {
	public PLayerReactionCollection playreactioncollection;
	public bool ClickIsMove;
	public Animator PlayerAnimator;

	bool Is_Start_AfterDelay;
	public float Delay_Time;

	public void Start() {
		//注册事件
		EventTrigger.Entry clickEntry = new EventTrigger.Entry();
		clickEntry.eventID = EventTriggerType.PointerClick;
		clickEntry.callback.AddListener(Click);

		EventTrigger.Entry dragEntry = new EventTrigger.Entry();
		dragEntry.eventID = EventTriggerType.Drag;
		dragEntry.callback.AddListener(TouchMove);
		EventTrigger detect = gameObject.AddComponent<EventTrigger>();
		detect.triggers.Add(clickEntry);
		detect.triggers.Add(dragEntry);

		Is_Start_AfterDelay = false;
		StartCoroutine(WaitToClick());
	}

	IEnumerator WaitToClick() {
		yield return new WaitForSeconds(Delay_Time);
		Is_Start_AfterDelay = true;
	}

	/// <summary>
	/// Set by any drag event. It is cleared only by a click that gets past the UI and delay checks,
	/// so a drag followed by a click that is blocked there leaves it set.
	/// </summary>
	bool ismove = false;
	private void Click(BaseEventData _data) {

		if(PlayerPrefsKey.IsMouseOverUI) {
			return;
		}

		if(!Is_Start_AfterDelay) {
			return;
		}
		if(ismove == false) {
			if(ClickIsMove) {
				ClickMoveMethed();
			} else {
				ClickMethod();
			}
		}
		ismove = false;
	}

	public virtual void ClickMethod() {
		// Relies on playreactioncollection having been assigned.
		playreactioncollection.React();
	}

	public virtual void ClickMoveMethed() {

	}

	private void TouchMove(BaseEventData _data) {
		ismove = true;
	}
}
