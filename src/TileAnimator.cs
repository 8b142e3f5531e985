/*
 * Moves a tile with iTween between stored old and new positions, tracking completion so callers
 * can poll isFinished; setPosition records the move, animatePositionChange starts it.
 */
using UnityEngine;

public class TileAnimator : MonoBehaviour {
	
	Transform _transform;
	Vector3 growTile;
	float scaleSpeed;
	
	Vector3 oldPosition;
	Vector3 newPosition;
	
	bool isAnimationFinished;
	
	// Use this for initialization
	void Awake () {
		oldPosition = transform.position;
		newPosition = transform.position;
		isAnimationFinished = true;
	}
	
	public void setPosition (Vector3 sourcePosition, Vector3 targetPosition) {
		oldPosition = sourcePosition;
		newPosition = targetPosition;
	}
	
	public void animatePositionChange () {
		// Equal positions start no tween, so the finished flag keeps its previous value.
		if (oldPosition != newPosition) {
			isAnimationFinished = false;
			iTween.MoveTo(gameObject, iTween.Hash("position", newPosition, "time", 0.05f, "easeType", iTween.EaseType.easeOutSine,"onComplete", "animationFinished", "onCompleteTarget", this.gameObject));
		}
		// Syncing old to new makes a repeat call a no-op until setPosition changes them.
		oldPosition = newPosition;
	}
	
	void animationFinished () {
		isAnimationFinished = true;
	}
	
	public bool isFinished () {
		return isAnimationFinished;
	}
	
	public void entryAnimation () {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1, 1, 0.1f), "time", 0.4f, "easeType", iTween.EaseType.easeOutBack));
	}
}
