/*
 * Controls the level panel. On show it hides the banner, fills in the pet name and marks each
 * level button as locked, reached or current; on hide it restores the banner and slides the top
 * panel back. The top panel slides between the rest position captured in Start and panel_top_move,
 * and ShowMiddlePanle toggles between sliding it out and opening the name-entry panel. is_on is
 * static, so it blocks a second show until _Hide clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelLevel : MonoBehaviour
{
    public static UIPanelLevel instance = null;
    void Awake()
    {
        instance = this;
    }
    public static bool is_on;
    public GameObject _game_obj;

    public UILabel input_text;

    public UILabel current_level;

    public UILabel current_size;
    public Transform panel_top;
    public Transform panel_top_move;

    public GameObject[] buttonlevel;

    public GameObject scrollview;

    private Vector3 last_position = Vector3.zero;
    public GameObject buttonhide;

    void Start()
    {
        SureName();
        // Captured once in Start, so the slide-back target is wherever panel_top sits when the
        // scene starts.
        last_position = panel_top.localPosition;
    }
    void PlayAnimation(bool _ishide = false)
    {
        if (PlayerStateManager.instance)
        {
            current_level.text = PlayerStateManager.instance.CurrentLevel.ToString();
            // Size label thresholds by level: 1 or less is Baby, 2 to 10 is Child, 11 to 18 is Big
            // Child, and 19 and up is Adult, so level 12 gives "Big Child".
            if (PlayerStateManager.instance.CurrentLevel <= 1)
                current_size.text = "Baby";
            else if (PlayerStateManager.instance.CurrentLevel <= 10)
                current_size.text = "Child";
            else if (PlayerStateManager.instance.CurrentLevel <= 18)
                current_size.text = "Big Child";
            else
                current_size.text = "Adult";
        }

        TweenPosition _tween = panel_top.GetComponent<TweenPosition>();
        _tween.enabled = true;

        if (_ishide)
        {
            _tween.from = panel_top.localPosition;
            _tween.to = last_position;
        }
        else
        {
            _tween.from = last_position;
            _tween.to = panel_top_move.localPosition;
        }
                // ResetToBeginning makes each play start at the new from value, even if the tween
                // has run before.
                _tween.ResetToBeginning();
        _tween.PlayForward();
    }
    
    public static void Show()
    {
        instance._Show();
    }

    public void _Show()
    {
        if (_game_obj != null && !is_on)
        {
            if (MobileAdsManager.main)
                MobileAdsManager.main.HideBannerAds();
            _game_obj.SetActive(true);
            input_text.text = PlayerPrefsKey.GetGamePetNameData();
            is_on = true;
            ButtonLevelVisible();

        }
    }
    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        if (MobileAdsManager.main)
            MobileAdsManager.main.ShowBannerAds(TextAnchor.LowerCenter);
        gameObject.SetActive(false);
        is_on = false;
        HideMiddlePanel();
    }

    private void ButtonLevelVisible()
    {
        // The stored level is 1-based and _current_index is a 0-based button index, e.g. level 6
        // -> button 5. Centering starts at level 5, and buttonlevel needs more than
        // _current_index entries.
        int _current_index = PlayerPrefsKey.GetGameCurrentLevelData() - 1;
        if (_current_index >= 4)
        {
            scrollview.GetComponentInChildren<UICenterOnChild>().CenterOn(buttonlevel[_current_index].transform);
        }
        for (int i = 0; i < buttonlevel.Length; i++)
        {
            UIButton _button = buttonlevel[i].GetComponent<UIButton>();
            // Levels above the reached one get the lock sprite and keep their "Sprite" child;
            // reached and current levels hide that child.
            if (i > _current_index)
            {
                _button.normalSprite = "LevelLock";
            }
            else if (i == _current_index)
            {
                buttonlevel[i].transform.FindChild("Sprite").gameObject.SetActive(false);
                _button.normalSprite = "LevelSelect";
            }
            else
            {
                buttonlevel[i].transform.FindChild("Sprite").gameObject.SetActive(false);
                _button.normalSprite = "LevelUnLock";
            }
        }
    }

    public void ShowMiddlePanle()
    {
        // An active buttonhide means the top panel is already out, so a second press opens the
        // name-entry panel instead of replaying the slide.
        if (buttonhide && buttonhide.activeSelf)
        {
            UIHUD.instance.LoadName.gameObject.SetActive(true);
            UIHUD.instance.LoadName._Show();
        }
        else
        {
            if (buttonhide)
                buttonhide.SetActive(true);
            PlayAnimation();
        }
    }

    public void HideMiddlePanel ()
    {
       
        if (buttonhide)
            buttonhide.SetActive(false);

        PlayAnimation(true);
    }

    public void ClosePanelLevel()
    {
        Hide();
    }

    public void SureName()
    {
        input_text.text = PlayerPrefsKey.GetGamePetNameData();
    }
    public void ButtonShowLevelInfo(UILabel _label)
    {
        // The label text is read as a level number, and level 1 or below opens nothing. Higher
        // levels open the upgrade panel in preview mode, which shows the reward without adding
        // coins.
        if (int.Parse(_label.text) <= 1)
        {
            return;
        }
        UIHUD.instance.UpGrade.gameObject.SetActive(true);
        UIHUD.instance.UpGrade._Show(false, int.Parse(_label.text));
    }
}
