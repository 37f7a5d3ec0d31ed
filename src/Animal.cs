using UnityEngine;

public class Animal : MonoBehaviour
{
    public float MoveSpeed;
    public float CurrentHealth;
    public float DamageAmount;
    public Animator CharactorAnimator;

    public void setSpeed(float Value)
    {
        MoveSpeed = Value;
    }

    public void setHealth(float Value)
    {
        CurrentHealth = Value;
        // The HUD card takes a living animal's health, as current and maximum, from here alone.
        PlayerStatsSystem stats = GetComponent<PlayerStatsSystem>();
        if (stats != null && stats.PlayerStatsHandler != null)
        {
            stats.PlayerStatsHandler.setHealth(Value, Value);
        }
    }

    public void setDamageAmount(float Value)
    {
        DamageAmount = Value;
    }
}
