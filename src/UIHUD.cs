/*
 * Runs the main in-game HUD. It mirrors the pet's level, experience and four state values from
 * PlayerStateManager into NGUI bars, switches room cameras and room-specific buttons, and opens
 * shop, dress, mini-game and ad panels. Awake stores the static instance and finds the state
 * manager, animation controller and screenshot component; Start relies on them to draw the initial
 * bars without animation and open the current room without an ad. Room changes go through
 * OpenScene, which may show an interstitial first and defer ChangeRoom to the ad's close event,
 * using CurrentRoom to carry the target across. Rewarded videos grant coins or sleep through their
 * result callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using UnityEngine.SceneManagement;

public class UIHUD : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the static Show and Hide go through it, so they need this component to have
    /// awoken first.
    /// </summary>
    public static UIHUD instance;
    PlayerStateManager playerstatemanager;

    public GameObject _game_obj;//HUD Obj

    public GameObject pro_current;//角色 动画状态

    public Transform button_shop;// 商店
    public Transform button_outdoor;//外部
    public Transform button_indoor;//内部
    public Transform button_kitchenroom;//厨房
    public Transform button_bedroom;//卧室

    public UILabel labelcoin;//金币
    public UILabel labelDeco;//当前场景
    PlayerAniController _playerani;
    [HideInInspector]
    public ScreenShotControl ScreenShot;
    #region PlayState
    public UILabel current_level;//角色当前等级
    public UISprite pro_currentExp;//角色升级进度条
    #endregion

    #region Scene
    public GameObject outdoor_camera;//外部摄像机
    public GameObject livingroom_camera;//起居室
    public GameObject kitchen_camera;//厨房
    public GameObject bedroom_camera1;//卧室1 小海豹睡觉内容
    public GameObject bedroom_camera2;//卧室2 二哈睡觉内容
    public GameObject dress_camera;//更衣室
    #endregion

    public GameObject _panelfoodcount;
    public GameObject _buttonsleep;
    public GameObject _buttonsleepAds;
    public GameObject _buttonsnapsleepfood;

    /// <summary>
    /// Target room held between OpenScene and ChangeRoom, since an interstitial can delay the
    /// change until its close event.
    /// </summary>
    private PlayerStateManager.Room CurrentRoom;

    public GameObject _panelshop;
    public GameObject _buttonshop;

    public UIPanelLevel panellevel;
    public UIUpgrade UpGrade;
    public UIPanelLoadName LoadName;

    public UIFoodShop FoodShop;

    public GameObject AdsPanel;
    public GameObject MoreAppPanel2;
    public GameObject DownLoadPanel;
    /// <summary>
    /// One instance shared by all ChangeLabelValue loops, which redraw the percentage every 0.2
    /// seconds.
    /// </summary>
    WaitForSeconds waitsecond = new WaitForSeconds(0.2f);

    private void Awake()
    {
        instance = this;
        playerstatemanager = FindObjectOfType<PlayerStateManager>();
        _playerani = FindObjectOfType<PlayerAniController>();
        ScreenShot = GetComponent<ScreenShotControl>();
    }

    void Start()
    {
        // Passing true snaps every bar to its value; later refreshes animate from the current fill
        // instead.
        InitPanelData(true);

        PlayerStateManager.Room _current_room = playerstatemanager.GetCurrentRoom();
        // First load skips the same-room check and the ad, so the stored room's camera is switched
        // on directly.
        OpenScene(_current_room, true);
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
        ChangeCurrentCoin();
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
    }

    /// <summary>
    /// 初始化数据 和 状态
    /// </summary>
    /// <param name="_is_first"></param>
    void InitPanelData(bool _is_first = false)
    {
        // Each of the four state refreshes also resets its button's front sprite for the current
        // pet type before updating the bar.
        ChangeCurrentLevelData();
        ChangeValueOutDoor(_is_first);
        ChangevalueInDoor(_is_first);
        ChangeValueBedRoom(_is_first);
        ChangeValuekithenRoom(_is_first);
        ChangeCurrentCoin();
        ChangeButtonBgFront(button_shop);
    }

    /// <summary>
    /// 设置当前金币显示
    /// </summary>
    public void ChangeCurrentCoin()
    {
        labelcoin.text = PlayerPrefsKey.GetGameCoins().ToString();
    }

    #region PlayerValueData Change
    public void ChangeCurrentLevelData()
    {
        if (current_level != null)
        {
            current_level.text = playerstatemanager.CurrentLevel.ToString();
        }

        if (pro_currentExp != null)
        {
            // Target fill is CurrentExp divided by GetLevelExp, tweened from the bar's current
            // fill at the faster level speed and without a percentage label.
            ChangeValue(pro_currentExp.transform, pro_currentExp.fillAmount, playerstatemanager.CurrentExp / playerstatemanager.GetLevelExp(), true);
        }
    }

    /// <summary>
    /// 设置外部数值显示
    /// </summary>
    /// <param name="_is_first"></param>
    public void ChangeValueOutDoor(bool _is_first = false)
    {
        ChangeButtonBgFront(button_outdoor);
        ChangePlayerStateValue(button_outdoor, playerstatemanager.PlayerValueHappy, _is_first);
    }

    /// <summary>
    /// 设置 内部数值显示
    /// </summary>
    /// <param name="_is_first"></param>
    public void ChangevalueInDoor(bool _is_first = false)
    {
        ChangeButtonBgFront(button_indoor);
        ChangePlayerStateValue(button_indoor, playerstatemanager.PlayerValueIntelligence, _is_first);
    }

    /// <summary>
    /// 设置厨房数值显示
    /// </summary>
    /// <param name="_is_first"></param>
    public void ChangeValuekithenRoom(bool _is_first = false)
    {
        ChangeButtonBgFront(button_kitchenroom);
        ChangePlayerStateValue(button_kitchenroom, playerstatemanager.PlayerValueHunger, _is_first);
    }

    /// <summary>
    /// 设置卧室数值显示
    /// </summary>
    /// <param name="_is_first"></param>
    public void ChangeValueBedRoom(bool _is_first = false)
    {
        ChangeButtonBgFront(button_bedroom);
        ChangePlayerStateValue(button_bedroom, playerstatemanager.PlayerValueSleep, _is_first);
    }

    /// <summary>
    /// 设置底部属性栏背景
    /// </summary>
    /// <param name="_button"></param>
    void ChangeButtonBgFront(Transform _button)
    {
        // The sprite name is DownBgFront followed by the keyword PlayerPrefsKey returns for the
        // current pet type, so each pet type needs a sprite with that exact name.
        _button.FindChild("SpriteFront").GetComponent<UISprite>().spriteName = "DownBgFront" + PlayerPrefsKey.GetPlayerkeyWords(_playerani.CurrentPlayerType);
    }

    /// <summary>
    /// Values are on a 0 to 100 scale, and 30 or less shows the warning background. SpriteProgress
    /// gets value/100 and SpriteProgress1 sits 0.02 ahead, so 45 gives fills of 0.45 and 0.47. On
    /// first load the fills are set directly; later the main bar animates with a percentage label,
    /// and the second bar animates at the level speed without one.
    /// </summary>
    void ChangePlayerStateValue(Transform _button, float _value, bool _is_first = false)
    {
        if (_value <= 30)
        {
            _button.FindChild("SpriteProgressBg").gameObject.SetActive(true);
        }
        else
        {
            _button.FindChild("SpriteProgressBg").gameObject.SetActive(false);
        }
        if (_is_first)
        {
            _button.FindChild("SpriteProgress").GetComponent<UISprite>().fillAmount = _value / 100f;
            _button.FindChild("SpriteProgress1").GetComponent<UISprite>().fillAmount = _value / 100 + 0.02f;
        }
        else
        {
            ChangeValue(_button.FindChild("SpriteProgress"), _button.FindChild("SpriteProgress").GetComponent<UISprite>().fillAmount, _value / 100f);
            ChangeValue(_button.FindChild("SpriteProgress1"), _button.FindChild("SpriteProgress1").GetComponent<UISprite>().fillAmount, _value / 100 + 0.02f,true);
        }
    }

    /// <summary>
    /// Restarts the bar's TweenFill from _current_value to _next_value, with a duration
    /// proportional to the gap: 0.8 to 0.3 takes 0.5 times 10 = 5 seconds, or 2.5 seconds with
    /// _is_level. Equal values give zero duration. Only non-level calls start the percentage label
    /// coroutine.
    /// </summary>
    void ChangeValue(Transform _bar, float _current_value, float _next_value,bool _is_level=false)
    {
        TweenFill _tween_fill = _bar.GetComponent<TweenFill>();
        _tween_fill.enabled = true;
        _tween_fill.from = _current_value;
        _tween_fill.to = _next_value;
        if (_is_level)
        {
            _tween_fill.duration = Mathf.Abs(_current_value - _next_value) * 5;
        }
        else
        {
            _tween_fill.duration = Mathf.Abs(_current_value - _next_value) * 10;
        }
        _tween_fill.style = UITweener.Style.Once;
        // Resetting before PlayForward makes the tween start from the new from value even if it
        // was mid-play.
        _tween_fill.ResetToBeginning();
        _tween_fill.PlayForward();
        if (!_is_level)
        {
            StartCoroutine(ChangeLabelValue(_bar, _next_value));
        }
    }

    IEnumerator ChangeLabelValue(Transform _bar,float _next_value)
    {
        // The label is the bar's sibling named CurrentValue; it is reactivated and made fully
        // opaque each time, so an earlier fade-out doesn't leave it hidden.
        UILabel _label = _bar.parent.FindChild("CurrentValue").GetComponent<UILabel>();
        _label.gameObject.SetActive(true);
        _label.alpha = 1f;
        UISprite _sprite = _bar.GetComponent<UISprite>();
        // Redraws the percentage every 0.2 seconds and stops only when the fill equals the target
        // exactly. It then waits 0.5 seconds before fading the label out. A later change of the same
        // bar retargets its tween and takes the label over, so this one ends.
        while (true)
        {
            // Truncates to a whole percent: a fill of 0.456 shows 45%.
            _label.text = (int)(_sprite.fillAmount * 100f) + "%";
            if (_sprite.fillAmount == _next_value)
            {
                break;
            }
            if (_bar.GetComponent<TweenFill>().to != _next_value)
            {
                yield break;
            }
            yield return waitsecond ;
        }
        yield return new WaitForSeconds(0.5f);
        // Fades the label out using the TweenAlpha settings already on the label's object.
        TweenAlpha _tween_alpha = _label.GetComponent<TweenAlpha>();
        _tween_alpha.enabled = true;
        _tween_alpha.style = UITweener.Style.Once;
        _tween_alpha.ResetToBeginning();
        _tween_alpha.PlayForward();
    }

    public void OnFinshTextValueChange(GameObject _obj)
    {
        _obj.SetActive(false);
    }

    #endregion

    /// <summary>
    /// 打开外部的场景
    /// </summary>
    public void OpenOutDoorScene()
    {
        OpenScene(PlayerStateManager.Room.OutDoor);
    }

    /// <summary>
    /// 打开起居室的场景
    /// </summary>
    public void OpenLivingRoomScene()
    {
        OpenScene(PlayerStateManager.Room.LivingRoom);
    }

    /// <summary>
    /// 打开厨房的场景
    /// </summary>
    public void OpenKitchenScene()
    {
        OpenScene(PlayerStateManager.Room.Kitchenroom);
    }

    /// <summary>
    /// 打开卧室的场景
    /// </summary>
    public void OpenBedRoomScene()
    {
        OpenScene(PlayerStateManager.Room.BedRoom);
    }

    /// <summary>
    /// 打开更衣室的场景
    /// </summary>
    public void OpenDressScene()
    {
        // Records the room the dress room is entered from, because ChangeRoom will overwrite the
        // current room.
        PlayerPrefsKey.BeforeRoom = playerstatemanager.GetCurrentRoom();
        OpenScene(PlayerStateManager.Room.DressRoom);
    }

    /// <summary>
    /// 开场景 的方法 
    /// </summary>
    /// <param name="_room"></param>
    /// <param name="is_first_load"></param>
    void OpenScene(PlayerStateManager.Room _room, bool is_first_load = false)
    {
        // Reopening the current room does no switch and shows no ad; it only refreshes the bars
        // and labels.
        if (_room == playerstatemanager.GetCurrentRoom() && !is_first_load)
        {
            InitPanelData();
            return;
        }
        // Stored before the ad decision because ChangeRoom reads it, whether it is called now or
        // later from AdsCallBack.
        CurrentRoom = _room;
        if (!is_first_load)
        {
            // Each room change counts up. When an interstitial is ready and CanShowAds allows it,
            // the counter resets to 0, the shown-ads count rises, and the room changes only after
            // the ad closes. Otherwise the change is immediate.
            PlayerPrefsKey.changeRoomNumber++;
            if (MobileAdsManager.main && MobileAdsManager.main.IsInterstitialReady() && PlayerPrefsKey.CanShowAds)
            {
                PlayerPrefsKey.changeRoomShowAdsNumber++;
                PlayerPrefsKey.changeRoomNumber = 0;
                GoogleMobileAd.OnInterstitialClosed += AdsCallBack;
                MobileAdsManager.main.ShowInterstitialAds(string.Empty);
            }
            else
            {
                ChangeRoom();
            }
        }
        else
        {
            ChangeRoom();
        }
    }

    void AdsCallBack()
    {
        // Unsubscribes before switching, so this handler runs once per shown ad and isn't
        // triggered when later interstitials close.
        GoogleMobileAd.OnInterstitialClosed -= AdsCallBack;
        ChangeRoom();
    }

    void ChangeRoom()
    {

        PlayerStateManager.Room _room = CurrentRoom;

        // Everything room-specific is turned off first, so after the branch below only the target
        // room's camera and buttons are on. A room matching no branch ends with all six cameras
        // off.
        outdoor_camera.SetActive(false);
        livingroom_camera.SetActive(false);
        kitchen_camera.SetActive(false);
        bedroom_camera1.SetActive(false);
        bedroom_camera2.SetActive(false);
        dress_camera.SetActive(false);

        _panelfoodcount.SetActive(false);
        _buttonsleep.SetActive(false);
        _buttonsnapsleepfood.SetActive(false);
        _buttonsleepAds.SetActive(false);

        if (_room == PlayerStateManager.Room.OutDoor)
        {
            if (UIOutDoor.instance)
            {
                UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(true);
            }
            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
            }
            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.HideCommon();
            }

            outdoor_camera.SetActive(true);
            if (labelDeco.gameObject.activeSelf)
            {
                labelDeco.text = "OutDoor";
            }
        }
        else if (_room == PlayerStateManager.Room.LivingRoom)
        {
            if (UIOutDoor.instance)
            {
                UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
            }

            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.ShowCommon();
            }
            livingroom_camera.SetActive(true);
            if (labelDeco.gameObject.activeSelf)
            {
                labelDeco.text = "LivingRoom";
            }
        }
        else if (_room == PlayerStateManager.Room.Kitchenroom)
        {
            if (UIOutDoor.instance)
            {
                UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
            }
            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.HideCommon();
            }
            kitchen_camera.SetActive(true);
            _panelfoodcount.SetActive(true);
            if (labelDeco.gameObject.activeSelf)
            {
                labelDeco.text = "Kitchen";
            }
        }
        else if (_room == PlayerStateManager.Room.BedRoom)
        {
            if (UIOutDoor.instance)
            {
                UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
            }
            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.HideCommon();
            }
            // Puppy and HuskyDog use the second bedroom camera; every other pet type uses the
            // first.
            switch (_playerani.CurrentPlayerType)
            {
                case PlayerAniController.PlayerType.Puppy:
                case PlayerAniController.PlayerType.HuskyDog:
                    bedroom_camera2.SetActive(true);
                    break;
                default:
                    bedroom_camera1.SetActive(true);
                    break;
            }
            _buttonsleep.SetActive(true);
            int _syrup_num = PlayerPrefsKey.GetCurrentFoodNum("SyrupEnergy");
            float _sleep_value = PlayerPrefsKey.GetStateSleepData();
            // Syrup takes precedence: with at least one SyrupEnergy and sleep at or below 60, the
            // syrup button shows and the ad button hides. Otherwise the ad button shows only when
            // a rewarded video is ready and sleep is 30 or less. For example, sleep 50 with 2
            // syrups shows the syrup button; sleep 25 with none and an ad ready shows the ad
            // button.
            if (_syrup_num >= 1 && _sleep_value <= 60)
            {
                _buttonsnapsleepfood.SetActive(true);
                _buttonsleepAds.SetActive(false);
            }
            else
            {
                _buttonsnapsleepfood.SetActive(false);
                if (Advertisement.IsReady("rewardedVideo") && _sleep_value <= 30f)
                {
                    _buttonsleepAds.SetActive(true);
                }
                else
                {
                    _buttonsleepAds.SetActive(false);
                }
            }
            if (labelDeco.gameObject.activeSelf)
            {
                labelDeco.text = "BedRoom";
            }
        }
        else if (_room == PlayerStateManager.Room.DressRoom)
        {
            if (UIOutDoor.instance)
            {
                UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
            }
            if (UILivingRoom.instance)
            {
                UILivingRoom.instance.HideCommon();
            }
            if (UIDressUp.instance)
            {
                UIDressUp.instance.ShowCommon();
            }
            // The dress room hides the shop panel and the whole HUD.
            ButtonShopHide();
            Hide();
            dress_camera.SetActive(true);
            if (labelDeco.gameObject.activeSelf)
            {
                labelDeco.text = "DressRoom";
            }
        }
        // Saved last, so the next OpenScene compares against this room.
        playerstatemanager.SetCurrentRoom(_room);
    }

    /// <summary>
    /// 展开购物面板
    /// </summary>
    public void ButtonShop()
    {
        // Toggles the shop, so a tap on an open shop closes it. When opening, the shop button's
        // sprites are raised to depths 10 to 12 so they draw above lower-depth widgets;
        // ButtonShopHide puts them back at 1 to 3.
        if (_panelshop.activeSelf)
        {
            ButtonShopHide();
            return;
        }
        else
        {
            _panelshop.SetActive(true);
        }
        _buttonshop.GetComponent<UISprite>().depth = 10;
        _buttonshop.transform.FindChild("Sprite").GetComponent<UISprite>().depth = 11;
        _buttonshop.transform.FindChild("SpriteFront").GetComponent<UISprite>().depth = 12;
    }

    public void ButtonShopHide()
    {
        if (_panelshop.activeSelf)
        {
            _panelshop.SetActive(false);
        }
        _buttonshop.GetComponent<UISprite>().depth = 1;
        _buttonshop.transform.FindChild("Sprite").GetComponent<UISprite>().depth = 2;
        _buttonshop.transform.FindChild("SpriteFront").GetComponent<UISprite>().depth = 3;
    }

    /// <summary>
    /// 食物商店
    /// </summary>
    public void ButtonFood()
    {
        // Stops the animal state machine if one exists, then hides the shop, the HUD and both
        // rooms' common panels behind the food shop.
        FoodShop.gameObject.SetActive(true);
        FoodShop._Show();
        RepeatStateMachine _rsm = FindObjectOfType<RepeatStateMachine>();
        if (_rsm)
        {
            _rsm.currentState = RepeatStateMachine.AnimalsStates.Stop;
        }
        SoundsManager.Instance.ButtonClick();
        ButtonShopHide();
        Hide();
        if (UIOutDoor.instance)
        {
            UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
        }
        if (UILivingRoom.instance)
        {
            UILivingRoom.instance.transform.FindChild("Panel_Common").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 装饰物商店
    /// </summary>
    public void ButtonDecoration()
    {
        // Same shutdown of the animal state, shop and HUD as ButtonFood, before showing the
        // furniture info.
        RepeatStateMachine _rsm = FindObjectOfType<RepeatStateMachine>();
        if (_rsm)
        {
            _rsm.currentState = RepeatStateMachine.AnimalsStates.Stop;
        }
        SoundsManager.Instance.ButtonClick();
        ButtonShopHide();
        Hide();
        UIFurnitureInfo.Show();
    }

    public void ButonCoin()
    {
    }

    public void ButtonDress()
    {
        SoundsManager.Instance.ButtonClick();
        // OpenDressScene may defer the room switch behind an interstitial, but the shop and HUD
        // are hidden right away here.
        OpenDressScene();

        ButtonShopHide();

        Hide();
        UIFurnitureInfo.Show();
    }

    /// <summary>
    /// 打开 小游戏 场景
    /// </summary>
    public void SmallGames()
    {
        // Stores the current scene name under PreviousScene before leaving.
        PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
        if (MobileAdsManager.main)
        {
            MobileAdsManager.main.HideBannerAds();
        }
        // The first entry while IsFirstGameAds is set clears the flag and loads Games directly,
        // without an ad.
        if (PlayerPrefsKey.IsFirstGameAds)
        {
            PlayerPrefsKey.IsFirstGameAds = false;
            SceneManager.LoadScene("Games");
            return;
        }
        // Random.Range with ints excludes the upper bound, giving 0, 1 or 2, so a ready
        // interstitial is shown on about one entry in three.
        int showads = UnityEngine.Random.Range(0, 3);
        if (MobileAdsManager.main && MobileAdsManager.main.IsInterstitialReady() && showads == 1)
        {
            MobileAdsManager.main.ShowInterstitialAds("Games");
        }
        else
        {
            SceneManager.LoadScene("Games");
        }
    }

    /// <summary>
    /// 食物补充休息
    /// </summary>
    public void ButtonSnapSleepFood()
    {
        // Consumes one SyrupEnergy, then re-evaluates the syrup button against the new count and
        // sleep value. With one syrup left before the tap, the count becomes 0 and the button
        // hides.
        PlayerPrefsKey.AddCurrentFood("SyrupEnergy", -1, 5f);
        if (PlayerStateManager.instance)
        {
            PlayerStateManager.instance.ChangeValueSleep(100, true);
        }
        if (MouseZoon.instance)
        {
            MouseZoon.instance.Start();
        }

        int _syrup_num = PlayerPrefsKey.GetCurrentFoodNum("SyrupEnergy");
        float _sleep_value = PlayerPrefsKey.GetStateSleepData();
        if (_syrup_num >= 1 && _sleep_value <= 60)
        {
            _buttonsnapsleepfood.SetActive(true);
            _buttonsleepAds.SetActive(false);
        }
        else
        {
            _buttonsnapsleepfood.SetActive(false);
        }
    }

    public void ButtonAdsGetSleep()
    {

        // Nothing happens when no rewarded video is ready.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResultSleep
            };
            Advertisement.Show("rewardedVideo", options);
        }

    }

    public void HandleShowResultSleep(ShowResult result)
    {

        // Only a finished video applies the sleep change; afterwards the ad button stays only if
        // sleep is still 30 or less.
        if (result == ShowResult.Finished)
        {
            if (PlayerStateManager.instance)
            {
                PlayerStateManager.instance.ChangeValueSleep(50, true);
            }
            if (MouseZoon.instance)
            {
                MouseZoon.instance.Start();
            }
            float _sleep_value = PlayerPrefsKey.GetStateSleepData();
            if (_sleep_value <= 30f)
            {
                _buttonsleepAds.SetActive(true);
            }
            else
            {
                _buttonsleepAds.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 宠物成长界面
    /// </summary>
    public void ButtonLevelShow()
    {
        panellevel._Show();
        panellevel.gameObject.SetActive(true);
    }

    #region GameAds



    public void ShowAdsPanel()
    {
        AdsPanel.SetActive(true);
    }

    public void WatchAds()
    {
        // The animal is stopped only when a video actually starts, and HandleShowResult sets it
        // back to Idle whatever the outcome. The panel closes either way.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            RepeatStateMachine _rsm = FindObjectOfType<RepeatStateMachine>();
            if (_rsm)
            {
                _rsm.currentState = RepeatStateMachine.AnimalsStates.Stop;
            }
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            Advertisement.Show("rewardedVideo", options);
        }
        AdsPanel.SetActive(false);
    }


    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // A finished video adds 50 coins and refreshes the coin label directly.
            case ShowResult.Finished:
                PlayerPrefsKey.AddGameCoins(50);
                labelcoin.text = PlayerPrefsKey.GetGameCoins().ToString();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
        RepeatStateMachine _rsm = FindObjectOfType<RepeatStateMachine>();
        if (_rsm)
        {
            _rsm.currentState = RepeatStateMachine.AnimalsStates.Idle;
        }
    }

    public void CloseAdsPanel()
    {
        AdsPanel.SetActive(false);
        RepeatStateMachine _rsm = FindObjectOfType<RepeatStateMachine>();
        if (_rsm)
        {
            _rsm.currentState = RepeatStateMachine.AnimalsStates.Idle;
        }
    }

    public void ShowMoreApp()
    {
        // Blocked while a screenshot is being taken or the screenshot panel is open.
        if (ScreenShot.IsTakeShot || ScreenShot.ScreenShotPanel.activeSelf)
        {
            return;
        }

        MoreAppPanel2.SetActive(true);
    }

    public void CloseMoreApp()
    {
        // Closing the more-apps panel also closes an open download panel.
        if (DownLoadPanel.activeSelf)
        {
            DownLoadPanel.SetActive(false);
        }
        MoreAppPanel2.SetActive(false);
    }

    #endregion
}
