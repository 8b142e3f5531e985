using UnityEngine;

/// <summary>
/// The pet's needs, experience and level, and the current room; one in the home scene. Gains in a
/// need also give experience, and the needs drift over time.
/// </summary>
public class PlayerStateManager : MonoBehaviour
{
    public enum Room
    {
        OutDoor,
        LivingRoom,
        Kitchenroom,
        BedRoom,
        DressRoom
    }

    public static PlayerStateManager instance;

    /// <summary>
    /// Every DriftTime seconds each need falls by DriftStep; sleep rises by SleepStep instead while
    /// the pet sleeps.
    /// </summary>
    const float DriftTime = 10f;
    const float DriftStep = 1f;
    const float SleepStep = 2f;

    void Awake()
    {
        instance = this;
        ChangePlayerIsSleep();
    }

    void Start()
    {
        InvokeRepeating("Drift", DriftTime, DriftTime);
    }

    void Drift()
    {
        ChangeValueHunger(-DriftStep, true);
        ChangeValueClean(-DriftStep, true);
        ChangeValueHappy(-DriftStep, true);
        ChangeValueIntelligence(-DriftStep, true);
        ChangeValueSleep(PlayerPrefsKey.PlayerIsSleep ? SleepStep : -DriftStep, true);
    }

    public Room GetCurrentRoom()
    {
        return (Room)PlayerPrefs.GetInt("CurrentRoom", (int)Room.OutDoor);
    }

    public void SetCurrentRoom(Room _room)
    {
        PlayerPrefs.SetInt("CurrentRoom", (int)_room);
    }

    /// <summary>
    /// Takes up the saved sleeping flag as the session's.
    /// </summary>
    public void ChangePlayerIsSleep()
    {
        PlayerPrefsKey.PlayerIsSleep = PlayerPrefsKey.GetStatePLayerIsSleepData();
    }

    #region Needs
    public float PlayerValueHunger { get { return PlayerPrefsKey.GetStateHungerData(); } }
    public float PlayerValueHappy { get { return PlayerPrefsKey.GetStateHappyData(); } }
    public float PlayerValueIntelligence { get { return PlayerPrefsKey.GetStateIntelligenceData(); } }
    public float PlayerValueSleep { get { return PlayerPrefsKey.GetStateSleepData(); } }

    public void ChangeValueHunger(float value, bool refresh)
    {
        Change(PlayerPrefsKey.GetStateHungerData(), value, PlayerPrefsKey.SetStateHungerData, refresh, _hud => _hud.ChangeValuekithenRoom());
    }

    /// <summary>
    /// Clean has no HUD bar, so refresh only concerns the experience bar.
    /// </summary>
    public void ChangeValueClean(float value, bool refresh)
    {
        Change(PlayerPrefsKey.GetStateCleanData(), value, PlayerPrefsKey.SetStateCleanData, refresh, null);
    }

    public void ChangeValueHappy(float value, bool refresh)
    {
        Change(PlayerPrefsKey.GetStateHappyData(), value, PlayerPrefsKey.SetStateHappyData, refresh, _hud => _hud.ChangeValueOutDoor());
    }

    public void ChangeValueIntelligence(float value, bool refresh)
    {
        Change(PlayerPrefsKey.GetStateIntelligenceData(), value, PlayerPrefsKey.SetStateIntelligenceData, refresh, _hud => _hud.ChangevalueInDoor());
    }

    public void ChangeValueSleep(float value, bool refresh)
    {
        Change(PlayerPrefsKey.GetStateSleepData(), value, PlayerPrefsKey.SetStateSleepData, refresh, _hud => _hud.ChangeValueBedRoom());
    }

    /// <summary>
    /// Saves _current + _value kept within 0..100, with refresh redraws the stat's HUD bar, and
    /// turns the gain actually made into experience.
    /// </summary>
    void Change(float _current, float _value, System.Action<float> _save, bool refresh, System.Action<UIHUD> _bar)
    {
        float _next = Mathf.Clamp(_current + _value, 0f, 100f);
        _save(_next);
        if (refresh && _bar != null && UIHUD.instance)
        {
            _bar(UIHUD.instance);
        }
        AddExp(_next - _current, refresh);
    }
    #endregion

    #region Experience and level
    public int CurrentLevel
    {
        get { return PlayerPrefsKey.GetGameCurrentLevelData(); }
    }

    public float CurrentExp
    {
        get { return PlayerPrefs.GetFloat("PlayerExp", 0f); }
        set { PlayerPrefs.SetFloat("PlayerExp", value); }
    }

    /// <summary>
    /// Experience the current level needs: 100 per level (level 1 needs 100, level 2 needs 200).
    /// </summary>
    public float GetLevelExp()
    {
        return 100f * CurrentLevel;
    }

    /// <summary>
    /// Coins for a level: 50 per level. UIUpgrade credits GetLevelReward(level - 1) on reaching a
    /// level, so reaching level 2 gives 50.
    /// </summary>
    public int GetLevelReward(int level)
    {
        return 50 * level;
    }

    /// <summary>
    /// Only gains count. Passing the level's need raises the level, keeps the rest and shows the
    /// upgrade panel, which credits the reward.
    /// </summary>
    void AddExp(float _gain, bool refresh)
    {
        if (_gain <= 0f)
        {
            return;
        }
        float _exp = CurrentExp + _gain;
        bool _level_up = false;
        while (_exp >= GetLevelExp())
        {
            _exp -= GetLevelExp();
            PlayerPrefsKey.SetGameCurrentLevelData(CurrentLevel + 1);
            _level_up = true;
        }
        CurrentExp = _exp;
        UIHUD _hud = UIHUD.instance;
        if (_hud && (refresh || _level_up))
        {
            _hud.ChangeCurrentLevelData();
        }
        if (_level_up && _hud)
        {
            _hud.UpGrade.gameObject.SetActive(true);
            UIUpgrade.Show(true);
            _hud.ChangeCurrentCoin();
        }
    }
    #endregion
}
