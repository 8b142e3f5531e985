using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the bubble game, on the "Controller" object: the shooter, the guide and touch
/// flags, the colour balls, the boom effect, the score and the level goal shown on the HUD.
/// </summary>
public class BubbleManager : MonoBehaviour
{
    public bool isGuide;
    public bool isCanTouch;
    public bool isFingerTouch;
    public GameObject panelFinger;
    public Transform shooter;
    // Type of the ball the shooter fires next.
    public Bubble.Type shooterBallType;
    // Spawned where a ball is removed, destroyed again after boomEffectTime seconds.
    public GameObject boomEffect;
    public float boomEffectTime = 1f;

    public AudioClip boom0;
    public AudioClip bubble_hit3;
    public AudioClip mainscenegetstar;
    public AudioClip moveToPoint;

    public List<Bubble> ball_monster_list = new List<Bubble>();
    // Pots only score while this is set.
    public bool costCoin;

    public starManager starManager;
    // Monsters to bring to the target, and how many have arrived, shown as "cur/target".
    public int targetNum;
    public int targetCurNum;
    public UILabel targetLabel;
    // Star images 1 to 3 of the HUD.
    public GameObject[] starImages;

    public Vector3 GetShooterPosition()
    {
        return shooter.position;
    }

    /// <summary>
    /// Adds add and takes take colour balls from the saved count.
    /// </summary>
    public void ChangeClourBallNum(int add, int take)
    {
        GameDataManager data = Singleton<GameDataManager>.Instance;
        data.setNumClourBull(data.getNumClourBull() + add - take);
    }

    /// <summary>
    /// The shooter's next ball becomes the given type, for example 12 for the colour ball.
    /// </summary>
    public void ExchangeColorBull(int type)
    {
        shooterBallType = (Bubble.Type)type;
    }

    public void AddBullBoomEffect(Bubble.Type type, Vector3 position)
    {
        GameObject effect = Instantiate(boomEffect, position, boomEffect.transform.rotation) as GameObject;
        Destroy(effect, boomEffectTime);
    }

    /// <summary>
    /// Adds to the level score and lets the star manager give a star for it.
    /// </summary>
    public void ChangeFraction(int score)
    {
        CommonDataBubble.current_Fraction += score;
        starManager.GiveStar();
    }

    public void setTargetCurNum(int add)
    {
        targetCurNum += add;
        targetLabel.text = targetCurNum + "/" + targetNum;
    }

    public void setStarImage(int index, bool on)
    {
        starImages[index - 1].SetActive(on);
    }
}
