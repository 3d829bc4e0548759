using UnityEngine;

/// <summary>
/// chk is true while the player may fire; closes the missile bundle.
/// </summary>
public class FireController1 : MonoBehaviour
{
	public bool chk = true;

	public void closeMissileBundle()
	{
		Time.timeScale = 1;
		GetComponent<gui1>().MissileBundle.SetActive(false);
		GetComponent<gui1>().TopBar.SetActive(true);
	}
}
