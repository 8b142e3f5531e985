/*
 * Drives the tutorial finger. Each frame, a ray from the given camera through the mouse position
 * lets the manager accept touches once it hits an object tagged "touchzone". The finger sprite
 * also pulses between 0.8 and full scale.
 */
using UnityEngine;
using DG.Tweening;

public class guideAncion : MonoBehaviour {
	private  GameObject fingerTouch;
	public GameObject controller;
	private BubbleManager manager;
	public GameObject touch_obj;

	public Camera NguiCamera;
	private float elapsed;
	private bool isSmall;
	private Vector3 smallScale = new Vector3(0.8f,0.8f,1);
	private Vector3 fullScale = new Vector3(1,1,1);
	// Use this for initialization
	void  Start () {
		fingerTouch = gameObject.transform.Find("Sprite").gameObject;
		manager = controller.GetComponent<BubbleManager>();
	}
	void  Update () {
		
		Ray ray = NguiCamera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			Debug.DrawLine(ray.origin, hit.point);
			GameObject gameObj = hit.collider.gameObject;
			if(gameObj.tag == "touchzone")
			{
				manager.isCanTouch = true;
			}
		}

		// Roughly every 0.3s, a 0.3s tween starts toward the other scale, so the pulse repeats in
		// a continuous loop.
		if(elapsed > 0.3f)
		{
			elapsed = 0;
			if(!isSmall)
			{
				fingerTouch.transform.DOScale(smallScale,0.3f).SetEase(Ease.InOutSine);
				isSmall = true;
			}else
			{
				fingerTouch.transform.DOScale(fullScale,0.3f).SetEase(Ease.InOutSine);
				isSmall = false;
			}
		}else
		{
			elapsed = elapsed + Time.deltaTime;
		}
	}
}
