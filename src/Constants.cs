/*
 * Holds the game's shared settings as constants and static fields: store product ids with their
 * gem rewards, scene and resource names, UI button names, balance tables for XP, stats and costs,
 * ad and link settings, and display text. Other classes read them directly; GameManager, for
 * instance, matches purchases against the package ids, loads popups by the resource paths and
 * locks buttons by name. The const members are compiled into their callers, while the static
 * fields can be changed at runtime and every reader sees the new value.
 */
using UnityEngine;
using System.Collections;

public class Constants : MonoBehaviour
{
	#region INAPP PURCHASE
  	// PLEASE SEE STEP 1.4 IN THE GOOGLE PLAY SETUP GUIDE
  	public const string INAPP_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
  	
	// The item for Buy use for consume
	public const string PACKAGE_1 ="com.brilaro.ultimate.lion.adventure.15gems";
	/// <summary>
	/// Product ids are compared with == against the purchased id in GameManager.PurchaseCompleted
	/// and GetPackagePrice, so they must match the store listing exactly; an id that matches none
	/// of the four grants no gems.
	/// </summary>
	public const string PACKAGE_2 ="com.brilaro.ultimate.lion.adventure.35gems";
	public const string PACKAGE_3 ="com.brilaro.ultimate.lion.adventure.80gems";
	public const string PACKAGE_4 ="com.brilaro.ultimate.lion.adventure.110gems";
	
	/// <summary>
	/// Each amount pairs with the package of the same number: a confirmed PACKAGE_3 purchase adds
	/// 80 to UserPrefs.Gems and passes 80 to the success popup.
	/// </summary>
	public const int PACKAGE_1_GEMS_AMOUNT = 15;
	public const int PACKAGE_2_GEMS_AMOUNT = 35;
	public const int PACKAGE_3_GEMS_AMOUNT = 80;
	public const int PACKAGE_4_GEMS_AMOUNT = 110;
	
	#endregion
	
	public const string Bundle_ID = "com.brilaro.ultimate.lion.adventure";

	//PREFAB NAMES
	public const string MainMenu="MainMenu";
	/// <summary>
	/// MainMenu and GamePlay are scene names handed to Application.LoadLevelAsync by
	/// GameManager.LoadNextLevel, so renaming a scene means changing the value here.
	/// </summary>
	public const string GamePlay="GamePlay";
	/// <summary>
	/// Values with a folder prefix read as paths inside a Resources folder, without file extension,
	/// as Resources.Load expects.
	/// </summary>
	public const string GameManager="Level/GameManager";
	public const string SoundManager="Level/SoundManager";
	public const string HealthBar="UIPrefabs/EnemyHealthBar";
	public const string LevelUp = "UI/LevelUp";
	public const string QuestComplete="UI/Quest Complete";
	public const string GetPoints="UIPrefabs/GetPoints";
	public const string PlayerUIImage="UIPrefabs/Player1";
	public const string CubUIImage="UIPrefabs/Cub";
	public const string ElectricTargetMark="UIPrefabs/ElectricTarget";
	public const string PowerAttackMark="UIPrefabs/PowerAttackTarget";
	public const string QuestText="Quest/Quest";
	public const string BloodExplode = "Effects/Blood";
	public const string BloodSpread = "Effects/bloodSpread";
	public const string RunEffect = "Effects/RunEffect";
	public const string EatEffect = "Effects/Eat";
    public const string DustEffect = "DustStorm";
    public const string LeavesFalling = "LeavesFallingYellow";
	public const string ClawTrail1 = "Trail1";
	public const string ClawTrail2 = "Trail2";
    public const string PlayerPrefab = "Prefabs/Player";
	public const string LionessPartner="Prefabs/lionessPartner";
	public const string Cub="Prefabs/Cub";
	public const string LionPartner="Prefabs/LionPartner";
	
	// BUTTON NAMES
	
	public const string EatButton="Eat";
	public const string AttackButton="Attack";
	public const string SprintButton="Sprint";
	public const string DrinkButton="Drink";
	public const string SleepButton="Sleep";
	public const string MateButton="Mate";
	public const string SneakButton="Sneak";
	public const string PeeButton="Pee";
	public const string RoarButton="Roar";
	/// <summary>
	/// GameManager.SpecialAttackButtons passes these two names to UIReferenceManager.LockButton or
	/// UnLockButton, depending on the UserPrefs counts.
	/// </summary>
	public const string ElectricAttackButton="ElectricAttack";
	public const string PowerAttackButton="PowerAttack";
	public const string BloodSplash="BloodSplash";
	public const string NightVision="NightVision";
	public const string ClawSplash="ClawSplash";
	public const string DenStats="DenStats";
	public const string JoinClan="JoinClan";
	
	// DEN CAPTURE
	
	public static bool[] DenCaptured = new bool [4];
	
	// XP
	
    public static float[] XpRequiredToCompleteLevel = new float[]{
		250,750,1500,2500,4000,6000,8000,10000,12000,14000
		,25000,35000,45000,55000,65000,75000,90000,100000,200000,500000};
		
	
	/// <summary>
	/// Quest prizes and the tuning values below are static, not const, so they can be changed while
	/// the game runs and are read at their current value.
	/// </summary>
	public static  int SmallQuestCompletePrize=200;
	public static  int BigQuestCompletePrize=500;
	
	public static float IncreaseEnemyHealthBy=1f;
	/// <summary>
	/// Has 20 entries, the same count as XpRequiredToCompleteLevel and the three stat-decrease
	/// tables; reading index 20 or above throws IndexOutOfRangeException.
	/// </summary>
	public static float[] IncresePlayerHealthBy=new float[]{10,8,6,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4,4};
	public static float PlayerMakeDamage=2;
	public static float PlayerRunSpeed=8;
	public static float PlayerGetDamage=1;
	public static float PlayerStart_Vitality=15;

	// BUY POINTS
	
	public static int IncreaseIn_AgilityBy=1;
	public static int IncreaseIn_DexterityBy=1;
	public static int IncreaseIn_VitalityBy=1;
	
	// INCREASE POINTS COST
	
	public static int[] Agility_Cost=new int[]{1,1,2,2,2,2,2,3,3,3,3,5,5,5,6,6};
	/// <summary>
	/// The three cost tables hold identical values in 16 entries, fewer than the 20 in the level
	/// tables; index 15 is the last valid one.
	/// </summary>
	public static int[] Dexterity_Cost=new int[]{1,1,2,2,2,2,2,3,3,3,3,5,5,5,6,6};
	public static int[] Vitality_Cost=new int[]{1,1,2,2,2,2,2,3,3,3,3,5,5,5,6,6};
	
	// MAKE STATS LOW
	public static float[] StaminaDescreaseLevel=new float[]{0.09f,0.18f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f
		,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f,0.27f};
	/// <summary>
	/// Entries 10 to 19 repeat entries 0 to 9, so the rate drops back from 1.2 to 0.4 at index 10;
	/// stamina instead rises to 0.27 by index 2 and stays there.
	/// </summary>
	public static float[] ThirstDescreaseLevel=new float[]{0.4f,0.6f,0.8f,1.2f,1.2f,1.2f,1.2f
		,1.2f,1.2f,1.2f,0.4f,0.6f,0.8f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f,1.2f};
	/// <summary>
	/// Hunger follows the same shape: 0.8, 1.2, 1.6, then 2, restarting at 0.8 at index 10.
	/// </summary>
	public static float[] HungerDescreaseLevel=new float[]{0.8f,1.2f,1.6f,2,2,2,2,2,2,2,0.8f,1.2f,1.6f,2,2,2,2,2,2,2};
	
	// Xp VsKills
	
	public static int XpKillAnimal=50;
	/// <summary>
	/// Marking an area, sleeping and killing a large animal each give 100 XP, twice a normal kill.
	/// </summary>
	public static int XpMarkArea=100;
	public static int XpSleep=100;
	public static int XpKillLargeAnimal=100;
	
	// INAPP PURCHASE PLAYHAVEN KEY
	
	public const string PLAYHAVEN_ANDROID_APP_TOKEN = "YOUR_PLAYHAVEN_APP_TOKEN";
	public const string PLAYHAVEN_ANDROID_APP_SECRET = "YOUR_PLAYHAVEN_APP_SECRET";
	
	// ADS KEY
	
	public const string MOPUB_INTERSTITIAL_ANDROID = "YOUR_MOPUB_INTERSTITIAL_ANDROID_AD_UNIT_ID";
	public const string MOPUB_VIDEO_ANDROID = "YOUR_MOPUB_VIDEO_ANDROID_AD_UNIT_ID";
	public const string MOPUB_INTERSTITIAL_IOS = "YOUR_MOPUB_INTERSTITIAL_IOS_AD_UNIT_ID";
	public const string MOPUB_VIDEO_IOS = "YOUR_MOPUB_VIDEO_IOS_AD_UNIT_ID";
	
	/// <summary>
	/// Both platforms use the same zone id.
	/// </summary>
	public const string UNITYADS_ZONEID_ANDROID = "rewardedVideoZone";
	public const string UNITYADS_ZONEID_IOS = "rewardedVideoZone";
	
	// URLS
	
	public const string Twitter_Url = "https://twitter.com/Brilaro";
	public const string Fb_Url = "https://www.facebook.com/Brilaro";
	public const string MoreGame_Url = "https://play.google.com/store/apps/developer?id=Brilaro,+Inc.+(Ticker:+RENREDOR)";
	
	// INAPP CURRENCY
	
	public const string Inapp_Currency = "Gems";
	
	// REWARD GEMS VIDEO
	
	public static int RewardedVidoGems=3;
	
	// RATE US LINKS
	
	public const string ANDROID_RATEUS_LINK = "market://details?id=com.brilaro.ultimate.lion.adventure";
	public const string IOS7_RATEUS_LINK="itms-apps://itunes.apple.com/app/idYOUR_APP_ID?at=YOUR_AFFILIATE_TOKEN";
	public const string IOS_RATEUS_LINK = "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID";
	
	// PREFABS
	
	public const string LoadingUi="UI/Loading";
	/// <summary>
	/// These popup paths are loaded with Resources.Load, as GameManager does for LoadingUi and
	/// InAppPurchaseSuccessfull, so each must name a prefab under a Resources folder.
	/// </summary>
	public const string RateUsPopup="UI/RateUs";
	public const string ThankYouPopup="UI/Thanks";
	public const string EnjoyingPopup="UI/Enjoying";
	public const string NotEnoughCoins="UI/ShortOfCoins";
	public const string UnlockSuccesfull="UI/Unlocked Successfully";
	public const string SuccesfullPurchase="UI/Purchase Successfully";
	public const string BuyPopup="UI/Buy";
	public const string RevivePopup="UI/Revive";
	public const string VideoNotAvailablePopup="UI/VideoNotAvailable";
	public const string InAppPurchaseSuccessfull="UI/InappPurchase Successfully";
	public const string VideoSuccessfully="UI/Video Successfully";
	public const string MobileJoystickButton="MobileJoystick";
	
	// TUTORIAL
	
	public static string[] TutorialString= {"Use joystick  <sprite=21> to move your lion \n ( Tap to continue )",
		"Tap Sprint button <sprite=20> to toggle run mode \n ( Tap to continue )",
		 "Swipe to look around and pinch to adjust zoom \n ( Tap to continue )",
		 "Tap Attack button to launch attack \n ( Tap to continue )",
		  "Pounce attack will kill your enemies quickly \n ( Tap to continue )",
		  "Keep the bars on the top full to stay alive \n ( Tap to continue )",
		  "Tap Lion icon on top left icon to explore menus",
		   "Tap Map icon in menus to see Missions/Quests"};
	
	// GAME TIPS
	
	public static string[] Game_Tips={"Complete quests to earn rewards.",
	"Level up improve your abilities.",
	"Mate and grow your cubs for hunt.",
		"Eat, Drink and Sleep.",
		"Beat lions and build a pride.",
		"Power attack can kill mighty bosses in one go.",
		"Spot your enemies on map and hunt them.",
		"Hyenas are spotted in elephant graveyard.",
		"Improve your abilities and kill quickly.",
		"Customise your lion with different colors.",
		"Keep an eye on your health and energy levels.",
		"Night vision can help you to spot enemies in darkness.",
		"Mark your den and sleep.",
		"Use Electric Attack to kill escaping animals."
	};

	// RANDOM NAMES

	public static string[] Main_Lion_Names={"Kimba"};
	
	public static string[] Lion_Names={"Cecil","Tocho","Nada","Kodo"};
	
	/// <summary>
	/// A non-generic Hashtable, so values come back as object and need a cast; being static, its
	/// contents persist across scene loads for the life of the process.
	/// </summary>
	public static System.Collections.Hashtable DenData=new System.Collections.Hashtable();
}
