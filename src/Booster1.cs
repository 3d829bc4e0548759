using UnityEngine;

/// <summary>
/// Closes the booster bundle.
/// </summary>
public class Booster1 : MonoBehaviour
{
	public void HideBoosterBundle()
	{
		Time.timeScale = 1;
		GetComponent<gui1>().BoostBundle.SetActive(false);
		GetComponent<gui1>().TopBar.SetActive(true);
	}
}
