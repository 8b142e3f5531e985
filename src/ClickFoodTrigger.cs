/*
 * Handles a tap on a food item, with two paths. One path makes it react in place. The other slides
 * it to a target zone and feeds it there. Both paths first apply a stat gate chosen by the
 * object's name. The in-place path also waits until every ProductFood under the same grandparent
 * is ready to eat, and then puts them all into their waiting state. The move path tweens the item
 * for 0.5 seconds, then after 0.6 seconds gives it to the target's MouseZoon and fires the "Eat"
 * animator trigger.
 */
using RootMotion.FinalIK;
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ClickFoodTrigger:ClickTrigger {
	public Transform move_target;
	public float EatFoodValue;

	public override void ClickMethod() {
		// "SyrupHungry" is refused when hunger is 0 or less. "SyrupRecoverAll" is refused only
		// when hunger, happy, intelligence and sleep are all at 100 or more. Any other food is
		// refused when hunger is 100 or more.
		if(gameObject.name.Contains("SyrupHungry")) {
			if(PlayerPrefsKey.GetStateHungerData() <= 0) {
				return;
			}
		} else if(gameObject.name.Contains("SyrupRecoverAll")) {
			if(PlayerPrefsKey.GetStateHungerData() >= 100 && PlayerPrefsKey.GetStateHappyData() >= 100 && PlayerPrefsKey.GetStateIntelligenceData() >= 100 && PlayerPrefsKey.GetStateSleepData() >= 100) {
				return;
			}
		} else {
			if(PlayerPrefsKey.GetStateHungerData() >= 100) {
				return;
			}
		}

		// Searching from the grandparent collects every ProductFood under the same container, so
		// one busy food blocks the whole group.
		ProductFood[] TheFoodArr = transform.parent.parent.GetComponentsInChildren<ProductFood>();

		bool Is_Can_Eat = true;
		// An empty array leaves Is_Can_Eat true, so the click proceeds.
		for(int i = 0;i < TheFoodArr.Length;i++) {
			if(TheFoodArr[i].Is_Can_Eat_Food == false) {
				Is_Can_Eat = false;
			}
		}
		if(!Is_Can_Eat) {
			return;
		}

		// This must be assigned before base.ClickMethod calls React, so that the reaction targets
		// this object's InteractionObject.
		playreactioncollection.interactionObj = gameObject.GetComponent<InteractionObject>();
		base.ClickMethod();

		foreach(var item in TheFoodArr) {
			item.StartWaitEatFood();
		}
	}

	public override void ClickMoveMethed() {
		if(gameObject.name.Contains("SyrupHungry")) {
			if(PlayerPrefsKey.GetStateHungerData() <= 0) {
				return;
			}
		} else if(gameObject.name.Contains("SyrupRecoverAll")) {
			if(PlayerPrefsKey.GetStateHungerData() >= 100 && PlayerPrefsKey.GetStateHappyData() >= 100 && PlayerPrefsKey.GetStateIntelligenceData() >= 100 && PlayerPrefsKey.GetStateSleepData() >= 100) {
				return;
			}
		} else {
			if(PlayerPrefsKey.GetStateHungerData() >= 100) {
				return;
			}
		}

		base.ClickMoveMethed();

		if(PlayerPrefsKey.GetPlayerType() == PlayerAniController.PlayerType.HuskyDog) {
			// The integer Random.Range(0,2) yields 0 or 1, which places the food 0.4 units left or
			// right of the target.
			int r = Random.Range(0,2);
			if(r == 0) {
				transform.DOMove(new Vector3(move_target.position.x - 0.4f,move_target.position.y,move_target.position.z),0.5f);
			} else {
				transform.DOMove(new Vector3(move_target.position.x + 0.4f,move_target.position.y,move_target.position.z),0.5f);
			}

		} else {
			transform.DOMove(move_target.position,0.5f);
		}

		StartCoroutine(WaitToEndMove());
	}

	IEnumerator WaitToEndMove() {
		// Waiting 0.6 seconds outlasts the 0.5-second tween, so the pick-up happens after the food
		// has arrived.
		yield return new WaitForSeconds(0.6f);

		MouseZoon zone = move_target.GetComponent<MouseZoon>();
		zone.OnPickUp(gameObject);

		if(zone.PlayerAnimator != null && ClickIsMove) {
			zone.PlayerAnimator.SetTrigger("Eat");
		}
	}
}
