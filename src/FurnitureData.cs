using UnityEngine;

/// <summary>
/// One furniture choice of a ReplacFurnitureReaction. The inspector values are the defaults;
/// bought and selected are kept in PlayerPrefs under the furniture's name.
/// </summary>
[System.Serializable]
public class FurnitureData
{
    public string furniture_name;
    public int furniture_price;
    public int furniture_unlocklevel;
    public GameObject furniture_obj;
    public bool furniture_is_buy;
    public bool furniture_is_slelect;

    /// <summary>
    /// Loads the saved bought and selected state.
    /// </summary>
    public void SpecificInit()
    {
        furniture_is_buy = PlayerPrefs.GetInt("Furniture_" + furniture_name + "_Buy", furniture_is_buy ? 1 : 0) == 1;
        furniture_is_slelect = PlayerPrefs.GetInt("Furniture_" + furniture_name + "_Select", furniture_is_slelect ? 1 : 0) == 1;
    }

    public string GetFurnitureName()
    {
        return furniture_name;
    }

    /// <summary>
    /// Unlocked once the saved level reaches the unlock level.
    /// </summary>
    public bool GetFurnitreIsUnlock()
    {
        return PlayerPrefsKey.GetGameCurrentLevelData() >= furniture_unlocklevel;
    }

    public bool GetFurnitreIsBuy()
    {
        return furniture_is_buy;
    }

    public bool GetFurnitreIsSelect()
    {
        return furniture_is_slelect;
    }

    public void SetFurntureIsBuy()
    {
        furniture_is_buy = true;
        PlayerPrefs.SetInt("Furniture_" + furniture_name + "_Buy", 1);
    }

    public void SetFurntureIsSelect(bool _is_select)
    {
        furniture_is_slelect = _is_select;
        PlayerPrefs.SetInt("Furniture_" + furniture_name + "_Select", _is_select ? 1 : 0);
    }
}
