/*
 * Shows the upgrade panel for a level, either as a level-up reward or as a preview. For each of
 * four rooms it scans the furniture reactions for items unlocked at that level and collects one
 * summary entry per room into four parallel lists. It then fills the unlocked slots from those
 * lists and sizes the background to the number of entries. A level-up also pauses the pet's repeat
 * state machine for three seconds, plays a sound and credits the level's coin reward, while a
 * preview only displays the reward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// With ExecuteInEditMode, Awake also runs in the editor and sets instance and playerstatemanager
/// there.
/// </summary>
[ExecuteInEditMode]
public class UIUpgrade : MonoBehaviour
{
    public static UIUpgrade instance;

    PlayerStateManager playerstatemanager;
    public GameObject _game_obj;

    public PLayerReactionCollection[] _replaceFurniturereaction_bedroom;
    public PLayerReactionCollection[] _replaceFurniturereaction_livingroom;
    public PLayerReactionCollection[] _replaceFurniturereaction_kitchenroom;
    public PLayerReactionCollection[] _replaceFurniturereaction_dressroom;

    public GameObject[] unlocked;

    public AudioSource _audiosource;
    public AudioClip _audioclip;

    public UILabel _currentLevel;
    public UILabel _currentLevelReward;
    public UILabel _currentlock;

    List<string> furinturetypename = new List<string>();
    List<string> furinturescenename = new List<string>();
    List<string> furinturename = new List<string>();
    List<int> furtnturenum = new List<int>();

    void Awake ()
    {
        instance = this;
        // playerstatemanager is found once here and later read for the current level and rewards,
        // so a PlayerStateManager must exist when this wakes.
        playerstatemanager = FindObjectOfType<PlayerStateManager>();
    }
    public static void Show(bool is_current_level, int _level = 0)
    {
        instance._Show(is_current_level, _level);
    }
    public void _Show(bool is_current_level, int _level = 0)
    {
        if (MobileAdsManager.main)
            MobileAdsManager.main.HideBannerAds();
        if (_game_obj != null)
        {
            _game_obj.SetActive(true);
        }
        // When is_current_level is true, the reached level is read from playerstatemanager; when
        // it is false, _level is previewed, as UIPanelLevel.ButtonShowLevelInfo does.
        if (is_current_level)
        {
            RepeatStateMachine _repeatstate = FindObjectOfType<RepeatStateMachine>();
            if (_repeatstate)
            {
                // The pet is held in Stop, and DelaySetState returns it to Idle after three
                // seconds. The coroutine runs on this component, so deactivating its object before
                // then (as _Hide does) skips the reset.
                _repeatstate.currentState = RepeatStateMachine.AnimalsStates.Stop;
                StartCoroutine(DelaySetState(_repeatstate));
            }
            _audiosource.PlayOneShot(_audioclip);
            ShowPanelInfo(playerstatemanager.CurrentLevel, true);
        }
        else
        {
            ShowPanelInfo(_level, false);
        }
    }

    IEnumerator DelaySetState(RepeatStateMachine repeat)
    {
        yield return new WaitForSeconds(3);
        repeat.currentState = RepeatStateMachine.AnimalsStates.Idle;
    }
    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        if(MobileAdsManager.main)
            MobileAdsManager.main.ShowBannerAds(TextAnchor.LowerCenter);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The lists are reused fields, so they are cleared first. Each room adds at most one entry, so
    /// _unlock_count runs from 0 to 4.
    /// </summary>
    void ShowPanelInfo(int _level, bool _is_add_coin)
    {
        furinturetypename.Clear();
        furinturescenename.Clear();
        furinturename.Clear();
        furtnturenum.Clear();

        GetFurinTureList(_replaceFurniturereaction_bedroom, _level);
        GetFurinTureList(_replaceFurniturereaction_livingroom, _level);
        GetFurinTureList(_replaceFurniturereaction_kitchenroom, _level);
        GetFurinTureList(_replaceFurniturereaction_dressroom, _level);

        int _unlock_count = furinturetypename.Count;

        // Only the first _unlock_count slots are filled, and the rest are hidden. Entries beyond
        // unlocked.Length are not shown.
        for (int i = 0; i < unlocked.Length; i++)
        {
            if (i < _unlock_count)
            {
                unlocked[i].SetActive(true);
                unlocked[i].transform.FindChild("SpriteIcon").GetComponent<UISprite>().spriteName = furinturetypename[i];
                unlocked[i].transform.FindChild("ButtonScene").GetComponent<UISprite>().spriteName = furinturescenename[i];
                unlocked[i].transform.FindChild("Label").GetComponent<UILabel>().text = furinturename[i];
            }
            else
            {
                unlocked[i].SetActive(false);
                
            }
            // Sizing depends only on _unlock_count, so every pass sets the same values. Counts 1
            // to 3 keep BGDown at y 87 with heights 300, 370 and 465, and a count of 4 sets height
            // 540 at y 160. A count of 0, or an empty unlocked array, leaves the previous size.
            if (_unlock_count == 1)
            {
                _game_obj.transform.FindChild("BG").FindChild("BGDown").GetComponent<UI2DSprite>().height = 300;
                _game_obj.transform.FindChild("BG").FindChild("BGDown").transform.localPosition = new Vector3(0, 87, 0);
            }
            else if (_unlock_count == 2)
            {
                _game_obj.transform.FindChild("BG").FindChild("BGDown").GetComponent<UI2DSprite>().height = 370;
                _game_obj.transform.FindChild("BG").FindChild("BGDown").transform.localPosition = new Vector3(0, 87, 0);
            }
            else if (_unlock_count == 3)
            {
                _game_obj.transform.FindChild("BG").FindChild("BGDown").GetComponent<UI2DSprite>().height = 465;
                _game_obj.transform.FindChild("BG").FindChild("BGDown").transform.localPosition = new Vector3(0, 87, 0);
            }
            else if (_unlock_count == 4)
            {
                _game_obj.transform.FindChild("BG").FindChild("BGDown").GetComponent<UI2DSprite>().height = 540;
                _game_obj.transform.FindChild("BG").FindChild("BGDown").transform.localPosition = new Vector3(0, 160, 0);
            }


        }

        // Coins are credited on every current-level show, so showing twice credits twice. The
        // reached level and a preview both read its reward at _level - 1.
        if (_is_add_coin)
        {
            PlayerPrefsKey.AddGameCoins(playerstatemanager.GetLevelReward(_level - 1));
            _currentLevelReward.text = "+" + playerstatemanager.GetLevelReward(_level - 1);
        }
        else
        {
            _currentLevelReward.text = "+" + playerstatemanager.GetLevelReward(_level - 1);
        }

        // Levels up to the stored current level read as unlocked, so with a stored 6, a preview of
        // level 6 shows "UnLocked" and level 7 shows "Locked".
        if (_level <= PlayerPrefsKey.GetGameCurrentLevelData())
        {
            _currentlock.text = "UnLocked";
        }
        else
        {
            _currentlock.text = "Locked";
        }
        _currentLevel.text = string.Empty + _level;
    }

    void GetFurinTureList(PLayerReactionCollection[] _reaction_list,int _level)
    {
        // Values are taken from the first matching item across all collections of the room, while
        // num counts every match. A room with two items at the level therefore yields one entry
        // that names only the first.
        string type_name = string.Empty;
        string scene_name = string.Empty;
        string fur_name = string.Empty;
        int num = 0;
        foreach (PLayerReactionCollection _item in _reaction_list)
        {
            if (_item == null)
                continue;
            // Only the first reaction of each collection is read, and it is expected to be a
            // ReplacFurnitureReaction.
            ReplacFurnitureReaction reaction = _item.reactions[0] as ReplacFurnitureReaction;
            foreach (FurnitureData fur in reaction.furnituredatas)
            {
                if (fur.furniture_unlocklevel == _level)
                {
                    if (type_name == string.Empty)
                        type_name = reaction.GetFurntureTypeName();
                    if (scene_name == string.Empty)
                        scene_name = reaction.GetFurntureSceneName();
                    if (fur_name == string.Empty)
                        fur_name = fur.furniture_name;
                    num++;
                }
                // SpecificInit runs for every furniture item scanned, whether it matches or not.
                fur.SpecificInit();
            }
        }
        // A room with no match adds nothing, which keeps the four lists the same length and
        // index-aligned.
        if (num != 0)
        {
            furinturetypename.Add(type_name);
            furinturescenename.Add(scene_name);
            furinturename.Add(fur_name);
            furtnturenum.Add(num);
        }
    }
    public void ButtonClose()
    {
        Hide();
    }
}
