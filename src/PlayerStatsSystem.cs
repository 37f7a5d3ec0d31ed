/*
 * Holds a character's stamina, hunger and thirst and drains hunger and thirst on level-based
 * intervals in FixedUpdate. Every step it pushes the values into its HUD card's
 * PlayerHealthSystem. Awake spawns that card for cubs and non-enemies, but only non-cub
 * non-enemies load saved maximums, start the drain clocks and get updated. Low hunger resets
 * stamina and flashes the top bar; hunger at zero kills the character, and a revive popup appears
 * once no partners remain. Low stamina doubles the thirst drain, and low thirst doubles the hunger
 * drain.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatsSystem : MonoBehaviour 
{

    /// <summary>
    /// Each StartTime marks when the current drain interval began; each delay is that interval's
    /// length, taken from the level table.
    /// </summary>
    private float ThirstStartTime, Thirstdelay, ThirstcurrentTime, HungerStartTime, Hungerdelay, HungercurrentTime;

    //Speed/Stamina
    public float CurrentSpeedStamina;
    public float MaxSpeedStamina;

    //Hunger
    public float CurrentHunger;
    public float MaxHunger;

    //Thrist
    public float CurrentThirst;
    public float MaxThirst;

    //Must be a player assigned this
    public bool isActivePlayer;
    public bool isCub;

    /// <summary>
    /// Assigned in InstanciatePlayerHud for non-cubs; every stats write goes through it.
    /// </summary>
    public PlayerHealthSystem PlayerStatsHandler;
    GameObject PlayerHud;

    private float ThirstDescreaseby = 0.01f;
    private float HungerDescreaseby = 0.01f;

    public void Awake()
    {
        // Cubs get a HUD only: no saved values and no drain clocks, and FixedUpdate skips them
        // too.
        if (isCub)
        {
            InstanciatePlayerHud();
        }
        else if (!GetComponent<Controller>().IsEnemy)
        {
            InstanciatePlayerHud();
            if (!isCub)
            {
                getSavedValues();
                Start_Thirst();
                Start_Hunger();
            }

           
        }
    }

	
	void FixedUpdate ()
    {
        if (!isCub && !GetComponent<Controller>().IsEnemy)
        {
            
            Update_descreaseThirst();
            Update_descreaseHunger();

            // Guarded by IsDeath, so the death branch (animation, untagging, popup) runs once per
            // death.
            if (!GetComponent<Controller>().IsDeath)
            {
                CheckDeath();
            }

            // Re-sends the current values each step so the card's bars follow the drain.
            setCurrentStatusForStats(CurrentSpeedStamina, CurrentHunger, CurrentThirst);
        }
    }
    void CheckDeath()
    {
        // At 0.5 hunger or less stamina is reset and, for the active player, the top bar's hunger
        // bar flashes through its animator; above that the flashing stops and alpha returns to 1.
        if (CurrentHunger <= 0.5f)
        {
            if (isActivePlayer)
                GameObject.Find("TopStats").GetComponent<PlayerSelectionSystem>().Hunger.transform.parent.GetComponent<Animator>().enabled = true;
            GetComponent<Controller>().ResetStamina();
        }
        else if (isActivePlayer)
        {
            GameObject.Find("TopStats").GetComponent<PlayerSelectionSystem>().Hunger.transform.parent.GetComponent<Animator>().enabled = false;
            GameObject.Find("TopStats").GetComponent<PlayerSelectionSystem>().Hunger.transform.parent.GetComponent<CanvasGroup>().alpha = 1;
        }

        if (CurrentHunger <= 0)
        {
            Controller characterAnimController = GetComponent<Controller>();
            characterAnimController.IsDeath = true;
            characterAnimController.PlayAnimation("Death");

            // The card's health becomes 0 with the Controller's Health as maximum; regeneration
            // then stops, because it skips non-positive health.
            this.PlayerStatsHandler.setHealth(0, characterAnimController.Health);

            if (gameObject.tag == "PlayerPartner")
            {
                GetComponent<UnityEngine.NavMeshAgent>().enabled = false;
                GetComponent<BehaviorDesigner.Runtime.BehaviorTree>().enabled = false;
                // Untagging removes the dead partner from the count below, so the popup appears
                // once no object is tagged PlayerPartner.
                gameObject.tag = "Untagged";
            }

            if (GameObject.FindGameObjectsWithTag("PlayerPartner").Length < 1)
            {
                Instantiate(Resources.Load(Constants.RevivePopup));
            }
      }
    }

    public void getSavedValues()
    {
		// All three maximums share one formula: the base plus vitality above 4. Vitality 6 gives
		// base + 2 for each.
		MaxSpeedStamina = Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4);
		MaxHunger = Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4);
		MaxThirst = Constants.PlayerStart_Vitality + (UserPrefs.vitality - 4);

        // When FirstTimeGameRun is false, all three start full; otherwise hunger and thirst start
        // at two thirds, e.g. a max of 12 starts them at 8.
        if (!UserPrefs.FirstTimeGameRun)
        {
            setCurrentStatusForStats(MaxSpeedStamina, MaxHunger, MaxThirst);
		}
        else
        {
            setCurrentStatusForStats(MaxSpeedStamina, MaxHunger * 2 / 3, MaxThirst * 2 / 3);
        }
    }

    //Display Currently set Vlaues
    public void setCurrentStatusForStats(float Speed_Value, float Hunger_Value, float Thirst_Value)
    {
        CurrentSpeedStamina = Speed_Value;
        CurrentHunger = Hunger_Value;
        CurrentThirst = Thirst_Value;

        PlayerStatsHandler.setSpeed(CurrentSpeedStamina, MaxSpeedStamina);
        PlayerStatsHandler.setHunger(CurrentHunger, MaxHunger);
        PlayerStatsHandler.setThirst(CurrentThirst, MaxThirst);
    }

    //Get Status of Spped/Stamina
    public float getCurrentStamina()
    {
        return CurrentSpeedStamina;
    }

    //Get Status of Thirst
    public float getCurrentThirst()
    {
        return CurrentThirst;
    }

    //Get Status of Hunger
    public float getCurrentHunger()
    {
        return CurrentHunger;
    }

    //Descrease in Stamina
    public void DescreaseInSpeedStamina(float Value)
    {
        // A positive Value is subtracted only while stamina is above 0, so one call can leave it
        // below zero. Example: 0.3 minus 0.5 gives -0.2, and the next call sets it to 0.
        if (CurrentSpeedStamina > 0)
        {
            if (Value > 0)
                CurrentSpeedStamina = CurrentSpeedStamina - Value;
        }
        else if (CurrentSpeedStamina <= 0)
        {
            CurrentSpeedStamina = 0;
        }
    }

    //Increase in Stamina
    public void IncreaseInSpeedStamina(float Value)
    {
        if (CurrentSpeedStamina < MaxSpeedStamina)
        {
            CurrentSpeedStamina = CurrentSpeedStamina + Value;
        }

        if (CurrentSpeedStamina >= MaxSpeedStamina)
        {
            CurrentSpeedStamina = MaxSpeedStamina;
        }
    }

    //Decrease in Hunger
    public void DescreaseInHunger(float Value)
    {
        // Hunger drops only while positive and is not clamped, so it can end slightly below 0;
        // CheckDeath treats anything at or below 0 as starved.
        if (CurrentHunger > 0)
        {
            CurrentHunger = CurrentHunger - Value;
        }
    }

    //Increase in Hunger
    public void IncreaseInHunger(float Value)
    {
        // Clamps to the maximum; a call made at or above the maximum changes nothing.
        if (CurrentHunger < MaxHunger)
        {
            CurrentHunger = CurrentHunger + Value;

            if (CurrentHunger >= MaxHunger)
            {
                CurrentHunger = MaxHunger;
            }
        }
    }

    //Decrease in Thirst
    public void DescreaseInThirst(float Value)
    {
        if (CurrentThirst > 0)
        {
            CurrentThirst = CurrentThirst - Value;
        }
    }

    //Increase in Thirst
    public void IncreaseInThirst(float Value)
    {
        if (CurrentThirst < MaxThirst)
        {
            CurrentThirst = CurrentThirst + Value;

            if (CurrentThirst >= MaxThirst)
            {
                CurrentThirst = MaxThirst;
            }
        }
    }

    //Start Thirst Cycle
    public void Start_Thirst()
    {
        // Compared directly against elapsed Time.time, so the table value is the interval in
        // seconds, unlike health's interval, which is divided by 100.
        Thirstdelay = Constants.ThirstDescreaseLevel[UserPrefs.CurrentLevel];
        ThirstStartTime = Time.time;
    }

    public void Update_descreaseThirst()
    {
        ThirstcurrentTime = Time.time - ThirstStartTime;

        DescreaseInThirst(ThirstTimeRecord());

    }

    public float ThirstTimeRecord()
    {
        if (ThirstcurrentTime > Thirstdelay)
        {
            ThirstcurrentTime = 0;
            ThirstStartTime = Time.time;

            // Example: max stamina 10 and current stamina 4 make each thirst tick 0.02 instead of
            // 0.01.
            if (getCurrentStamina() < (MaxSpeedStamina / 2))
            {
                return (ThirstDescreaseby * 2);
            }
            else
            {
                return ThirstDescreaseby;
            }
        }
        else
        {
            return 0;
        }
    }

    //Start Hunger Cycle
    public void Start_Hunger()
    {
        Hungerdelay = Constants.HungerDescreaseLevel[UserPrefs.CurrentLevel];
        HungerStartTime = Time.time;
    }

    public void Update_descreaseHunger()
    {
        HungercurrentTime = Time.time - HungerStartTime;

        DescreaseInHunger(HungerTimeRecord());

    }

    public float HungerTimeRecord()
    {
        if (HungercurrentTime > Hungerdelay)
        {
            HungercurrentTime = 0;
            HungerStartTime = Time.time;
            // Thirst below half its maximum doubles the hunger tick in the same way.
            if (getCurrentThirst() < (MaxThirst / 2))
            {
                return (HungerDescreaseby * 2);
            }
            else
                return HungerDescreaseby;
        }
        else
        {
            return 0;
        }
    }

    //Set the active player to be show as first
    public void setActivePlayerAtTop()
    {
        // Only the Player's card moves, and only when its container holds more than one card: the
        // container becomes its parent's first child and the card becomes the container's first
        // child.
        if (gameObject.tag == "Player" && PlayerHud.transform.parent.childCount > 1)
        {
            PlayerHud.transform.parent.SetSiblingIndex(0);
            PlayerHud.transform.SetSiblingIndex(0);
        }
    }

    private void InstanciatePlayerHud()
    {
        if (!isCub)
        {
            // The prefab loaded depends on isCub; either way the card goes under PlayerStatsArea
            // of the object tagged InGameHud.
            PlayerHud = (GameObject)Instantiate(Resources.Load(Constants.PlayerUIImage));
        }
        if (isCub)
        {
            PlayerHud = (GameObject)Instantiate(Resources.Load(Constants.CubUIImage));

        }
        PlayerHud.transform.SetParent(GameObject.FindWithTag("InGameHud").transform.FindChild("PlayerStatsArea").transform);
        // SetParent keeps world scale by default, so local scale is reset to 1 to match the
        // parent's scale.
        PlayerHud.transform.localScale = new Vector3(1, 1, 1);


        if (!isCub)
        {
            // For a cub card, StatsOf is not set here.
            PlayerStatsHandler = PlayerHud.GetComponent<PlayerHealthSystem>();
            PlayerStatsHandler.StatsOf = gameObject;
        }

    }
}
