/*
 * Awards at most one of three score stars per GiveStar call. Once a star's threshold is met, it
 * spawns the matching moving-star prefab at the origin. Reset clears the awarded flags for a new
 * attempt.
 */
using UnityEngine;

public class starManager : MonoBehaviour {
    bool leftGiven, middleGiven, rightGiven;
    public GameObject starRightMove, starMiddleMove, starLeftMove;
	// Use this for initialization
	void Start () {
       leftGiven = false;
       middleGiven = false;
       rightGiven= false;
	}
    public void Reset() {
        leftGiven = false;
        middleGiven = false;
        rightGiven = false;
    }

    public void GiveStar()
    {
        float current = CommonDataBubble.current_Fraction;
        float total = CommonDataBubble.max_Fraction;
        // Checks run from the highest threshold down. For example, with total 300 and current 250,
        // the full star fails, so the middle star (threshold 200) is given. A later call then
        // gives the left star (threshold 100).
        if (!rightGiven&&current >= total)
        {
            rightGiven = true;            
            Instantiate(starRightMove, Vector3.zero, Quaternion.identity);
        }
        else if (!middleGiven&&current >= total * 2 / 3)
        {
            middleGiven = true;       
            Instantiate(starMiddleMove, Vector3.zero, Quaternion.identity);

        }
        else if (!leftGiven&&current >= total / 3)
        {
            leftGiven = true;
            Instantiate(starLeftMove, Vector3.zero, Quaternion.identity);
        }
    }
}
