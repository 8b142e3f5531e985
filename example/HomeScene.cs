/*
 * Builds the home scene's object tree as a scene file would hold it, then fills each component's
 * fields with the objects it works on. Build runs in a fixed order. First come the rooms: each has
 * a camera and, except the dress room, a copy of the pet chosen by the shared PetType. Next comes
 * the HUD, whose food counters go onto the mouth that Kitchen returned. Last come the panels, with
 * the reaction collections from Furniture handed to Upgrade. Pet, OutdoorPet and OutDoorUI are
 * also called with no parent or pet inside Host.Prefab, to make the templates that the pet picker
 * swaps in.
 */
using RootMotion.FinalIK;
using UnityEngine;
using static Make;

/// <summary>
/// The host's builder for the home scene ("GameScene"): the rooms with their cameras and pets, the
/// HUD and its panels, wired as the scene file would wire them.
/// </summary>
public static class HomeScene
{
    /// <summary>
    /// The pet the scene holds; the walking pets (Puppy) and the reaching ones (Monkey) feed
    /// differently.
    /// </summary>
    public static PlayerAniController.PlayerType PetType = PlayerAniController.PlayerType.Puppy;

    public static void Build()
    {
        // AdsHub adds a MobileAdsManager only when MobileAdsManager.main tests false, so building
        // this scene again adds none while one is still there.
        AdsHub();
        Add<PlayerStateManager>("PlayerState");
        SoundsManager sounds = Add<SoundsManager>("SoundsManager");
        sounds.AudioSet = sounds.gameObject.AddComponent<AudioSource>();
        sounds.BuyFood = new AudioClip();
        sounds.ClickButton = new AudioClip();
        Add<NativeNotification>("NativeNotification");

        // Rooms: each has its camera and its own copy of the pet; the outdoor pet is made first,
        // so the scripts that look the pet up find it.
        Transform outdoor = Go("OutDoor").transform;
        // RoomCamera tags every room camera MainCamera and moves it 10 units back on z. The Player
        // holder hangs under the camera, so the pet follows the camera's transform.
        Transform outdoorCamera = RoomCamera("CameraOutDoor", outdoor).transform;
        Transform player = Go("Player", outdoorCamera).transform;
        // OutdoorPet builds Player / Animals / Pet / <type name>, so pet.transform.parent.parent
        // is the Animals holder that the picker is given below.
        PlayerAniController pet = OutdoorPet(player, PetType);

        Transform living = Go("LivingRoom").transform;
        // Pet(Transform) makes its own Player holder under the camera and always uses PetType, so
        // each room gets a separate copy of the same kind of pet.
        Pet(RoomCamera("CameraLivingRoom", living).transform);

        Transform kitchen = Go("KitchenRoom").transform;
        // C# evaluates arguments left to right, so the camera is created before Food and stays
        // child 0 of KitchenRoom. The HUD's kitchen_camera lookup depends on that.
        MouseZoon mouth = Kitchen(RoomCamera("CameraKitchenRoom", kitchen).transform, Go("Food", kitchen).transform);

        Transform bedroom = Go("BedRoom").transform;
        Camera bedroom1 = RoomCamera("CameraBedRoom1", bedroom);
        Camera bedroom2 = RoomCamera("CameraBedRoom2", bedroom);
        // Puppy and HuskyDog are placed under the second bedroom camera and every other type under
        // the first. A Monkey, for example, ends up under CameraBedRoom1.
        PlayerAniController sleeper = Pet((PetType == PlayerAniController.PlayerType.Puppy || PetType == PlayerAniController.PlayerType.HuskyDog ? bedroom2 : bedroom1).transform);
        // Both start inactive and are used only by the sleep reaction further down.
        GameObject hidebg = Go("HideBg", bedroom, false);
        GameObject zzzz = Go("Zzzz", bedroom, false);

        Transform dress = Go("DressRoom").transform;
        // The dress room gets a camera but no pet.
        Camera dressCamera = RoomCamera("CameraDressRoom", dress);

        // The HUD.
        UIHUD hud = Add<UIHUD>("UI Root(Player State)");
        Transform root = hud.transform;
        // This camera is made with Add rather than RoomCamera, so it carries no MainCamera tag and
        // keeps its default position.
        Add<Camera>("Camera", root);
        // The assignment inside the parentheses stores the HUD panel on _game_obj and gives back
        // the object for its transform in one step.
        Transform panel = (hud._game_obj = Go("HUD", root)).transform;
        hud.labelcoin = Label("LabelCoin", panel);
        hud.labelDeco = Label("LabelDeco", panel);
        hud.current_level = Label("LabelLevel", panel);
        hud.pro_currentExp = Add<UISprite>("SpriteExp", panel);
        hud.pro_currentExp.gameObject.AddComponent<TweenFill>().enabled = false;
        hud.pro_current = Go("PlayState", panel);
        // StatButton builds each bar with a CurrentValue label that is already hidden and already
        // has a disabled TweenAlpha.
        hud.button_outdoor = StatButton("ButtonOutDoor", panel);
        hud.button_indoor = StatButton("ButtonInDoor", panel);
        hud.button_kitchenroom = StatButton("ButtonKitchen", panel);
        hud.button_bedroom = StatButton("ButtonBedRoom", panel);
        foreach (Transform button in new[] { hud.button_outdoor, hud.button_indoor, hud.button_kitchenroom, hud.button_bedroom })
        {
            // Transform.FindChild also finds the child that StatButton deactivated. The label is
            // looked up by name because StatButton returns only the button's transform.
            GameObject value = button.FindChild("CurrentValue").gameObject;
            // value is declared inside the loop body, so each lambda keeps its own label. When a
            // fade ends, OnFinshTextValueChange receives the label that faded.
            value.GetComponent<TweenAlpha>().onFinished = () => hud.OnFinshTextValueChange(value);
        }
        // _buttonshop and button_shop refer to the same object, one as a GameObject and one as its
        // transform.
        hud._buttonshop = Add<UISprite>("ButtonShop", panel).gameObject;
        hud.button_shop = hud._buttonshop.transform;
        Add<UISprite>("Sprite", hud.button_shop);
        Add<UISprite>("SpriteFront", hud.button_shop);
        hud._panelshop = Go("PanelShop", panel, false);
        hud.outdoor_camera = outdoorCamera.gameObject;
        // GetChild(0) is the room camera only because RoomCamera makes the first child of
        // LivingRoom and KitchenRoom. Creating anything before it would give the HUD a different
        // object.
        hud.livingroom_camera = living.GetChild(0).gameObject;
        hud.kitchen_camera = kitchen.GetChild(0).gameObject;
        // The HUD receives both bedroom cameras, whichever one holds the sleeping pet.
        hud.bedroom_camera1 = bedroom1.gameObject;
        hud.bedroom_camera2 = bedroom2.gameObject;
        hud.dress_camera = dressCamera.gameObject;

        // The food counters sit in the HUD but are stored on the kitchen's mouth. There are three
        // Count objects, each with a CurrentCount label, plus the add and left/right buttons.
        Transform counts = (hud._panelfoodcount = Go("PanelFoodCount", panel)).transform;
        mouth.panel_foodcountlist = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            mouth.panel_foodcountlist[i] = Go("Count" + i, counts);
            Label("CurrentCount", mouth.panel_foodcountlist[i].transform);
        }
        mouth.buttonfoodadd = Go("ButtonFoodAdd", counts);
        mouth.buttonleftright = Go("ButtonLeftRight", counts);

        hud._buttonsleep = Go("ButtonSleep", panel);
        // The sleep reaction is a ScriptableObject created in code. The cast keeps PetType's
        // numeric value, so PlayerSleepReaction.PlayerType must list the pets in the same order as
        // PlayerAniController.PlayerType.
        PlayerSleepReaction sleep = ScriptableObject.CreateInstance<PlayerSleepReaction>();
        sleep.CurrentType = (PlayerSleepReaction.PlayerType)PetType;
        // sleeper is the bedroom pet chosen above, so the reaction drives that copy's Animator,
        // not the outdoor pet's.
        sleep.PlayerAni = sleeper.GetComponent<Animator>();
        // For the other pets, GetComponentInChildren returns Body. The pet's own object has no
        // renderer, and Body is the first one Pet adds.
        if (PetType != PlayerAniController.PlayerType.HuskyDog)
        {
            // The husky's reaction finds both of its bodies itself.
            sleep.skinnedmeshrender = sleeper.GetComponentInChildren<SkinnedMeshRenderer>();
        }
        sleep.hidebg = hidebg;
        sleep.zzzz = zzzz;
        // Tapping the sleep button runs, through the ClickTrigger, a collection that holds only
        // this reaction.
        ClickTrigger sleepButton = hud._buttonsleep.AddComponent<ClickTrigger>();
        sleepButton.playreactioncollection = Reactions(hud._buttonsleep, sleep);
        hud._buttonsnapsleepfood = Go("ButtonSnapSleepFood", panel);
        hud._buttonsleepAds = Go("ButtonSleepAds", panel);

        // The ads box starts with IsLoad already true, and its Box child carries an Animator.
        AdsVideo box = Add<AdsVideo>("AdsBox", panel);
        box.IsLoad = true;
        box.ChildBox = Go("Box", box.transform);
        box.ChildBox.AddComponent<Animator>();

        hud.AdsPanel = Go("AdsPanel", root, false);
        hud.MoreAppPanel2 = Go("MoreAppPanel2", root, false);
        // UIMoreApp and UIMoreDownLoad share MoreAppPanel2, and UIMoreApp reaches the download
        // part through its DownLoad field.
        UIMoreDownLoad download = hud.MoreAppPanel2.AddComponent<UIMoreDownLoad>();
        hud.MoreAppPanel2.AddComponent<UIMoreApp>().DownLoad = download;
        // The HUD and the download component hold a reference to the same DownLoadPanel object.
        hud.DownLoadPanel = download.DownLoadPanel = Go("DownLoadPanel", hud.MoreAppPanel2.transform, false);
        download.GameName = Label("GameName", hud.DownLoadPanel.transform);
        download.GameIcon = Add<UISprite>("GameIcon", hud.DownLoadPanel.transform);
        download.GamePoster = Add<UITexture>("GamePoster", hud.DownLoadPanel.transform);

        // The screenshot control and its own AudioSource live on the HUD root. It uses the
        // RenderTexture capture method with renderSizeMultiplier set to 0.25.
        ScreenShotControl shot = hud.gameObject.AddComponent<ScreenShotControl>();
        shot.AudioShot = hud.gameObject.AddComponent<AudioSource>();
        shot.ScreenShotPanel = Go("ScreenShotPanel", root, false);
        shot.TextureShot = Add<UITexture>("TextureShot", shot.ScreenShotPanel.transform);
        shot.renderSizeMultiplier = 0.25f;
        shot.captureMethod = ScreenShotControl.CaptureMethod.RenderTexture;

        hud.FoodShop = FoodShop();
        hud.panellevel = PanelLevel();
        // Furniture runs first. It builds every room's furniture objects and returns their
        // reaction collections, which Upgrade then stores per room.
        hud.UpGrade = Upgrade(Furniture(outdoor, living, kitchen, bedroom1.transform, bedroom2.transform, dress));
        UIPanelLoadName name = hud.LoadName = Add<UIPanelLoadName>("UIPanelLoadName");
        name._game_obj = Go("Panel", name.transform, false);
        name.input_text = Label("InputName", name._game_obj.transform);

        // The room panels, and the pet picker that swaps the outdoor pet and its panel for a walking
        // or a reaching pet's templates.
        UIOutDoor outdoorUI = OutDoorUI(pet);
        // The picker offers only Puppy and Monkey, whatever PetType the scene was built with.
        SelectPlayer select = Add<SelectPlayer>("SelectPlayer");
        select.SelectPanel = Go("SelectPanel", select.transform, false);
        PlayerAniController.PlayerType[] pets = { PlayerAniController.PlayerType.Puppy, PlayerAniController.PlayerType.Monkey };
        select.PetsControl = new GameObject[pets.Length];
        // A single petless panel template serves both picker entries. Because it is built with a
        // null pet, its drag unlock has no DragPlayerAni.
        GameObject outdoorPanel = Host.Prefab(() => OutDoorUI(null).gameObject);
        select.AnimalUI = new GameObject[pets.Length];
        for (int i = 0; i < pets.Length; i++)
        {
            PlayerAniController.PlayerType type = pets[i];
            // Each entry is a label named after its index that shows the pet's type, for example
            // object "1" with the text "Monkey".
            Label(i.ToString(), select.SelectPanel.transform, type.ToString());
            // type is copied on each pass because a lambda that captured i would see its final
            // value, 2, and index past the end of pets. The template returned is the Animals
            // holder of a pet built with no parent.
            select.PetsControl[i] = Host.Prefab(() => OutdoorPet(null, type).transform.parent.parent.gameObject);
            select.AnimalUI[i] = outdoorPanel;
        }
        select.CurrentUI = outdoorUI.gameObject;
        // The picker is given the live outdoor pet's Animals holder as the current animals, and
        // the Player object under the outdoor camera as their parent.
        select.CurrentAnimals = pet.transform.parent.parent.gameObject;
        select.PetParent = player;

        UILivingRoom livingUI = Add<UILivingRoom>("UILivingRoom");
        // The Pet result for the living room was not stored, so the room's only
        // PlayerAniController is found by search here.
        livingUI.playerSet = living.GetComponentInChildren<PlayerAniController>();
        // Both Panel_Common objects start inactive; UIDressUp gets only this child.
        Go("Panel_Common", livingUI.transform, false);
        Go("Panel_Common", Add<UIDressUp>("UIDressUp").transform, false);
    }

    /// <summary>
    /// The outdoor panel: the pet's action buttons, the rewarded unlocks, the rate and exit panels,
    /// and the props that follow the pet's actions. A template's panel has no pet: it and its
    /// parts find the one it is made beside.
    /// </summary>
    static UIOutDoor OutDoorUI(PlayerAniController pet)
    {
        // pet is null when this runs inside the picker's template, so playerSet stays null there.
        UIOutDoor outdoorUI = Add<UIOutDoor>("UIOutDoor");
        outdoorUI.playerSet = pet;
        Transform common = Go("Panel_Common", outdoorUI.transform).transform;
        GameObject[] actions = new GameObject[5];
        // The five action buttons, Item1 to Item5, are also handed to the drag unlock.
        for (int i = 0; i < 5; i++)
        {
            actions[i] = Go("Item" + (i + 1), common);
        }
        // Unlock fills each component's Button, ButtonPoint and UpgradeLight fields by reflection.
        Unlock<CanShowButton>("BallUnlock", common);
        Unlock<DragonTornado>("TornadoUnlock", common);
        CanDragPlayer dragUnlock = Unlock<CanDragPlayer>("DragUnlock", common);
        // Unity's object test treats a missing pet as false, so the template's drag unlock gets no
        // DragPlayerAni.
        dragUnlock.DragPlayerSet = pet ? pet.GetComponent<DragPlayerAni>() : null;
        dragUnlock.ActionButtons = actions;
        // DragButton is the same Button object that Unlock has already set.
        dragUnlock.DragButton = dragUnlock.Button;
        dragUnlock.AdsIcon = Go("AdsIcon", dragUnlock.transform);
        dragUnlock.Progress = Add<UIProgressBar>("Progress", dragUnlock.transform);
        dragUnlock.TouchGuide = Go("TouchGuide", dragUnlock.transform);
        outdoorUI.RatePanel = Go("RatePanel", outdoorUI.transform, false);
        outdoorUI.ExitPanel = Go("ExitPanel", outdoorUI.transform, false);
        Transform props = Go("Props", outdoorUI.transform).transform;
        // Each prop component gets a child under Props that starts inactive.
        Add<MoveItems>("Umbrella", props).ChildItem = Go("Item", props, false);
        Add<MoveRain>("Rain", props).ChildItem = Go("Drops", props, false);
        Add<MoveMirror>("Mirror", props).ChildItem = Go("Glass", props, false);
        return outdoorUI;
    }

    /// <summary>
    /// Room camera / Player / Pet / the pet itself, with its animator, sound and two skinned parts;
    /// the husky's second dog stands beside it with its own.
    /// </summary>
    static PlayerAniController Pet(Transform camera)
    {
        // This overload always uses the shared PetType; the one below takes the type explicitly
        // for the picker's pets.
        return Pet(Go("Player", camera).transform, PetType);
    }

    static PlayerAniController Pet(Transform player, PlayerAniController.PlayerType type)
    {
        Transform model = Go("Pet", player).transform;
        // The pet's object is named after its type, for example "Puppy", so object paths that
        // reach the pet include the type's name.
        PlayerAniController pet = Add<PlayerAniController>(type.ToString(), model);
        pet.CurrentPlayerType = type;
        pet.gameObject.AddComponent<Animator>();
        pet.gameObject.AddComponent<AudioSource>();
        pet.gameObject.AddComponent<PlayerSoundControl>().EatAudio = new AudioClip();
        // RepeatStateMachine sits on the pet's own object, and Program's show command reads its
        // currentState.
        pet.repeatSet = pet.gameObject.AddComponent<RepeatStateMachine>();
        // Body is added first, so it is the renderer that GetComponentInChildren returns for the
        // sleep reaction.
        Add<SkinnedMeshRenderer>("Body", pet.transform);
        Add<SkinnedMeshRenderer>("Head", pet.transform);
        if (type == PlayerAniController.PlayerType.HuskyDog)
        {
            // The husky's second dog is a sibling of the first under the same Pet holder. It has
            // its own Animator and body parts but no PlayerAniController.
            Transform second = Add<Animator>("Puppy_Model2", model).transform;
            Add<SkinnedMeshRenderer>("Body", second);
            Add<SkinnedMeshRenderer>("Head", second);
        }
        return pet;
    }

    /// <summary>
    /// The outdoor pet, in a holder with its own tornado: its ball, and the layer, box and drag
    /// that the drag unlock works with.
    /// </summary>
    static PlayerAniController OutdoorPet(Transform player, PlayerAniController.PlayerType type)
    {
        // With a null player, the Animals holder becomes a root object, which is how the picker's
        // templates are built.
        Transform animals = Go("Animals", player).transform;
        Add<ParticleSystem>("Tornado", animals);
        PlayerAniController pet = Pet(animals, type);
        // The ball hangs under the Pet holder, beside the pet rather than under it.
        pet.ball = Go("Ball", pet.transform.parent).transform;
        // Only the outdoor copy gets the PlayerAni layer, a 2 by 2 by 2 box collider and a
        // DragPlayerAni that starts disabled.
        pet.gameObject.layer = LayerMask.NameToLayer("PlayerAni");
        Box(pet.gameObject, new Vector3(2, 2, 2));
        pet.gameObject.AddComponent<DragPlayerAni>().enabled = false;
        return pet;
    }

    static T Unlock<T>(string name, Transform parent) where T : Component
    {
        // Builds holder / Button, with inactive Point and Light objects under the button.
        GameObject holder = Go(name, parent);
        GameObject button = Go("Button", holder.transform);
        System.Type type = typeof(T);
        T unlock = holder.AddComponent<T>();
        // GetField without binding flags finds only public fields, so T must declare public
        // instance fields named Button, ButtonPoint and UpgradeLight. If one is missing, GetField
        // returns null and SetValue throws.
        type.GetField("Button").SetValue(unlock, button);
        type.GetField("ButtonPoint").SetValue(unlock, Go("Point", button.transform, false));
        type.GetField("UpgradeLight").SetValue(unlock, Go("Light", button.transform, false));
        return unlock;
    }

    /// <summary>
    /// Adds a collection to go that holds the given reactions in order; params lets callers list
    /// them inline.
    /// </summary>
    static PLayerReactionCollection Reactions(GameObject go, params PlayerReaction[] reactions)
    {
        PLayerReactionCollection collection = go.AddComponent<PLayerReactionCollection>();
        collection.reactions = reactions;
        return collection;
    }

    /// <summary>
    /// The kitchen: the pet's mouth and the three food slots beside the camera (they keep working
    /// while the kitchen is not shown), and the hand's reach targets on the pet.
    /// </summary>
    static MouseZoon Kitchen(Transform camera, Transform food)
    {
        // The kitchen pet hangs under its camera, while the mouth and the food hang under Food, a
        // sibling of the camera in KitchenRoom.
        PlayerAniController pet = Pet(camera);
        MouseZoon mouth = Add<MouseZoon>("Mouth", food);
        // This position is local to Food: 1.5 down and 1 toward the camera's side on z. The
        // collider is a thin 1 by 1 by 0.2 box.
        mouth.transform.localPosition = new Vector3(0, -1.5f, -1);
        Box(mouth.gameObject, new Vector3(1, 1, 0.2f));
        mouth.audiosource = mouth.gameObject.AddComponent<AudioSource>();
        mouth._eat_food = new[] { new AudioClip(), new AudioClip() };
        mouth.PlayerAnimator = pet.GetComponent<Animator>();

        // The reach setup lives under the pet: an InteractionSystem with two target pivots and a
        // left and a right InteractionObject.
        InteractionSystem reach = Add<InteractionSystem>("IK", pet.transform);
        Go("Target PivotLeft", reach.transform);
        Go("Target PivotRight", reach.transform);
        Add<InteractionObject>("LeftInteraction", reach.transform);
        Add<InteractionObject>("RightInteraction", reach.transform);
        // All three slots share one collection, which holds two enter reactions followed by a
        // transfer reaction.
        PLayerReactionCollection reactions = Reactions(Go("FoodReactions", food),
            ScriptableObject.CreateInstance<PLayerFinalIkEnterReaction>(),
            ScriptableObject.CreateInstance<PLayerFinalIkEnterReaction>(),
            ScriptableObject.CreateInstance<PLayerFinalIkTransferReaction>());

        Transform row = Go("FoodRow", food).transform;
        mouth.productfoods = new ProductFood[3];
        for (int i = 0; i < 3; i++)
        {
            ProductFood slot = mouth.productfoods[i] = Add<ProductFood>("Slot" + i, row);
            // x = 1.5 × (i − 1) places the slots at −1.5, 0 and 1.5, all 3 units below Food.
            slot.transform.localPosition = new Vector3(1.5f * (i - 1), -3, 0);
            slot.clickreactioncollection = reactions;
            slot.move_target = mouth.transform;
            slot.interactionSystem = reach;
            // Slots 0 and 1 use the left hand and slot 2 the right.
            slot.currentleftorright = i < 2 ? ProductFood.LeftOrRight.left : ProductFood.LeftOrRight.right;
        }
        return mouth;
    }

    /// <summary>
    /// The food shop: categories (0 is syrup), the food panels, and the 3D foods with prices.
    /// </summary>
    static UIFoodShop FoodShop()
    {
        // The shop and its Shop panel start inactive. Both the shop and the 3D food root below are
        // created as root objects.
        UIFoodShop shop = Add<UIFoodShop>("UIFoodShop", null, false);
        Transform panel = (shop._game_obj = Go("Shop", shop.transform, false)).transform;
        shop.panelshop = Go("PanelShop", panel, false);
        Go("FoodShopBg", Go("Panel", shop.panelshop.transform).transform);
        // There are seven category buttons, Category1 to Category7, each labelled with its number.
        // The list stores each button's Lock child, not the button itself.
        shop.buttonshop_list = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            Transform button = Go("Category" + (i + 1), shop.panelshop.transform).transform;
            Label((i + 1).ToString(), button);
            shop.buttonshop_list[i] = Go("Lock", button);
        }
        shop.panelfooddown = Go("PanelFoodDown", panel, false);
        shop._panelfoodlabel = Label("Label", shop.panelfooddown.transform);
        shop.panelfoodlist = Go("PanelFoodList", shop.panelfooddown.transform);
        shop.AdsFoodPoint = Go("AdsFoodPoint", shop.panelfoodlist.transform);
        shop.panelfoodsyrup = Go("PanelFoodSyrup", shop.panelfooddown.transform);
        // The three syrup counters are the Num labels under each syrup entry, in the same order as
        // the syrup foods added below.
        shop.specialfoodA = Label("Num", Go("SyrupRecoverAll", shop.panelfoodsyrup.transform).transform);
        shop.specialfoodB = Label("Num", Go("SyrupEnergy", shop.panelfoodsyrup.transform).transform);
        shop.specialfoodC = Label("Num", Go("SyrupHungry", shop.panelfoodsyrup.transform).transform);
        shop.panellock = Go("PanelLock", shop.panelfooddown.transform);
        Label("Label", shop.panellock.transform);
        shop.cart = Go("Cart", panel);

        Transform foods = (shop.foodgameobj = Go("FoodItems", null, false)).transform;
        shop.foodlistobj = Go("FoodList", foods);
        shop.foodsyrupobj = Go("FoodSyrup", foods);
        shop.foodlist = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // List 0 holds the syrups and goes under FoodSyrup; lists 1 to 6 go under FoodList.
            // All of them start inactive.
            shop.foodlist[i] = Go("List" + i, (i == 0 ? shop.foodsyrupobj : shop.foodlistobj).transform, false);
        }
        // The syrups cost 100, 60 and 40 coins, add 0 to eating and are marked special.
        Food(shop.foodlist[0], "SyrupRecoverAll", 100, 0, true);
        Food(shop.foodlist[0], "SyrupEnergy", 60, 0, true);
        Food(shop.foodlist[0], "SyrupHungry", 40, 0, true);
        Food(shop.foodlist[1], "Cake", 10, 10, false);
        Food(shop.foodlist[1], "Chocolatecake", 20, 15, false);
        // Burrito appears in list 1 as a free food and again in list 5 at its price. Lists 2, 3, 4
        // and 6 stay empty.
        Food(shop.foodlist[1], "Burrito", 30, 20, false).IsFreeFood = true;
        Food(shop.foodlist[5], "Burrito", 30, 20, false);
        return shop;
    }

    static Food Food(GameObject list, string name, int coin, float value, bool special)
    {
        Food food = Add<Food>(name, list.transform);
        food.Coin = coin;
        food.EatValueAdd = value;
        food.IsSpecialFood = special;
        return food;
    }

    /// <summary>
    /// The level panel: ten level buttons in a centring scroll view, the name and the stage.
    /// </summary>
    static UIPanelLevel PanelLevel()
    {
        // The level panel's root starts inactive, while its Panel child is active.
        UIPanelLevel level = Add<UIPanelLevel>("UIPanelLevel", null, false);
        Transform panel = (level._game_obj = Go("Panel", level.transform)).transform;
        level.input_text = Label("LabelName", panel);
        level.current_level = Label("LabelLevel", panel);
        level.current_size = Label("LabelSize", panel);
        level.panel_top = Go("PanelTop", panel).transform;
        level.panel_top.gameObject.AddComponent<TweenPosition>().enabled = false;
        level.panel_top_move = Go("PanelTopMove", panel).transform;
        // PanelTopMove starts 300 units above PanelTop, which carries a disabled TweenPosition.
        level.panel_top_move.localPosition = new Vector3(0, 300, 0);
        level.buttonhide = Go("ButtonHide", panel, false);
        level.scrollview = Go("Levels", panel);
        Transform grid = Add<UICenterOnChild>("Grid", level.scrollview.transform).transform;
        level.buttonlevel = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject button = level.buttonlevel[i] = Add<UIButton>("Level" + (i + 1), grid).gameObject;
            // The buttons sit 200 apart on x, with Level1 at 0 and Level10 at 1800, inside the
            // centring grid. Their labels read 1 to 10.
            button.transform.localPosition = new Vector3(200 * i, 0, 0);
            Go("Sprite", button.transform);
            Label("Label", button.transform, (i + 1).ToString());
        }
        return level;
    }

    /// <summary>
    /// The upgrade panel, listing the furniture that each room unlocks at a level.
    /// </summary>
    static UIUpgrade Upgrade(PLayerReactionCollection[][] furniture)
    {
        UIUpgrade upgrade = Add<UIUpgrade>("UIUpgrade", null, false);
        Transform panel = (upgrade._game_obj = Go("Panel", upgrade.transform)).transform;
        Add<UI2DSprite>("BGDown", Go("BG", panel).transform);
        upgrade.unlocked = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Transform entry = (upgrade.unlocked[i] = Go("Unlocked" + i, panel)).transform;
            Add<UISprite>("SpriteIcon", entry);
            Add<UISprite>("ButtonScene", entry);
            Label("Label", entry);
        }
        upgrade._audiosource = upgrade.gameObject.AddComponent<AudioSource>();
        upgrade._audioclip = new AudioClip();
        upgrade._currentLevel = Label("LabelLevel", panel);
        upgrade._currentLevelReward = Label("LabelReward", panel);
        upgrade._currentlock = Label("LabelLock", panel);
        // This order matches what Furniture returns: bedroom, kitchen, living room, dress room.
        // Each room holds one collection.
        upgrade._replaceFurniturereaction_bedroom = furniture[0];
        upgrade._replaceFurniturereaction_kitchenroom = furniture[1];
        upgrade._replaceFurniturereaction_livingroom = furniture[2];
        upgrade._replaceFurniturereaction_dressroom = furniture[3];
        return upgrade;
    }

    /// <summary>
    /// The furniture picker and each room's furniture: objects in the room, a tap button per room
    /// in the picker. Returns the rooms' reaction collections (bedroom, kitchen, living room, dress
    /// room) for the upgrade panel.
    /// </summary>
    static PLayerReactionCollection[][] Furniture(Transform outdoor, Transform living, Transform kitchen, Transform bedroom1, Transform bedroom2, Transform dress)
    {
        UIFurnitureInfo info = Add<UIFurnitureInfo>("UIFurnitureInfo");
        Transform panel = (info._game_obj = Go("Panel", info.transform, false)).transform;
        Transform picker = (info.panelfurniture = Go("PanelFurniture", panel, false)).transform;
        info.label_name = Label("LabelName", picker);
        info.label_current = Go("LabelCurrent", picker, false);
        info.buttonbuy = Go("ButtonBuy", picker, false);
        Label("Label", info.buttonbuy.transform);
        Go("SpriteBg", info.buttonbuy.transform, false);
        info.buttonselect = Go("ButtonSelect", picker, false);
        info.buttonlock = Go("ButtonLock", picker, false);
        Label("LabelNum", info.buttonlock.transform);
        info.panelgoldnotenough = Go("PanelGoldNotEnough", panel, false);
        info.panelgoldnotunlock = Go("PanelGoldNotUnlock", panel, false);

        Transform scenes = Go("Scenes", panel).transform;
        info.scenebuttonpanel = new GameObject[6];
        // Six scene button panels, all inactive. Index 1, BedRoomPuppy, receives the bed for the
        // second bedroom camera.
        string[] names = { "BedRoom", "BedRoomPuppy", "Kitchen", "LivingRoom", "OutDoor", "DressRoom" };
        for (int i = 0; i < 6; i++)
        {
            info.scenebuttonpanel[i] = Go(names[i], scenes, false);
        }
        // Beds cost 0, 100 and 300. Only the second bedroom camera's bed collection goes to the
        // upgrade panel. The first camera's bed and the outdoor house are reached only through
        // their tap buttons.
        PLayerReactionCollection bed = Furniture(info.scenebuttonpanel[1], "Bed", bedroom2, false, 0, 100, 300);
        Furniture(info.scenebuttonpanel[0], "Bed", bedroom1, false, 0, 100, 300);
        PLayerReactionCollection table = Furniture(info.scenebuttonpanel[2], "Table", kitchen, false, 0, 80);
        PLayerReactionCollection sofa = Furniture(info.scenebuttonpanel[3], "Sofa", living, false, 0, 120);
        // outdoor is true here, so each house item is a pair of objects.
        Furniture(info.scenebuttonpanel[4], "House", outdoor, true, 0, 150);
        PLayerReactionCollection hat = Furniture(info.scenebuttonpanel[5], "Hat", dress, false, 0, 50);
        Go("FunitureButton(Eye)", info.scenebuttonpanel[5].transform);
        return new[] { new[] { bed }, new[] { table }, new[] { sofa }, new[] { hat } };
    }

    /// <summary>
    /// One furniture tap button and its items: the first is free and chosen, the others cost
    /// coins and unlock one level after another (outdoors each item is a pair of objects).
    /// </summary>
    static PLayerReactionCollection Furniture(GameObject panel, string name, Transform room, bool outdoor, params int[] prices)
    {
        ReplacFurnitureReaction reaction = ScriptableObject.CreateInstance<ReplacFurnitureReaction>();
        reaction.is_outdoor = outdoor;
        // The scene name comes from the room transform's name. Bedrooms pass their cameras, so the
        // second bed gives "SceneCameraBedRoom2", while the kitchen gives "SceneKitchenRoom".
        reaction.furniture_type_name = "Icon" + name;
        reaction.furniture_scene_name = "Scene" + room.name;
        int count = prices.Length;
        // Outdoors the list is doubled: House, with prices 0 and 150, gets four entries.
        reaction.furnituredatas = new FurnitureData[outdoor ? count * 2 : count];
        for (int i = 0; i < reaction.furnituredatas.Length; i++)
        {
            // For the house, i from 0 to 3 gives items 0, 1, 0, 1. The names are OutDoorHouse1,
            // OutDoorHouse2, OutDoorHouse1b and OutDoorHouse2b; the objects are House1 to House4,
            // with House1 and House3 active. The unlock levels are 1, 2, 1, 2.
            int item = i % count;
            reaction.furnituredatas[i] = new FurnitureData
            {
                furniture_name = room.name + name + (item + 1) + (i >= count ? "b" : string.Empty),
                furniture_price = prices[item],
                furniture_unlocklevel = item + 1,
                furniture_obj = Go(name + (i + 1), room, item == 0),
                furniture_is_buy = item == 0,
                furniture_is_slelect = item == 0
            };
        }
        // The tap button sits in the scene button panel, while the collection's object goes under
        // room.root. For a bedroom camera that root is BedRoom; for the other rooms it is the room
        // itself.
        GameObject button = Add<UIButton>("FunitureButton(" + name + ")", panel.transform).gameObject;
        ClickTrigger tap = button.AddComponent<ClickTrigger>();
        // The collection stands in its room, so the saved choice is shown as the scene starts.
        return tap.playreactioncollection = Reactions(Go("Furniture(" + name + ")", room.root), reaction);
    }
}
