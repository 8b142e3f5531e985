/*
 * Drives effect and critter components through the test host in simulated time. Each test resets
 * the host, builds objects with Make, then advances frames with Host.Step or Host.Run before it
 * checks positions, scales, destruction, rendered pixels or fade values. Helpers build critters
 * that carry an animated body child, make two-point legs, and read render targets back as RGBA
 * bytes so that pixel checks compare plain arrays. Private Unity callbacks are reached by
 * SendMessage or by reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectsTests
{
    /// <summary>
    /// Steps the host until the condition holds or a budget of 30 steps per requested second runs
    /// out; for example, 15 seconds allows 450 steps. The final assert fails the test if the budget
    /// ran out first.
    /// </summary>
    static void StepUntil(Func<bool> done, float seconds)
    {
        for (int n = (int)(seconds * 30f); n > 0 && !done(); n--)
        {
            Host.Step();
        }
        Assert.True(done());
    }

    /// <summary>A critter with its animated body child "shenti".</summary>
    static T Critter<T>() where T : Component
    {
        GameObject go = Make.Go(typeof(T).Name);
        // The body child is made before T is added, so it already exists when the new component's
        // Awake runs.
        Make.Go("shenti", go.transform).AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    static Vector3[] Leg(float x)
    {
        // Each leg runs from one unit up down to the ground at the given x. A critter that has
        // finished leg n therefore sits at (n, 0, 0), which is what the position checks compare
        // against.
        return new Vector3[] { new Vector3(x, 1f, 0f), new Vector3(x, 0f, 0f) };
    }

    /// <summary>The pixels of a render texture, as RGBA bytes.</summary>
    static byte[] Pixels(RenderTexture rt)
    {
        // ReadPixels copies from the active render texture, so the target must be made active
        // first. The PNG round trip through StbImageSharp yields four bytes per pixel, which is
        // why the tests slice [0..4] to get the first pixel.
        RenderTexture.active = rt;
        Texture2D t = new Texture2D(rt.width, rt.height);
        t.ReadPixels(new Rect(0f, 0f, rt.width, rt.height), 0, 0);
        return StbImageSharp.ImageResult.FromMemory(t.EncodeToPNG(), StbImageSharp.ColorComponents.RedGreenBlueAlpha).Data;
    }

    [Fact]
    public void Job31_BeeFliesItsLegsFlippedOnLegFourAndTheBullRunsItsPath()
    {
        TestHost.Fresh();
        TheBeesPath bee = Critter<TheBeesPath>();
        bee.path_one = Leg(1f);
        bee.path_two = Leg(2f);
        bee.path_three = Leg(3f);
        bee.path_four = Leg(4f);
        bee.path_five = Leg(5f);
        Transform t = bee.transform;

        // A negative x scale marks the flip. It must come about 14 s in, with the bee standing at
        // the end of leg three.
        StepUntil(() => t.localScale.x < 0f, 15f);
        Assert.InRange(Time.time, 13.9f, 14.2f);
        Assert.Equal(new Vector3(3f, 0f, 0f), t.position);
        // The flip back comes at the end of leg five, at the fixed 95 scale. A second later the
        // bee has left that point, so its route starts over.
        StepUntil(() => t.localScale.x > 0f, 9f);
        Assert.Equal(new Vector3(5f, 0f, 0f), t.position);
        Assert.Equal(new Vector3(95f, 95f, 0f), t.localScale);
        Host.Run(1f);
        Assert.NotEqual(new Vector3(5f, 0f, 0f), t.position);

        // Mode 1 sends the body along path and mode 2 along path_back, and each must reach its
        // last point within 0.6 s.
        bullpath bull = Make.Go("bull").AddComponent<bullpath>();
        bull.path = Leg(7f);
        bull.path_back = Leg(-7f);
        GameObject body = Make.Go("bullBody");
        bull.move(body, 1);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(7f, 0f, 0f), body.transform.position);
        bull.move(body, 2);
        Host.Run(0.6f);
        Assert.Equal(new Vector3(-7f, 0f, 0f), body.transform.position);
    }

    [Fact]
    public void Owl_FlipsOnLegThreeAndRestartsAfterLegFour()
    {
        TestHost.Fresh();
        TheowlPath owl = Critter<TheowlPath>();
        owl.path_one = Leg(1f);
        owl.path_two = Leg(2f);
        owl.path_three = Leg(3f);
        owl.path_four = Leg(4f);
        Transform t = owl.transform;

        // The owl flips at the end of leg two and flips back at the end of leg four, with a 35
        // scale.
        StepUntil(() => t.localScale.x < 0f, 8f);
        Assert.Equal(new Vector3(2f, 0f, 0f), t.position);
        StepUntil(() => t.localScale.x > 0f, 9f);
        Assert.Equal(new Vector3(4f, 0f, 0f), t.position);
        Assert.Equal(new Vector3(35f, 35f, 0f), t.localScale);
    }

    [Fact]
    public void Job32_FireballPushesWhatItHitsAndLeavesAnExplosionForTwoSeconds()
    {
        TestHost.Fresh();
        Fireball ball = Make.Go("Fireball").AddComponent<Fireball>();
        ball.explotion = Host.Prefab(() => new GameObject("Explosion"));
        // The explosion clone must appear at this ball position.
        ball.transform.position = new Vector3(0f, 0f, 5f);
        GameObject ghost = Make.Go("Ghost");
        // A hit on a layer-2 object must leave the ball alive.
        ghost.layer = 2;
        GameObject crate = Make.Go("Crate");
        crate.transform.position = new Vector3(1f, 0f, 5f);
        Rigidbody body = crate.AddComponent<Rigidbody>();
        // One step lets the objects made above start before the hits are sent.
        Host.Step();

        // Colliders are added inline and passed as the trigger argument, so no physics contact is
        // involved.
        ball.gameObject.SendMessage("OnTriggerEnter", ghost.AddComponent<BoxCollider>());
        Host.Step();
        Assert.True(ball != null);
        ball.gameObject.SendMessage("OnTriggerEnter", crate.AddComponent<BoxCollider>());
        Host.Step();

        // The second hit destroys the ball and pushes the crate, which sits at larger x, in the +x
        // direction.
        Assert.True(ball == null);
        Assert.True(body.velocity.x > 0f);
        GameObject boom = GameObject.Find("Explosion(Clone)");
        Assert.Equal(new Vector3(0f, 0f, 5f), boom.transform.position);
        // The explosion must outlive 1.9 s and be gone by 2.1 s.
        Host.Run(1.9f);
        Assert.True(boom != null);
        Host.Run(0.2f);
        Assert.True(boom == null);
    }

    [Fact]
    public void Effects_TimedDestroyAutoRotateAndRemovalByName()
    {
        TestHost.Fresh();
        GameObject timed = Make.Go("Timed");
        timed.AddComponent<destroyByTime>();
        CFX2_AutoRotate spin = Make.Go("Spin").AddComponent<CFX2_AutoRotate>();
        GameObject model = Make.Go("Topmodel");
        model.AddComponent<Topmodel>();

        Host.Run(1f);
        // After one second the spinner has turned 40 degrees about y, which is 40 degrees per
        // second.
        Assert.Equal(40f, spin.transform.eulerAngles.y, 2);
        model.SendMessage("complete");
        // Destroy takes effect at frame end, so one step is needed before the model compares equal
        // to null.
        Host.Step();
        Assert.True(model == null);
        // The timed object survives about 1.8 s after creation and is gone by about 2.1 s.
        Host.Run(0.8f);
        Assert.True(timed != null);
        Host.Run(0.3f);
        Assert.True(timed == null);
    }

    [Fact]
    public void GrayscaleEffect_BlitsTheFrameOrDisablesWithoutAShader()
    {
        TestHost.Fresh();
        GameObject cam = Make.Go("Camera");
        Camera camera = cam.AddComponent<Camera>();
        FXMakerGrayscaleEffect effect = cam.AddComponent<FXMakerGrayscaleEffect>();
        // A non-null shader keeps the effect enabled after its first step. The bare camera below
        // gets no shader and disables itself.
        effect.shader = new Shader();
        Host.Step();
        Assert.True(effect.enabled);

        RenderTexture source = new RenderTexture(4, 4, 16);
        RenderTexture destination = new RenderTexture(4, 4, 16);
        camera.targetTexture = source;
        camera.backgroundColor = new Color(1f, 0f, 0f, 1f);
        camera.Render();
        // OnRenderImage is non-public, so it is invoked by reflection with the red frame as its
        // source.
        typeof(FXMakerGrayscaleEffect).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(effect, new object[] { source, destination });
        // The destination must match the source byte for byte, with a red first pixel.
        Assert.Equal(new byte[] { 255, 0, 0, 255 }, Pixels(destination)[0..4]);
        Assert.Equal(Pixels(source), Pixels(destination));

        GameObject bare = Make.Go("BareCamera");
        bare.AddComponent<Camera>();
        FXMakerGrayscaleEffect off = bare.AddComponent<FXMakerGrayscaleEffect>();
        Host.Step();
        Assert.False(off.enabled);
    }

    [Fact]
    public void Mirror_RendersTheSiblingMirrorCameraWhenDrawn()
    {
        TestHost.Fresh();
        Transform root = Make.Go("MirrorRoot").transform;
        GameObject surface = Make.Go("Mirror", root);
        surface.AddComponent<MirrorReflectionScript>();
        GameObject cam = Make.Go("MirrorCamera", root);
        Camera camera = cam.AddComponent<Camera>();
        camera.targetTexture = new RenderTexture(2, 2, 16);
        camera.backgroundColor = new Color(0f, 1f, 0f, 1f);
        cam.AddComponent<MirrorCameraScript>();
        Host.Step();

        // Nothing else tells the mirror camera to render. Green in its target after this message
        // shows that the sibling mirror surface drove the render.
        surface.SendMessage("OnWillRenderObject");

        Assert.Equal(new byte[] { 0, 255, 0, 255 }, Pixels(camera.targetTexture)[0..4]);
    }

    [Fact]
    public void Job33_FadesReachTheirEndAndDebugCallsAreCompiledOut()
    {
        TestHost.Fresh();
        Image fader = Make.Go("Fader").AddComponent<Image>();
        fader.color = new Color(0f, 0f, 0f, 0f);
        CanvasGroup bar = Make.Go("Bar").AddComponent<CanvasGroup>();
        // Both fades run as coroutines hosted on the Image's object. At 0.25 s they must be
        // partway, and by 0.55 s they must sit exactly at their targets.
        fader.StartCoroutine(MMFade.FadeImage(fader, 0.5f, new Color(0f, 0f, 0f, 1f)));
        fader.StartCoroutine(MMFade.FadeCanvasGroup(bar, 0.5f, 0f));

        Host.Run(0.25f);
        Assert.InRange(fader.color.a, 0.2f, 0.8f);
        Assert.InRange(bar.alpha, 0.2f, 0.8f);
        Host.Run(0.3f);
        Assert.Equal(1f, fader.color.a);
        Assert.Equal(0f, bar.alpha);

        // The arguments have side effects to show whether the debug calls run. A call that is
        // compiled out skips evaluating its arguments, so the counter stays at zero.
        int evaluated = 0;
        D.warn("{0}", ++evaluated);
        D.assert(++evaluated > 5, "never");
        Assert.Equal(0, evaluated);
    }
}
