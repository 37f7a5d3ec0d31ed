/*
 * Persistent controller that survives scene loads and handles game state, saving, scene switching,
 * a sleep time-skip and purchase rewards. Awake sets the menu state and loads prefs on first run;
 * when build index 1 loads, OnLevelWasLoaded switches to GamePlay, initialises dens and sets
 * special-attack button locks. LoadLevel shows a loading screen and starts an async scene load,
 * saving first when going to the menu. Start_TimeTravel arms a per-frame loop that nudges the
 * weather start time in small steps.
 */
using UnityEngine;
using System.Collections;

public class GameManager : SingletonForScripts<GameManager> {
	
    public delegate void StateHandler(GameState state);
    public event StateHandler OnStateChange;

    private GameState previousGameState;
    private GameState currentGameState;
    private SoundState currentSoundState;
	
	public bool isCameraFree;

    private bool gameLaunch = true;
	
	// RATE US
	public int DailyRewardGem=0;
	private int RateUsCount;

    public enum GameState
    {
        INTRO,
        MAINMENU,
        GamePlay
    }

    public enum SoundState
    {
        HUMANKILLSOUND,
        BUTTONCLICKSOUND
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        previousGameState = GameState.INTRO;
        currentGameState = GameState.MAINMENU;
        // SetGameState copies current into previous first, so after this both read MAINMENU; it
        // also calls SoundManager.Instance, which must already exist.
        SetGameState(currentGameState);

        if (UserPrefs.FirstTimeGameRun)
        {
            UserPrefs.Load();
        }
		
		SingletonForScripts<AdsManager>.Instance.RequestAd();
	}

	void Update()
	{
		Update_IncreaseTime();
	}

	//GamePlay is level 1
	void OnLevelWasLoaded(int level)
	{
		// OnLevelWasLoaded receives the build index; index 1 is the gameplay scene, matching
		// LoadLevel(1).
		if(level==1)
		{
			SetGameState(GameState.GamePlay);
			LoadDataAfterUserPrefLoad();
			SpecialAttackButtons();
		}
	}
	
	//Save DATA
	public void saveData()
	{
		// The pending reward is added to Gems and zeroed before saving, so a second saveData call
		// does not add it twice.
		if(DailyRewardGem>0)
		{
			UserPrefs.Gems+=DailyRewardGem;
			DailyRewardGem=0;
		}
		UserPrefs.Save();
	}

	public void LoadDataAfterUserPrefLoad()
	{
		foreach(GameObject den in GameObject.FindGameObjectsWithTag("DenArea"))
		{
			// Each object tagged DenArea must carry a DenScript, or GetComponent returns null and
			// this call throws.
			den.GetComponent<DenScript>().Call_At_Start();
		}
	}
	#region MOST IMPORTANT FUNCTIONS...  THE GAMEMANAGER CONTROLS ALL GAMESTATES ,DIFFICULTY , GAMELAUNCHING , SCORE 
   
    public GameState GetCurrentGameState()
    {
        return currentGameState;
    }

    public GameState GetPreviousGameState()
    {
        return previousGameState;
    }

    public SoundState GetSoundState() { return currentSoundState; }

    public void SetGameState(GameState state)
    {

        // Previous is taken from current before overwriting, so calling twice with the same state
        // makes both equal; ChangeState then runs that state's side effects.
        previousGameState = currentGameState;
        currentGameState = state;
        ChangeState(currentGameState);
    }

    private void SetSoundState(SoundState state) { currentSoundState = state; }

    public void ChangeState(GameState state)
    {
        switch (state)
        {
            case GameState.INTRO:
                break;

            case GameState.MAINMENU:
				SoundManager.Instance.GetAllOtherSoundEffect ();
                break;

            case GameState.GamePlay:
				SoundManager.Instance.GetAllOtherSoundEffect ();
                break;

        }
    }

    #endregion

	public void ReStartLevel()
	{
		this.SaveAllData ();
		// Time.timeScale is restored to 1 so a paused game runs again once the gameplay scene
		// reloads.
		Time.timeScale = 1;
		LoadLevel (1);//Loading -> GamePLay
	}

	//Save All Data
	public void SaveAllData()
	{
		if(GameObject.FindWithTag("Player"))
		{
			GameObject.FindWithTag("Player").GetComponent<Controller>().SaveData();
			
			foreach(GameObject g in GameObject.FindGameObjectsWithTag("PlayerPartner"))
			{
				g.GetComponent<Controller>().SaveData();
			}
		}
	}
	//Set UP the Player POSitin at Begning
	public void SetCurrentPlayerSetUp()
	{
	}

	//Updating the game Time
	public void UpdateTime(float value)
	{
		GameObject.FindWithTag ("UniStorm").GetComponent<UniStormMobileWeatherSystem_C>().startTime+=value;
	}
	//FOr Slping
	private float StartTime;
	private float delay=0f;
	private float currentTime;
	private bool canIncrease=false;
	private float increaseBy;
	private float CurrentGameTime;
	private float UpdateGameTime;

	public void Start_TimeTravel()
	{
		CurrentGameTime = GameObject.FindWithTag ("UniStorm").GetComponent<UniStormMobileWeatherSystem_C> ().realStartTime;
		delay=0.09f;
		StartTime=Time.time;
		canIncrease=true;
		// Target step count: a realStartTime of 20 gives 24 - 20 + 8 = 12, and
		// Update_IncreaseTime, counting from 0, stops once increaseBy exceeds 12, at step 13.
		UpdateGameTime = 24 - CurrentGameTime + 8;
	}

	public void Update_IncreaseTime()
	{
		if(canIncrease)
		{
			if(increaseBy>UpdateGameTime)
			{
				canIncrease=false;
				increaseBy=0;
			}
			currentTime = Time.time-StartTime;
			UpdateTime(TimeRecord());
		}
	}

	public float TimeRecord()
	{
		// At most one step per call: 0.01 is returned once more than delay (0.09 after
		// Start_TimeTravel) has passed since the last step, otherwise 0, so UpdateTime adds
		// nothing on the frames in between.
		if(currentTime>delay)
		{
			currentTime=0;
			StartTime=Time.time;
			increaseBy++;
			return 0.01f;
		}
		return 0;
	}
	
	//For Respawning when die
	
	public void ResetGamePlay()
	{
		UIReferenceManager.Instance.HideHud();
		// Invoke finds the method by name and runs on scaled time, so the restart waits 5 s of
		// game time and would not fire while Time.timeScale is 0.
		Invoke("ReStartLevel",5f);
	}
	//Special Atatck Bottons LOcking Unlocking
	public void SpecialAttackButtons()
	{
		if(UserPrefs.ElectricAttack>0)
			UIReferenceManager.Instance.UnLockButton(Constants.ElectricAttackButton);
		else
			UIReferenceManager.Instance.LockButton(Constants.ElectricAttackButton);
		if(UserPrefs.PowerAttack>0)
			UIReferenceManager.Instance.UnLockButton(Constants.PowerAttackButton);
		else
			UIReferenceManager.Instance.LockButton(Constants.PowerAttackButton);
	}
	//For MainMenu
	
	public void LoadLevel(int level)
	{
		SingletonForScripts<GAManager>.Instance.LogDesignEvent ("GamePlay:Loading");
		// The loading screen is created only when no LoadingUi-tagged object exists, so repeated
		// calls do not stack screens.
		if(!GameObject.FindWithTag("LoadingUi"))
		Instantiate(Resources.Load(Constants.LoadingUi));
		StartCoroutine(LoadNextLevel(level));
	}
	
	System.Collections.IEnumerator LoadNextLevel(int level)
	{
		// Only 0 and 1 are handled; other values just yield once. The async load is started but
		// not awaited, so the coroutine ends after one frame.
		switch(level)
		{
		//Main Menu
		case 0:
			Time.timeScale=1f;
			this.SaveAllData ();
			this.saveData();
			GameManager.Instance.SetGameState(GameManager.GameState.MAINMENU);
			Application.LoadLevelAsync (Constants.MainMenu);
			break;
		case 1:
			Time.timeScale=1f;
			SoundManager.Instance.PlayMenuBGSound ();
			Application.LoadLevelAsync (Constants.GamePlay);
			break;
		}
		
		yield return null;
	}
	//Check Your Inapp
	public void PurchaseCompleted (string package, bool result, string purchaseData, string signature)
	{
		int num=0;
		//Callback for purchasing items
		if(result)
		{
			//Login Analitics
			SingletonForScripts<GAManager>.Instance.LogBusinessEvent(GetPackagePrice(package), Constants.Inapp_Currency, (string)package, null, null);
			SingletonForScripts<GAManager>.Instance.LogDesignEvent ("Store:IAP:Success");

			GoogleIAB.consumeProduct (package);
		   if (package == Constants.PACKAGE_1)
			{
				UserPrefs.Gems=UserPrefs.Gems+Constants.PACKAGE_1_GEMS_AMOUNT;
				num=Constants.PACKAGE_1_GEMS_AMOUNT;
			}
			else if (package == Constants.PACKAGE_2)
			{
				UserPrefs.Gems=UserPrefs.Gems+Constants.PACKAGE_2_GEMS_AMOUNT;
				num=Constants.PACKAGE_2_GEMS_AMOUNT;
			}
			else if (package == Constants.PACKAGE_3)
			{
				UserPrefs.Gems=UserPrefs.Gems+Constants.PACKAGE_3_GEMS_AMOUNT;
				num=Constants.PACKAGE_3_GEMS_AMOUNT;
			}
			else if (package == Constants.PACKAGE_4)
			{
				UserPrefs.Gems=UserPrefs.Gems+Constants.PACKAGE_4_GEMS_AMOUNT;
				num=Constants.PACKAGE_4_GEMS_AMOUNT;
			}

			
		    // Saving and the popup run for any successful id; an unmatched id leaves num at 0, so
		    // the popup shows 0.
		    UserPrefs.Save();
		    GameObject notification =( GameObject)Instantiate(Resources.Load(Constants.InAppPurchaseSuccessfull));
			notification.GetComponent<PopUp>().InappPurchaseText(num);
		}
	}

	private int GetPackagePrice(string package)
	{
		// Returns a fixed integer per package, or 0 for an unknown id, used as the amount in the
		// business analytics event.
		int num = 0;
		if (package == Constants.PACKAGE_1)
		{
			num = 99;
		}
		else if (package == Constants.PACKAGE_2)
		{
			num = 199;
		}
		else if (package == Constants.PACKAGE_3)
		{
			num = 399;
		}
		else if (package == Constants.PACKAGE_4)
		{
			num = 499;
		}
		return num;
	}

}
