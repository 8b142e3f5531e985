/*
 * Makes an object draggable. It follows the pointer at a fixed screen depth during the drag. When
 * the drag ends, a camera ray through the pointer decides whether the drop is accepted. Acceptance
 * needs both the overridable TouchIsEndMethed and a name-based stat gate. Otherwise the object
 * snaps back to the position recorded in Start. Subclasses customise the hooks.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchMoveTrigger:MonoBehaviour {

	[HideInInspector]
	public Vector3 startposition;
	// Use this for initialization
	void Start() {

		// Captured once, so every rejected drop returns the object to where it stood at Start, not
		// to where it was last dropped.
		startposition = transform.position;
		//注册事件
		EventTrigger.Entry dragEntry = new EventTrigger.Entry();
		dragEntry.eventID = EventTriggerType.Drag;
		dragEntry.callback.AddListener(TouchMove);

		EventTrigger.Entry endDragEntry = new EventTrigger.Entry();
		endDragEntry.eventID = EventTriggerType.EndDrag;
		endDragEntry.callback.AddListener(TouchEnd);

		EventTrigger.Entry beginDragEntry = new EventTrigger.Entry();
		beginDragEntry.eventID = EventTriggerType.BeginDrag;
		beginDragEntry.callback.AddListener(TouchBegin);

		EventTrigger detect = gameObject.AddComponent<EventTrigger>();
		detect.triggers.Add(dragEntry);
		detect.triggers.Add(endDragEntry);
		detect.triggers.Add(beginDragEntry);
	}

	private void TouchBegin(BaseEventData _data) {
		TouchBeginMethed();
	}
	private void TouchEnd(BaseEventData _data) {
		// The pointer position is taken from Input.mousePosition rather than from the event data.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo;
		if(Physics.Raycast(ray,out hitInfo)) {

			if(TouchIsEndMethed(hitInfo)) {

				// The same name-based stat gate as in ClickFoodTrigger, except that a refusal here
				// also resets the position.
				if(gameObject.name.Contains("SyrupHungry")) {
					if(PlayerPrefsKey.GetStateHungerData() <= 0) {
						transform.position = startposition;
						return;
					}
				} else if(gameObject.name.Contains("SyrupRecoverAll")) {
					if(PlayerPrefsKey.GetStateHungerData() >= 100 && PlayerPrefsKey.GetStateHappyData() >= 100 && PlayerPrefsKey.GetStateIntelligenceData() >= 100 && PlayerPrefsKey.GetStateSleepData() >= 100) {
						transform.position = startposition;
						return;
					}
				} else {
					if(PlayerPrefsKey.GetStateHungerData() >= 100) {
						transform.position = startposition;
						return;
					}
				}
				TouchEndMethed(hitInfo);
			} else {
				transform.position = startposition;
			}
		} else {
			transform.position = startposition;
		}
	}

	/// <summary>
	/// The base class rejects every drop, so without an override the object always snaps back.
	/// </summary>
	public virtual bool TouchIsEndMethed(RaycastHit _hitinfo) {
		return false;
	}

	public virtual void TouchEndMethed(RaycastHit _hitinfo) {

	}

	public virtual void TouchBeginMethed() {

	}

	public virtual void TouchMove(BaseEventData _data) {

		// Keeping the object's own screen z fixes its distance from the camera, so it slides in a
		// plane parallel to the screen. For example, an object at depth 10 stays at depth 10 under
		// the pointer.
		Vector3 screenpos = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 pos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenpos.z);
		Vector3 wpos = Camera.main.ScreenToWorldPoint(pos);
		transform.position = wpos;
		TouchMoveMethed();
	}
	public virtual void TouchMoveMethed() { }
}
