using System;
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BubbleTests
{
    // The bubble game's shared statics, as a level starts.
    static void Statics(int level = 1, int gameType = 1)
    {
        // These statics outlive a test, so every one the tests read is set again here.
        CommonDataBubble.level_number = level;
        CommonDataBubble.current_game_type = gameType;
        CommonDataBubble.current_Fraction = 0;
        CommonDataBubble.max_Fraction = 300;
        CommonDataBubble.current_game_star = 0;
        CommonDataBubble.UI_win_isvisble = false;
        Bubble.ballType.Clear();
        Bubble.indexType = 0;
        Bubble.TypeJudge = false;
    }

    static GameObject Prefab(string name, params Type[] types)
    {
        return Host.Prefab(() =>
        {
            GameObject go = new GameObject(name);
            foreach (Type t in types) go.AddComponent(t);
            return go;
        });
    }

    // The "Controller" (tagged "BallController") with its manager, HUD parts and a star manager.
    static BubbleManager Controller()
    {
        GameObject go = Make.Go("Controller");
        go.tag = "BallController";
        BubbleManager m = go.AddComponent<BubbleManager>();
        m.boomEffect = Prefab("Boom");
        m.boom0 = m.bubble_hit3 = m.mainscenegetstar = m.moveToPoint = new AudioClip();
        m.targetNum = 3;
        m.targetLabel = Make.Go("TargetLabel").AddComponent<UILabel>();
        m.starImages = new[] { Make.Go("Star1"), Make.Go("Star2"), Make.Go("Star3") };
        foreach (GameObject s in m.starImages) s.SetActive(false);
        m.starManager = go.AddComponent<starManager>();
        m.starManager.starLeftMove = Prefab("L");
        m.starManager.starMiddleMove = Prefab("M");
        m.starManager.starRightMove = Prefab("R");
        m.shooter = Make.Go("Shooter").transform;
        return m;
    }

    static SpawnPool Pool()
    {
        GameObject go = Make.Go("PoolBall");
        // The object is inactive while SpawnPool is added, so its Awake waits until poolName is
        // set and the object is activated again.
        go.SetActive(false);
        go.AddComponent<SpawnPool>().poolName = "poolBall";
        go.SetActive(true);
        return go.GetComponent<SpawnPool>();
    }

    // A monster ball with its "monsterAC" trigger child.
    static Bubble Monster(string name)
    {
        GameObject go = Make.Go(name);
        go.AddComponent<Rigidbody2D>();
        GameObject ac = Make.Go("monsterAC", go.transform);
        ac.AddComponent<Collider2D>();
        ac.AddComponent<Animator>();
        ac.AddComponent<MonsterAnimMashineController>();
        return go.AddComponent<Bubble>();
    }

    static Pot MakePot(out Transform goal)
    {
        Pot pot = Make.Go("Pot").AddComponent<Pot>();
        pot.transform.position = new Vector3(1f, 2f, 0f);
        pot.score = 10;
        pot.ScorePopPerfab = Host.Prefab(() =>
        {
            GameObject pop = new GameObject("Pop");
            pop.AddComponent<FractionScript>();
            // The Label child is where the pop's number is read, through GetComponentInChildren.
            new GameObject("Label").AddComponent<UILabel>().transform.SetParent(pop.transform);
            return pop;
        });
        pot.ballFallEffect = Prefab("Fall");
        goal = Make.Go("Goal").transform;
        goal.position = new Vector3(4f, 5f, 0f);
        pot.position = goal;
        pot.monsterPoint = Make.Go("Point");
        pot.monsterPoint.SetActive(false);
        pot.collider_pen = pot.moveToPoint = new AudioClip();
        return pot;
    }

    [Fact]
    public void Job24_ShotBallGetsPhysicsAndIsRemovedToThePoolWithEffect()
    {
        TestHost.Fresh();
        Statics();
        Controller();
        SpawnPool pool = Pool();
        GameObject prefab = Prefab("ball", typeof(Bubble));
        prefab.tag = "poolBall";
        Bubble ball = pool.Spawn(prefab).GetComponent<Bubble>();
        ball.type = Bubble.Type.Color38;
        Host.Step();
        Assert.Equal(2, ball.current_level);
        ball.StartCoroutine(ball.ShooterBall(0.1f));
        Host.Run(0.2f);
        Assert.Equal(60f, ball.GetComponent<Rigidbody2D>().gravityScale);
        Assert.NotNull(ball.GetComponent<CircleCollider2D>());

        ball.BeginRemove(0.5f, new AudioClip());
        // Removal waits the 0.5 s passed in: the ball is still active at 0.4 s and gone by 0.6 s.
        Host.Run(0.4f);
        Assert.True(ball.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(ball.gameObject.activeSelf);
        // Back under the pool, with the physics parts added for the shot removed again.
        Assert.Same(pool.transform, ball.transform.parent);
        Assert.Null(ball.GetComponent<Rigidbody2D>());
        Assert.Null(ball.GetComponent<CircleCollider2D>());
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
        Assert.NotNull(Object.FindObjectOfType<AudioManager>().GetComponent<AudioSource>());
        // Spawning again hands back the same transform, so the ball is reused rather than rebuilt.
        Assert.Same(ball.transform, pool.Spawn(prefab));
        ball.type = Bubble.Type.Color1;
        Assert.Equal(1, ball.current_level);
    }

    [Fact]
    public void CharToTypeFoldsOnlyCodes101To200()
    {
        TestHost.Fresh();
        Assert.Equal(Bubble.Type.Color3, Bubble.CharToType("3"));
        // 105 folds to Color5 and 200 to None, while 206 keeps its code.
        Assert.Equal(Bubble.Type.Color5, Bubble.CharToType("105"));
        Assert.Equal(Bubble.Type.None, Bubble.CharToType("200"));
        Assert.Equal(Bubble.Type.Color206, Bubble.CharToType("206"));
        // A code that is not a number throws instead of giving None.
        Assert.Throws<FormatException>(() => Bubble.CharToType("x"));
    }

    [Fact]
    public void RandomColoursNeverThreeInARow()
    {
        TestHost.Fresh();
        Statics();
        // An empty list gives None, and a one-colour list gives that colour.
        Assert.Equal(Bubble.Type.None, Bubble.GetRandomColorFromList(new List<Bubble.Type>()));
        Assert.Equal(Bubble.Type.Color4, Bubble.GetRandomColorFromList(new List<Bubble.Type> { Bubble.Type.Color4 }));
        List<Bubble.Type>[] lists =
        {
            new List<Bubble.Type> { Bubble.Type.Color1, Bubble.Type.Color2 },
            new List<Bubble.Type> { Bubble.Type.Color1, Bubble.Type.Color2, Bubble.Type.Color3, Bubble.Type.Color4, Bubble.Type.Color5, Bubble.Type.Color6 },
        };
        foreach (List<Bubble.Type> colours in lists)
        {
            List<Bubble.Type> drawn = new List<Bubble.Type>();
            // With two colours, any two equal draws in a row force the other colour next.
            for (int i = 0; i < 300; i++) drawn.Add(Bubble.GetRandomColorFromList(colours));
            for (int i = 2; i < drawn.Count; i++)
                Assert.False(drawn[i] == drawn[i - 1] && drawn[i] == drawn[i - 2], "three in a row at " + i);
            // Assert.Subset takes the superset first: every drawn colour must come from the list.
            Assert.Subset(new HashSet<Bubble.Type>(colours), new HashSet<Bubble.Type>(drawn));
        }
    }

    [Fact]
    public void UnpooledBallRemovedWithoutClipIsDestroyedWithoutEffect()
    {
        TestHost.Fresh();
        Statics();
        Controller();
        Bubble ball = Make.Go("ball").AddComponent<Bubble>();
        Host.Step();
        // No clip and no pool: the ball is destroyed, and no Boom effect appears.
        ball.BeginRemove(0.1f, null);
        Host.Run(0.2f);
        // == is the engine's overload, true for a destroyed object; Assert.Null would still see
        // the live reference.
        Assert.True(ball.gameObject == null);
        Assert.Null(GameObject.Find("Boom(Clone)"));
    }

    [Fact]
    public void Job25_BallInPotScoresPopsNumberAndMonsterFliesToTarget()
    {
        TestHost.Fresh();
        Statics();
        BubbleManager m = Controller();
        m.costCoin = true;
        SpawnPool pool = Pool();
        Transform goal;
        Pot pot = MakePot(out goal);
        GameObject prefab = Prefab("ball", typeof(Bubble), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(FallEffect));
        prefab.tag = "poolBall";
        Transform ball = pool.Spawn(prefab);
        Host.Step();

        // SendMessage delivers the collision the way the host does.
        pot.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ball.gameObject));
        // pot.score is 10, so one ball adds 10.
        Assert.Equal(10, CommonDataBubble.current_Fraction);
        Assert.False(ball.gameObject.activeSelf);
        FractionScript pop = Object.FindObjectOfType<FractionScript>();
        Assert.Equal("+10", pop.GetComponentInChildren<UILabel>().text);
        Assert.Equal(pot.transform.position, pop.transform.position);
        // The pop is hidden again within 0.6 s.
        Host.Run(0.6f);
        Assert.False(pop.gameObject.activeSelf);

        Bubble monster = Monster("Ball54");
        Host.Step();
        // The monster hits twice but scores once: 10 + 10 = 20, not 30.
        pot.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(monster.gameObject));
        pot.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(monster.gameObject));
        Assert.Equal(20, CommonDataBubble.current_Fraction);
        Host.Run(0.3f);
        Assert.True(monster == null);
        // The monster is replaced by a flying copy named after it with "_move".
        GameObject copy = GameObject.Find("Ball54_move(Clone)");
        Assert.NotNull(copy);
        Host.Run(1.3f);
        Assert.True(copy == null);
        // The destroyed copy's transform is still read, to check where the flight ended and the
        // scale it reached.
        Assert.Equal(goal.position, copy.transform.position);
        Assert.Equal(new Vector3(25f, 25f, 40f), copy.transform.localScale);
    }

    [Fact]
    public void PotsScoreOnlyWithCostCoinAndPenKeepsPlainBalls()
    {
        TestHost.Fresh();
        Statics();
        BubbleManager m = Controller();
        Pool();
        Transform goal;
        Pot pot = MakePot(out goal);
        TrigerPen pen = Make.Go("Pen").AddComponent<TrigerPen>();
        GameObject ball = Make.Go("ball");
        GameObject bounce = Make.Go("BounceBall");
        Host.Step();
        // costCoin is still false, so the pot neither scores nor takes the ball.
        pot.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        Assert.Equal(0, CommonDataBubble.current_Fraction);
        Assert.True(ball.activeSelf);

        m.costCoin = true;
        // The pen leaves a plain ball active, and a BounceBall in the pot scores nothing.
        pen.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
        pot.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(bounce));
        // The bounce ball is destroyed between 0.3 s and 0.5 s.
        Host.Run(0.3f);
        Assert.Equal(0, CommonDataBubble.current_Fraction);
        Assert.True(ball.activeSelf && bounce != null);
        Host.Run(0.2f);
        Assert.True(bounce == null);
    }

    [Fact]
    public void Job26_MonsterCountsOnceAndGoalShownForGameType()
    {
        TestHost.Fresh();
        // Game type 52 decides which goal is shown at the end of the test.
        Statics(1, 52);
        BubbleManager m = Controller();
        monsterCollider bottom = Make.Go("Bottom").AddComponent<monsterCollider>();
        Bubble monster = Monster("Ball54");
        Host.Step();
        Collider2D trigger = monster.transform.Find("monsterAC").GetComponent<Collider2D>();
        // Sent twice but counted once: the label reads 1/3 with targetNum 3.
        bottom.gameObject.SendMessage("OnTriggerEnter2D", trigger);
        bottom.gameObject.SendMessage("OnTriggerEnter2D", trigger);
        // The label changes only between 0.4 s and 0.6 s after the hit.
        Host.Run(0.4f);
        Assert.Equal("", m.targetLabel.text);
        Host.Run(0.2f);
        Assert.Equal("1/3", m.targetLabel.text);

        target t = Make.Go("Target").AddComponent<target>();
        GameObject[] goals = new GameObject[7];
        for (int i = 0; i < 7; i++) { goals[i] = Make.Go("goal" + i); goals[i].SetActive(false); }
        t.saveTarget = goals[0]; t.topTarget = goals[1]; t.xhuanzhuanTarget = goals[2]; t.diaoluoTarget = goals[3];
        t.diaoluoTiger = goals[4]; t.diaoluoDragon = goals[5]; t.energy = goals[6];
        t.changgeAcivae();
        // For game type 52, only the sixth goal, diaoluoDragon, is shown.
        Assert.Equal(new[] { false, false, false, false, false, true, false }, Array.ConvertAll(goals, g => g.activeSelf));
    }

    static GameObject[] Stars(int count)
    {
        GameObject[] stars = new GameObject[count];
        for (int i = 0; i < count; i++) { stars[i] = Make.Go("star" + i); stars[i].AddComponent<Animation>(); }
        return stars;
    }

    [Fact]
    public void Job27_LevelStartStarsWinStarsInTurnAndScoreStarFliesIn()
    {
        TestHost.Fresh();
        Statics(4);
        // Two stars are recorded for level 4, so two of the three shown stars are on.
        PlayerPrefs.SetInt("LevelStar_4", 2);
        GameObject panel = Make.Go("PanelPlay");
        // The panel is inactive while its fields are filled, so its start-up code sees them when
        // it is activated.
        panel.SetActive(false);
        playStarEffect play = panel.AddComponent<playStarEffect>();
        GameObject[] shown = Stars(3);
        play.winStarLeft = shown[0]; play.winStarMiddle = shown[1]; play.winStarRight = shown[2];
        play.stageNum = Make.Go("Stage").AddComponent<UILabel>();
        panel.SetActive(true);
        Assert.Equal("4", play.stageNum.text);
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(shown, s => s.activeSelf));
        play.setTargetType(5);
        Transform type = panel.transform.Find("Type5(Clone)");
        Assert.Equal(new Vector3(0f, 40f, 0f), type.localPosition);

        winStarEffect win = Make.Go("Win").AddComponent<winStarEffect>();
        GameObject[] won = Stars(3);
        win.winStarLeft = won[0]; win.winStarMiddle = won[1]; win.winStarRight = won[2];
        // The won stars start one after another, 0.5 s apart.
        win.dealy = 0.5f;
        Host.Step();
        CommonDataBubble.current_game_star = 3;
        CommonDataBubble.UI_win_isvisble = true;
        Func<bool[]> playing = () => Array.ConvertAll(won, s => s.GetComponent<Animation>().isPlaying);
        // The first step after the flags are set starts the first star and clears UI_win_isvisble.
        Host.Step();
        Assert.Equal(new[] { true, false, false }, playing());
        Assert.False(CommonDataBubble.UI_win_isvisble);
        Host.Run(0.5f);
        Assert.Equal(new[] { true, true, false }, playing());
        Host.Run(0.5f);
        Assert.Equal(new[] { true, true, true }, playing());

        BubbleManager m = Controller();
        // A left star that has a real path replaces the plain prefab, so its flight can be
        // followed.
        m.starManager.starLeftMove = Host.Prefab(() =>
        {
            GameObject root = new GameObject("StarLeft");
            GameObject star = new GameObject("star");
            star.transform.SetParent(root.transform);
            starmoveLeft mover = star.AddComponent<starmoveLeft>();
            mover.parent = root;
            mover.myTween = star.AddComponent<DOTweenPath>();
            mover.myTween.waypoints = new[] { new Vector3(1f, 1f, 0f), new Vector3(2f, 3f, 0f) };
            return root;
        });
        Host.Step();
        // A score of 100 sends the left star.
        m.ChangeFraction(100);
        GameObject flying = GameObject.Find("StarLeft(Clone)");
        Transform starT = flying.transform.GetChild(0);
        // By 1.9 s the star sits on the last waypoint but the HUD star is still off; by 2.1 s the
        // HUD star is on and the flight is gone.
        Host.Run(1.9f);
        Assert.Equal(new Vector3(2f, 3f, 0f), starT.position);
        Assert.False(m.starImages[0].activeSelf);
        Host.Run(0.2f);
        Assert.True(m.starImages[0].activeSelf);
        Assert.True(flying == null);
    }

    [Fact]
    public void ScoreStarsComeOnceEachHighestFirst()
    {
        TestHost.Fresh();
        Statics();
        BubbleManager m = Controller();
        Host.Step();
        // 99 brings no star.
        m.ChangeFraction(99);
        Assert.Null(GameObject.Find("L(Clone)"));
        // After ChangeFraction(201) the right star comes first, and each later call brings down
        // the next one.
        m.ChangeFraction(201);
        Assert.NotNull(GameObject.Find("R(Clone)"));
        Assert.Null(GameObject.Find("M(Clone)"));
        m.ChangeFraction(0);
        Assert.NotNull(GameObject.Find("M(Clone)"));
        Assert.Null(GameObject.Find("L(Clone)"));
        m.ChangeFraction(0);
        // Removing the clones and calling again shows that each star is sent only once.
        foreach (string n in new[] { "R", "M", "L" }) Object.DestroyImmediate(GameObject.Find(n + "(Clone)"));
        m.ChangeFraction(0);
        Assert.Null(GameObject.Find("R(Clone)") ?? GameObject.Find("M(Clone)") ?? GameObject.Find("L(Clone)"));
    }

    static RewardProgress Streak()
    {
        RewardProgress r = Make.Go("Streak").AddComponent<RewardProgress>();
        r.ani = r.gameObject.AddComponent<Animation>();
        r.spriteImage = Make.Go("Image").AddComponent<Animation>();
        r.pro = Make.Go("Bar").AddComponent<UIProgressBar>();
        r.smallParticle = Make.Go("Small");
        r.bigParticle = Make.Go("Big");
        r.spriteSet = new Sprite[11];
        for (int i = 0; i < 11; i++) r.spriteSet[i] = new Sprite { name = "s" + i };
        r.foreSprite = Make.Go("Fore").AddComponent<UISprite>();
        r.backSprite = Make.Go("Back").AddComponent<UISprite>();
        r.streakNumber = Make.Go("Number").AddComponent<UISprite>();
        r.streakSprite = Make.Go("Word").AddComponent<UISprite>();
        r.progressTween = Make.Go("Tween").AddComponent<TweenScale>();
        return r;
    }

    [Fact]
    public void Job28_StreakBarSlidesInFillsAndDrainsOut()
    {
        TestHost.Fresh();
        Statics(3, 2);
        RewardProgress r = Streak();
        Host.Step();
        // The bar moves in steps of 0.2: 2 gives 0.4, 4 gives 0.8, and 5 fills it.
        r.setValue(2);
        Assert.Equal(0.4f, r.pro.value);
        Assert.False(r.moveOut);
        Assert.Equal("s2", r.foreSprite.spriteName);
        r.setValue(4);
        Assert.Equal(0.8f, r.pro.value);
        Assert.Equal("s5", r.streakNumber.spriteName);
        Assert.True(r.smallParticle.activeSelf);
        r.setValue(5);
        Assert.Equal(1f, r.pro.value);
        Assert.Equal("s6", r.streakNumber.spriteName);
        // 0 ends the streak: particles go off, and the bar drains out between 1.9 s and 2.1 s.
        r.setValue(0);
        Assert.False(r.smallParticle.activeSelf || r.bigParticle.activeSelf);
        Host.Run(1.9f);
        Assert.False(r.moveOut);
        Host.Run(0.2f);
        Assert.Equal(0f, r.pro.value);
        Assert.True(r.moveOut);
    }

    [Fact]
    public void StreakBarIgnoresEarlyLevelsAndUsesTypeOneArt()
    {
        TestHost.Fresh();
        Statics(2, 1);
        RewardProgress r = Streak();
        // Level 2 is ignored: the bar stays out and empty.
        r.setValue(2);
        Assert.True(r.moveOut);
        Assert.Equal(0f, r.pro.value);
        CommonDataBubble.level_number = 3;
        r.setValue(1);
        Assert.Equal(0.2f, r.pro.value);
        r.setValue(3);
        Assert.Equal(0.4f, r.pro.value);
        // Game type 1 uses sprites 0, 1 and 10 of the set.
        Assert.Equal(new[] { "s0", "s1", "s10" }, new[] { r.foreSprite.spriteName, r.backSprite.spriteName, r.streakSprite.spriteName });
        r.setValue(3);
        Assert.Equal(0.6f, r.pro.value);
        Assert.Equal("s7", r.streakNumber.spriteName);
    }

    // The guide panel of the level, with its art, the bonus-ball panel and the manager.
    static PanelGuide Guide(BubbleManager m)
    {
        GameObject go = Make.Go("Guide");
        go.AddComponent<Animation>();
        PanelGuide g = go.AddComponent<PanelGuide>();
        g.manager = m;
        m.isGuide = true;
        g.ImageTwo = Make.Go("Two");
        g.ImageThree = Make.Go("Three");
        g.planeGuideBack = Make.Go("Back");
        g.planeGuideBackStart = Make.Go("BackStart");
        g.panleGive = Make.Go("Give");
        Make.Go("GuideImage", g.panleGive.transform);
        g.panleGive.SetActive(false);
        g.aniClick = g.planeGuideBack.AddComponent<Animation>();
        return g;
    }

    [Fact]
    public void Job29_GuideSecondStepBonusBallAndClose()
    {
        TestHost.Fresh();
        Statics(5);
        BubbleManager m = Controller();
        m.shooter.position = new Vector3(0f, -5f, 0f);
        PanelGuide g = Guide(m);
        Host.Step();
        // Level 5 opens Panel_6 first; Test moves on to Panel_5 as the only child.
        Assert.Equal("Panel_6(Clone)", g.transform.GetChild(0).name);
        g.Test();
        Host.Step();
        Assert.Equal("Panel_5(Clone)", Assert.Single(g.GetComponentsInChildren<Transform>(), t => t != g.transform).name);
        Assert.True(g.GetComponent<Animation>().isPlaying);
        // The second Test opens the bonus-ball panel and hides BackStart.
        g.Test();
        Assert.True(g.panleGive.activeSelf);
        Assert.False(g.planeGuideBackStart.activeSelf);
        Transform ball = g.panleGive.transform.Find("GuideImage");
        // The guide stays on through 2.1 s and closes by 2.3 s, with the guide ball then at (0, 5,
        // 0).
        Host.Run(2.1f);
        Assert.True(m.isGuide);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(0f, 5f, 0f), ball.position);
        Assert.False(g.panleGive.activeSelf || g.gameObject.activeSelf || m.isGuide);
        // Closing sets three colours and gives the shooter a Color12 ball.
        Assert.Equal(3, GameDataManager.Instance.getNumClourBull());
        Assert.Equal(Bubble.Type.Color12, m.shooterBallType);

        endanim end = Make.Go("End").AddComponent<endanim>();
        end.manager = m;
        end.GameTargetPanel = Make.Go("TargetPanel");
        m.isGuide = true;
        end.closeAnimation();
        Assert.False(end.GameTargetPanel.activeSelf || m.isGuide);
    }

    [Fact]
    public void GuideClosesAtOnceWhenSeenOrUnlisted()
    {
        TestHost.Fresh();
        Statics(5);
        // Panel_5 is marked as seen, so the guide closes at the first Test.
        PlayerPrefs.SetInt("guide_Panel_5_edit", 1);
        BubbleManager m = Controller();
        PanelGuide g = Guide(m);
        Host.Step();
        g.Test();
        Assert.False(g.gameObject.activeSelf || m.isGuide || g.planeGuideBackStart.activeSelf);

        // A second Fresh starts over at level 6, which has no guide: it closes on its first step
        // without adding a panel.
        TestHost.Fresh();
        Statics(6);
        g = Guide(Controller());
        Host.Step();
        Assert.False(g.gameObject.activeSelf || g.manager.isGuide || g.planeGuideBackStart.activeSelf);
        Assert.Equal(0, g.transform.childCount);
    }

    [Fact]
    public void LevelOneGuideLeavesFingerHintThatPulsesAndUnlocksTouch()
    {
        TestHost.Fresh();
        Statics(1);
        BubbleManager m = Controller();
        m.panelFinger = Make.Go("Finger");
        m.panelFinger.SetActive(false);
        PanelGuide g = Guide(m);
        Host.Step();
        g.Test();
        // At level 1, Test closes the guide and leaves the finger hint on with finger touch
        // enabled.
        Assert.True(m.panelFinger.activeSelf && m.isFingerTouch);
        Assert.False(g.gameObject.activeSelf || m.isGuide);

        guideAncion hint = m.panelFinger.AddComponent<guideAncion>();
        Transform sprite = Make.Go("Sprite", m.panelFinger.transform).transform;
        hint.controller = m.gameObject;
        hint.NguiCamera = Make.Go("NguiCamera").AddComponent<Camera>();
        // The camera at z = -10 and the pointer at the screen centre aim at the zone's box at the
        // origin.
        hint.NguiCamera.transform.position = new Vector3(0f, 0f, -10f);
        GameObject zone = Make.Go("Zone");
        zone.AddComponent<BoxCollider>();
        Host.Pointer = new Vector3(Host.ScreenWidth / 2f, Host.ScreenHeight / 2f, 0f);
        Host.Step();
        // Touch stays locked while the zone lacks the touchzone tag.
        Assert.False(m.isCanTouch);
        zone.tag = "touchzone";
        // The finger shrinks to 0.8 and grows back to 1 in turn.
        float least = 1f, most = 0f;
        for (int i = 0; i < 20; i++) { Host.Step(); least = Math.Min(least, sprite.localScale.x); }
        for (int i = 0; i < 12; i++) { Host.Step(); most = Math.Max(most, sprite.localScale.x); }
        Assert.True(m.isCanTouch);
        Assert.Equal(0.8f, least, 3);
        Assert.Equal(1f, most, 3);
    }
}
