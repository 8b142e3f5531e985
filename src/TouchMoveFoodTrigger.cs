/*
 * Accepts a drag only when it ends on a collider holding a MouseZoon, which then picks up the
 * object.
 */
using UnityEngine.EventSystems;
using UnityEngine;
public class TouchMoveFoodTrigger:TouchMoveTrigger {
	public override bool TouchIsEndMethed(RaycastHit _hitinfo) {
		// The Component-to-bool conversion is false when there is no MouseZoon.
		return _hitinfo.collider.GetComponent<MouseZoon>();
	}

	public override void TouchEndMethed(RaycastHit _hitinfo) {
		base.TouchEndMethed(_hitinfo);
		_hitinfo.collider.GetComponent<MouseZoon>().OnPickUp(gameObject);
	}
}
