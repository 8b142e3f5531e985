/*
 * Runs the tutorial overlay for a bubble level: the current level number picks a guide prefab to
 * build, or the guide is closed when there is none. Each later call to Test destroys the current
 * prefab and moves on to the next stage. Levels 3, 5, 9 and 301 get a second, one-time prefab
 * before closing. Level 5 ends by flying a ball image to the shooter and changing the manager's
 * colour-ball state. The guide's end is signalled by setting manager.isGuide to false, hiding this
 * object and hiding planeGuideBackStart.
 */
using UnityEngine;
using DG.Tweening;

public class PanelGuide : MonoBehaviour {

	/// <summary>
	/// Shared game controller: this class clears its isGuide flag, reads the shooter position,
	/// changes colour balls and, on level 1, turns on its finger hint.
	/// </summary>
	public BubbleManager manager;
	public GameObject ImageTwo;
	public GameObject ImageThree;
	public GameObject planeGuideBack;
	public GameObject planeGuideBackStart;
	public AudioClip dialog_show;
	public AudioClip button_click;
	public Transform movePosition;
	/// <summary>
	/// The "GuideImage" child of panleGive, tweened toward the shooter in the second level 5 stage.
	/// </summary>
	private GameObject colorBall;
	public GameObject panleGive;
	public Animation aniClick;
	/// <summary>
	/// The one guide prefab instance currently on screen; Test destroys it before creating the
	/// next, so at most one is kept here.
	/// </summary>
	private GameObject TempType;
	/// <summary>
	/// First-call markers for Test, one per staged level group; isFirstThird serves both level 3
	/// and level 9.
	/// </summary>
	private bool  isFirst = true, isFirstThird = true, forth = true;

	// Use this for initialization
	void  Start () {
		// Reset on each start so the next call to Test is handled as a first call.
		isFirst = true;
		isFirstThird = true;
		forth = true;
		// Find returns null if panleGive has no child named "GuideImage", and reading .gameObject
		// then throws.
		colorBall = panleGive.transform.Find("GuideImage").gameObject;
		// Default image state; the switch in initPanelData can flip these two afterwards.
		ImageTwo.SetActive(true);
		ImageThree.SetActive(false);
		planeGuideBack.SetActive(false);
		planeGuideBackStart.SetActive(true);
		// Called after the defaults so that per-level image toggles win.
		initPanelData();
	}

	/// <summary>
	/// Maps the current level number to one guide prefab, builds it as a child of this panel and
	/// records a PlayerPrefs flag; levels without a case close the guide at once.
	/// </summary>
	public void  initPanelData () {
		// Level numbers and prefab numbers differ, e.g. level 3 loads Panel_8 and level 5 loads
		// Panel_6, so the case label, not the prefab name, decides which level gets a guide.
		switch (CommonDataBubble.level_number)
		{
		case 1:
			// The flag is written here but not read by this switch, so the panel is built whenever
			// the level matches; the one-time checks in Test use other keys.
			PlayerPrefs.SetInt("guide_Panel_1_edit",1);
			// Only the level 1 case activates this object directly.
			this.gameObject.SetActive(true);
			// If the resource path is missing, Load yields null and Instantiate throws.
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_1") as GameObject);
			// SetParent keeps the world position by default, so the next two lines reset scale and
			// local position to sit at the panel's origin at unit size.
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 2:
			PlayerPrefs.SetInt("guide_Panel_2_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_2") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 3:
			PlayerPrefs.SetInt("guide_Panel_8_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_8") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 4:
			PlayerPrefs.SetInt("guide_Panel_4_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_4") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 5:
			PlayerPrefs.SetInt("guide_Panel_6_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_6") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 8:
			PlayerPrefs.SetInt("guide_Panel_7_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_7") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 9:
			PlayerPrefs.SetInt("guide_Panel_9_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_9") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 10:
			PlayerPrefs.SetInt("guide_Panel_13_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_13") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 18:
			
			PlayerPrefs.SetInt("guide_Panel_12_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_12") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 20:
			
			PlayerPrefs.SetInt("guide_Panel_32_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_32") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 24:
			
			PlayerPrefs.SetInt("guide_Panel_11_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_11") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			// These levels show ImageThree in place of the default ImageTwo.
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		case 29:
			
			PlayerPrefs.SetInt("guide_Panel_14_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_14") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 38:
			
			PlayerPrefs.SetInt("guide_Panel_15_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_15") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 79:
			
			PlayerPrefs.SetInt("guide_Panel_16_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_16") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 48:
			
			PlayerPrefs.SetInt("guide_Panel_17_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_17") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 50:
			
			PlayerPrefs.SetInt("guide_Panel_18_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_18") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			break;
		case 84:
			
			PlayerPrefs.SetInt("guide_Panel_19_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_19") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		case 90:
			
			PlayerPrefs.SetInt("guide_Panel_20_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_20") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		case 201:
			PlayerPrefs.SetInt("guide_Panel_21_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_21") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		case 214:
			
			PlayerPrefs.SetInt("guide_Panel_22_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_22") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		case 241:
			
			PlayerPrefs.SetInt("guide_Panel_23_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_23") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			// Restates the Start defaults explicitly for these levels.
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 263:
			
			PlayerPrefs.SetInt("guide_Panel_24_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_24") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 281:
			
			PlayerPrefs.SetInt("guide_Panel_25_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_25") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 301:
			
			PlayerPrefs.SetInt("guide_Panel_26_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_26") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 315:
			
			PlayerPrefs.SetInt("guide_Panel_28_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_28") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 324:
			PlayerPrefs.SetInt("guide_Panel_29_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_29") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 352:
			PlayerPrefs.SetInt("guide_Panel_30_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_30") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 401:
			
			PlayerPrefs.SetInt("guide_Panel_31_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_31") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 501:
			
			PlayerPrefs.SetInt("guide_Panel_33_edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_33") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(true);
			ImageThree.SetActive(false);
			break;
		case 531:
			
			PlayerPrefs.SetInt("guide_Panel_34edit",1);
			TempType = Instantiate(Resources.Load("PanelGuide/Panel_34") as GameObject);
			TempType.transform.SetParent(transform);
			TempType.transform.localScale = Vector3.one;
			TempType.transform.localPosition = Vector3.zero;
			ImageTwo.SetActive(false);
			ImageThree.SetActive(true);
			break;
		// No guide for this level: clear the manager's guide flag and hide both this panel and the
		// start backdrop.
		default:
			manager.isGuide = false;
			this.gameObject.SetActive(false);
			planeGuideBackStart.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// Plays the "GameSceneTarger1" clip on the assigned Animation.
	/// </summary>
	public void  ClickTheYes(){
		aniClick.Play("GameSceneTarger1");
	}

	/// <summary>
	/// Advances the guide one stage. It first removes the current prefab, then acts on the level
	/// number. For levels 3, 5, 9 and 301, the first call shows a second prefab once per saved
	/// profile. The call after that closes the guide, except on level 5, where it starts the ball
	/// flight. Any other level closes the guide on any call.
	/// </summary>
	public void  Test(){

		// Unity's overloaded bool check is false for destroyed objects as well as null ones.
		if(TempType)
		{
			Destroy(TempType);
			TempType = null;
		}

		// Level 5 has two stages: the first call shows Panel_5 and the second starts the ball
		// flight.
		if(CommonDataBubble.level_number == 5)
		{
			if(isFirst)
			{
				isFirst = false;

				// Panel_5 was seen before (flag 1), so the guide ends without showing it.
				if(PlayerPrefs.GetInt("guide_Panel_5_edit",0) == 1){
					manager.isGuide = false;
					this.gameObject.SetActive(false);
					planeGuideBackStart.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("guide_Panel_5_edit",1);
					TempType = Instantiate(Resources.Load("PanelGuide/Panel_5") as GameObject);
					TempType.transform.SetParent(transform);
					TempType.transform.localScale = Vector3.one;
					TempType.transform.localPosition = Vector3.zero;
					// Expects an Animation component on this object with a clip named
					// "GameSceneTarger".
					Animation ani = this.gameObject.GetComponent<Animation>();
					ani.Play("GameSceneTarger");
				}
			}
			else
			{
				// The second stage swaps the start backdrop for the give panel and flies the ball.
				planeGuideBackStart.SetActive(false);
				panleGive.SetActive(true);
				// Target is the shooter position raised by 10 on y. For a shooter at (0, -5, 0),
				// the ball moves to (0, 5, 0); it waits 1s, then moves linearly for 1.2s, so
				// complete runs after about 2.2s.
				colorBall.transform.DOMove(manager.GetShooterPosition() + new Vector3(0,10,0),1.2f).SetDelay(1f).SetEase(Ease.Linear).OnComplete(complete);
			}
		}
		else if(CommonDataBubble.level_number == 3)
		{
			// Same two-stage pattern as level 5, keyed on guide_Panel_3_edit, but its second call
			// just closes the guide.
			if(isFirstThird)
			{
				isFirstThird = false;

				if(PlayerPrefs.GetInt("guide_Panel_3_edit",0) == 1){
					manager.isGuide = false;
					this.gameObject.SetActive(false);
					planeGuideBackStart.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("guide_Panel_3_edit",1);
					TempType = Instantiate(Resources.Load("PanelGuide/Panel_3") as GameObject);
					TempType.transform.SetParent(transform);
					TempType.transform.localScale = Vector3.one;
					TempType.transform.localPosition = Vector3.zero;
					this.gameObject.SetActive(true);
					Animation ani = this.gameObject.GetComponent<Animation>();
					ani.Play("GameSceneTarger");
				}
			}
			else
			{
				this.gameObject.SetActive(false);
				manager.isGuide = false;
				planeGuideBackStart.SetActive(false);
			}
		}
		else if(CommonDataBubble.level_number == 9)
		{
			// Uses the same isFirstThird flag as level 3, with the key guide_Panel_10_edit.
			if(isFirstThird)
			{
				isFirstThird = false;
				
				if(PlayerPrefs.GetInt("guide_Panel_10_edit",0) == 1){
					manager.isGuide = false;
					this.gameObject.SetActive(false);
					planeGuideBackStart.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("guide_Panel_10_edit",1);
					TempType = Instantiate(Resources.Load("PanelGuide/Panel_10") as GameObject);
					TempType.transform.SetParent(transform);
					TempType.transform.localScale = Vector3.one;
					TempType.transform.localPosition = Vector3.zero;
					this.gameObject.SetActive(true);
					Animation ani = this.gameObject.GetComponent<Animation>();
					ani.Play("GameSceneTarger");
				}
			}
			else
			{
				this.gameObject.SetActive(false);
				manager.isGuide = false;
				planeGuideBackStart.SetActive(false);
			}
		}
		else if(CommonDataBubble.level_number == 301)
		{
			// Level 301 has its own flag and key (guide_Panel_27_edit).
			if(forth)
			{
				forth = false;
				
				if(PlayerPrefs.GetInt("guide_Panel_27_edit",0) == 1){
					manager.isGuide = false;
					this.gameObject.SetActive(false);
					planeGuideBackStart.SetActive(false);
				}
				else
				{
					PlayerPrefs.SetInt("guide_Panel_27_edit",1);
					TempType = Instantiate(Resources.Load("PanelGuide/Panel_27") as GameObject);
					TempType.transform.SetParent(transform);
					TempType.transform.localScale = Vector3.one;
					TempType.transform.localPosition = Vector3.zero;
					this.gameObject.SetActive(true);
					Animation ani = this.gameObject.GetComponent<Animation>();
					ani.Play("GameSceneTarger");
				}
			}
			else
			{
				this.gameObject.SetActive(false);
				manager.isGuide = false;
				planeGuideBackStart.SetActive(false);
			}
		}
		else
		{
			// Levels without staged guides close the guide on any call.
			this.gameObject.SetActive(false);
			manager.isGuide = false;
			planeGuideBackStart.SetActive(false);
		}
		// Runs after the branches above; for level 1 the else branch has already hidden this
		// panel, and then the manager's finger hint is switched on.
		if(CommonDataBubble.level_number == 1)
		{
			manager.panelFinger.SetActive(true);
			manager.isFingerTouch = true;
		}


	}

	/// <summary>
	/// Tween callback for level 5: adjusts the colour-ball count, hides the give panel and ball
	/// image, and ends the guide.
	/// </summary>
	void complete () {
		int colorBallNum = Singleton<GameDataManager>.Instance.getNumClourBull();
		// A stored count of 10 calls ChangeClourBallNum(0,0), while a count of 9 or less calls
		// ChangeClourBallNum(3,0).
		if(colorBallNum > 9)
		{
			manager.ChangeClourBallNum(0,0);
		}
		else
			manager.ChangeClourBallNum(3,0);
		panleGive.SetActive(false);
		colorBall.SetActive(false);
		// The value 12 is passed unchanged to the manager.
		manager.ExchangeColorBull(12);
		this.gameObject.SetActive(false);
		manager.isGuide = false;
	}

	/// <summary>
	/// Plays the dialog sound through the shared AudioManager.
	/// </summary>
	public void  playSound () {
		Singleton<AudioManager>.Instance.PlaySound(dialog_show);
	}
}
