/*
 * Drives the outdoor pet scene and a standalone dragon and checks the results: actions with their
 * props, features that a rewarded video unlocks (ball reset, tornado, dragging the pet), switching
 * pets along with their panels, and the drag panel's action buttons. Every test begins with
 * TestHost.Fresh, which resets engine and session state. Tests that need the home scene then call
 * Home. Unlock and Dragon are shared helpers that find or build the objects under test.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PetTests
{
    /// <summary>
    /// Finds the object by its path under UIOutDoor/Panel_Common and returns its T. When nothing
    /// matches, GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    static T Unlock<T>(string name) where T : Component
    {
        return GameObject.Find("UIOutDoor/Panel_Common/" + name).GetComponent<T>();
    }

    /// <summary>A dragon with its thunder, fire point and fireball prefab, as its own small scene.</summary>
    static DragonIdleEffect Dragon()
    {
        GameObject go = Make.Go("Dragon");
        go.AddComponent<RepeatStateMachine>();
        go.AddComponent<AudioSource>();
        DragonIdleEffect fx = go.AddComponent<DragonIdleEffect>();
        // The controller sits on the dragon itself, so the dragon's actions show up in its
        // repeatSet state.
        fx.PlayerControl = go.AddComponent<PlayerAniController>();
        fx.ThunderEffect = Make.Go("Thunder", go.transform).AddComponent<ParticleSystem>();
        fx.FirePos = Make.Go("FirePos", go.transform).transform;
        // With the dragon at the origin, this puts the fire point one unit up and one unit
        // forward, and the fireball must spawn at that world position.
        fx.FirePos.localPosition = new Vector3(0, 1, 1);
        // The prefab comes from a factory. Its spawned copy is found later by Unity's instance
        // name "FireBall(Clone)".
        fx.FireBall = Host.Prefab(() => { GameObject ball = new GameObject("FireBall"); ball.AddComponent<Rigidbody>(); return ball; });
        // Two separate clips let Assert.Same tell whether the thunder or the fire sound went to
        // the AudioSource last.
        fx.ThunderClip = new AudioClip();
        fx.FireClip = new AudioClip();
        return fx;
    }

    [Fact]
    public void Job14_AnActionPlaysWithItsPropsThatHideAgain()
    {
        TestHost.Fresh();
        TestHost.Home();
        PlayerAniController pet = UIOutDoor.instance.playerSet;
        Transform props = GameObject.Find("UIOutDoor/Props").transform;
        GameObject umbrella = props.Find("Item").gameObject, drops = props.Find("Drops").gameObject;
        Transform mirror = props.Find("Mirror");

        // Action "Item4" enters PlayAction, shows the umbrella and a child under the mirror, and
        // keeps the drops hidden.
        UIOutDoor.instance.ClickPlayerAni("Item4");
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, pet.repeatSet.currentState);
        Assert.True(umbrella.activeSelf);
        Assert.True(mirror.GetChild(0).gameObject.activeSelf);
        Assert.False(drops.activeSelf);
        // After 10.2 seconds the action has ended: the pet is back to Idle, the umbrella is
        // hidden, the mirror's children are gone and the drops are showing until
        // ResetPlayerIdlePos hides them.
        Host.Run(10.2f);
        Assert.Equal(RepeatStateMachine.AnimalsStates.Idle, pet.repeatSet.currentState);
        Assert.False(umbrella.activeSelf);
        Assert.Equal(0, mirror.childCount);
        Assert.True(drops.activeSelf);
        pet.ResetPlayerIdlePos();
        Assert.False(drops.activeSelf);

        // The dragon part runs on a fresh host with no home scene, so only the dragon's own
        // objects exist.
        TestHost.Fresh();
        DragonIdleEffect fx = Dragon();
        fx.IdleThunder();
        Assert.True(fx.ThunderEffect.isPlaying);
        Assert.Same(fx.ThunderClip, fx.GetComponent<AudioSource>().clip);
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, fx.PlayerControl.repeatSet.currentState);
        // The state is put back to Idle so that IdleFire's own switch to PlayAction can be seen.
        fx.PlayerControl.repeatSet.currentState = RepeatStateMachine.AnimalsStates.Idle;
        fx.IdleFire();
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, fx.PlayerControl.repeatSet.currentState);
        Rigidbody ball = GameObject.Find("FireBall(Clone)").GetComponent<Rigidbody>();
        Assert.Equal(fx.FirePos.position, ball.transform.position);
        // The fireball flies at 5 units per second along negative z.
        Assert.Equal(new Vector3(0, 0, -5), ball.velocity);
        Assert.Same(fx.FireClip, fx.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void Job15_AVideoUnlocksTheBallResetTheTornadoAndDraggingThePet()
    {
        TestHost.Fresh();
        // The ad is made ready before the scene loads, so the unlock buttons start out visible.
        Advertisement.MakeReady("rewardedVideo");
        TestHost.Home();
        PlayerAniController pet = UIOutDoor.instance.playerSet;
        CanShowButton ball = Unlock<CanShowButton>("BallUnlock");
        Assert.True(ball.Button.activeSelf);
        Assert.True(ball.ButtonPoint.activeSelf);

        // The ball is moved away first so that the purchase's reset to zero can be seen.
        pet.ball.localPosition = new Vector3(3, 0, 0);
        ball.ClickButton();
        Assert.Equal(1, PlayerPrefs.GetInt("HaveBuyBall"));
        Assert.Equal(Vector3.zero, pet.ball.localPosition);
        Assert.False(ball.ButtonPoint.activeSelf);
        Assert.True(ball.UpgradeLight.activeSelf);
        // The upgrade light goes out within 3.1 seconds.
        Host.Run(3.1f);
        Assert.False(ball.UpgradeLight.activeSelf);

        Vector3 idle = pet.transform.position;
        // Tornado timeline: by 1.5 s the pet has turned; by 5.5 s it is more than 5 units above
        // its idle spot; by 8.5 s it is back exactly at that spot and Idle.
        Unlock<DragonTornado>("TornadoUnlock").ClickButton();
        Host.Run(1.5f);
        Assert.NotEqual(Quaternion.identity, pet.transform.rotation);
        Host.Run(4f);
        Assert.True(pet.transform.position.y > idle.y + 5f);
        Host.Run(3f);
        Assert.Equal(idle, pet.transform.position);
        Assert.Equal(RepeatStateMachine.AnimalsStates.Idle, pet.repeatSet.currentState);

        CanDragPlayer drag = Unlock<CanDragPlayer>("DragUnlock");
        // The pointer starts on the pet's screen position, and one step after the press the drag
        // component is on.
        Host.Pointer = Camera.main.WorldToScreenPoint(idle);
        drag.Button.SendMessage("OnPress", true);
        Host.Step();
        Assert.True(drag.DragPlayerSet.enabled);
        // The expected offset means 100 pointer pixels move the pet one world unit here: (100, 50)
        // px becomes (1, 0.5, 0).
        Host.Pointer += new Vector3(100, 50, 0);
        Host.Run(0.1f);
        Assert.Equal(idle + new Vector3(1, 0.5f, 0), pet.transform.position);
        // Releasing turns dragging off, so the next pointer move leaves the pet where it was.
        drag.Button.SendMessage("OnPress", false);
        Assert.False(drag.DragPlayerSet.enabled);
        Host.Pointer += new Vector3(100, 0, 0);
        Host.Run(0.1f);
        Assert.Equal(idle + new Vector3(1, 0.5f, 0), pet.transform.position);
    }

    [Fact]
    public void Job16_ChangePetsPutsTheChosenPetAndItsPanelAtTheFirstPetsPlace()
    {
        TestHost.Fresh();
        TestHost.Home();
        // The pet's container sits two levels above its controller, and its parent holds the pet.
        // An odd local position shows whether the replacement takes the same place.
        Transform first = UIOutDoor.instance.playerSet.transform.parent.parent;
        Transform player = first.parent;
        first.localPosition = new Vector3(1, 2, 3);
        SelectPlayer select = Object.FindObjectOfType<SelectPlayer>();

        select.ShowSelect();
        // Pet "1" is the Monkey. One step later the old container is destroyed.
        select.ChangePets("1");
        Host.Step();
        Assert.False(select.SelectPanel.activeSelf);
        // The comparison uses Unity's overloaded ==, which reports a destroyed object as null;
        // Assert.Null would not.
        Assert.True(first == null);
        Transform monkey = player.Find("Animals(Clone)");
        Assert.Equal(new Vector3(1, 2, 3), monkey.localPosition);
        Assert.Equal(PlayerAniController.PlayerType.Monkey, PlayerPrefsKey.GetPlayerType());
        // The new panel drives the new pet: its drag, its actions and their props; the back key
        // opens its exit panel once the first launch's naming panel is confirmed.
        UIHUD.instance.LoadName.SureName();
        PlayerAniController pet = monkey.GetComponentInChildren<PlayerAniController>();
        // The new panel is an instance, so its path starts at "UIOutDoor(Clone)".
        CanDragPlayer drag = GameObject.Find("UIOutDoor(Clone)/Panel_Common/DragUnlock").GetComponent<CanDragPlayer>();
        Host.Pointer = Camera.main.WorldToScreenPoint(pet.transform.position);
        drag.Button.SendMessage("OnPress", true);
        Host.Step();
        Assert.True(pet.GetComponent<DragPlayerAni>().enabled);
        drag.Button.SendMessage("OnPress", false);
        Assert.False(pet.GetComponent<DragPlayerAni>().enabled);
        UIOutDoor.instance.ClickPlayerAni("Item4");
        Assert.Equal(RepeatStateMachine.AnimalsStates.PlayAction, pet.repeatSet.currentState);
        Assert.NotNull(GameObject.Find("UIOutDoor(Clone)/Props/Item"));
        // Escape only opens the exit panel after a step, once the naming panel has been confirmed.
        Host.PressKey(KeyCode.Escape);
        Host.Step();
        Assert.True(UIOutDoor.instance.ExitPanel.activeSelf);

        // No such pet: only the panel closes.
        select.ShowSelect();
        select.ChangePets("5");
        Assert.False(select.SelectPanel.activeSelf);
        Assert.Same(pet, Object.FindObjectOfType<PlayerAniController>());

        // With no panel templates, the pet changes and its panel stays.
        GameObject panel = select.CurrentUI;
        // With an empty template array, pet "0" (the Puppy) still loads, and the existing panel is
        // not destroyed.
        select.AnimalUI = new GameObject[0];
        select.ChangePets("0");
        Host.Step();
        Assert.True(panel != null);
        Assert.Equal(PlayerAniController.PlayerType.Puppy, PlayerPrefsKey.GetPlayerType());
    }

    [Fact]
    public void DragUnlock_ActionButtonsHideByActionAndAllShowAgain()
    {
        TestHost.Fresh();
        TestHost.Home();
        CanDragPlayer drag = Unlock<CanDragPlayer>("DragUnlock");
        GameObject[] buttons = drag.ActionButtons;

        // Hiding by "Item5" turns off the first four buttons and leaves the fifth one on.
        drag.HideButton("Item5");
        Assert.Equal(new[] { false, false, false, false, true }, System.Array.ConvertAll(buttons, b => b.activeSelf));
        // "Item5_1" also turns off the fifth button.
        drag.HideButton("Item5_1");
        Assert.False(buttons[4].activeSelf);
        // "Item2" turns every button back on, and "Item3" then turns them all off.
        drag.ShowButton("Item2");
        Assert.All(buttons, b => Assert.True(b.activeSelf));
        drag.HideButton("Item3");
        Assert.All(buttons, b => Assert.False(b.activeSelf));
        // A null entry in the array does not stop ShowButton from turning the real button on.
        drag.ActionButtons = new[] { buttons[0], null };
        drag.ShowButton("Other");
        Assert.True(buttons[0].activeSelf);
    }
}
