/*
 * Drives the food shop UI. A category menu slides in, and each category opens a food panel that is
 * browsed left and right with wrap-around. A cart collects animated copies of the chosen foods.
 * Show opens the shop through the static instance and hides the banner ad. ButtonExit steps back
 * from the food panel to the menu, or from the menu out of the shop; leaving destroys the cart
 * copies and restores the HUD, the room panel and the banner. Category unlocks compare the saved
 * level with _panel_lock. Category 0 is the syrup view with special-food counts.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Advertisements;
using System.Collections.Generic;
public class UIFoodShop : MonoBehaviour {
    public static UIFoodShop instance;

    public GameObject _game_obj;
    public GameObject panelshop;
    public GameObject panelfooddown;
    public GameObject foodgameobj;
    public GameObject[] buttonshop_list;
    public GameObject[] foodlist;
    /// <summary>
    /// Index of the shown category, kept in 0 to foodlist.Length - 1. The same index reads
    /// _down_label and _panel_lock, which have seven entries each, so foodlist and buttonshop_list
    /// need no more than seven.
    /// </summary>
    int current_panel_tag = 0;
    public UILabel _panelfoodlabel;

    public GameObject panelfoodlist;
    public GameObject AdsFoodPoint;

    public GameObject panelfoodsyrup;
    public GameObject panellock;

    public GameObject foodlistobj;
    public GameObject foodsyrupobj;

    public GameObject cart;

    string[] _down_label = new string[] { "Syrup", "Bread", "Fruit", "Vegetables", "Juice", "Hamburgers", "Can" };

    /// <summary>
    /// Minimum saved level for each category. For example, index 4 ("Juice") needs level 14.
    /// </summary>
    int[] _panel_lock = new int[] {0,0,5,9,14, 18, 22};

    public List<GameObject> snap_food_list = new List<GameObject>();

    public UILabel specialfoodA;
    public UILabel specialfoodB;
    public UILabel specialfoodC;

    void Awake()
    {
        instance = this;
    }

    public static void Show()
    {
        instance._Show();
    }

    public void _Show()
    {
        // Nothing opens when _game_obj is unassigned, and the banner is left untouched.
        if(_game_obj != null)
        {
            _game_obj.SetActive(true);
            foodgameobj.SetActive(true);
            ShowPanelShop();
            if (MobileAdsManager.main)
            {
                MobileAdsManager.main.HideBannerAds();
            }
        }        
    }

    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        gameObject.SetActive(false);
        foodgameobj.SetActive(false);
        if (MobileAdsManager.main)
        {
            MobileAdsManager.main.ShowBannerAds(TextAnchor.UpperCenter);
        }  
    }

    /// <summary>
    /// 離開FoodShop
    /// </summary>
    public void ButtonExit()
    {
        // Back steps in order: the food panel closes to the menu first. Only a second press from
        // the menu leaves the shop. If neither panel is active, nothing happens.
        if (panelfooddown.activeSelf)
        {
            HidePanelFood();
            ShowPanelShop();
        }
        else if (panelshop.activeSelf)
        {
            CleanSnapFood();
            Hide();
            if (UIHUD.instance)
            {
                UIHUD.Show();
            }

            if(PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.OutDoor)
            {
                if (UIOutDoor.instance)
                {
                    UIOutDoor.instance.transform.FindChild("Panel_Common").gameObject.SetActive(true);
                }
            }
            if (PlayerStateManager.instance && PlayerStateManager.instance.GetCurrentRoom() == PlayerStateManager.Room.LivingRoom)
            {
                if (UILivingRoom.instance)
                {
                    UILivingRoom.instance.transform.FindChild("Panel_Common").gameObject.SetActive(true);
                }
            }

            if (MouseZoon.instance)
            {
                MouseZoon.instance.Start();
            }
            SoundsManager.Instance.ButtonClick();

            // After leaving, the animal found in the scene is put back into its idle state.
            RepeatStateMachine _player = GameObject.FindObjectOfType<RepeatStateMachine>();
            if (_player)
            {
                _player.currentState = RepeatStateMachine.AnimalsStates.Idle;
            }
        }
    }

    /// <summary>
    /// 開啟Shop面板
    /// </summary>
    void ShowPanelShop()
    {
        panelshop.SetActive(true);
        panelshop.transform.FindChild("Panel").transform.FindChild("FoodShopBg").transform.DOLocalMoveX(0, 0.4f, true).SetDelay(0.1f);
        for (int i = 0; i < buttonshop_list.Length; i++)
        {
            // For example, at level 9 the entries with thresholds 0, 0, 5 and 9 are hidden, and
            // those with 14, 18 and 22 are shown.
            if (PlayerPrefsKey.GetGameCurrentLevelData() >= _panel_lock[i])
            {
                buttonshop_list[i].SetActive(false);
            }
            else
            {
                buttonshop_list[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 關閉Shop
    /// </summary>
    void HidePanelShop()
    {
        // The background slides off to x = -600 over 0.4 s. The panel is deactivated only when the
        // tween completes, so the slide stays visible.
        panelshop.transform.FindChild("Panel").transform.FindChild("FoodShopBg").transform.DOLocalMoveX(-600, 0.4f, true).OnComplete(() => PanelShopMoveEnd(false));
    }

    void PanelShopMoveEnd(bool _is_value)
    {
        panelshop.SetActive(_is_value);
    }

    /// <summary>
    /// 開啟PandelFood面板
    /// </summary>
    void ShowPanelFood()
    {
        panelfooddown.SetActive(true);
    }

    /// <summary>
    /// 關閉PanelFood
    /// </summary>
    void HidePanelFood()
    {
        panelfooddown.SetActive(false);
    }

    /// <summary>
    /// Left Right 按鈕
    /// </summary>
    public void ButtonLeft()
    {
        SoundsManager.Instance.ButtonClick();

        // Going left from category 0 wraps to the last category.
        current_panel_tag--;

        if (current_panel_tag < 0)
        {
            current_panel_tag = foodlist.Length - 1;
        }

        ShowPanelFoodList(1);
    }

    public void ButtonRight()
    {
        SoundsManager.Instance.ButtonClick();

        current_panel_tag++;

        if (current_panel_tag > foodlist.Length - 1)
        {
            current_panel_tag = 0;
        }

        ShowPanelFoodList(2);
    }

    public void ButtonFood(UILabel _label)
    {
        // The clicked label's name holds a 1-based category number. For example, a label named "3"
        // selects index 2, which is "Fruit" and unlocks at level 5. A non-numeric name makes
        // int.Parse throw.
        current_panel_tag = int.Parse(_label.name) - 1;
        HidePanelShop();
        ShowPanelFood();
        ShowPanelFoodList(3);
    }

    /// <summary>
    /// 開啟對應食物清單
    /// </summary>
    /// <param name="_move_tag">1往左 2往右 3直接進入</param>
    void ShowPanelFoodList(int _move_tag)
    {
        // Category 0 shows the syrup view with special-food counts and no cart. Every other
        // category shows the food list and the cart. The rewarded-ad point appears there only if
        // the "rewardedVideo" ad is ready at that moment.
        if (current_panel_tag != 0)
        {
            foodlistobj.SetActive(true);
            foodsyrupobj.SetActive(false);
 

            panelfoodlist.SetActive(true);


            if (Advertisement.IsReady("rewardedVideo"))
            {
                AdsFoodPoint.SetActive(true);
            }
            else
            {
                AdsFoodPoint.SetActive(false);
            }

            panelfoodsyrup.SetActive(false);

            cart.SetActive(true);
        }
        else
        {
            ChangeSpecialFoodNum();
            foodlistobj.SetActive(false);
            foodsyrupobj.SetActive(true);
            
            panelfoodlist.SetActive(false);
            panelfoodsyrup.SetActive(true);

            cart.SetActive(false);
        }

        // The lock overlay covers a category until the saved level reaches its threshold. The
        // overlay text shows that threshold, for example "Level 14 Unlock".
        if (PlayerPrefsKey.GetGameCurrentLevelData() >= _panel_lock[current_panel_tag])
        {
            panellock.SetActive(false);
        }
        else
        {
            panellock.SetActive(true);
            panellock.transform.FindChild("Label").GetComponent<UILabel>().text = "Level " + _panel_lock[current_panel_tag] + " Unlock";
        }

        _panelfoodlabel.text = _down_label[current_panel_tag];

        // Going left brings the new list in from x = -5 while the previous list (index + 1,
        // wrapping) slides to x = 5. The previous list is deactivated when its tween ends. The
        // right move mirrors this. The cart shakes toward the move direction only when it is
        // shown.
        if (_move_tag == 1)
        {
            foodlist[current_panel_tag].SetActive(true);
            foodlist[current_panel_tag].transform.localPosition = new Vector3(-5, 0, 0);
            foodlist[current_panel_tag].transform.DOLocalMoveX(0, 0.4f);


            int left_tag = current_panel_tag + 1;
            if (left_tag > foodlist.Length - 1)
            {
                left_tag = 0;
            }
            foodlist[left_tag].transform.DOLocalMoveX(5, 0.4f).OnComplete(() => FoodListMoveEnd(foodlist[left_tag]));
            if (cart.activeSelf)
            {
                cart.transform.DOShakePosition(0.4f, new Vector3(1, 0, 0), 1, 90);
            }
        }
        else if (_move_tag == 2)
        {
            foodlist[current_panel_tag].SetActive(true);
            foodlist[current_panel_tag].transform.localPosition = new Vector3(5, 0, 0);
            foodlist[current_panel_tag].transform.DOLocalMoveX(0, 0.4f);

            int right_tag = current_panel_tag - 1;
            if (right_tag < 0)
            {
                right_tag = foodlist.Length - 1;
            }
            foodlist[right_tag].transform.DOLocalMoveX(-5, 0.4f).OnComplete(() => FoodListMoveEnd(foodlist[right_tag]));
            if (cart.activeSelf)
            {
                cart.transform.DOShakePosition(0.4f, new Vector3(-1, 0, 0), 1, 90);
            }
        }
        else
        {
            // Entering directly skips the animation: only the chosen list is active, and it is
            // placed at the origin.
            for (int i = 0; i < foodlist.Length; i++)
            {
                if (i == current_panel_tag)
                {
                    foodlist[i].SetActive(true);
                    foodlist[i].transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    foodlist[i].SetActive(false);
                }
            }
        }
    }

    void FoodListMoveEnd(GameObject _obj)
    {
        _obj.SetActive(false);
    }

    public void AddSnapFood(GameObject _obj)
    {
        GameObject _clone = Instantiate(_obj);
        _clone.transform.parent = cart.transform;
        _clone.transform.position = _obj.transform.position;
        // The copy jumps from the source's world position to a point above the cart. The x offset
        // is from -0.5 to 0.5 and the height from 1.2 to 1.7, with jump power 3, one jump, over
        // 0.6 s. Because it is parented to the cart, it moves with the cart.
        _clone.transform.DOJump(cart.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), 1.2f + Random.Range(0, 0.5f), 0), 3, 1, 0.6f);
        snap_food_list.Add(_clone);
    }

    void CleanSnapFood()
    {
        // Destroys every copy added by AddSnapFood and then empties the list, so a later visit
        // starts with an empty cart.
        foreach (GameObject _snap_food in snap_food_list)
        {
            Destroy(_snap_food);
        }
        snap_food_list.Clear();
    }

    public void ChangeSpecialFoodNum()
    {
        // Each label shows the saved count of one syrup item, keyed by the string passed to
        // GetCurrentFoodNum.
        FoodNum(specialfoodA, PlayerPrefsKey.GetCurrentFoodNum("SyrupRecoverAll"));
        FoodNum(specialfoodB, PlayerPrefsKey.GetCurrentFoodNum("SyrupEnergy"));
        FoodNum(specialfoodC, PlayerPrefsKey.GetCurrentFoodNum("SyrupHungry"));
    }

    void FoodNum(UILabel _lable, int _num)
    {
        // A zero or negative count hides the label's parent object, so the item disappears instead
        // of showing "0".
        if(_num <= 0)
        {
            _lable.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            _lable.transform.parent.gameObject.SetActive(true);
            _lable.text = _num.ToString();
        }
    }
}
