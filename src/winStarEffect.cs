/*
 * Plays the end-of-level star animations. Update polls the shared CommonDataBubble.UI_win_isvisble
 * flag. When the flag is set, it reads current_game_star and starts a coroutine that plays one,
 * two or three star animations with their sounds, staggered by dealy seconds.
 */
using UnityEngine;
using System.Collections;

public class winStarEffect : MonoBehaviour {

    public GameObject winStarLeft;
    public GameObject winStarMiddle;
    public GameObject winStarRight;
    int winStarNum;
    public float dealy;

    public AudioClip one1;
    public AudioClip one2;
    public AudioClip one3;
   
    Animation starLeft;
    Animation starMiddle;
    Animation starRight;
	// Use this for initialization
    void Start()
    {
        starLeft = winStarLeft.GetComponent<Animation>();
        starMiddle = winStarMiddle.GetComponent<Animation>();
        starRight = winStarRight.GetComponent<Animation>();
    }

	// Update is called once per frame
	void Update () {
        if (CommonDataBubble.UI_win_isvisble)
        {           
            winStarNum = CommonDataBubble.current_game_star;
            StartCoroutine(playEffect());
            // Clearing the flag in the same frame means each time the flag is raised starts the
            // effect only once.
            CommonDataBubble.UI_win_isvisble = false;
        }
	}

    IEnumerator playEffect()
    {
        // StartCoroutine runs up to the first yield at once, so this switch reads winStarNum in
        // the same frame. For example, with dealy 0.5 and 3 stars, the middle star plays at 0.5 s
        // and the right star at 1 s.
        switch (winStarNum)
        {
            case 1:
                starLeft.Play();
                Singleton<AudioManager>.Instance.PlaySound(one1);
                break;
            case 2:
                starLeft.Play();
                Singleton<AudioManager>.Instance.PlaySound(one1);
                yield return new WaitForSeconds(dealy);
                starMiddle.Play();
                Singleton<AudioManager>.Instance.PlaySound(one2);
                break;
            case 3:
                starLeft.Play();
                Singleton<AudioManager>.Instance.PlaySound(one1);
                yield return new WaitForSeconds(dealy);
                starMiddle.Play();
                Singleton<AudioManager>.Instance.PlaySound(one2);
                yield return new WaitForSeconds(dealy);
                starRight.Play();
                Singleton<AudioManager>.Instance.PlaySound(one3);
                break;
            default: Debug.Log("winstar Num is error");
                break;
        }

    }

  
}
