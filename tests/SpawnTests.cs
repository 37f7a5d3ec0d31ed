/*
 * Checks how animals and their stat cards appear when GamePlay loads, both on a first run and with
 * saved progress. It also covers switching the active player through a partner's card and the
 * labels facing the camera. Cards are the children of PlayerStatsArea, in display order.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnTests : GameTest
{
    [Fact]
    public void FirstRunGivesEachAnimalACardAtTwoThirds()
    {
        Play();

        // Three cards, with Cub1 last.
        Assert.Equal(3, Cards.childCount);
        Assert.Equal("Cub1", Cards.GetChild(2).name);
        PlayerHealthSystem card = Card("Kimba");
        Assert.Equal("Kimba", card.LionName.text);
        Assert.Equal(new[] { 15f, 10f, 10f, 100f, 100f }, new[] { card.MaxHunger, card.CurrentHunger, card.CurrentThirst, card.CurrentHealth, card.MaxHealth });
        // The top bar shows the active player's hunger: 10 of 15 = 2/3.
        Assert.Equal(2 / 3f, Get<PlayerSelectionSystem>("TopStats").Hunger.fillAmount, 3);
        Assert.Equal("Lvl : 1", Get<Text>("Text").text);
    }

    [Fact]
    public void SavedProgressStartsFullWithVitalityAndLevel()
    {
        SaveProgress(() => { UserPrefs.vitality = 6; UserPrefs.CurrentLevel = 2; });
        Scenes.Start();
        Play();

        PlayerStatsSystem stats = Stats("Nada");
        // With vitality 6 and level 2 saved, the three stats all start at 17 rather than the first
        // run's 10.
        Assert.Equal(new[] { 17f, 17f, 17f }, new[] { stats.CurrentSpeedStamina, stats.CurrentHunger, stats.CurrentThirst });
        Assert.Equal("Lvl : 3", Get<Text>("Text").text);
    }

    [Fact]
    public void PressingAPartnersCardMakesItThePlayer()
    {
        Play();
        Stats("Nada").CurrentHunger = 3;
        // The second card is Nada's; one frame lets the switch complete.
        Cards.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Engine.Run(Engine.FrameTime);

        Controller lioness = Get<Controller>("Nada"), lion = Get<Controller>("Kimba");
        Assert.Equal("Player", lioness.tag);
        Assert.True(lioness.isActive && Stats("Nada").isActivePlayer && !lioness.isAIActive);
        Assert.False(lioness.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal("PlayerPartner", lion.tag);
        Assert.True(!lion.isActive && !Stats("Kimba").isActivePlayer && lion.GetComponent<NavMeshAgent>().enabled);
        // The new player's card moves to the front, and the top bar follows her hunger: 3 of 15.
        Assert.Same(Card("Nada").transform, Cards.GetChild(0));
        Assert.Same(lioness.gameObject, Get<PlayerSelectionSystem>("TopStats").ActivePlayerGameObject);
        Assert.Equal(3 / 15f, Get<PlayerSelectionSystem>("TopStats").Hunger.fillAmount, 2);
    }

    [Fact]
    public void PressingADeadAnimalsCardDoesNothing()
    {
        Play();
        Get<Controller>("Nada").IsDeath = true;
        // The card is pressed directly; both tags stay as they were.
        Card("Nada").OnButtonPress();

        Assert.Equal("Player", Find("Kimba").tag);
        Assert.Equal("PlayerPartner", Find("Nada").tag);
    }

    [Fact]
    public void LabelsTurnToTheCamerasOrientation()
    {
        Play();

        Quaternion label = Find("NameLabel").transform.rotation, camera = Find("Main Camera").transform.rotation;
        // Rotated axes are compared instead of quaternion components, because q and -q give the
        // same orientation.
        foreach (Vector3 axis in new[] { Vector3.forward, Vector3.up })
        {
            Vector3 a = label * axis, b = camera * axis;
            Assert.Equal(b.x, a.x, 3);
            Assert.Equal(b.y, a.y, 3);
            Assert.Equal(b.z, a.z, 3);
        }
    }
}
