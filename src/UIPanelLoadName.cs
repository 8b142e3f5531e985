/*
 * Shows the pet-naming panel once on first launch, saves the typed name through PlayerPrefsKey,
 * and refreshes the level panel's name label when it hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelLoadName : MonoBehaviour
{
    public static UIPanelLoadName instance = null;
    void Awake()
    {
        instance = this;
    }
    public GameObject _game_obj;
    public static bool is_on;

    public UILabel input_text;
	void Start () 
    {
        if (PlayerPrefs.GetInt("TheNameIsLoad",0) != 1)
        {
            // The flag is set before showing, so the panel is not shown automatically again even
            // if it is closed without saving.
            PlayerPrefs.SetInt("TheNameIsLoad", 1);
            Show();
        }	
	}
    public static void Show()
    {
        instance._Show();
    }

    public void _Show()
    {
        if (_game_obj != null)
        {
            input_text.text = PlayerPrefsKey.GetGamePetNameData();
            _game_obj.SetActive(true);
            is_on = true;
        }
    }
    public static void Hide()
    {
        instance._Hide();
    }

    public void _Hide()
    {
        gameObject.SetActive(false);
        is_on = false;
        if (UIPanelLevel.instance)
            UIPanelLevel.instance.SureName();
    }

    public void SureName()
    {
        PlayerPrefsKey.SetGamePetNameData(input_text.text);
        Hide();
    }

    /// <summary>
    /// Does the same as SureName: it saves the current input text and hides the panel.
    /// </summary>
    public void InputTextEnd()
    {
        PlayerPrefsKey.SetGamePetNameData(input_text.text);
        Hide();
    }
}
