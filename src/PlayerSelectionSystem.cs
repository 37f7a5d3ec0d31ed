/*
 * Fills the top stats bar for the active player and remembers which object is tagged Player. The
 * level label shows the stored level plus one, so level 0 reads "Lvl : 1".
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionSystem : MonoBehaviour
{
    public Image Speed, Health, Hunger, Thirst;
    public GameObject ActivePlayerGameObject;

    void Start()
    {
        setActivePlayer();
        GameObject.Find("Level").GetComponentInChildren<Text>().text = "Lvl : " + (UserPrefs.CurrentLevel + 1).ToString();
    }

    public void SetTopStats(float CurrentSpeed, float MaxSpeed, float CurrentHealth, float MaxHealth, float CurrentHunger, float MaxHunger, float CurrentThirst, float MaxThirst)
    {
        // Writes only when an object tagged Player exists and is marked active, so otherwise the
        // bar keeps its last values.
        if (GameObject.FindWithTag("Player") && GameObject.FindWithTag("Player").GetComponent<PlayerStatsSystem>().isActivePlayer)
        {
            Speed.fillAmount = CurrentSpeed / MaxSpeed;
            Health.fillAmount = CurrentHealth / MaxHealth;
            Hunger.fillAmount = CurrentHunger / MaxHunger;
            Thirst.fillAmount = CurrentThirst / MaxThirst;
        }
    }

    //Set the Currently active player when prtner or player slected
    public void setActivePlayer()
    {
        ActivePlayerGameObject = GameObject.FindWithTag("Player");
    }
}
