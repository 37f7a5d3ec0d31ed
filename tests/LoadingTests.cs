/*
 * Checks startup and scene loading: the main menu with saved progress, loading GamePlay and going
 * home, locked special attacks and dens or values taken from saved progress. These tests do not
 * press Play in a constructor, so each starts in the main menu of a fresh run. SaveProgress writes
 * values through UserPrefs, then starts a new run.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingTests : GameTest
{
    [Fact]
    public void StartWakesInMainMenuLoadsSavedProgressAndAsksForAnAd()
    {
        SaveProgress(() => UserPrefs.Gems = 7);
        // SaveProgress ends with a new run, which resets the engine, so the scenes must be started
        // again.
        Scenes.Start();

        Assert.Equal(GameManager.GameState.MAINMENU, Manager.GetCurrentGameState());
        Assert.Equal(7, UserPrefs.Gems);
        Assert.False(UserPrefs.FirstTimeGameRun);
        Assert.Contains("ad requested", Log.ToString());
    }

    [Fact]
    public void PlayLoadsGamePlayOnceAndHomeSavesAndReturns()
    {
        Manager.LoadLevel(1);
        // A second call while loading must not add a second loading screen.
        Manager.LoadLevel(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("LoadingUi"));
        AudioSource music = Get<SoundManager>("SoundManager").BGSoundSource;
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("MenuBG", music.clip.name);
        Assert.Contains("design event GamePlay:Loading", Log.ToString());

        // One frame finishes the load: the state is GamePlay, the water's audio is registered and
        // the loading screen is gone.
        Engine.Run(Engine.FrameTime);
        Assert.Equal(GameManager.GameState.GamePlay, Manager.GetCurrentGameState());
        Assert.Contains(Get<AudioSource>("Water"), Get<SoundManager>("SoundManager").OtherSoundEffects);
        Assert.Null(GameObject.FindWithTag("LoadingUi"));

        // After Home and a new run the saved gems equal the DailyRewardGem set here, and
        // ElectricAttack keeps 2.
        Manager.DailyRewardGem = 3;
        UserPrefs.ElectricAttack = 2;
        Press("Home");
        Assert.Equal(GameManager.GameState.MAINMENU, Manager.GetCurrentGameState());
        Assert.NotNull(GameObject.Find("Play"));
        Assert.Null(GameObject.Find("InGameHud"));

        NewRun();
        UserPrefs.Load();
        Assert.Equal(3, UserPrefs.Gems);
        Assert.Equal(2, UserPrefs.ElectricAttack);
    }

    [Fact]
    public void SpecialAttackButtonsAreLockedUntilOwned()
    {
        Play();
        Assert.False(Get<Button>("ElectricAttack").interactable || Get<Button>("PowerAttack").interactable);

        Trigger("OnTriggerEnter", "Kimba", "ElectricAttackPickup");
        // Button states are refreshed by this call, not by the pickup itself.
        Manager.SpecialAttackButtons();
        Assert.True(Get<Button>("ElectricAttack").interactable);
        Assert.False(Get<Button>("PowerAttack").interactable);
    }

    [Fact]
    public void DensTakeTheirOwnedStateFromSavedProgress()
    {
        // Den1 is not owned on a fresh save, so this saved flag is what makes it owned.
        SaveProgress(() => Constants.DenCaptured[1] = true);
        Scenes.Start();
        Play();

        Assert.True(Get<DenScript>("Den1").OwnDen);
        Trigger("OnTriggerEnter", "Kimba", "Den1");
        Assert.True(Shown("Sleep"));
        Assert.False(Shown("Pee"));
        Assert.Equal("Den1 : Owned", Get<DenScript>("Den1").StatsText.text);
    }

    [Fact]
    public void SavedProgressOutlivesTheProgram()
    {
        SaveProgress(() => { UserPrefs.Gems = 9; UserPrefs.vitality = 6; UserPrefs.CurrentLevel = 2; Constants.DenCaptured[3] = true; });
        // Clearing the flag in memory after the save makes the assert below prove that Load reads
        // it back from the file.
        Constants.DenCaptured[3] = false;

        UserPrefs.Load();
        Assert.False(UserPrefs.FirstTimeGameRun);
        Assert.Equal(new[] { 9, 6, 2 }, new[] { UserPrefs.Gems, UserPrefs.vitality, UserPrefs.CurrentLevel });
        Assert.True(Constants.DenCaptured[3]);
    }
}
