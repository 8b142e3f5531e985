/*
 * Drives the furniture picker and the dress room through the home scene, with game state read back
 * from preferences and scene objects. OpenPicker opens the decoration view from the HUD, gives it
 * a moment, then clicks the named furniture button, and Shown reports whether one piece is visible
 * in a room. The first test walks a sofa through each step: locked by level, too few coins, a
 * purchase that also selects it, the choice surviving a fresh home load, switching back to the
 * owned one, and leaving the dress room for the room before it. The second checks that paging past
 * the first entry wraps to the end, outdoors and indoors.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The furniture picker and the dress room (job 7), through the home scene.
/// </summary>
public class FurnitureTests
{
    /// <summary>
    /// Opens the picker in the current room and taps the room's furniture button.
    /// </summary>
    static UIFurnitureInfo OpenPicker(UIHUD hud, string furniture)
    {
        // The decoration view is opened first so that UIFurnitureInfo.instance refers to the
        // picker being tested.
        hud.ButtonDecoration();
        Host.Run(0.2f);
        UIFurnitureInfo info = UIFurnitureInfo.instance;
        GameObject button = GameObject.Find("FunitureButton(" + furniture + ")");
        // Every EventTrigger on the button is clicked, so the test does not depend on which one
        // holds the handler.
        foreach (EventTrigger trigger in button.GetComponents<EventTrigger>())
        {
            trigger.OnPointerClick(new BaseEventData());
        }
        // One frame lets the click's effects land before the caller reads the picker.
        Host.Step();
        return info;
    }

    static bool Shown(string room, string item)
    {
        // Throws if the room or the child is not found, because FindChild then returns null.
        return GameObject.Find(room).transform.FindChild(item).gameObject.activeSelf;
    }

    [Fact]
    public void Job07_FurniturePickerBuysSelectsAndDressRoomReturns()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        hud.OpenLivingRoomScene();
        UIFurnitureInfo info = OpenPicker(hud, "Sofa");
        Assert.True(info._game_obj.activeSelf);
        Assert.False(hud._game_obj.activeSelf);
        // In the living room, panel index 3 is active and index 4 is not.
        Assert.True(info.scenebuttonpanel[3].activeSelf);
        Assert.False(info.scenebuttonpanel[4].activeSelf);
        Assert.True(info.panelfurniture.activeSelf);
        Assert.Equal("LivingRoomSofa1", info.label_name.text);
        Assert.True(info.label_current.activeSelf);

        info.ButtonRight();
        Assert.Equal("LivingRoomSofa2", info.label_name.text);
        Assert.True(Shown("LivingRoom", "Sofa2"));
        Assert.False(Shown("LivingRoom", "Sofa1"));
        // Paging to Sofa2 shows it at once, but it stays locked and the lock shows the level
        // needed, 2.
        Assert.Equal("2", info.buttonlock.transform.FindChild("LabelNum").GetComponent<UILabel>().text);
        info.ButtonBuy();
        Assert.True(info.panelgoldnotunlock.activeSelf);

        PlayerPrefsKey.SetGameCurrentLevelData(2);
        // Paging away and back makes the picker read the new level, so the lock is gone.
        info.ButtonLeft();
        info.ButtonRight();
        Assert.False(info.buttonlock.activeSelf);
        Assert.Equal("120", info.buttonbuy.transform.FindChild("Label").GetComponent<UILabel>().text);
        // A fresh game has 100 coins, short of the price of 120, so nothing is spent.
        info.ButtonBuy();
        Assert.True(info.panelgoldnotenough.activeSelf);
        Assert.Equal(100, PlayerPrefsKey.GetGameCoins());

        PlayerPrefsKey.AddGameCoins(50);
        // 100 + 50 = 150 covers 120, leaving 30, and the purchase is saved as bought and selected.
        info.ButtonBuy();
        Assert.Equal(30, PlayerPrefsKey.GetGameCoins());
        Assert.Equal(1, PlayerPrefs.GetInt("Furniture_LivingRoomSofa2_Buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("Furniture_LivingRoomSofa2_Select"));
        Assert.False(info.panelfurniture.activeSelf);
        Assert.True(Shown("LivingRoom", "Sofa2"));

        // A later launch shows the saved choice as the scene starts.
        hud = TestHost.Home();
        Assert.True(Shown("LivingRoom", "Sofa2"));
        Assert.False(Shown("LivingRoom", "Sofa1"));
        // The saved choice is read again when the picker opens, so it starts on Sofa2.
        hud.OpenLivingRoomScene();
        info = OpenPicker(hud, "Sofa");
        Assert.Equal("LivingRoomSofa2", info.label_name.text);
        info.ButtonLeft();
        // Sofa1 needs no purchase here, so the select button shows instead of buy.
        Assert.True(info.buttonselect.activeSelf);
        info.ButtonOk();
        Assert.True(Shown("LivingRoom", "Sofa1"));
        Assert.False(Shown("LivingRoom", "Sofa2"));
        // Choosing Sofa1 clears Sofa2's saved selection to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Furniture_LivingRoomSofa2_Select"));
        info.Buttonback();
        Assert.False(info._game_obj.activeSelf);
        Assert.True(hud._game_obj.activeSelf);
        Assert.Equal("30", hud.labelcoin.text);

        hud.ButtonDress();
        Assert.Equal(PlayerStateManager.Room.DressRoom, PlayerStateManager.instance.GetCurrentRoom());
        Assert.True(hud.dress_camera.activeSelf);
        // The dress room uses panel index 5.
        Assert.True(info.scenebuttonpanel[5].activeSelf);
        // Back from the dress room goes to the living room, the room it was entered from.
        info.Buttonback();
        Assert.Equal(PlayerStateManager.Room.LivingRoom, PlayerStateManager.instance.GetCurrentRoom());
        Assert.True(hud.livingroom_camera.activeSelf);
        Assert.False(hud.dress_camera.activeSelf);
    }

    [Fact]
    public void PagingWrapsOverOutdoorHalvesAndAllIndoorEntries()
    {
        TestHost.Fresh();
        UIHUD hud = TestHost.Home();
        UIFurnitureInfo info = OpenPicker(hud, "House");
        info.ButtonLeft();
        // Left from the first outdoor house wraps to House2, and House2 and House4 show together,
        // while House1 comes with House3.
        Assert.Equal("OutDoorHouse2", info.label_name.text);
        Assert.True(Shown("OutDoor", "House2") && Shown("OutDoor", "House4"));
        Assert.False(Shown("OutDoor", "House1") || Shown("OutDoor", "House3"));
        info.ButtonRight();
        Assert.Equal("OutDoorHouse1", info.label_name.text);
        Assert.True(Shown("OutDoor", "House1") && Shown("OutDoor", "House3"));
        info.Buttonback();

        hud.OpenKitchenScene();
        info = OpenPicker(hud, "Table");
        info.ButtonLeft();
        // Left from the first kitchen table wraps to Table2.
        Assert.Equal("KitchenRoomTable2", info.label_name.text);
        info.ButtonRight();
        Assert.Equal("KitchenRoomTable1", info.label_name.text);
    }
}
