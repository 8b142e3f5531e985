/*
 * Runs a three-slot food carousel and the pet's eating response. Start moves this object to a
 * height chosen by player type and finds the pet's SkinnedMeshRenderer(s) if none were assigned.
 * It then fills the slots one second later through ChangeFood, which reads the stored food list.
 * OnPickUp handles a picked food: it updates storage and player stats, plays a sound and an
 * animation or blend-shape pulse, and refills the slots after another second. ButtonLeft and
 * ButtonRight shift current_food_tag, the list index shown in the centre slot, and refill with a
 * slide direction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MouseZoon : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently woken MouseZoon.
    /// </summary>
    public static MouseZoon instance;
	/// <summary>
	/// Slot spawners. With more than three foods, slot 0 is left, 1 is centre and 2 is right.
	/// panel_foodcountlist is read with the same indices, so it needs at least as many entries.
	/// </summary>
	public ProductFood[] productfoods;
	/// <summary>
	/// Index 1 is played for Cat and index 0 for types without their own case, so at least two
	/// clips are needed.
	/// </summary>
	public AudioClip[] _eat_food;
    public SkinnedMeshRenderer playerRender;
	/// <summary>
	/// Used only for HuskyDog. CloseMouse resets both renderers.
	/// </summary>
	public SkinnedMeshRenderer playerRender2;//husky
    /// <summary>
    /// Blend shape index set to 100 when eating and back to 0 by CloseMouse. Start changes it to 1
    /// for Calf.
    /// </summary>
    public int mouseIndex = 8;
    public AudioSource audiosource;
    public Animator PlayerAnimator;
	public GameObject[] panel_foodcountlist;
    public GameObject buttonfoodadd;
    public GameObject buttonleftright;
    /// <summary>
    /// Index into the stored food list for the centre slot. It is wrapped into range by ChangeFood
    /// and the buttons.
    /// </summary>
    private int current_food_tag = 0;
	private float FoodPos = 1.168f;

    private void Awake ()
    {
        instance = this;
    }
	// Use this for initialization
	public void Start () {
        // Each case changes only y and keeps x and z. Calf keeps its position and changes
        // mouseIndex instead. Types without a case are left as they are.
        switch (PlayerPrefsKey.GetPlayerType())
        {
            case PlayerAniController.PlayerType.Cat:
                transform.position = new Vector3(transform.position.x, -1.457f, transform.position.z);
                break;
            case PlayerAniController.PlayerType.Bird:
                transform.position = new Vector3(transform.position.x, -1.45f, transform.position.z);
                break;
            case PlayerAniController.PlayerType.Dog:
            case PlayerAniController.PlayerType.Puppy:
                transform.position = new Vector3(transform.position.x, -1.557f, transform.position.z);
                break;
            case PlayerAniController.PlayerType.Snake:
                transform.position = new Vector3(transform.position.x, -1.457f, transform.position.z);
                break;
            case PlayerAniController.PlayerType.Parrot:
                transform.position = new Vector3(transform.position.x, -1.486f, transform.position.z);
                break;
            case PlayerAniController.PlayerType.Calf:
                mouseIndex = 1;
                break;
            case PlayerAniController.PlayerType.HuskyDog:
                transform.position = new Vector3(transform.position.x, -1.557f, transform.position.z);
                BoxCollider _mycollider = GetComponent<BoxCollider>();
                // Expects a BoxCollider on this object. Only the x size is widened to 1.6.
                _mycollider.size = new Vector3(1.6f, _mycollider.size.y, _mycollider.size.z);
                break;
        }
		// Renderers assigned in the inspector are kept. Otherwise they are looked up under the
		// parent's parent at CameraKitchenRoom/Player. If that is not found, playerRender stays
		// null.
		if (playerRender == null)
        {
            Transform _kitchen_room = transform.parent.parent;
			Transform _player = _kitchen_room.FindChild("CameraKitchenRoom/Player");
			if (_player != null) {
				if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Puppy) {
					// Index 1 is the second renderer in child order. HuskyDog also takes index 3,
					// so it needs at least four renderers in its children.
					playerRender = _player.GetComponentsInChildren<SkinnedMeshRenderer> () [1];
				} else if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.HuskyDog) {
					playerRender = _player.GetComponentsInChildren<SkinnedMeshRenderer> () [1];
					playerRender2 = _player.GetComponentsInChildren<SkinnedMeshRenderer> () [3];
                }else{
                    playerRender = _player.GetComponentInChildren<SkinnedMeshRenderer>();
                }
			}
		}

		// Move tag 3 matches neither slide case in ProductFoodNow, so the first foods appear in
		// place.
		StartCoroutine (WaitToProductFood());
    }
    /// <summary>
    /// 点击食物的回调方法
    /// </summary>
    /// <param name="_obj">Object.</param>
    public void OnPickUp(GameObject _obj)
    {
		// Stored before the object goes away. For HuskyDog it decides which renderer animates.
		FoodPos = _obj.transform.position.x;
		Debug.Log ("FoodPos == " + FoodPos);
        // Passes a count of -1 for this food's name, together with its EatFoodValue.
        PlayerPrefsKey.AddCurrentFood(_obj.name, -1, _obj.GetComponent<ClickFoodTrigger>().EatFoodValue);

        // Unity defers Destroy to the end of the frame, so reading _obj.name and its
        // ClickFoodTrigger below still works.
        GameObject.Destroy(_obj);
		// Refills the slots one second later so they show the updated list. Each pick starts its
		// own refill.
		StartCoroutine (WaitToProductFood());
		// Names are checked in this order by substring. A name containing "SyrupRecoverAll" takes
		// the first branch even if it also contains another key. Only the last branch uses the
		// food's own EatFoodValue. SyrupHungry passes -100 to hunger.
		if (_obj.name.Contains ("SyrupRecoverAll")) {
            if (PlayerStateManager.instance)
            {
                PlayerStateManager.instance.ChangeValueHunger(100f, true);
                PlayerStateManager.instance.ChangeValueClean(100f, true);
                PlayerStateManager.instance.ChangeValueHappy(100f, true);
                PlayerStateManager.instance.ChangeValueIntelligence(100f, true);
                PlayerStateManager.instance.ChangeValueSleep(100f, true);
            }
		} else if (_obj.name.Contains ("SyrupEnergy")) {
            if (PlayerStateManager.instance)
            {
                PlayerStateManager.instance.ChangeValueSleep(100f, true);
            }
		} else if (_obj.name.Contains ("SyrupHungry")){
            if (PlayerStateManager.instance)
            {
                PlayerStateManager.instance.ChangeValueHunger(-100f, true);
            }
		} else {
            if (PlayerStateManager.instance)
            {
                PlayerStateManager.instance.ChangeValueHunger(_obj.GetComponent<ClickFoodTrigger>().EatFoodValue, true);
            }
		}
        // Cat plays clip 1. HuskyDog, Bird, Parrot and Dog play the EatAudio of a
        // PlayerSoundControl on the animator's object, and stay silent if there is none. Every
        // other type plays clip 0.
        switch (PlayerPrefsKey.GetPlayerType())
        {
            case PlayerAniController.PlayerType.Cat:
                audiosource.PlayOneShot(_eat_food[1]);
                break;
            case PlayerAniController.PlayerType.HuskyDog:
            case PlayerAniController.PlayerType.Bird:
            case PlayerAniController.PlayerType.Parrot:
            case PlayerAniController.PlayerType.Dog:
                {
                    PlayerSoundControl _playercontrol = PlayerAnimator.gameObject.GetComponent<PlayerSoundControl>();
                    if (_playercontrol != null)
                    {
                        audiosource.PlayOneShot(_playercontrol.EatAudio);
                    }
                }
                break;
            default:
                audiosource.PlayOneShot(_eat_food[0]);
                break;
        }
		// Dinosaur gets an "Open" trigger. Cat, Parrot, Dog and Bird get "Eat" on the Animator
		// above playerRender. The other types set the mouseIndex blend shape, which CloseMouse
		// clears after 0.2 seconds.
		if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Dinosaur) {
            playerRender.GetComponentInParent<Animator>().SetTrigger("Open");
		} else if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Cat
				|| PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Parrot
				|| PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Dog) {
			playerRender.GetComponentInParent<Animator> ().SetTrigger ("Eat");
		} else if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.Bird) {
			playerRender.GetComponentInParent<Animator> ().SetTrigger ("Eat");
		} else if (PlayerPrefsKey.GetPlayerType () == PlayerAniController.PlayerType.HuskyDog) {
			// HuskyDog picks a renderer by the food's x position. For example, a food at x 1.5
			// uses playerRender, and one at x 0.5 uses playerRender2.
			if (FoodPos >= 1.168f) {
                if (playerRender)
                {
                    playerRender.SetBlendShapeWeight(mouseIndex, 100);
                }
			} else {
                if (playerRender2)
                {
                    playerRender2.SetBlendShapeWeight(mouseIndex, 100);
                }
			}
			StartCoroutine (CloseMouse ());
		} else {
            if (playerRender)
            {
                playerRender.SetBlendShapeWeight(mouseIndex, 100);
            }
			StartCoroutine (CloseMouse ());
		}
    }
	/// <summary>
	/// Both renderers are cleared because HuskyDog may have set either one.
	/// </summary>
	IEnumerator CloseMouse()
	{
		yield return new WaitForSeconds (0.2f);
        if (playerRender)
        {
            playerRender.SetBlendShapeWeight(mouseIndex, 0);
        }
		if (playerRender2) {
			playerRender2.SetBlendShapeWeight(mouseIndex, 0);
		}
	}
    /// <summary>
    /// Always refills with move tag 3, so the foods appear without sliding.
    /// </summary>
    IEnumerator WaitToProductFood()
    {
		yield return new WaitForSeconds (1);
        ChangeFood(3);
    }
    /// <summary>
    /// 食物的切换方法
    /// </summary>
    /// <param name="_move_tag">Move tag.</param>
    private void ChangeFood(int _move_tag)
    {

		List<string> _cur_food_list = PlayerPrefsKey.GetCurrentFood ();
		// With more than three foods, the centre index is first wrapped, since the list may have
		// shrunk. Its neighbours then wrap around both ends. For example, with 5 foods and
		// current_food_tag 0, the slots show items 4, 0 and 1. A tag of 5 left over after the list
		// shrinks to 5 resets to 0.
		if (_cur_food_list.Count > 3) {
			if (current_food_tag < 0) {
				current_food_tag = _cur_food_list.Count - 1;
			}
			if (current_food_tag > (_cur_food_list.Count - 1)) {
				current_food_tag = 0;
			}
            ProductNextFood(_cur_food_list, 1, current_food_tag, _move_tag);

			int _left_food_tag = current_food_tag - 1;
			if (_left_food_tag < 0) {
				_left_food_tag = _cur_food_list.Count - 1;
			}
            ProductNextFood(_cur_food_list, 0, _left_food_tag, _move_tag);

            int _right_food_tag = current_food_tag + 1;
            if (_right_food_tag > (_cur_food_list.Count - 1))
            {
                _right_food_tag = 0;
            }
            ProductNextFood(_cur_food_list, 2, _right_food_tag, _move_tag);
		} else {
			// With three or fewer foods, slot i shows food i in list order and current_food_tag is
			// ignored. Slots beyond the list lose their food and hide their counter. An empty list
			// clears every slot.
			for (int i = 0; i < productfoods.Length; i++) {
                if (i < _cur_food_list.Count)
                {
                    ProductNextFood(_cur_food_list, i, i, _move_tag);
                }
                else
                {
                    if (productfoods[i].GetComponentInChildren<ClickFoodTrigger>())
                    {
                        GameObject.Destroy(productfoods[i].GetComponentInChildren<ClickFoodTrigger>().gameObject);
                    }
                    panel_foodcountlist[i].SetActive(false);
                }
			}
		}
        // The add button shows only for an empty list. The arrows show only when there are more
        // than three foods to rotate through.
        if (_cur_food_list.Count <= 0)
        {
            buttonfoodadd.SetActive(true);
        }else{
            buttonfoodadd.SetActive(false);
        }
        if (_cur_food_list.Count <= 3)
        {
            buttonleftright.SetActive(false);
        }else{
            buttonleftright.SetActive(true);
        }
    }
    /// <summary>
    /// 批量生成食物
    /// </summary>
    /// <param name="_foodlist">食物列表</param>
    /// <param name="_point_tag">生成位置下标</param>
    /// <param name="_food_tag">食物下标</param>
    /// <param name="_move_tag">移动方向</param>
    private void ProductNextFood(List<string> _foodlist, int _point_tag, int _food_tag, int _move_tag)
    {
        // Removes the slot's previous food before spawning the new one.
        if (productfoods[_point_tag].GetComponentInChildren<ClickFoodTrigger>())
        {
            GameObject.Destroy(productfoods[_point_tag].GetComponentInChildren<ClickFoodTrigger>().gameObject);
        }
        // Entries are "+"-separated. Field 0 is the prefab name, field 1 the count shown in the
        // label, and field 2 the value parsed as a float. An entry with fewer than three fields
        // would throw here.
        productfoods[_point_tag].ProductFoodNow(_foodlist[_food_tag].Split('+')[0], float.Parse(_foodlist[_food_tag].Split('+')[2]), _move_tag);
        panel_foodcountlist[_point_tag].SetActive(true);
        // Writes the count field into the UILabel on the panel's "CurrentCount" child.
        panel_foodcountlist[_point_tag].transform.FindChild("CurrentCount").GetComponent<UILabel>().text = _foodlist[_food_tag].Split('+')[1];
    }
    /// <summary>
    /// 食物前一个
    /// </summary>
    public void ButtonLeft()
	{
        // Steps back and wraps to the last food. For example, tag 0 with 5 foods becomes 4. Move
        // tag 1 makes the new foods slide in from +2 on x.
        List<string> _cur_food_list = PlayerPrefsKey.GetCurrentFood();
        current_food_tag--;
        if (current_food_tag < 0)
        {
            current_food_tag = _cur_food_list.Count - 1;
        }
        ChangeFood(1);
    }
    /// <summary>
    /// 食物后一个按钮
    /// </summary>
    public void ButtonRight()
	{
        List<string> _cur_food_list = PlayerPrefsKey.GetCurrentFood();
        // Steps forward and wraps to 0 past the end. Move tag 2 slides the foods in from -2 on x.
        current_food_tag++;
        if (current_food_tag > (_cur_food_list.Count - 1))
        {
            current_food_tag = 0;
        }
        ChangeFood(2);
    }
}
