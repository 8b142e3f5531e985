/*
 * Lets a shop food item be bought by clicking it or through a button. Awake takes the item's key
 * from the GameObject name, and Start attaches a pointer-click listener at run time. A click does
 * nothing for special foods or while the pointer is over UI. For a free food whose ad marker is
 * showing, a click plays a rewarded video and grants one unit only when the ad finishes. Otherwise
 * the coin balance must cover Coin, and BuyFood then deducts the coins and stores one unit of
 * food.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;

public class Food : MonoBehaviour
{
	private void Awake()
	{
		this.FoodName = base.gameObject.name;
		this.InitLableValue();
	}

	private void Start()
	{
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = EventTriggerType.PointerClick;
		entry.callback.AddListener(this.Click);
		// The EventTrigger is added at run time, so Start must run before clicks on this object
		// reach Click.
		EventTrigger eventTrigger = base.gameObject.AddComponent<EventTrigger>();
		eventTrigger.triggers.Add(entry);
	}

	private void Click(BaseEventData _data)
	{
		if (this.IsSpecialFood)
		{
			return;
		}
		if (PlayerPrefsKey.IsMouseOverUI)
		{
			return;
		}
		// A free food never reaches the coin check while its ad marker is active, even when no ad
		// is ready; in that case the click does nothing.
		if (this.IsFreeFood && UIFoodShop.instance.AdsFoodPoint.activeSelf)
		{
			if (Advertisement.IsReady("rewardedVideo"))
			{
				ShowOptions options = new ShowOptions
				{
					resultCallback = this.HandleShowResult
				};
				Advertisement.Show("rewardedVideo", options);
			}
			return;
		}
		if (PlayerPrefsKey.GetGameCoins() < this.Coin)
		{
			return;
		}
		// The snap food is added only on the click path; ButtonBuy charges and stores the food
		// without it.
		this.BuyFood();
		if (UIHUD.instance.FoodShop)
		{
			UIHUD.instance.FoodShop.AddSnapFood(base.gameObject);
		}
	}

	public void ButtonBuy()
	{
		if (PlayerPrefsKey.GetGameCoins() < this.Coin)
		{
			return;
		}
		this.BuyFood();
	}

	private void BuyFood()
	{
		SoundsManager.Instance.BuyFoodClick();
		PlayerPrefsKey.AddGameCoins(-this.Coin);
		PlayerPrefsKey.AddCurrentFood(this.FoodName, 1, this.EatValueAdd);
		this.InitLableValue();
	}

	/// <summary>
	/// Only special foods update a label here, through the food shop's special-food count; other
	/// foods change nothing.
	/// </summary>
	private void InitLableValue()
	{
		if (this.IsSpecialFood)
		{
			if (UIHUD.instance.FoodShop)
			{
				UIHUD.instance.FoodShop.ChangeSpecialFoodNum();
			}
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			if (UIHUD.instance.FoodShop)
			{
				UIHUD.instance.FoodShop.AddSnapFood(base.gameObject);
			}
			SoundsManager.Instance.BuyFoodClick();
			// An ad reward stores the food without touching the coin balance, unlike BuyFood.
			PlayerPrefsKey.AddCurrentFood(this.FoodName, 1, this.EatValueAdd);
			this.InitLableValue();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	public int Coin;

	public bool IsSpecialFood;

	public bool IsFreeFood;

	private string FoodName = string.Empty;

	public float EatValueAdd = 5f;
}
