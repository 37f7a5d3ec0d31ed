/*
 * Shows health as a bar fill fraction and a row of point icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthSystem : MonoBehaviour
{
    public Image HealthBarFillImage;
    public Image[] Points;

    void Start()
    {
       
    }

    

    //If partner or player gets hit
    public void SetReferanceHealth(float TotalHealth,float CurrentHealth, int TotalPoints, int CurrentPoints)
    {
        HealthBarFillImage.fillAmount = CurrentHealth / TotalHealth;

        for (int i = 0; i < Points.Length; i++)
        {
            if (i < CurrentPoints)
            {
                // Example: with CurrentPoints 2 and four icons, icons 0 and 1 fade in over one
                // second, and icons 2 and 3 vanish almost at once.
                Points[i].CrossFadeAlpha(1, 1, true);
            }
            else
            {
                Points[i].CrossFadeAlpha(0, 0.01f, true);
            }
        }
    }

}
