/*
 * Drives the furniture-changing panel. Show opens it with only the button panel for the current
 * room active and hides that room's common UI. Hide reverses this and closes any open item view.
 * ShowFurnitureInfo binds a ReplacFurnitureReaction and starts at its selected item. ButtonLeft
 * and ButtonRight cycle current_tag with wrap-around, and ReplaceFurniture refreshes the lock,
 * buy, select and current-label controls for that item. ButtonOk selects an unlocked item;
 * ButtonBuy deducts its price, marks it bought and selects it. Outdoor reactions expose only the
 * first half of furnituredatas.
 */
using System;
using UnityEngine;

public class UIFurnitureInfo : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the static Show and Hide use it, so this component must have woken before they
	/// are called.
	/// </summary>
	public static UIFurnitureInfo instance;

	public GameObject _game_obj;

	public GameObject panelfurniture;

	public UILabel label_name;

	public GameObject label_current;

	public GameObject buttonbuy;

	public GameObject buttonselect;

	public GameObject buttonlock;

	public GameObject[] scenebuttonpanel;

	public GameObject panelgoldnotenough;

	public GameObject panelgoldnotunlock;

	/// <summary>
	/// The reaction being browsed; most item methods read its furnituredatas at current_tag, so it
	/// must be bound by ShowFurnitureInfo first.
	/// </summary>
	private ReplacFurnitureReaction replacefurniture;

	private int current_tag;

	private void Awake()
	{
		instance = this;
	}

	public static void Show()
	{
		instance._Show();
	}

	public void _Show()
	{
		if (_game_obj != null)
		{
			_game_obj.SetActive(true);
		}
		PlayerStateManager.Room currentRoom = PlayerStateManager.instance.GetCurrentRoom();
		// Room to scenebuttonpanel index: bedroom 0, or 1 for the Puppy player type, kitchen 2,
		// living room 3, outdoor 4, dress room 5. Any other room keeps 0.
		int panelIndex = 0;
		if (currentRoom == PlayerStateManager.Room.BedRoom)
		{
			if (UIOutDoor.instance.playerSet.CurrentPlayerType == PlayerAniController.PlayerType.Puppy)
			{
				panelIndex = 1;
			}
			else
			{
				panelIndex = 0;
			}
		}
		else if (currentRoom == PlayerStateManager.Room.Kitchenroom)
		{
			panelIndex = 2;
		}
		else if (currentRoom == PlayerStateManager.Room.LivingRoom)
		{
			panelIndex = 3;
		}
		else if (currentRoom == PlayerStateManager.Room.OutDoor)
		{
			panelIndex = 4;
		}
		else if (currentRoom == PlayerStateManager.Room.DressRoom)
		{
			panelIndex = 5;
		}
		// Exactly the panel at panelIndex is active; if the array is shorter than the index, all
		// panels are hidden.
		for (int i = 0; i < this.scenebuttonpanel.Length; i++)
		{
			if (panelIndex == i)
			{
				this.scenebuttonpanel[i].SetActive(true);
				foreach (UIButton uibutton in this.scenebuttonpanel[i].GetComponentsInChildren<UIButton>())
				{
					// All buttons in the shown panel get ButtonDown as their normal sprite.
					uibutton.GetComponent<UIButton>().normalSprite = "ButtonDown";
				}
				// When the product name contains Cat, the dress-room panel hides its Eye button.
				if (panelIndex == 5 && Application.productName.Contains("Cat"))
				{
					Transform eyeButton = this.scenebuttonpanel[i].transform.FindChild("FunitureButton(Eye)");
					if (eyeButton != null && eyeButton.gameObject.activeSelf)
					{
						eyeButton.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				this.scenebuttonpanel[i].SetActive(false);
			}
		}
		// The outdoor scene's Panel_Common, or the living room's common UI, is hidden while
		// furniture is edited and restored in _Hide.
		if (PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.OutDoor)
		{
			if (UIOutDoor.instance)
			{
				UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
			}
		}
		else if (PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.LivingRoom && UILivingRoom.instance)
		{
			UILivingRoom.instance.HideCommon();
		}
	}

	public static void Hide()
	{
		instance._Hide();
	}

	public void _Hide()
	{
		if (_game_obj != null)
		{
			_game_obj.SetActive(false);
		}
		if (PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.OutDoor)
		{
			if (UIOutDoor.instance)
			{
				UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(true);
			}
		}
		else if (PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.LivingRoom && UILivingRoom.instance)
		{
			UILivingRoom.instance.ShowCommon();
		}
		// Closing the panel also releases the bound reaction and hides the buy and select buttons.
		HideFurnitureInfo();
	}

	public void Buttonback()
	{
		UIFurnitureInfo.Hide();
		UIHUD.Show();
		RepeatStateMachine repeatStateMachine = UnityEngine.Object.FindObjectOfType<RepeatStateMachine>();
		if (repeatStateMachine)
		{
			repeatStateMachine.currentState = RepeatStateMachine.AnimalsStates.Idle;
		}
		// Leaving the dress room returns to the room stored in BeforeRoom; an unlisted value goes
		// outdoors.
		if (PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.DressRoom)
		{
			switch (PlayerPrefsKey.BeforeRoom)
			{
			case PlayerStateManager.Room.OutDoor:
				UIHUD.instance.OpenOutDoorScene();
				break;
			case PlayerStateManager.Room.LivingRoom:
				UIHUD.instance.OpenLivingRoomScene();
				break;
			case PlayerStateManager.Room.Kitchenroom:
				UIHUD.instance.OpenKitchenScene();
				break;
			case PlayerStateManager.Room.BedRoom:
				UIHUD.instance.OpenBedRoomScene();
				break;
			default:
				UIHUD.instance.OpenOutDoorScene();
				break;
			}
		}
	}

	public void ShowFurnitureInfo(ReplacFurnitureReaction _replacefurniture)
	{
		if (panelfurniture != null)
		{
			panelfurniture.SetActive(true);
		}
		// A previously bound reaction is restored with ShowSelecttagObj and released before the
		// new one is bound.
		if (replacefurniture)
		{
			replacefurniture.ShowSelecttagObj();
			replacefurniture = null;
		}
		replacefurniture = _replacefurniture;
		current_tag = 0;
		int reachableCount;
		// Outdoor data keeps only its first half reachable: with 6 entries, indices 0 to 2.
		if (replacefurniture.is_outdoor)
		{
			reachableCount = replacefurniture.furnituredatas.Length / 2;
		}
		else
		{
			reachableCount = replacefurniture.furnituredatas.Length;
		}
		// The last selected entry in range wins; if none is selected, browsing starts at 0.
		for (int i = 0; i < reachableCount; i++)
		{
			if (replacefurniture.furnituredatas[i].furniture_is_slelect)
			{
				current_tag = i;
			}
		}
		ReplaceFurniture();
	}

	public void HideFurnitureInfo()
	{
		if (panelfurniture != null)
		{
			panelfurniture.SetActive(false);
		}
		if (replacefurniture)
		{
			replacefurniture.ShowSelecttagObj();
			replacefurniture = null;
		}
		if (buttonbuy && buttonbuy.activeSelf)
		{
			buttonbuy.SetActive(false);
		}
		if (buttonselect && buttonselect.activeSelf)
		{
			buttonselect.SetActive(false);
		}
	}

	public void ButtonLeft()
	{
		this.current_tag--;
		if (replacefurniture.is_outdoor)
		{
			if (this.current_tag < 0)
			{
				// With 6 outdoor entries, going left from 0 wraps to 2; indoors it wraps to the
				// last index.
				this.current_tag = replacefurniture.furnituredatas.Length / 2 - 1;
			}
		}
		else if (this.current_tag < 0)
		{
			this.current_tag = replacefurniture.furnituredatas.Length - 1;
		}
		ReplaceFurniture();
	}

	public void ButtonRight()
	{
		this.current_tag++;
		if (replacefurniture.is_outdoor)
		{
			// Going right past the last reachable index wraps back to 0.
			if (this.current_tag > replacefurniture.furnituredatas.Length / 2 - 1)
			{
				this.current_tag = 0;
			}
		}
		else if (this.current_tag > replacefurniture.furnituredatas.Length - 1)
		{
			this.current_tag = 0;
		}
		ReplaceFurniture();
	}

	private void ReplaceFurniture()
	{
		// An empty data list leaves every control as it was.
		if (replacefurniture.furnituredatas.Length <= 0)
		{
			return;
		}
		// Unlocked and bought items offer selection. Unlocked but unbought items offer the buy
		// button. Locked items show the unlock level and the buy button together.
		if (replacefurniture.furnituredatas[this.current_tag].GetFurnitreIsUnlock())
		{
			if (buttonlock)
			{
				buttonlock.SetActive(false);
			}
			if (replacefurniture.furnituredatas[this.current_tag].GetFurnitreIsBuy())
			{
				if (buttonbuy && buttonbuy.activeSelf)
				{
					buttonbuy.SetActive(false);
				}
				if (buttonselect && !buttonselect.activeSelf)
				{
					buttonselect.SetActive(true);
				}
				// The current label marks the item that is already selected.
				if (replacefurniture.furnituredatas[this.current_tag].GetFurnitreIsSelect())
				{
					label_current.SetActive(true);
				}
				else
				{
					label_current.SetActive(false);
				}
			}
			else
			{
				if (buttonbuy)
				{
					buttonbuy.SetActive(true);
					buttonbuy.transform.FindChild("Label").GetComponent<UILabel>().text = replacefurniture.furnituredatas[this.current_tag].furniture_price.ToString();
					// SpriteBg is shown only when the coin balance is below the price.
					if (replacefurniture.furnituredatas[this.current_tag].furniture_price <= PlayerPrefsKey.GetGameCoins())
					{
						buttonbuy.transform.FindChild("SpriteBg").gameObject.SetActive(false);
					}
					else
					{
						buttonbuy.transform.FindChild("SpriteBg").gameObject.SetActive(true);
					}
				}
				if (buttonselect)
				{
					buttonselect.SetActive(false);
				}
				label_current.SetActive(false);
			}
		}
		else
		{
			if (buttonlock)
			{
				buttonlock.SetActive(true);
				buttonlock.transform.FindChild("LabelNum").GetComponent<UILabel>().text = replacefurniture.furnituredatas[this.current_tag].furniture_unlocklevel.ToString();
			}
			if (buttonbuy)
			{
				buttonbuy.SetActive(true);
				buttonbuy.transform.FindChild("Label").GetComponent<UILabel>().text = replacefurniture.furnituredatas[this.current_tag].furniture_price.ToString();
				if (replacefurniture.furnituredatas[this.current_tag].furniture_price <= PlayerPrefsKey.GetGameCoins())
				{
					buttonbuy.transform.FindChild("SpriteBg").gameObject.SetActive(false);
				}
				else
				{
					buttonbuy.transform.FindChild("SpriteBg").gameObject.SetActive(true);
				}
			}
			if (buttonselect)
			{
				buttonselect.SetActive(false);
			}
			label_current.SetActive(false);
		}
		if (replacefurniture != null)
		{
			// Previews the browsed item in the scene; the selection changes only in ButtonOk or
			// ButtonBuy.
			replacefurniture.ShowCurrentTagObj(this.current_tag);
		}
		if (label_name != null)
		{
			label_name.text = replacefurniture.furnituredatas[this.current_tag].GetFurnitureName();
		}
	}

	public void ButtonOk()
	{
		// Selecting needs only an unlocked item; whether it was bought is not checked here.
		if (replacefurniture != null && replacefurniture.furnituredatas[this.current_tag].GetFurnitreIsUnlock())
		{
			replacefurniture.SelectCurrentTag(this.current_tag);
			this.HideFurnitureInfo();
		}
	}

	public void ButtonBuy()
	{
		// A locked item opens the not-unlocked panel. An unlocked one opens the not-enough-gold
		// panel when coins fall short of the price.
		if (replacefurniture != null && replacefurniture.furnituredatas[this.current_tag].GetFurnitreIsUnlock())
		{
			if (replacefurniture.furnituredatas[this.current_tag].furniture_price <= PlayerPrefsKey.GetGameCoins())
			{
				replacefurniture.furnituredatas[this.current_tag].SetFurntureIsBuy();
				// The item is marked bought before the price is deducted, and then selected.
				PlayerPrefsKey.AddGameCoins(-replacefurniture.furnituredatas[this.current_tag].furniture_price);
				replacefurniture.SelectCurrentTag(this.current_tag);
				this.HideFurnitureInfo();
			}
			else
			{
				this.panelgoldnotenough.SetActive(true);
			}
		}
		else
		{
			this.panelgoldnotunlock.SetActive(true);
		}
	}

	public void ButtonCloseNotEnoughGold()
	{
		this.panelgoldnotenough.SetActive(false);
	}

	public void ButtonCloseNotUnlock()
	{
		this.panelgoldnotunlock.SetActive(false);
	}
}
