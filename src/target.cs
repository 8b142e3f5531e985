/*
 * Shows the goal indicator object that matches the current game type read from CommonDataBubble.
 */
using UnityEngine;


public class target : MonoBehaviour
{
    public GameObject saveTarget;
    public GameObject topTarget;
    public GameObject xhuanzhuanTarget;
    public GameObject diaoluoTarget;
    public GameObject diaoluoTiger;
    public GameObject diaoluoDragon;
    public GameObject energy;
    private int currentGameType;
    /// <summary>
    /// Type 2 shows topTarget, 3 saveTarget, 4 xhuanzhuanTarget, 5 diaoluoTarget, 7 energy, 51
    /// diaoluoTiger and 52 diaoluoDragon. Any other value shows nothing. No object is ever hidden
    /// here, so one activated by an earlier call stays active.
    /// </summary>
    public void changgeAcivae()
	{
        currentGameType = CommonDataBubble.current_game_type;
        if (currentGameType == 2)
        {
            topTarget.SetActive(true);

        }
        else if(currentGameType == 3)
        {
            saveTarget.SetActive(true);
        }else if(currentGameType == 4)
        {
            xhuanzhuanTarget.SetActive(true);
        }else if(currentGameType == 5)
        {
            diaoluoTarget.SetActive(true);
        }else if(currentGameType == 7)
        {
            energy.SetActive(true);
        }
        else if (currentGameType == 51)
        {
            diaoluoTiger.SetActive(true);

        }else if(currentGameType == 52)
        {
            diaoluoDragon.SetActive(true);
        }
    }

}
