/*
 * Helpers fire EventTrigger callbacks directly in place of real input, find shop labels and
 * kitchen slots by child names, and open the kitchen with a pet type set before the home scene
 * loads. Tests read coins, needs and food stock back from PlayerPrefsKey after Host.Run has let
 * the fly, eat and destroy steps finish. TestHost.Fresh resets all of it between scenarios, even
 * inside one test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The food shop, feeding in the kitchen and sleeping in the bedroom (jobs 4-6), through the home scene.
/// </summary>
public class FeedingTests
{
    static void Tap(GameObject go)
    {
        // Calls OnPointerClick on every EventTrigger on the object, standing in for a click; an
        // object with none is left untouched.
        foreach (EventTrigger trigger in go.GetComponents<EventTrigger>())
        {
            trigger.OnPointerClick(new BaseEventData());
        }
    }

    static UILabel Category(UIFoodShop shop, int number)
    {
        // Category buttons are children of the shop panel named CategoryN, each with a label child
        // named by the bare number N.
        return shop.panelshop.transform.FindChild("Category" + number).FindChild(number.ToString()).GetComponent<UILabel>();
    }

    /// <summary>
    /// Opens the food category as its button does and lets the shop slide away and the foods wake.
    /// </summary>
    static void OpenCategory(UIFoodShop shop, int number)
    {
        shop.ButtonFood(Category(shop, number));
        // The tests rely on half a second for the slide and the food appearance to finish.
        Host.Run(0.5f);
    }

    /// <summary>
    /// Loads the home scene with the given pet, goes to the kitchen and waits for the food row.
    /// </summary>
    static MouseZoon Kitchen(PlayerAniController.PlayerType pet = PlayerAniController.PlayerType.Puppy)
    {
        // PetType is static and is set before the home scene loads, so that scene is built with
        // this pet.
        HomeScene.PetType = pet;
        TestHost.Home().OpenKitchenScene();
        Host.Run(0.5f);
        return MouseZoon.instance;
    }

    static GameObject SlotFood(MouseZoon mouth, int slot)
    {
        ClickFoodTrigger food = mouth.productfoods[slot].GetComponentInChildren<ClickFoodTrigger>();
        // Returns null for an empty slot, using Unity's null check on the component found.
        return food ? food.gameObject : null;
    }

    static string Count(MouseZoon mouth, int slot)
    {
        return mouth.panel_foodcountlist[slot].transform.FindChild("CurrentCount").GetComponent<UILabel>().text;
    }

    [Fact]
    public void Job04_FoodShopBrowsesBuysAndCloses()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        UIFoodShop shop = hud.FoodShop;
        hud.ButtonFood();
        Host.Step();
        // Opening the shop hides the HUD, and the step lets the shop's object become active in the
        // hierarchy.
        Assert.True(shop._game_obj.activeInHierarchy);
        Assert.False(hud._game_obj.activeSelf);

        OpenCategory(shop, 3);
        // Category 3 is locked at the starting level; its lock panel names the level needed, and
        // the category title is still set.
        Assert.True(shop.panellock.activeSelf);
        Assert.Equal("Level 5 Unlock", shop.panellock.transform.FindChild("Label").GetComponent<UILabel>().text);
        Assert.Equal("Fruit", shop._panelfoodlabel.text);
        shop.ButtonExit();

        OpenCategory(shop, 1);
        Assert.False(shop.cart.activeSelf);
        // Buying SyrupEnergy brings the coins down to 40 and fills the second special slot,
        // leaving the first special slot hidden.
        shop.foodlist[0].transform.FindChild("SyrupEnergy").GetComponent<Food>().ButtonBuy();
        Assert.Equal("1", shop.specialfoodB.text);
        Assert.False(shop.specialfoodA.transform.parent.gameObject.activeSelf);
        Assert.Equal(40, PlayerPrefsKey.GetGameCoins());
        shop.ButtonExit();

        OpenCategory(shop, 2);
        Assert.False(shop.panellock.activeSelf);
        // A Cake tap costs 10 coins (40 to 30) and raises Cake stock to 2. It also sends one clone
        // flying, which within 0.7 s lands parented to the cart at least 1.19 above it.
        Tap(shop.foodlist[1].transform.FindChild("Cake").gameObject);
        Assert.Equal(30, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(2, PlayerPrefsKey.GetCurrentFoodNum("Cake"));
        GameObject clone = Assert.Single(shop.snap_food_list);
        Host.Run(0.7f);
        Assert.Same(shop.cart.transform, clone.transform.parent);
        Assert.True(clone.transform.position.y >= shop.cart.transform.position.y + 1.19f);

        // The free food costs coins without a video, nothing with one.
        Tap(shop.foodlist[1].transform.FindChild("Burrito").gameObject);
        Assert.Equal(0, PlayerPrefsKey.GetGameCoins());
        shop.ButtonExit();
        Advertisement.MakeReady("rewardedVideo", ShowResult.Finished);
        OpenCategory(shop, 2);
        Tap(shop.foodlist[1].transform.FindChild("Burrito").gameObject);
        Assert.Equal(3, PlayerPrefsKey.GetCurrentFoodNum("Burrito"));

        // With no coins left, the chocolate cake is still added and the balance stays at 0, and
        // three clones are now tracked.
        Tap(shop.foodlist[1].transform.FindChild("Chocolatecake").gameObject);
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("Chocolatecake"));
        Assert.Equal(0, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(3, shop.snap_food_list.Count);

        // The first exit only leaves the category for the shop panel. The second closes the shop;
        // after a step the HUD shows again, the clone list is cleared and the clones are
        // destroyed.
        shop.ButtonExit();
        Assert.True(shop.panelshop.activeSelf);
        shop.ButtonExit();
        Host.Step();
        Assert.False(shop.gameObject.activeSelf);
        Assert.True(hud._game_obj.activeSelf);
        Assert.Equal("0", hud.labelcoin.text);
        Assert.Empty(shop.snap_food_list);
        Assert.False(clone);
    }

    [Fact]
    public void Job05_FeedThePetByTapAndDrag()
    {
        TestHost.Fresh();
        PlayerPrefsKey.IsFirstInstall = false;
        // Each entry is a name, a count and the need value it restores. Cake's 10 and Burrito's 5
        // are the hunger gains checked below.
        PlayerPrefsKey.AddCurrentFood("Cake", 2, 10f);
        PlayerPrefsKey.AddCurrentFood("Burrito", 1, 5f);
        PlayerPrefsKey.AddCurrentFood("Chocolatecake", 1, 5f);
        PlayerPrefsKey.AddCurrentFood("SyrupEnergy", 1, 0f);
        MouseZoon mouth = Kitchen();
        // SyrupEnergy, though added last, takes slot 0, and Cake, with 2 in stock, takes slot 1.
        Assert.Equal("SyrupEnergy", SlotFood(mouth, 0).name);
        Assert.Equal("Cake", SlotFood(mouth, 1).name);
        Assert.Equal("2", Count(mouth, 1));
        Assert.True(mouth.buttonleftright.activeSelf);
        // Right shifts the row one slot so Burrito reaches slot 1, and Left undoes it.
        mouth.ButtonRight();
        Host.Step();
        Assert.Equal("Burrito", SlotFood(mouth, 1).name);
        mouth.ButtonLeft();
        Host.Run(0.5f);

        // The walking pet: the food goes to the mouth, then is eaten.
        GameObject cake = SlotFood(mouth, 1);
        Tap(cake);
        // At 0.55 s the cake sits at the mouth but hunger is still 50. 0.1 s later it is eaten,
        // hunger reads 50 + 10 = 60 and Cake stock drops to 1.
        Host.Run(0.55f);
        Assert.True((mouth.transform.position - cake.transform.position).magnitude < 0.01f);
        Assert.Equal(50f, PlayerPrefsKey.GetStateHungerData());
        Host.Run(0.1f);
        Assert.False(cake);
        Assert.Equal(60f, PlayerPrefsKey.GetStateHungerData());
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("Cake"));

        // A drag onto the mouth.
        Host.Run(1f);
        // After a second the row has settled with Burrito in slot 2.
        GameObject burrito = SlotFood(mouth, 2);
        Assert.Equal("Burrito", burrito.name);
        // The pointer sits at the mouth's screen point, so ending the drag there counts as a drop
        // on the mouth; hunger goes from 60 to 65.
        Host.Pointer = Camera.main.WorldToScreenPoint(mouth.transform.position);
        foreach (EventTrigger trigger in burrito.GetComponents<EventTrigger>())
        {
            trigger.OnBeginDrag(new BaseEventData());
            trigger.OnDrag(new BaseEventData());
            trigger.OnEndDrag(new BaseEventData());
        }
        Host.Step();
        Assert.False(burrito);
        Assert.Equal(65f, PlayerPrefsKey.GetStateHungerData());
        Assert.Equal(0, PlayerPrefsKey.GetCurrentFoodNum("Burrito"));

        // Refused when full: the food stays in its slot.
        Host.Run(1f);
        // At 100 hunger a tapped food is refused: after a second it is back under its slot and the
        // stock is unchanged.
        PlayerPrefsKey.SetStateHungerData(100f);
        cake = SlotFood(mouth, 0);
        Assert.Equal("Cake", cake.name);
        Tap(cake);
        Host.Run(1f);
        Assert.Same(mouth.productfoods[0].transform, cake.transform.parent);
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("Cake"));

        // The reaching pet takes up the tapped food only; it is eaten about a second later.
        TestHost.Fresh();
        // Fresh resets stored needs and stock before the monkey's kitchen opens.
        mouth = Kitchen(PlayerAniController.PlayerType.Monkey);
        GameObject first = SlotFood(mouth, 0);
        Tap(first);
        Host.Run(0.2f);
        // Within 0.2 s the food is held under an object that carries an InteractionSystem, with
        // hunger still at 50. About a second later the food is gone and hunger is 55.
        Assert.NotNull(first.transform.parent.GetComponent<RootMotion.FinalIK.InteractionSystem>());
        Assert.Equal(50f, PlayerPrefsKey.GetStateHungerData());
        Host.Run(1f);
        Assert.False(first);
        Assert.Equal(55f, PlayerPrefsKey.GetStateHungerData());
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("Burrito"));
        Assert.Equal(0, PlayerPrefsKey.GetCurrentFoodNum("Cake"));
    }

    [Fact]
    public void Job06_SleepAndTheSleepButtons()
    {
        TestHost.Fresh();
        // At sleep 25, with SyrupEnergy stocked and a video ready, the syrup button shows but the
        // video button stays hidden. At 20 it shows, so the offer starts somewhere between those
        // two levels.
        PlayerPrefsKey.SetStateSleepData(25f);
        PlayerPrefsKey.AddCurrentFood("SyrupEnergy", 1, 0f);
        Advertisement.MakeReady("rewardedVideo", ShowResult.Finished);
        UIHUD hud = TestHost.Home();
        hud.OpenBedRoomScene();
        Host.Run(0.2f);
        Assert.True(hud._buttonsnapsleepfood.activeSelf);
        Assert.False(hud._buttonsleepAds.activeSelf);

        // Each tap toggles sleep, and the stored flag, the animator's Sleep bool and the zzzz
        // object all follow it.
        Tap(hud._buttonsleep);
        Host.Step();
        PlayerSleepReaction sleep = (PlayerSleepReaction)hud._buttonsleep.GetComponent<PLayerReactionCollection>().reactions[0];
        Assert.True(PlayerPrefsKey.GetStatePLayerIsSleepData());
        Assert.True(sleep.PlayerAni.GetBool("Sleep"));
        Assert.True(sleep.zzzz.activeSelf);
        Tap(hud._buttonsleep);
        Host.Step();
        Assert.False(PlayerPrefsKey.GetStatePLayerIsSleepData());
        Assert.False(sleep.PlayerAni.GetBool("Sleep"));
        Assert.False(sleep.zzzz.activeSelf);

        // The syrup sets sleep straight to 100, uses up the one SyrupEnergy and hides its button.
        hud.ButtonSnapSleepFood();
        Assert.Equal(100f, PlayerPrefsKey.GetStateSleepData());
        Assert.Equal(0, PlayerPrefsKey.GetCurrentFoodNum("SyrupEnergy"));
        Assert.False(hud._buttonsnapsleepfood.activeSelf);

        PlayerPrefsKey.SetStateSleepData(20f);
        // Leaving and re-entering the bedroom makes the video button reappear at sleep 20. The
        // video then adds 50, taking sleep from 20 to 70.
        hud.OpenOutDoorScene();
        hud.OpenBedRoomScene();
        Assert.True(hud._buttonsleepAds.activeSelf);
        hud.ButtonAdsGetSleep();
        Assert.Equal(70f, PlayerPrefsKey.GetStateSleepData());
        Assert.False(hud._buttonsleepAds.activeSelf);
    }

    [Fact]
    public void FoodStoreKeepsFirstAddedOrderDropsEmptyAndKeepsValue()
    {
        TestHost.Fresh();
        PlayerPrefsKey.AddCurrentFood("Cake", 1, 5f);
        PlayerPrefsKey.AddCurrentFood("Burrito", 2, 7f);
        // Entries read name+count+value. Adding -3 to Cake's 1 leaves -2, so the Cake entry is
        // dropped; adding Cake again puts it ahead of Burrito with the new value 4.
        PlayerPrefsKey.AddCurrentFood("Cake", -3, 9f);
        Assert.Equal(new List<string> { "Burrito+2+7" }, PlayerPrefsKey.GetCurrentFood());
        PlayerPrefsKey.AddCurrentFood("Cake", 1, 4f);
        Assert.Equal(new List<string> { "Cake+1+4", "Burrito+2+7" }, PlayerPrefsKey.GetCurrentFood());
    }

    [Theory]
    [InlineData(4, 2, "Level 5 Unlock")]
    [InlineData(5, 3, "Level 9 Unlock")]
    [InlineData(22, 7, null)]
    public void FoodCategoriesUnlockByLevel(int level, int unlocked, string nextLock)
    {
        TestHost.Fresh();
        PlayerPrefsKey.SetGameCurrentLevelData(level);
        UIHUD hud = TestHost.Home();
        hud.ButtonFood();
        UIFoodShop shop = hud.FoodShop;
        // Each level maps to a count of open categories, and an entry of buttonshop_list is active
        // only for indices at or past that count; for example, level 4 leaves indices 2 to 6
        // active.
        for (int i = 0; i < 7; i++)
        {
            Assert.Equal(i >= unlocked, shop.buttonshop_list[i].activeSelf);
        }
        // Categories are numbered from 1, so this opens the last open one. Right then lands on the
        // first locked one, and the lock panel stays hidden at level 22, where all seven are open.
        OpenCategory(shop, unlocked);
        Assert.False(shop.panellock.activeSelf);
        shop.ButtonRight();
        Assert.Equal(nextLock != null, shop.panellock.activeSelf);
        if (nextLock != null)
        {
            Assert.Equal(nextLock, shop.panellock.transform.FindChild("Label").GetComponent<UILabel>().text);
        }
    }

    [Fact]
    public void SyrupsAreRefusedOnlyWhenTheyCannotHelp()
    {
        TestHost.Fresh();
        PlayerPrefsKey.IsFirstInstall = false;
        // SyrupHungry sits in slot 0 and SyrupRecoverAll in slot 1.
        PlayerPrefsKey.AddCurrentFood("SyrupHungry", 1, 0f);
        PlayerPrefsKey.AddCurrentFood("SyrupRecoverAll", 1, 0f);
        PlayerPrefsKey.SetStateHungerData(0f);
        MouseZoon mouth = Kitchen();
        // At 0 hunger the hunger syrup is refused and stays in stock.
        Tap(SlotFood(mouth, 0));
        Host.Run(1f);
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("SyrupHungry"));

        PlayerPrefsKey.SetStateHungerData(100f);
        PlayerPrefsKey.SetStateHappyData(100f);
        PlayerPrefsKey.SetStateIntelligenceData(100f);
        PlayerPrefsKey.SetStateSleepData(100f);
        // With hunger, happy, intelligence and sleep all at 100, the recover-all syrup is refused
        // too.
        Tap(SlotFood(mouth, 1));
        Host.Run(1f);
        Assert.Equal(1, PlayerPrefsKey.GetCurrentFoodNum("SyrupRecoverAll"));

        // A full pet still takes the hunger syrup, and a full hunger does not stop the recover-all one.
        Tap(SlotFood(mouth, 0));
        Host.Run(0.7f);
        // The hunger syrup, taken at 100 hunger, leaves hunger at 0.
        Assert.Equal(0f, PlayerPrefsKey.GetStateHungerData());
        PlayerPrefsKey.SetStateHungerData(100f);
        PlayerPrefsKey.SetStateHappyData(40f);
        Host.Run(1f);
        // With the hunger syrup gone, the recover-all syrup is in slot 0. One stat below 100
        // (happy at 40) is enough for it to be taken, and happy ends at 100.
        Tap(SlotFood(mouth, 0));
        Host.Run(0.7f);
        Assert.Equal(0, PlayerPrefsKey.GetCurrentFoodNum("SyrupRecoverAll"));
        Assert.Equal(100f, PlayerPrefsKey.GetStateHappyData());
    }
}
