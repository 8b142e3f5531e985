using UnityEngine;

/// <summary>
/// A replaceable piece of furniture: a tap opens the furniture picker on it. Outdoors the array
/// holds two halves, and entry i shows together with entry i + Length / 2.
/// </summary>
public class ReplacFurnitureReaction : PlayerReaction
{
    public FurnitureData[] furnituredatas = new FurnitureData[0];
    public bool is_outdoor;
    /// <summary>
    /// Sprite names UIUpgrade draws for this furniture's type and room.
    /// </summary>
    public string furniture_type_name;
    public string furniture_scene_name;

    protected override void SpecificInit()
    {
        base.SpecificInit();
        foreach (FurnitureData _data in furnituredatas)
        {
            _data.SpecificInit();
        }
        ShowSelecttagObj();
    }

    protected override void ImmediateReaction()
    {
        UIFurnitureInfo.instance.ShowFurnitureInfo(this);
    }

    public string GetFurntureTypeName()
    {
        return furniture_type_name;
    }

    public string GetFurntureSceneName()
    {
        return furniture_scene_name;
    }

    /// <summary>
    /// Shows the selected entry (the last one flagged, as the picker reads it) and hides the
    /// others; with none selected all are hidden.
    /// </summary>
    public void ShowSelecttagObj()
    {
        int _tag = -1;
        for (int i = 0; i < ChoiceCount(); i++)
        {
            if (furnituredatas[i].furniture_is_slelect)
            {
                _tag = i;
            }
        }
        ShowCurrentTagObj(_tag);
    }

    /// <summary>
    /// Previews entry _tag (with its outdoor pair) and hides the others.
    /// </summary>
    public void ShowCurrentTagObj(int _tag)
    {
        for (int i = 0; i < furnituredatas.Length; i++)
        {
            bool _show = i == _tag || (is_outdoor && _tag >= 0 && i == _tag + furnituredatas.Length / 2);
            if (furnituredatas[i].furniture_obj)
            {
                furnituredatas[i].furniture_obj.SetActive(_show);
            }
        }
    }

    /// <summary>
    /// Selects entry _tag alone, saves it and shows it.
    /// </summary>
    public void SelectCurrentTag(int _tag)
    {
        for (int i = 0; i < ChoiceCount(); i++)
        {
            furnituredatas[i].SetFurntureIsSelect(i == _tag);
        }
        ShowSelecttagObj();
    }

    /// <summary>
    /// Entries the picker pages through: the first half outdoors, all otherwise.
    /// </summary>
    int ChoiceCount()
    {
        return is_outdoor ? furnituredatas.Length / 2 : furnituredatas.Length;
    }
}
