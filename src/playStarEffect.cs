/*
 * Drives the level play panel. Each time it is enabled, or when SetStarState is called, it shows
 * the level number, reads the stars already earned for that level, hides all three star objects
 * and then shows as many as were earned. setTargetType swaps in a prefab describing the level
 * target, and ClosePlayPanel removes it and hides the panel. buttonplayclose plays sounds, starts
 * the panel's exit animation and updates the shared CommonDataBubble flags.
 */
using UnityEngine;
public class playStarEffect : MonoBehaviour {
    public GameObject winStarLeft;
    public GameObject winStarMiddle;
    public GameObject winStarRight;
    /// <summary>
    /// Stars earned for the current level; playEffect only reacts to 1, 2 or 3.
    /// </summary>
    int winStarNum;
    public Animation panelPlayAni;
    public GameObject panelBg;
    /// <summary>
    /// The target-type instance currently shown, kept so it can be destroyed before a new one is
    /// made or when the panel closes.
    /// </summary>
    GameObject TempType;
    Vector3 positionSet;
    public AudioClip btn_click;
    public AudioClip dialog_show;
    public UILabel stageNum;

    void OnEnable()
    {
        stageNum.text = CommonDataBubble.level_number.ToString();
        winStarNum = Singleton<GameDataManager>.Instance.getLevelStar(CommonDataBubble.level_number);           
        // Hiding first matters: playEffect only turns stars on, so without this step the stars
        // from a previously shown level would stay visible.
        setVisbile(false);
        playEffect();

    }
    public void SetStarState() {
        stageNum.text = CommonDataBubble.level_number.ToString();
        winStarNum = Singleton<GameDataManager>.Instance.getLevelStar(CommonDataBubble.level_number);
        setVisbile(false);
        playEffect();
    }   
 

    public void setTargetType(int type)
    {
        // Unity's bool test is false both for null and for already destroyed objects, so a stale
        // reference is skipped. The old instance is removed even when the new type matches no
        // case.
        if (TempType) { Destroy(TempType); TempType = null; }
        // Each listed type loads the Resources path "PanelPlay/Type" plus the number, so 51 gives
        // "PanelPlay/Type51". The instance is parented under this panel at unit scale and placed
        // 40 units up. Unlisted types leave no target shown.
        switch (type) {
            case 1:
                TempType = Instantiate(Resources.Load("PanelPlay/Type"+type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 2:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 3:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 4:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 5:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 6:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 7:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 51:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
            case 52:
                TempType = Instantiate(Resources.Load("PanelPlay/Type" + type) as GameObject);
                TempType.transform.SetParent(transform);
                positionSet.Set(0, 40, 0);
                TempType.transform.localScale = Vector3.one;
                TempType.transform.localPosition = positionSet;
                break;
        
        }
    }
    /// <summary>
    /// Each star is null-checked, so the panel can still be hidden when one of the stars is
    /// unassigned.
    /// </summary>
    public void setVisbile(bool visible) 
    {
        if (null != winStarLeft) { winStarLeft.SetActive(visible); }
        if (null != winStarMiddle) { winStarMiddle.SetActive(visible); }
        if (null != winStarRight) { winStarRight.SetActive(visible); }
    }
    void playEffect()
    {
        // Stars fill from the left: 2 shows left and middle, and 3 shows all three. A value of 0,
        // or any other value, leaves every star hidden by the earlier setVisbile(false).
        switch (winStarNum)
        {
            case 1:
                winStarLeft.SetActive(true);
                break;
            case 2:
                winStarLeft.SetActive(true);
                winStarMiddle.SetActive(true);
                break;
            case 3:
                winStarLeft.SetActive(true);
                winStarMiddle.SetActive(true);
                winStarRight.SetActive(true);
                break;
            default:
                break;
        }
    }
    void ClosePlayPanel()
    {
        if (TempType) { Destroy(TempType); TempType = null; }
        // Deactivating the panel means OnEnable runs again the next time it is shown, refreshing
        // the level number and stars.
        this.gameObject.SetActive(false);
    }
    public void buttonplayclose()
    {
        Singleton<AudioManager>.Instance.PlaySound(btn_click);
        Singleton<AudioManager>.Instance.PlaySound(dialog_show);
        panelBg.SetActive(false);
        // The panel itself is not hidden here; only the background is turned off and the exit
        // animation is started.
        panelPlayAni.Play("panelPlayOut");
        CommonDataBubble.UI_panel_show = false;
        CommonDataBubble.menulayer_iscanplay = true;
    }

}
