using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved game data (coins, level, pet, stats, sleep flag, food store) kept in PlayerPrefs,
/// plus the flags that only last for one session.
/// </summary>
public static class PlayerPrefsKey
{
    /// <summary>
    /// Room changes needed since the last interstitial before UIHUD may show another.
    /// </summary>
    const int RoomChangesPerAd = 3;
    /// <summary>
    /// Each stat of a new pet starts here.
    /// </summary>
    const float StartStateValue = 50f;
    /// <summary>
    /// The coins a new game starts with.
    /// </summary>
    const int StartCoins = 100;

    #region Session flags
    public static bool IsFirstLoad = true;
    public static bool IsFirstGameAds = true;
    public static bool IsShowAdsBefore;
    public static bool IsShowNativeMore;
    public static bool IsMouseOverUI;
    public static bool PlayerIsSleep;
    public static int changeRoomNumber;
    public static int changeRoomShowAdsNumber;
    public static PlayerStateManager.Room BeforeRoom;

    /// <summary>
    /// UIHUD counts each room change in changeRoomNumber and sets it back to 0 when it shows an ad.
    /// </summary>
    public static bool CanShowAds
    {
        get { return changeRoomNumber >= RoomChangesPerAd; }
    }
    #endregion

    /// <summary>
    /// True until the starter foods have been given.
    /// </summary>
    public static bool IsFirstInstall
    {
        get { return PlayerPrefs.GetInt("IsFirstInstall", 1) == 1; }
        set { PlayerPrefs.SetInt("IsFirstInstall", value ? 1 : 0); }
    }

    #region Coins, level, pet
    public static int GetGameCoins()
    {
        return PlayerPrefs.GetInt("GameCoins", StartCoins);
    }

    public static void AddGameCoins(int _num)
    {
        PlayerPrefs.SetInt("GameCoins", GetGameCoins() + _num);
    }

    public static int GetGameCurrentLevelData()
    {
        return PlayerPrefs.GetInt("GameLevel", 1);
    }

    public static void SetGameCurrentLevelData(int _level)
    {
        PlayerPrefs.SetInt("GameLevel", _level);
    }

    /// <summary>
    /// Until the player names the pet, its name is its type.
    /// </summary>
    public static string GetGamePetNameData()
    {
        return PlayerPrefs.GetString("PetName", GetPlayerType().ToString());
    }

    public static void SetGamePetNameData(string _name)
    {
        PlayerPrefs.SetString("PetName", _name);
    }

    /// <summary>
    /// The type the scene's pet recorded when it woke (PlayerAniController.Awake).
    /// </summary>
    public static PlayerAniController.PlayerType GetPlayerType()
    {
        return (PlayerAniController.PlayerType)PlayerPrefs.GetInt("PetType", 0);
    }

    public static void SetPlayerType(PlayerAniController.PlayerType _type)
    {
        PlayerPrefs.SetInt("PetType", (int)_type);
    }

    /// <summary>
    /// Suffix of the sprite names drawn for a pet type, e.g. "DownBgFront" + "Cat".
    /// </summary>
    public static string GetPlayerkeyWords(PlayerAniController.PlayerType _type)
    {
        return _type.ToString();
    }
    #endregion

    #region Stats (0..100)
    public static float GetStateHungerData() { return PlayerPrefs.GetFloat("StateHunger", StartStateValue); }
    public static void SetStateHungerData(float _value) { PlayerPrefs.SetFloat("StateHunger", _value); }

    public static float GetStateHappyData() { return PlayerPrefs.GetFloat("StateHappy", StartStateValue); }
    public static void SetStateHappyData(float _value) { PlayerPrefs.SetFloat("StateHappy", _value); }

    public static float GetStateIntelligenceData() { return PlayerPrefs.GetFloat("StateIntelligence", StartStateValue); }
    public static void SetStateIntelligenceData(float _value) { PlayerPrefs.SetFloat("StateIntelligence", _value); }

    public static float GetStateSleepData() { return PlayerPrefs.GetFloat("StateSleep", StartStateValue); }
    public static void SetStateSleepData(float _value) { PlayerPrefs.SetFloat("StateSleep", _value); }

    public static float GetStateCleanData() { return PlayerPrefs.GetFloat("StateClean", StartStateValue); }
    public static void SetStateCleanData(float _value) { PlayerPrefs.SetFloat("StateClean", _value); }

    public static bool GetStatePLayerIsSleepData()
    {
        return PlayerPrefs.GetInt("StatePlayerIsSleep", 0) == 1;
    }

    public static void SetStatePLayerIsSleepData(bool _is_sleep)
    {
        PlayerPrefs.SetInt("StatePlayerIsSleep", _is_sleep ? 1 : 0);
    }
    #endregion

    #region Food store
    /// <summary>
    /// Stored foods as "name+count+value", count above 0, in the order each was first added.
    /// </summary>
    public static List<string> GetCurrentFood()
    {
        List<string> _list = new List<string>();
        foreach (string _name in GetFoodNames())
        {
            int _num = GetCurrentFoodNum(_name);
            if (_num > 0)
            {
                _list.Add(_name + "+" + _num + "+" + PlayerPrefs.GetFloat("FoodValue_" + _name, 0f));
            }
        }
        return _list;
    }

    public static int GetCurrentFoodNum(string _name)
    {
        return PlayerPrefs.GetInt("FoodNum_" + _name, 0);
    }

    /// <summary>
    /// Changes the stored count by _delta (never below 0) and keeps _value as what the food gives.
    /// </summary>
    public static void AddCurrentFood(string _name, int _delta, float _value)
    {
        List<string> _names = GetFoodNames();
        if (!_names.Contains(_name))
        {
            _names.Add(_name);
            PlayerPrefs.SetString("FoodList", string.Join("|", _names.ToArray()));
        }
        PlayerPrefs.SetInt("FoodNum_" + _name, Mathf.Max(0, GetCurrentFoodNum(_name) + _delta));
        PlayerPrefs.SetFloat("FoodValue_" + _name, _value);
    }

    static List<string> GetFoodNames()
    {
        string _saved = PlayerPrefs.GetString("FoodList", string.Empty);
        List<string> _names = new List<string>();
        if (_saved != string.Empty)
        {
            _names.AddRange(_saved.Split('|'));
        }
        return _names;
    }
    #endregion
}
