/*
 * Plays the button-click and food-purchase clips as one-shots through a single AudioSource. Other
 * code reaches it through the static Instance, which each Awake overwrites.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {
    public AudioSource AudioSet;
    public AudioClip BuyFood;
    public AudioClip ClickButton;

    public static SoundsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void BuyFoodClick()
    {
        AudioSet.PlayOneShot(BuyFood);
    }
    public void ButtonClick()
    {
        AudioSet.PlayOneShot(ClickButton);
    }
}
