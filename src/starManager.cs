using UnityEngine;

/// <summary>
/// Awards up to three score stars once each as the score passes one third, two thirds and all of
/// max_Fraction.
/// </summary>
public class starManager : MonoBehaviour {
    bool leftobj, middleobj, rightobj;
    public GameObject starRightMove, starMiddleMove, starLeftMove;
	// Use this for initialization
	void Start () {
       leftobj = false;
       middleobj = false;
       rightobj= false;
	}
    public void Reset() {
        leftobj = false;
        middleobj = false;
        rightobj = false;
    }

    /// <summary>
    /// Gives at most one star per call, checking the highest threshold first. With a total of 300,
    /// a current score of 300 gives the right star first, and later calls give the middle one and
    /// then the left.
    /// </summary>
    public void GiveStar()
    {
        float current = CommonDataBubble.current_Fraction;
        float total = CommonDataBubble.max_Fraction;
        if (!rightobj&&current >= total)
        {
            rightobj = true;            
            Instantiate(starRightMove, Vector3.zero, Quaternion.identity);
        }
        else if (!middleobj&&current >= total * 2 / 3)
        {
            middleobj = true;       
            Instantiate(starMiddleMove, Vector3.zero, Quaternion.identity);

        }
        else if (!leftobj&&current >= total / 3)
        {
            leftobj = true;
            Instantiate(starLeftMove, Vector3.zero, Quaternion.identity);
        }
    }
}
