/*
 * Loads the start screen through the registered scenes and checks that it starts a Flurry session,
 * picks the Android key from the product name, caps the frame rate at 30 and moves to the loading
 * screen. It also checks that the mobile ads manager exists.
 */
using Analytics;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartScreenTests
{
    [Fact]
    public void Job22_StartScreenStartsTheSessionCapsTheFrameRateAndLoadsTheFirstLevel()
    {
        TestHost.Fresh();
        // Uncapped first, so the 30 can only come from the start screen.
        Application.targetFrameRate = -1;
        Host.ProductName = "My Puppy Pet";
        Program.RegisterScenes();
        SceneManager.LoadScene("StartScreen");
        Host.Step();

        Flurry flurry = MonoSingleton<Flurry>.Instance;
        Assert.True(flurry.SessionStarted);
        Assert.Equal("YOUR_FLURRY_KEY_PUPPY", flurry.AndroidKey);
        // The frame-rate cap and the move to the next scene show up one step later.
        Host.Step();
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal("LoadingScreen", SceneManager.GetActiveScene().name);
        Assert.True(MobileAdsManager.main);
    }

    [Fact]
    public void StartScreen_FirstListedNameWinsAndAnUnknownNameKeepsTheInspectorKey()
    {
        TestHost.Fresh();
        Host.ProductName = "Dog and Puppy";
        Make.Go("StartScreen").AddComponent<StartScreen>();
        Assert.Equal("YOUR_FLURRY_KEY_PUPPY", MonoSingleton<Flurry>.Instance.AndroidKey);

        TestHost.Fresh();
        Host.ProductName = "puppy";
        Make.Go("StartScreen").AddComponent<StartScreen>();
        // Lowercase "puppy" matches no listed name, so the key stays empty.
        Assert.Equal(string.Empty, MonoSingleton<Flurry>.Instance.AndroidKey);
    }
}
