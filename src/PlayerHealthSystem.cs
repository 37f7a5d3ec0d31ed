/*
 * Drives one HUD card for a character. Each LateUpdate it regenerates health on a level-based
 * interval and writes current-over-max ratios into the card's four fill images; for the selected
 * player it also writes them into the top stats bar. Once the character is dead it runs a
 * 15-second countdown. Values arrive from outside through the set methods. Pressing the card makes
 * its character the Player and turns every partner non-active.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthSystem : MonoBehaviour
{
    /// <summary>
    /// HealthStartTime marks when the current regeneration interval began; Healthdelay is that
    /// interval's length.
    /// </summary>
    private float HealthStartTime, Healthdelay, HealthcurrentTime, deathTimmerStart;
    private bool deathTimerStarted = false;
    private float currentDeathTimerTime;

    [System.Serializable]
    public class InternalHealthSystem
    {
        public Image Speed, Health, Hunger, Thirst;
    }
    public float CurrentSpeed, MaxSpeed, CurrentHealth, MaxHealth, CurrentHunger, MaxHunger, CurrentThirst, MaxThirst;
    public Text DeathTimerText, LionName;
    private Image Face;
    private Color FaceColor;
    public InternalHealthSystem TopStats;
    public InternalHealthSystem PlayerOwnStats;
    public GameObject StatsOf;
    public string Lion_Name = string.Empty;
    public bool pride = false;
    /// <summary>
    /// Health gained per regeneration tick.
    /// </summary>
    private float HealthIncreaseby = 0.01f;

    void Start()
    {
        // A pride card tracks whatever is tagged Player, looked up once at start; otherwise
        // StatsOf must be assigned before Start.
        if (pride)
        {
            StatsOf = GameObject.FindWithTag("Player");
        }
        LionName.text = StatsOf.name;
        SetSystem();
        Start_Helath();
    }

    void LateUpdate()
    {
        
        Update_IncreaseHelath();

        SetSystem();
        if (StatsOf.GetComponent<Controller>().IsDeath)
        {
            Start_DeathTimer();
            Update_DeathTimer();
        }
    }

    void SetSystem()
    {
        // Among cards showing the Player, only the non-pride one forwards its values to the top
        // bar.
        if (StatsOf.tag == "Player" && pride == false)
        {
            transform.parent.parent.GetComponentInChildren<PlayerSelectionSystem>().SetTopStats(CurrentSpeed, MaxSpeed, CurrentHealth, MaxHealth, CurrentHunger, MaxHunger, CurrentThirst, MaxThirst);
        }

        PlayerOwnStats.Speed.fillAmount = CurrentSpeed / MaxSpeed;
        PlayerOwnStats.Health.fillAmount = CurrentHealth / MaxHealth;
        PlayerOwnStats.Hunger.fillAmount = CurrentHunger / MaxHunger;
        PlayerOwnStats.Thirst.fillAmount = CurrentThirst / MaxThirst;
        
    }

    public void setSpeed(float _CurrentValue, float _MaxValue)
    {
        CurrentSpeed = _CurrentValue;
        MaxSpeed = _MaxValue;
    }

    public void setHealth(float _CurrentValue, float _MaxValue)
    {
        CurrentHealth = _CurrentValue;
        MaxHealth = _MaxValue;
    }

    public void setHunger(float _CurrentValue, float _MaxValue)
    {
        CurrentHunger = _CurrentValue;
        MaxHunger = _MaxValue;
    }

    public void setThirst(float _CurrentValue, float _MaxValue)
    {
        CurrentThirst = _CurrentValue;
        MaxThirst = _MaxValue;
    }

    public void Start_Helath()
    {
        // The interval is the level's table value divided by 100; a table value of 50 gives a tick
        // every 0.5 seconds.
        Healthdelay = Constants.IncresePlayerHealthBy[UserPrefs.CurrentLevel] / 100;
        HealthStartTime = Time.time;
    }

    public void Update_IncreaseHelath()
    {
        HealthcurrentTime = Time.time - HealthStartTime;

        IncreseInHealth(HealthTimeRecord());
    }

    public float HealthTimeRecord()
    {
        // Example: with a 0.5 s interval, a frame at 0.52 s returns 0.01 and restarts the clock,
        // and other frames return 0, so health rises about 0.02 per second.
        if (HealthcurrentTime > Healthdelay)
        {
            HealthcurrentTime = 0;
            HealthStartTime = Time.time;
            return HealthIncreaseby;
        }
        else
        {
            return 0;
        }
    }

    public void IncreseInHealth(float Value)
    {
        // Health at or below zero is not regenerated, so a character whose health was set to 0
        // stays there.
        if (CurrentHealth > 0)
        {
            CurrentHealth += Value;
            if (CurrentHealth >= MaxHealth)
            {
                CurrentHealth = MaxHealth;
            }
        }
        
    }

    public void Start_DeathTimer()
    {
        // LateUpdate calls this every frame while the character is dead, so only the first call
        // records the start.
        if (!deathTimerStarted)
        {
            deathTimmerStart = Time.time;
            deathTimerStarted = true;
        }
    }

    public void Update_DeathTimer()
    {
        if (deathTimerStarted)
        {
            currentDeathTimerTime = Time.time - deathTimmerStart;

            // Shows whole seconds left: at 3.7 s elapsed it shows 12. From 14 s the value is 1 or
            // less and the text is cleared. At 15 s the flag clears, so next frame
            // Start_DeathTimer records a new start if the character is still dead.
            DeathTimerText.text = (15 - (int)currentDeathTimerTime).ToString();
            if ((15 - (int)currentDeathTimerTime) <= 1)
            {
                DeathTimerText.text = string.Empty;
            }

            if (currentDeathTimerTime >= 15)
            {
                deathTimerStarted = false;
            }
        }
    }

    public void OnButtonPress()
    {
        // A dead character can't be selected. Otherwise the current Player is demoted, this card's
        // character is promoted and its HUD moved to the top, every partner is demoted, and the
        // top bar re-finds the Player.
        if (!StatsOf.GetComponent<Controller>().IsDeath)
        {
            if (GameObject.FindWithTag("Player"))
            {
                GameObject.FindWithTag("Player").GetComponent<Controller>().setPartnerOrPlayer(false);
            }

            StatsOf.GetComponent<Controller>().setPartnerOrPlayer(true);
            StatsOf.GetComponent<PlayerStatsSystem>().setActivePlayerAtTop();

            foreach (GameObject g in GameObject.FindGameObjectsWithTag("PlayerPartner"))
            {
                g.GetComponent<Controller>().setPartnerOrPlayer(false);
            }

            transform.parent.parent.GetComponentInChildren<PlayerSelectionSystem>().setActivePlayer();
        }
    }
}
