using UnityEngine;
using UnityEngine.UI;

public class UIReferenceManager : SingletonForScripts<UIReferenceManager>
{
    public Button[] Buttons;
    public GameObject Hud;

    public void ShowButton(string Value)
    {
        GetButton(Value).gameObject.SetActive(true);
    }

    public void HideButton(string Value)
    {
        GetButton(Value).gameObject.SetActive(false);
    }

    public void LockButton(string Value)
    {
        GetButton(Value).interactable = false;
    }

    public void UnLockButton(string Value)
    {
        GetButton(Value).interactable = true;
    }

    public void HideHud()
    {
        Hud.SetActive(false);
    }

    /// <summary>
    /// Matches by object name and returns the first hit. An unknown name gives null, which makes
    /// the callers throw.
    /// </summary>
    private Button GetButton(string Value)
    {
        foreach (Button b in Buttons)
        {
            if (b.gameObject.name == Value)
            {
                return b;
            }
        }
        return null;
    }
}
