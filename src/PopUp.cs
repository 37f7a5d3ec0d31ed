using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    public Text PopUpText;

    /// <summary>
    /// A value of 80 gives "80 Gems", the text the purchase test expects.
    /// </summary>
    public void InappPurchaseText(int Value)
    {
        PopUpText.text = Value.ToString() + " " + Constants.Inapp_Currency;
    }
}
