/*
 * canopyDown plays the click and canopy sounds, lowers the Canopy animator and five seconds later
 * calls Load. Load loads the scene named by the "level" preference asynchronously, and Update
 * stretches bar with its progress. LoadLevel saves that preference and opens mission2.
 */
using UnityEngine;
using System.Collections;

public class Mission : MonoBehaviour
{
	public Animator Canopy;
	private bool canopyClosed;

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	AsyncOperation stageLoad;
	public Transform bar;
	public AudioClip ButtonClick, CanopyDownSound;

	void Update()
	{
		if (stageLoad != null)
		{
			// Progress 0.5 gives an x scale of 1.
			bar.localScale = new Vector3(stageLoad.progress * 2, bar.localScale.y, bar.localScale.z);
		}
	}

	public void LoadLevel(string name)
	{

		AudioSource.PlayClipAtPoint
			(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		
		Application.LoadLevel("mission2");
		PlayerPrefs.SetString("level", name);

	}

	public void Load()
	{

		stageLoad = Application.LoadLevelAsync(PlayerPrefs.GetString("level", string.Empty));
		StartCoroutine(WaitForLoad());
	}


	public void canopyDown()
	{

		if (!canopyClosed)
		{
			AudioSource.PlayClipAtPoint(ButtonClick, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			AudioSource.PlayClipAtPoint(CanopyDownSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			if (Canopy)
			{
				Canopy.SetInteger("CockpitDown", 1);
			}

			Invoke("Load", 5f);
			// Set so that further taps cannot schedule another load.
			canopyClosed = true;

		}
	}

	IEnumerator WaitForLoad()
	{

		yield return stageLoad;

	}
}
