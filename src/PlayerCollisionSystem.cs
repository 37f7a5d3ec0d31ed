/*
 * Tracks which trigger zones the character is inside. Only while its Controller is active does it
 * show or hide action buttons, record the objects those buttons act on, and set flags such as
 * swimming, eating and drinking. A non-active character only shifts its NavMeshAgent height when
 * entering or leaving water. The stay handler re-shows some buttons and flags on every physics
 * step, so a button hidden while still inside a zone comes back. Attack-upgrade pickups are
 * counted into saved prefs and destroyed on contact. A separate ragdoll routine swaps animation
 * for physics bones for a short timed window.
 */
using UnityEngine;

public class PlayerCollisionSystem : MonoBehaviour
{
    public bool inDenArea;
    public bool isSwim;
    public bool canEat;
    public bool canDrink;
    public bool isSprint;
    public bool isSneak;
    public bool ishitRagdoll;
    public bool canAttack;
    public GameObject TargetObject, DenObject, MateObject, TargetEatObject, ClanObject;
    /// <summary>
    /// Cached in Awake because Start and every trigger handler read isActive from it, and Awake
    /// runs before them.
    /// </summary>
    private Controller _controller;
    public GameObject RaddollBones;
    void Awake()
    {
        _controller = GetComponent<Controller>();
        isSwim = false;
        isSneak = false;
    }

    void Start()
    {
        // Only the active character clears these buttons at start, so they begin hidden and appear
        // as zones are entered.
        if (_controller.isActive)
        {
            UIReferenceManager.Instance.HideButton(Constants.EatButton);
            UIReferenceManager.Instance.HideButton(Constants.DrinkButton);
            UIReferenceManager.Instance.HideButton(Constants.MateButton);
            UIReferenceManager.Instance.HideButton(Constants.PeeButton);
            UIReferenceManager.Instance.HideButton(Constants.SleepButton);
           
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!_controller.isActive)
        {
            if ((other.gameObject.tag == "Water"))
            {
                // A non-active character entering water gets its NavMeshAgent base offset lowered
                // to -0.7; exit restores 0.03. The handler then returns, so no UI or flags change
                // for it.
                this.gameObject.GetComponent<UnityEngine.NavMeshAgent>().baseOffset = -0.7f;
            }
            return;
        }

	    

        // DenObject is stored here so the mate check further down can read the den's ownership in
        // the same call.
        if (other.gameObject.tag == "DenArea")
        {
            inDenArea = true;
            DenObject = other.gameObject;
            UIReferenceManager.Instance.ShowButton(Constants.DenStats);
            other.GetComponent<DenScript>().DisplayStats();
        }

        // Pee is offered for a den the player does not own and Sleep for an owned one, so exactly
        // one of the two shows per den.
        if (other.gameObject.tag == "DenArea" && !other.gameObject.GetComponent<DenScript>().OwnDen)
        {
            UIReferenceManager.Instance.ShowButton(Constants.PeeButton);
        }

        if (other.gameObject.tag == "DenArea" && other.gameObject.GetComponent<DenScript>().OwnDen)
        {
            UIReferenceManager.Instance.ShowButton(Constants.SleepButton);
        }
        if (other.gameObject.tag == "Dead")
        {
            UIReferenceManager.Instance.ShowButton(Constants.EatButton);
            canEat = true;
            TargetEatObject = other.gameObject;
        }

        if (other.gameObject.tag == "JoinClan")
        {
            UIReferenceManager.Instance.ShowButton(Constants.JoinClan);
            ClanObject = other.gameObject;
        }

        if (other.gameObject.tag == "Water")
        {
            SoundManager.Instance.playAnimalSound("Water");
            isSwim = true;
            _controller.ResetStamina();
            // While swimming, the first capsule collider's center moves to (0, 1.2, 0.7); leaving
            // water sets it back to (0, 0.6, 0.6). Sprint is hidden while in water.
            this.GetComponents<CapsuleCollider>()[0].center = new Vector3(0, 1.2f, 0.7f);
            UIReferenceManager.Instance.ShowButton(Constants.DrinkButton);
            UIReferenceManager.Instance.HideButton(Constants.SprintButton);
            canDrink = true;
        }

        
        // inDenArea is tested first so DenObject, which is null outside a den, is not read. Mate
        // needs an owned den, a living female partner and level 4 or higher.
        if(inDenArea && DenObject.GetComponent<DenScript>().OwnDen && other.gameObject.tag=="PlayerPartner" && !other.GetComponent<Controller>().IsDeath && other.GetComponent<Controller>().isFemale && UserPrefs.CurrentLevel >= 4)
        {
            UIReferenceManager.Instance.ShowButton(Constants.MateButton);
            MateObject = other.gameObject;
        }

        // Offered only when not sprinting; the stay handler rechecks this each step, so stopping a
        // sprint inside the area brings the button back.
        if (other.gameObject.tag == "SneakArea" && !isSprint)
        {
            UIReferenceManager.Instance.ShowButton(Constants.SneakButton);
        }

		if(other.gameObject.tag == "Graveyard")
		{
			EffectReferance.Instance.ShowEffect(Constants.DustEffect);
		}

        if (other.gameObject.tag == "ElectricAttack")
        {
            // Each pickup adds one to the saved count, saves at once, destroys the pickup so it
            // cannot fire again, and reports its quest task.
            UserPrefs.ElectricAttack++;
            UserPrefs.Save();
            Destroy(other.gameObject);
			QuestManager.Instance.TaskQuestCheck("FindElectricAttack");
        }

        if (other.gameObject.tag == "PowerAttack")
        {
            UserPrefs.PowerAttack++;
            UserPrefs.Save();
            Destroy(other.gameObject);
			QuestManager.Instance.TaskQuestCheck("FindPowerAttack");
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Mirrors the enter handler: a non-active character only restores its water offset.
        if (!_controller.isActive)
        {
            if ((other.gameObject.tag == "Water"))
            {
                this.gameObject.GetComponent<UnityEngine.NavMeshAgent>().baseOffset = 0.03f;
            }
            return;
        }

		if(other.gameObject.tag == "JumpPosition")
		{
			_controller.PlayAnimation("JumpAttack");
		}

        // Clearing DenObject keeps the mate check from using a den the player has left.
        if (other.gameObject.tag == "DenArea")
        {
            inDenArea = false;
            DenObject = null;
            UIReferenceManager.Instance.HideButton(Constants.PeeButton);
            UIReferenceManager.Instance.HideButton(Constants.SleepButton);
            UIReferenceManager.Instance.HideButton(Constants.DenStats);
        }

        // Leaving an enemy's trigger drops the attack target and disables attacking.
        if (other.gameObject.tag == "Enemy")
        {
            canAttack = false;
            TargetObject = null;
        }

        if (other.gameObject.tag == "Dead")
        {
            UIReferenceManager.Instance.HideButton(Constants.EatButton);
            canEat = false;
            TargetEatObject = null;
        }

        if (other.gameObject.tag == "JoinClan")
        {
            UIReferenceManager.Instance.HideButton(Constants.JoinClan);
            ClanObject = null;
        }

        if (other.gameObject.tag == "Water")
        {
            isSwim = false;
            UIReferenceManager.Instance.HideButton(Constants.DrinkButton);
            UIReferenceManager.Instance.ShowButton(Constants.SprintButton);
            this.GetComponents<CapsuleCollider>()[0].center = new Vector3(0, 0.6f, 0.6f);
            canDrink = false;
        }

        if (other.gameObject.tag == "SneakArea")
        {
            UIReferenceManager.Instance.HideButton(Constants.SneakButton);
            isSneak = false;
        }

        // The mate button hides when any female partner leaves, even one other than the partner
        // stored in MateObject.
        if (other.gameObject.tag == "PlayerPartner" && other.GetComponent<Controller>().isFemale)
        {
            UIReferenceManager.Instance.HideButton(Constants.MateButton);
            MateObject = null;
        }
		// The graveyard quest task is reported on leaving the area, not on entering it.
		if(other.gameObject.tag == "Graveyard")
		{
			EffectReferance.Instance.HideEffect(Constants.DustEffect);
			QuestManager.Instance.TaskQuestCheck("ElephantGraveyard");
		}
    }

    void OnTriggerStay(Collider other)
    {
        if (!_controller.isActive)
        {
            return;
        }
        if (other.gameObject.tag == "DenArea" && !other.gameObject.GetComponent<DenScript>().OwnDen)
        {
            UIReferenceManager.Instance.ShowButton(Constants.PeeButton);
        }

        // Join Clan is re-offered only while no clan is stored, so ClanObject keeps the first clan
        // entered. The Dead branch below re-targets on every step, so with two carcasses in range
        // the last one processed wins.
        if (other.gameObject.tag == "JoinClan" && ClanObject == null)
        {
            UIReferenceManager.Instance.ShowButton(Constants.JoinClan);
            ClanObject = other.gameObject;
        }

        if (other.gameObject.tag == "Dead")
        {
            UIReferenceManager.Instance.ShowButton(Constants.EatButton);
            canEat = true;
            TargetEatObject = other.gameObject;
        }
        if (other.gameObject.tag == "Water")
        {
            canDrink = true;
        }

        if (other.gameObject.tag == "SneakArea" && !isSprint)
        {
            UIReferenceManager.Instance.ShowButton(Constants.SneakButton);
        }
    }

    /// <summary>
    /// ishitRagdoll blocks new hits while the effect runs, so the timed calls don't stack.
    /// Sequence: bones on and animator off now, position shifted at 1.0 s, then animator on, bones
    /// off and flag cleared at 1.8 s.
    /// </summary>
    public void RagdollEffect()
    {
        if (!ishitRagdoll)
        {

            RaddollBones.SetActive(true);
            gameObject.GetComponent<Animator>().enabled = false;
            Invoke("changeCam", 1.0f);
            Invoke("ResetEffect", 1.8f);
            ishitRagdoll = true;
            SoundManager.Instance.playAnimalSound("Attack");
        }
    }

    private void changeCam()
    {
        // Moves this character's own transform 5 units back along world Z; no camera is touched
        // here.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 5);
        
    }

    private void ResetEffect()
    {
        gameObject.GetComponent<Animator>().enabled = true;
        RaddollBones.SetActive(false);
        ishitRagdoll = false;
    }
}
