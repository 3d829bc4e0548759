using UnityEngine;

/// <summary>
/// The commander's call-outs, played at the camera with the "sound" volume.
/// </summary>
public class CommandSounds : MonoBehaviour
{
	public AudioClip missionFailed, missionComplete, oneTargetRemaining;

	public void MissionFailed()
	{
		AudioSource.PlayClipAtPoint(missionFailed, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
	}

	public void MissionComplete()
	{
		AudioSource.PlayClipAtPoint(missionComplete, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
	}

	public void OneTargetRemaining()
	{
		AudioSource.PlayClipAtPoint(oneTargetRemaining, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
	}
}
