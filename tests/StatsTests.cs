/*
 * Checks the survival stats once a game is running: hunger and thirst drain over time and speed
 * each other up when low, starving and the revive timer, health regeneration and the bounds on
 * eating, drinking and stamina. The hunger bar's flashing and sprint cut-off are checked as well,
 * and an enemy with stats must run without errors. Values are set directly on PlayerStatsSystem or
 * the cards, then Engine.Run advances time.
 */
using System;
using System.IO;
using UnityEngine;

public class StatsTests : GameTest
{
    public StatsTests() { Play(); }

    [Fact]
    public void HungerAndThirstFallByTheLevelsDelay()
    {
        // After one second at the starting level, thirst has fallen by 0.02 and hunger by 0.01.
        Engine.Run(1);
        Assert.Equal(9.98f, Stats("Kimba").CurrentThirst, 4);
        Assert.Equal(9.99f, Stats("Kimba").CurrentHunger, 4);
    }

    [Fact]
    public void LowStaminaDoublesThirstAndLowThirstDoublesHunger()
    {
        // At 7, stamina doubles Kimba's thirst drain to 0.04 a second, and Nada's thirst of 7
        // doubles her hunger drain to 0.02.
        Stats("Kimba").CurrentSpeedStamina = 7;
        Stats("Nada").CurrentThirst = 7;
        Engine.Run(1);
        Assert.Equal(9.96f, Stats("Kimba").CurrentThirst, 4);
        Assert.Equal(9.98f, Stats("Nada").CurrentHunger, 4);
    }

    [Fact]
    public void LowHungerFlashesTheTopBarAndEndsSprinting()
    {
        GameObject bar = Find("HungerBar");
        Get<PlayerCollisionSystem>("Kimba").isSprint = true;
        // One frame at 0.5 hunger turns on the bar's flashing animator and ends sprinting.
        Stats("Kimba").CurrentHunger = 0.5f;
        Engine.Run(Engine.FrameTime);
        Assert.True(bar.GetComponent<Animator>().enabled);
        Assert.False(Get<PlayerCollisionSystem>("Kimba").isSprint);

        // The bar follows the active player alone, not a hungry partner.
        bar.GetComponent<CanvasGroup>().alpha = 0.2f;
        Stats("Kimba").CurrentHunger = 1;
        Stats("Nada").CurrentHunger = 0.5f;
        Engine.Run(Engine.FrameTime);
        Assert.False(bar.GetComponent<Animator>().enabled);
        // Stopping the flash also restores the bar's alpha to 1.
        Assert.Equal(1, bar.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void AnEnemyHasNoStatsToDrainOrShow()
    {
        GameObject enemy = new GameObject("Lioness");
        enemy.AddComponent<Controller>().IsEnemy = true;
        enemy.AddComponent<PlayerStatsSystem>();
        TextWriter console = Console.Error;
        // Error output is captured for one second of frames and must stay empty; the console is
        // restored before asserting.
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        Engine.Run(1);
        Console.SetError(console);
        Assert.Equal("", errors.ToString());
        Assert.False(Find("HungerBar").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void StarvingKillsAndTheReviveWaitsForTheLastPartner()
    {
        Stats("Kimba").CurrentHunger = 0;
        Engine.Run(Engine.FrameTime);
        Assert.True(Get<Controller>("Kimba").IsDeath);
        Assert.Equal("Death", Get<Animator>("Kimba").currentState);
        // At death, health drops to 0 and the revive timer starts at 15.
        Assert.Equal(0, Card("Kimba").CurrentHealth);
        Assert.Equal("15", Card("Kimba").DeathTimerText.text);
        // With a partner still alive, no Revive button is found.
        Assert.Null(GameObject.Find("Revive"));

        Stats("Nada").CurrentHunger = 0;
        Engine.Run(Engine.FrameTime);
        Assert.Equal("Untagged", Find("Nada").tag);
        Assert.False(Get<NavMeshAgent>("Nada").enabled || Get<BehaviorDesigner.Runtime.BehaviorTree>("Nada").enabled);
        // Only once the last partner dies is the Revive button found.
        Assert.NotNull(GameObject.Find("Revive"));

        Engine.Run(5);
        // Five seconds later the timer reads 10; after nine more seconds it is blank.
        Assert.Equal("10", Card("Kimba").DeathTimerText.text);
        Engine.Run(9);
        Assert.Equal("", Card("Kimba").DeathTimerText.text);
    }

    [Fact]
    public void HealthRegeneratesUpToItsMaximumButNotWhenDead()
    {
        PlayerHealthSystem lion = Card("Kimba"), lioness = Card("Nada");
        lion.CurrentHealth = 99.95f;
        Engine.Run(0.5f);
        // Health gains 0.04 in half a second; a full second more at that rate would pass 100, yet
        // it stops at 100.
        Assert.Equal(99.99f, lion.CurrentHealth, 3);
        Engine.Run(1);
        Assert.Equal(100, lion.CurrentHealth);

        lioness.CurrentHealth = 0;
        Engine.Run(1);
        // A card at zero health does not regenerate.
        Assert.Equal(0, lioness.CurrentHealth);
    }

    [Fact]
    public void EatingDrinkingAndRunningStayWithinZeroAndTheMaximum()
    {
        PlayerStatsSystem stats = Stats("Kimba");
        stats.IncreaseInHunger(3);
        stats.IncreaseInThirst(100);
        stats.DescreaseInSpeedStamina(20);
        // An increase stops at the maximum, so thirst 10 + 100 gives 15, while a decrease is
        // applied in full, so stamina 15 - 20 gives -5.
        Assert.Equal(new[] { 13f, 15f, -5f }, new[] { stats.CurrentHunger, stats.CurrentThirst, stats.CurrentSpeedStamina });

        stats.DescreaseInSpeedStamina(1);
        stats.IncreaseInSpeedStamina(30);
        stats.DescreaseInHunger(14);
        stats.DescreaseInHunger(1);
        stats.DescreaseInThirst(16);
        stats.DescreaseInThirst(1);
        // Stamina +30 stops at 15. Once below zero, a further decrease leaves a value where it is:
        // hunger 13 - 14 = -1, and thirst 15 - 16 = -1, both stay -1 after one more.
        Assert.Equal(new[] { 15f, -1f, -1f }, new[] { stats.CurrentSpeedStamina, stats.CurrentHunger, stats.CurrentThirst });
    }
}
