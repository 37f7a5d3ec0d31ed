/*
 * Checks what entering, staying in and leaving trigger areas does to the lion's state and the HUD
 * buttons: dens, carcass, clan, water, the female, sneak areas, the graveyard, the jump spot and
 * attack pickups. Each test starts in a played game, and the helpers send Unity's trigger messages
 * to an animal together with the area's collider, so no physics runs. Shown reads the active state
 * of a button under InGameHud.
 */
using System.Linq;
using UnityEngine;

public class AreaTests : GameTest
{
    public AreaTests() { Play(); }

    /// <summary>
    /// Passes the area's own collider as the message argument, as the engine would on a real
    /// overlap.
    /// </summary>
    private static void Enter(string area) { Trigger("OnTriggerEnter", "Kimba", area); }
    private static void Leave(string area) { Trigger("OnTriggerExit", "Kimba", area); }

    [Fact]
    public void DensOfferSleepOrMarkingByOwnership()
    {
        // On a fresh save Den0 is owned and Den1 is not: an owned den offers Sleep, any other
        // offers Pee.
        Enter("Den0");
        Assert.True(Shown("DenStats") && Shown("Sleep") && !Shown("Pee"));
        Assert.Equal("Den0 : Owned", Get<DenScript>("Den0").StatsText.text);
        Leave("Den0");
        Enter("Den1");
        Assert.True(Shown("Pee") && !Shown("Sleep"));
        Assert.Equal("Den1 : Not Owned", Get<DenScript>("Den1").StatsText.text);
        Leave("Den1");
        // Leaving must also clear inDenArea, not just hide the buttons.
        Assert.False(Shown("DenStats") || Shown("Pee") || Get<PlayerCollisionSystem>("Kimba").inDenArea);
    }

    [Fact]
    public void CarcassClanAndWaterShowTheirButtonsUntilLeft()
    {
        PlayerCollisionSystem lion = Get<PlayerCollisionSystem>("Kimba");
        // Sprinting is on beforehand so the test can see one of the three areas turn it off and
        // hide Sprint; leaving them all brings the button back.
        lion.isSprint = true;
        Enter("Carcass");
        Enter("Clan");
        Enter("Water");
        Assert.True(Shown("Eat") && Shown("JoinClan") && Shown("Drink") && !Shown("Sprint"));
        Assert.True(lion.canEat && lion.isSwim && lion.canDrink && !lion.isSprint);
        Assert.Same(Find("Clan"), lion.ClanObject);
        // While the lion is in the areas the capsule centre sits at y 1.2; after leaving it is
        // back at 0.6.
        Assert.Equal(1.2f, Get<CapsuleCollider>("Kimba").center.y);
        Assert.Equal("Water", Get<SoundManager>("SoundManager").AnimalSoundSource.lastPlayed.name);

        Leave("Carcass");
        Leave("Clan");
        Leave("Water");
        Assert.False(Shown("Eat") || Shown("JoinClan") || Shown("Drink") || lion.canEat || lion.isSwim || lion.canDrink);
        Assert.True(Shown("Sprint"));
        Assert.Equal(0.6f, Get<CapsuleCollider>("Kimba").center.y);
    }

    [Fact]
    public void StayingShowsTheButtonsAgain()
    {
        UIReferenceManager ui = UIReferenceManager.Instance;
        Enter("Den1");
        Enter("Carcass");
        // The buttons are hidden by hand so that OnTriggerStay must show them again; Clan gets
        // only Stay, with no Enter, and still shows JoinClan.
        ui.HideButton("Pee");
        ui.HideButton("Eat");
        Trigger("OnTriggerStay", "Kimba", "Den1");
        Trigger("OnTriggerStay", "Kimba", "Carcass");
        Trigger("OnTriggerStay", "Kimba", "Clan");
        Assert.True(Shown("Pee") && Shown("Eat") && Shown("JoinClan"));
    }

    [Fact]
    public void MatingNeedsTheOwnDenALivingFemaleAndLevelFour()
    {
        Enter("Den0");
        Enter("Nada");
        // Own den and a living female are not enough at the starting level.
        Assert.False(Shown("Mate"));

        UserPrefs.CurrentLevel = 4;
        // Enter is sent again after the level change, and only then is the button checked.
        Enter("Nada");
        Assert.True(Shown("Mate"));
        Leave("Nada");
        Assert.False(Shown("Mate"));

        // A dead female is not offered even at level 4 in the own den.
        Get<Controller>("Nada").IsDeath = true;
        Enter("Nada");
        Assert.False(Shown("Mate"));
    }

    [Fact]
    public void SneakingIsOfferedOnlyWhenNotSprinting()
    {
        Get<PlayerCollisionSystem>("Kimba").isSprint = true;
        Enter("SneakArea");
        Assert.False(Shown("Sneak"));
        Get<PlayerCollisionSystem>("Kimba").isSprint = false;
        Enter("SneakArea");
        Assert.True(Shown("Sneak"));
        Leave("SneakArea");
        Assert.False(Shown("Sneak"));
    }

    [Fact]
    public void TheGraveyardRaisesADustStormAndCompletesItsQuestOnLeaving()
    {
        // Two visits and two exits: the storm ends hidden and exactly one Quest Complete object
        // exists.
        Enter("Graveyard");
        Assert.True(Find("DustStorm").activeSelf);
        Leave("Graveyard");
        Enter("Graveyard");
        Leave("Graveyard");
        Assert.False(Find("DustStorm").activeSelf);
        Assert.Single(Engine.Objects, g => g.name == "Quest Complete");
    }

    [Fact]
    public void APartnerOnlySinksInWater()
    {
        // For a partner neither area shows the player's Drink or Eat buttons; only the water
        // changes its agent's base offset, to -0.7 and back to 0.03.
        Trigger("OnTriggerEnter", "Nada", "Water");
        Trigger("OnTriggerEnter", "Nada", "Carcass");
        Assert.Equal(-0.7f, Get<NavMeshAgent>("Nada").baseOffset);
        Assert.False(Shown("Drink") || Shown("Eat"));
        Trigger("OnTriggerExit", "Nada", "Water");
        Assert.Equal(0.03f, Get<NavMeshAgent>("Nada").baseOffset);
    }

    [Fact]
    public void JumpSpotPlaysTheJumpAttackOnLeaving()
    {
        // Leaving is enough here; the lion never entered the spot.
        Leave("JumpPosition");
        Assert.Equal("JumpAttack", Get<Animator>("Kimba").currentState);
    }

    [Fact]
    public void PickupsAreCountedSavedRemovedAndCompleteTheirQuestOnce()
    {
        Enter("ElectricAttackPickup");
        Enter("PowerAttackPickup");
        Assert.Null(GameObject.Find("ElectricAttackPickup"));
        Assert.Null(GameObject.Find("PowerAttackPickup"));
        // Both pickups gave one Quest Complete; checking the task again adds none.
        QuestManager.Instance.TaskQuestCheck("FindPowerAttack");
        Assert.Equal(2, Engine.Objects.Count(g => g.name == "Quest Complete"));

        NewRun();
        UserPrefs.Load();
        // Each pickup counts 1 in saved progress.
        Assert.Equal(new[] { 1, 1 }, new[] { UserPrefs.ElectricAttack, UserPrefs.PowerAttack });
    }
}
