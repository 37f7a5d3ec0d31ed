/*
 * Checks in-game actions from a started game: a hit's ragdoll phase, named effects and the
 * night-vision toggle, sleep driving the weather clock, respawning after both animals starve, a
 * gem pack purchase and the enemy health bar. Each test drives the scene through GameTest's
 * helpers and Engine.Run, which advances game time by the given seconds. Anything meant to be
 * saved is read back by starting a new run and calling UserPrefs.Load.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionTests : GameTest
{
    /// <summary>
    /// Runs after GameTest's constructor, so each test starts in a fresh run with Play pressed and
    /// one frame run.
    /// </summary>
    public ActionTests() { Play(); }

    [Fact]
    public void AHitHandsTheBodyToTheRagdollForAWhile()
    {
        PlayerCollisionSystem lion = Get<PlayerCollisionSystem>("Kimba");
        // Two hits in the same frame; the asserts below place the end of the ragdoll phase between
        // 1.02 and 1.82 seconds after them.
        lion.RagdollEffect();
        lion.RagdollEffect();
        Assert.True(lion.RaddollBones.activeSelf);
        Assert.False(Get<Animator>("Kimba").enabled);
        Assert.Equal("Attack", Get<SoundManager>("SoundManager").AnimalSoundSource.lastPlayed.name);

        Engine.Run(1.02f);
        // At 1.02 seconds the body has been moved to z = -5, while the animator is still off.
        Assert.Equal(-5, lion.transform.position.z);
        Assert.False(Get<Animator>("Kimba").enabled);
        Engine.Run(0.8f);
        Assert.True(Get<Animator>("Kimba").enabled);
        Assert.False(lion.RaddollBones.activeSelf || lion.ishitRagdoll);
    }

    [Fact]
    public void EffectsShowAndHideByNameAndNightVisionToggles()
    {
        EffectReferance effects = EffectReferance.Instance;
        effects.ShowEffect("Leaves");
        // Find goes through Engine.Objects, so it still reaches the effect after HideEffect
        // deactivates it.
        Assert.True(Find(Constants.LeavesFalling).activeSelf);
        effects.HideEffect("Leaves");
        Assert.False(Find(Constants.LeavesFalling).activeSelf);

        var nightVision = effects.NightVision.GetComponent<AdvancedNightVision.DemoAdvancedNightVision>();
        // SwitchOffNightVision forces the effect off and the button toggles it, both on the same
        // state: off, on, off, on, off.
        effects.SwitchOffNightVision();
        Press(Constants.NightVision);
        Assert.True(nightVision.enabled);
        effects.SwitchOffNightVision();
        Assert.False(nightVision.enabled);
        Press(Constants.NightVision);
        Assert.True(nightVision.enabled);
        Press(Constants.NightVision);
        Assert.False(nightVision.enabled);
    }

    [Fact]
    public void SleepingAdvancesTheWeatherClockThenStops()
    {
        UniStormMobileWeatherSystem_C weather = Get<UniStormMobileWeatherSystem_C>("UniStorm");
        float start = weather.startTime;
        Press(Constants.SleepButton);
        // The clock gains 0.05 in the first half second and has settled at +0.13 by 5.5 seconds;
        // the last Run checks that it no longer moves.
        Engine.Run(0.5f);
        Assert.Equal(start + 0.05f, weather.startTime, 4);
        Engine.Run(5);
        float end = weather.startTime;
        Assert.Equal(start + 0.13f, end, 4);
        Engine.Run(1);
        Assert.Equal(end, weather.startTime);
    }

    [Fact]
    public void RespawningSavesHidesTheHudAndReloadsGamePlay()
    {
        GameObject lion = Find("Kimba");
        UserPrefs.Gems = 4;
        Stats("Kimba").CurrentHunger = 0;
        Stats("Nada").CurrentHunger = 0;
        // One frame lets both starvations register so that Revive can be pressed.
        Engine.Run(Engine.FrameTime);
        Press("Revive");
        Assert.False(GameObject.Find("InGameHud"));

        // The reload falls between 4.9 and 5.1 seconds after the press: the old lion object then
        // tests false and the Kimba found by name is alive.
        Engine.Run(4.9f);
        Assert.True(lion);
        Engine.Run(0.2f);
        Assert.False(lion);
        Assert.False(Get<Controller>("Kimba").IsDeath);
        Assert.True(Find("InGameHud").activeSelf);
        NewRun();
        UserPrefs.Load();
        Assert.Equal(4, UserPrefs.Gems);
    }

    [Fact]
    public void AGemPackAddsItsGemsAndShowsThePopup()
    {
        UserPrefs.Gems = 1;
        // The pack adds 80 gems, 1 + 80 = 81, and the popup shows the amount added, not the new
        // total.
        Manager.PurchaseCompleted(Constants.PACKAGE_3, true, "", "");
        Assert.Equal(81, UserPrefs.Gems);
        Assert.Equal("80 Gems", Get<PopUp>("InappPurchase Successfully").PopUpText.text);
        Assert.Contains("consumed " + Constants.PACKAGE_3, Log.ToString());
        Assert.Contains("for 399 Gems", Log.ToString());

        // A purchase reported as failed changes nothing; the new run shows the successful one was
        // already saved.
        Manager.PurchaseCompleted(Constants.PACKAGE_4, false, "", "");
        Assert.Equal(81, UserPrefs.Gems);
        NewRun();
        UserPrefs.Load();
        Assert.Equal(81, UserPrefs.Gems);
    }

    [Fact]
    public void TheEnemyBarFillsByHealthAndLightsItsPoints()
    {
        HealthSystem bar = Get<HealthSystem>("HealthBar");
        // The asserts tie these arguments to the display: fill 30 / 120 = 0.25, and three points
        // of which the first two are lit.
        bar.SetReferanceHealth(120, 30, 3, 2);
        Assert.Equal(0.25f, bar.HealthBarFillImage.fillAmount);
        Assert.Equal(new[] { 1f, 1f, 0f }, System.Array.ConvertAll(bar.Points, p => p.alpha));
    }
}
