/*
 * Drives a streak reward bar. setValue receives the current streak count: at 2 it slides the panel
 * in, for 3 to 5 it raises the bar and swaps streak sprites and particles, and at 0 it starts a
 * drain. Update empties the bar and, once it reaches 0 while the panel is shown, plays the out
 * animation. moveOut records whether the panel is hidden and decides which branch setValue takes.
 */
using UnityEngine;

public class RewardProgress : MonoBehaviour {
    public Animation ani;
    public UIProgressBar pro;
    bool decrease = false;
    [HideInInspector]
    public bool moveOut = true;

    public Animation spriteImage;
    public GameObject smallParticle;
    public GameObject bigParticle;
    public Sprite[] spriteSet;
    public UISprite foreSprite;
    public UISprite backSprite;
    public UISprite streakNumber;
    public UISprite streakSprite;

    /// <summary>
    /// Latches after the first slide-in, so the sprites are picked by game type only once per
    /// component.
    /// </summary>
    bool setSpriteType = false;
    public TweenScale progressTween;
	
	void Update () {
        if (decrease)
        {
            // The drain rate is 0.5 per second, so a full bar of 1 empties in 2 s.
            pro.value -= Time.deltaTime / 2;
            if (pro.value <= 0)
            {
                pro.value = 0;
                decrease = false;
                if (!moveOut)
                {
                    moveToOut();
                }
            }
        }
	}

    public void setValue(int number)
    {
        // The streak display stays off for level numbers below 3.
        if (CommonDataBubble.level_number < 3)
        {
            return;
        }
        // Any new value cancels a running drain, unless the zero branch turns it back on.
        decrease = false;
        if (number == 0 && !moveOut)
        {
            smallParticle.SetActive(false);
            bigParticle.SetActive(false);
            decrease = true;
            progressTween.enabled = false;
        }
        else if (number >= 2 && moveOut)
        {
            if (!setSpriteType)
            {
                setSpriteType = true;
                checkStreakImage();
            }

            // Branch order matters here: a count of 3 or more arriving while the panel is hidden
            // takes this branch, so the bar starts at 0.4, not 0.6.
            pro.value = 0.4f;
            ani.Play("rewardProgress");
            moveOut = false;//已弹出
        }
        else if (number > 2 && number<6 && !moveOut)
        {
            // Game type 1 uses streak sprites 7 to 9 and other types use 4 to 6, so spriteSet
            // needs at least 10 entries, or 11 with the index 10 used in checkStreakImage.
            if (number == 3)
            {
                spriteImage.Stop();
                pro.value = 0.6f;
                if (CommonDataBubble.current_game_type != 1)
                {
                    streakNumber.spriteName = spriteSet[4].name;
                }
                else
                {
                    streakNumber.spriteName = spriteSet[7].name;
                }
            }
            else if (number == 4)
            {
                spriteImage.Stop();
                if(CommonDataBubble.current_game_type != 1)
                {
                    streakNumber.spriteName = spriteSet[5].name;
                }
                else
                {
                    streakNumber.spriteName = spriteSet[8].name;
                }
                progressTween.PlayForward();
                smallParticle.SetActive(true);
                pro.value = 0.8f;
            }
            else if (number == 5)
            {
                spriteImage.Stop();
                if (CommonDataBubble.current_game_type != 1)
                {
                    streakNumber.spriteName = spriteSet[6].name;
                }
                else
                {
                    streakNumber.spriteName = spriteSet[9].name;
                }
                bigParticle.SetActive(true);
                pro.value = 1f;
            }
            // spriteImage is stopped in each case and played again here, so its animation restarts
            // for every new count.
            spriteImage.Play();
        }
        else
        {
            // The remaining cases scale linearly: a count of 2 while the panel is shown gives 0.4,
            // a count of 1 gives 0.2, and 0 while hidden gives 0.
            pro.value = number / 5.0f;
        }

    }

    void checkStreakImage()
    {
        // Only game type 1 also sets streakSprite.
        if (CommonDataBubble.current_game_type == 1)
        {
            foreSprite.spriteName = spriteSet[0].name;
            backSprite.spriteName = spriteSet[1].name;
            streakSprite.spriteName = spriteSet[10].name;
        }
        else
        {
            foreSprite.spriteName = spriteSet[2].name;
            backSprite.spriteName = spriteSet[3].name;
        }
    }

    void moveToOut()
    {
        ani.Play("rewardProgressOut");
        moveOut = true;//未弹出（离开）
    }

    /// <summary>
    /// Same as a zero count in setValue, but the drain starts whether or not the panel is shown.
    /// </summary>
    public void decreaseReaward()
    {
        smallParticle.SetActive(false);
        bigParticle.SetActive(false);
        decrease = true;
        progressTween.enabled = false;
    }
    void OnDestroy()
    {
        spriteSet = null;
        foreSprite = null;
        backSprite = null;
        streakNumber = null;
        streakSprite = null;

    }
}
