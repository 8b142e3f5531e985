/*
 * Holds one bubble's grid cell, type, level and state flags, and removes the bubble from the
 * scene. Start looks up the BubbleManager on the scene object named "Controller" and resets the
 * flags; bullemanage is set only there, so removal with effects and ShooterBall need Start to have
 * run first. Static helpers turn level-data strings into Type values and pick random colours.
 * GetRandomColorFromList keeps its pick history in static fields, so the history is shared by
 * every bubble. Removal sends a bubble tagged "poolBall" back to the "poolBall" spawn pool and
 * destroys any other bubble.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

/// <summary>
/// 泡泡属性，跟随泡泡创建移动
/// </summary>
public class Bubble : MonoBehaviour
{


    /// <summary>
    /// 控制器
    /// </summary>
    private GameObject controller;
    private BubbleManager bullemanage;
    private AudioClip boom;

    public int row;
    public int col;
    //到底声音
    public AudioClip move_to_end;
    //泡泡当前等级
    public int current_level;
	//鱼钩目标检测
	public bool isRanged;
    //刷新点中琉璃泡出随机泡泡检测
    public bool isColliderRanged;
    //隐形泡碰撞检测
    public bool isCollision;
    //能量炮碰撞检测
    public bool isEnergyCollision;
    //发射出去球，不能消除
    public bool isShooter;
    //上层云朵
    public GameObject moveColudCh;
    //变灰
    public SpriteRenderer render;
    CircleCollider2D circle;
    Rigidbody2D rigid;


    /// <summary>
    /// Random.Range with int bounds leaves out the upper bound, so GetRandomColor returns only 1 to
    /// 7 and never Color8.
    /// </summary>
    private static int maxNormalColorType = 8;
    /// <summary>
    /// The two most recent picks from GetRandomColorFromList; these are used to stop a third
    /// identical pick in a row.
    /// </summary>
    private static Type _lastOne = Type.None;
    private static Type _lastTwo = Type.None;
    [HideInInspector]
    public static List<Type> ballType = new List<Type>();
    [HideInInspector]
    public static int indexType = 0;
    [HideInInspector]
    public static bool TypeJudge = false;

    void Start()
    {
        controller = GameObject.Find("Controller");
        bullemanage = controller.GetComponent<BubbleManager>();
        //获取泡泡鱼钩渲染
        render = this.gameObject.GetComponent<SpriteRenderer>();
        isRanged = false;
        isColliderRanged = false;
        isCollision = false;
        isEnergyCollision = false;
        isShooter = false;
        initLevel();
    }

    /// <summary>
    /// 初始化等级泡泡
    /// </summary>
    private void initLevel()
    {
        // Color38 starts at level 2, and every other type starts at level 1.
        if (type == Type.Color37)
        {
            current_level = 1;
        }else if(type == Type.Color38)
        {
            current_level = 2;
        }
        else
        {
            current_level = 1;
        }
    }

    public void SetGrid(int rowTemp = 0, int colTemp = 0)
    {
        row = rowTemp;
        col = colTemp;
    }

    /// <summary>
    /// 泡泡类型
    /// None为初始值、无意义值
    /// 1~10普通泡泡，1为黄，2为紫，3为蓝，4为青
    /// 11~20银泡泡
    /// 20~30金泡泡
    /// 31为炸弹泡
    /// 32万能泡泡
    /// .....
    /// </summary>
    public enum Type
    {
        None = 0,
        Color1 = 1, Color2 = 2, Color3 = 3, Color4 = 4, Color5 = 5,
        Color6 = 6, Color7 = 7, Color8 = 8,
        Color11 = 11, Color12 = 12, Color13 = 13, Color14 = 14, Color15 = 15,
        Color21 = 21, Color22 = 22, Color23 = 23, Color24 = 24, Color25 = 25, Color26 = 26, Color27 = 27, Color28 = 28,
        Color30 = 30, Color31 = 31, Color32 = 32, Color33 = 33, Color34 = 34, Color35 = 35, Color36 = 36, Color37 = 37, Color38 = 38,
        Color39 = 39, Color40 = 40, Color41 = 41, Color42 = 42, Color43 = 43, Color44 = 44, Color45 = 45,Color46 = 46,Color47 = 47,
        //67,破裂泡pop_bubble
        //68,石头三消 stone_elimination
        //76,两侧东西会成为障碍挡住发射出去的球——千斤绳 two_pull_ropes
        //79,满一定数量后消除全部泡泡——星星sky_stars
        //50,满一定数量后发射出去,砸下来把部分球消除——石头 stone
        //80 目标泡泡   target_bubble
        //96 魔幻棒
        //52，龙
        //graduate;毕业帽 51,老虎
        Color48 = 48, Color206 = 206, Color207 = 207, Color208 = 208, Color201 = 201, Color202 = 202, Color203 = 203, Color204 = 204, Color205 = 205,
        Color49 = 49, Color50 = 50, Color51 = 51, Color52 = 52, Color53 = 53, Color54 = 54, Color55 = 55, Color56 = 56, Color57 = 57, Color58 = 58,
        Color59 = 59, Color60 = 60, Color61 = 61, Color62 = 62, Color63 = 63, Color64 = 64, Color65 = 65, Color66 = 66, Color67 = 67, Color68 = 68,
        Color69 = 69, Color70 = 70, Color71 = 71, Color72 = 72, Color73 = 73, Color74 = 74, Color75 = 75, Color76 = 76, Color77 = 77, Color78 = 78,
        Color80 = 80,
        Color81 = 81, Color82 = 82, Color83 = 83, Color84 = 84, Color85 = 85, Color86 = 86, Color87 = 87, Color88 = 88,

        Color91 = 91, Color92 = 92, Color93 = 93, Color94 = 94, Color95 = 95, Color96 = 96, Color97 = 97, Color98 = 98,Color99 = 99,
    }
    //泡泡类型
    // Setting the type sets its level again, so a pooled bubble given a new type starts at that
    // type's level.
    Type _type;
    public Type type { get { return _type; } set { _type = value; initLevel(); } }

    public static Type CharToType(string ch)
    {
        int type;
        // Values from 101 to 200 drop their hundreds digit: "137" gives 37 (Color37), and "200"
        // gives 0 (None). Any other number is cast as it is, even if no enum member has that
        // value. int.Parse throws on text that is not a number.
        if (int.Parse(ch) > 100 && int.Parse(ch) <= 200)
        {
            type = int.Parse(ch) % 100;
        }
        else
        {
            type = int.Parse(ch);
        }

        return (Type)type;
    }

    //随机出彩色泡
    public static Type GetRandomColor()
    {
        int type = UnityEngine.Random.Range(1, maxNormalColorType);
        return (Type)type;
    }

    /// <summary>
    /// The loop always runs at least once because type starts equal to exclude, and it keeps
    /// drawing until the result differs.
    /// </summary>
    public static Type GetRandomColorOtherThan(Type exclude)
    {
        Type type = exclude;
        while (type == exclude)
        {
            type = GetRandomColor();
        }
        return type;
    }

    public static Type GetRandomColorFromList(List<Type> all)
    {
        bool inRecent = false;
        if (all.Count > 0)
        {
            // A single-entry list returns that entry without updating any history.
            if (all.Count == 1)
            {
                return all[0];
            }
            int pick = UnityEngine.Random.Range(0, all.Count);
            // If the last two picks both equal this one, the index moves forward once, wrapping to
            // 0. For example, with five entries, pick 4 becomes 0. The new index is not checked
            // again.
            if (all[pick] == _lastTwo && all[pick] == _lastOne) //防止3个一样的
            {
                pick += 1;
                if (pick == all.Count)
                {
                    pick = 0;
                }
            }
            // Until four picks have been recorded, each pick is appended and returned without the
            // recent-four check. When the fourth pick is recorded, TypeJudge switches on for good.
            if (!TypeJudge && indexType<4)
            {
                ballType.Add(all[pick]);
                indexType += 1;
                if (indexType == 4)
                {
                    TypeJudge = true;
                    indexType = 0;
                }
                _lastTwo = _lastOne;
                _lastOne = all[pick];
                return all[pick];
            }
            for (int i = 0; i < 4; i++)
            {
                if (all[pick] == ballType[i])
                {
                    inRecent = true;
                }
            }
            // The pick is already among the recent four, so the list is scanned for its first
            // entry not in the ring. Example: ring [A,B,C,D] with indexType 0, list [A,B,E], pick
            // A; the scan finds E, writes it to slot 0, sets indexType to 1 and returns E.
            if (inRecent)
            {
                for (int i = 0; i < all.Count; i++)
                {
                    inRecent = false;
                    for (int ii = 0; ii < ballType.Count; ii ++)
                    {
                        if (all[i] == ballType[ii])
                        {
                            inRecent = true;
                            break;

                        }
                    }
                    if (!inRecent)
                    {
                        ballType[indexType] = all[i];
                        indexType += 1;
                        if (indexType == 4)
                        {
                            indexType = 0;
                        }
                        _lastTwo = _lastOne;
                        _lastOne = all[i];
                        return all[i];
                    }
                }
            }
            // Reached when the pick is not recent, or when every entry in the list is already in
            // the ring; in that case the pick is kept anyway.
            ballType[indexType] = all[pick];
            indexType += 1;
            if (indexType == 4)
            {
                indexType = 0;
            }
            _lastTwo = _lastOne;
            _lastOne = all[pick];
            return all[pick];
        }
        else
        {
            // An empty list logs a warning and returns None, and the history stays unchanged.
            D.warn("[Bubble] Get none type...");
            return Type.None;
        }
    }

    /// <summary>
    /// 开始消除
    /// </summary>
    /// <param name="time">Time.</param>
    /// <param name="bo">Bo.</param>
    public void BeginRemove(float time, AudioClip bo)
    {
        boom = bo;
        // Invoke calls RemoveSelf by name after time seconds. The stored clip decides whether the
        // effect and sound play; a null clip skips both.
        this.Invoke("RemoveSelf", time);
    }

    /// <summary>
    /// Runs each time a pooled instance is reactivated, so flags left over from its last use are
    /// cleared.
    /// </summary>
    void OnEnable ()
    {
        isRanged = false;
        isCollision = false;
        isEnergyCollision = false;
        isShooter = false;
        this.gameObject.layer = G.DefaultLayer;
    }

    private void RemoveSelf()
    {
		if (boom)
		{
            bullemanage.AddBullBoomEffect(this.type,this.gameObject.transform.position);
            AudioManager.Instance.PlaySound(boom);
		}

        // The effect and sound above still play before this branch. An already inactive pooled
        // bubble then returns without being despawned again.
        if (this.gameObject.tag == "poolBall")
        {
            if (!this.gameObject.activeSelf)
            {
                return;
            }
            boom = null;
            circle = this.gameObject.GetComponent<CircleCollider2D>();
            if (circle)
            {
                // The physics components are removed so that a pooled instance comes back without
                // them. ShooterBall adds them again when needed.
                Destroy(circle);
            }
            rigid = this.gameObject.GetComponent<Rigidbody2D>();
            if (rigid)
            {
                Destroy(rigid);
            }
            // Stops any DOTween tweens on the transform, so they can't keep moving the object
            // while it sits in the pool.
            this.gameObject.transform.DOKill();
            PathologicalGames.SpawnPool spawnPool = PathologicalGames.PoolManager.Pools["poolBall"];
            render = null;
            spawnPool.Despawn(this.gameObject.transform, spawnPool.transform);

        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Does the same removal at once instead of after a delay. It plays bullemanage.boom0 only when
    /// play is true, and it ignores the clip stored by BeginRemove.
    /// </summary>
    public void RemoveForDespawn(bool play = false)
    {
        if (play)
        {
            bullemanage.AddBullBoomEffect(this.type, this.gameObject.transform.position);
            AudioManager.Instance.PlaySound(bullemanage.boom0);
        }

        if (this.gameObject.tag == "poolBall")
        {
            if (!this.gameObject.activeSelf)
            {
                return;
            }
            boom = null;
            circle = this.gameObject.GetComponent<CircleCollider2D>();
            if (circle)
            {
                Destroy(circle);
            }
            rigid = this.gameObject.GetComponent<Rigidbody2D>();
            if (rigid)
            {
                Destroy(rigid);
            }
            this.gameObject.transform.DOKill();
            render = null;
            PathologicalGames.SpawnPool spawnPool = PathologicalGames.PoolManager.Pools["poolBall"];
            spawnPool.Despawn(this.gameObject.transform, spawnPool.transform);

        }
        else
        {
            Destroy(this.gameObject);
        }
    }

	//怪物到底部消除
	private void BallComeplete()
	{
        AudioManager.Instance.PlaySound(move_to_end);
        // The bubble is taken out of the manager's monster list before it is destroyed, so the
        // list holds no destroyed entries.
        bullemanage.ball_monster_list.Remove(this);
		Destroy (gameObject);
	}

    //从炮台飞出去
    public IEnumerator ShooterBall(float wait)
    {
        yield return new WaitForSeconds(wait);
        AudioManager.Instance.PlaySound(bullemanage.bubble_hit3);
        Rigidbody2D rigid = this.gameObject.GetComponent<Rigidbody2D>();
        if (rigid == null)       
        {
            rigid = this.gameObject.AddComponent<Rigidbody2D>();
        }
        rigid.isKinematic = false;//开启物理碰撞效果
        rigid.gravityScale = 60;//重力缩放
        rigid.AddForce(new Vector2(UnityEngine.Random.Range(-20000,20000), UnityEngine.Random.Range(35000,40000)));// 添加推力效果   
        // The collider is added after the force, reusing an existing one if there is one.
        CircleCollider2D circle = this.gameObject.GetComponent<CircleCollider2D>();
        if (circle == null)
        {
            circle = this.gameObject.AddComponent<CircleCollider2D>();
        }
    }

}
