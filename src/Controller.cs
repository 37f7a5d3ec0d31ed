using UnityEngine;
using BehaviorDesigner.Runtime;

public class Controller : Player
{
    public bool isFemale;
    public bool IsEnemy;

    public void SaveData()
    {
        UserPrefs.Save();
    }

    // True makes this animal the one the player steers; false hands it to the partner AI.
    public void setPartnerOrPlayer(bool isPlayer)
    {
        gameObject.tag = isPlayer ? "Player" : "PlayerPartner";
        isActive = isPlayer;
        GetComponent<PlayerStatsSystem>().isActivePlayer = isPlayer;
        GetComponent<NavMeshAgent>().enabled = !isPlayer;
        GetComponent<BehaviorTree>().enabled = !isPlayer;
        isAIActive = !isPlayer;
    }

    public void PlayAnimation(string AnimationName)
    {
        CharactorAnimator.Play(AnimationName);
    }

    // Ends sprinting where the animal may not run.
    public void ResetStamina()
    {
        GetComponent<PlayerCollisionSystem>().isSprint = false;
    }
}
