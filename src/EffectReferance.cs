/*
 * Switches effect objects and a night-vision component on and off. ShowEffect and HideEffect act
 * on the first Effects entry whose name contains the text; ActiveNightVision flips IsActive onto
 * the component, and SwitchOffNightVision clears both when it is on.
 */
using UnityEngine;
using AdvancedNightVision;

public class EffectReferance : SingletonForScripts<EffectReferance> {

	public GameObject[] Effects ;
	public GameObject NightVision ;
	
	private bool IsActive=false;

	public void HideEffect(string Value)
	{
		foreach(GameObject g in Effects)
		{
			// Substring match: passing Trail would hit whichever of Trail1 or Trail2 comes first
			// in Effects.
			if(g.gameObject.name.Contains(Value))
			{
				g.gameObject.SetActive(false);
				break;
			}
		}
	}
	
	public void ShowEffect(string Value)
	{
		foreach(GameObject g in Effects)
		{
			if(g.gameObject.name.Contains(Value))
			{
				g.gameObject.SetActive(true);
				break;
			}
		}
	}
	
	public void ActiveNightVision()
	{
		IsActive = !IsActive; 
		if(IsActive)
		{
			NightVision.GetComponent<DemoAdvancedNightVision>().enabled = true;
		}
		if(!IsActive)
		{
			NightVision.GetComponent<DemoAdvancedNightVision>().enabled = false;
		}
	}

	public void SwitchOffNightVision()
	{
		if(NightVision.GetComponent<DemoAdvancedNightVision>().enabled)
		{
			IsActive=false;
			NightVision.GetComponent<DemoAdvancedNightVision>().enabled = false;
		}
	}
}
