using UnityEngine;

public static class UserPrefs
{
    // True until saved progress has been loaded.
    public static bool FirstTimeGameRun = true;
    public static int Gems;
    public static int ElectricAttack;
    public static int PowerAttack;
    // Counts from 0 and indexes the 20-entry tables of Constants.
    public static int CurrentLevel;
    /// <summary>
    /// Default of 4, the same default that Load uses when nothing is stored.
    /// </summary>
    public static int vitality = 4;

    public static void Load()
    {
        // Only Save writes "ProgressSaved", so every run counts as the first until progress has
        // been saved once.
        FirstTimeGameRun = !PlayerPrefs.HasKey("ProgressSaved");
        Gems = PlayerPrefs.GetInt("Gems", 0);
        ElectricAttack = PlayerPrefs.GetInt("ElectricAttack", 0);
        PowerAttack = PlayerPrefs.GetInt("PowerAttack", 0);
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel", 0);
        vitality = PlayerPrefs.GetInt("vitality", 4);
        // One key per den, "DenCaptured0" onward, holding 1 for captured and 0 otherwise.
        for (int i = 0; i < Constants.DenCaptured.Length; i++)
        {
            Constants.DenCaptured[i] = PlayerPrefs.GetInt("DenCaptured" + i, 0) == 1;
        }
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("Gems", Gems);
        PlayerPrefs.SetInt("ElectricAttack", ElectricAttack);
        PlayerPrefs.SetInt("PowerAttack", PowerAttack);
        PlayerPrefs.SetInt("CurrentLevel", CurrentLevel);
        PlayerPrefs.SetInt("vitality", vitality);
        for (int i = 0; i < Constants.DenCaptured.Length; i++)
        {
            PlayerPrefs.SetInt("DenCaptured" + i, Constants.DenCaptured[i] ? 1 : 0);
        }
        PlayerPrefs.SetInt("ProgressSaved", 1);
        // Without this call, the values set above stay in memory and do not reach storage.
        PlayerPrefs.Save();
    }
}
