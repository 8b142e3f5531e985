using UnityEngine;

/// <summary>
/// The cat's sleeping look: shows the asleep or awake objects from PlayerPrefsKey.PlayerIsSleep.
/// </summary>
public class PlayerSleepCat : MonoBehaviour
{
    public GameObject awake_obj;
    public GameObject sleep_obj;

    public void SetState()
    {
        if (awake_obj)
        {
            awake_obj.SetActive(!PlayerPrefsKey.PlayerIsSleep);
        }
        if (sleep_obj)
        {
            sleep_obj.SetActive(PlayerPrefsKey.PlayerIsSleep);
        }
    }
}
