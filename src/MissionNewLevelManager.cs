/*
 * Runs a six-mission select map driven by the "UnLockedLevel" preference. Start hides the lock
 * objects up to that level and activates only the levAnim object for it. A tap on a marker with
 * this script makes its name the chosen mission, moves Pointer and Tracker to it, and shows Play
 * as Unlocked or Locked with LockIM to match. Two seconds later it calls load, which stores the
 * mission's scene name under "level" and opens mission2, or vibrates if the mission is still
 * locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionNewLevelManager : MonoBehaviour
{
	public GameObject Pointer;
	public GameObject Tracker;
	/// <summary>
	/// Static, so all markers share the chosen mission and it persists after the scene changes.
	/// </summary>
	static string chosenMission;
	public Button Play;
	public GameObject LockIM;
	public Sprite Unlocked;
	public Sprite Locked;
	public AudioSource ad;
	public AudioClip click, clickb;
	public GameObject level2Lock, level3Lock, level4Lock, level5Lock, level6Lock;
	public GameObject levAnim1;
	public GameObject levAnim2, levAnim3, levAnim4, levAnim5, levAnim6;

	// Use this for initialization
	void Start()
	{
		print("//MissionNewLevelManagerScript");
		// Pointer and Tracker are looked up by object name; OnMouseDown needs both to be found.
		Pointer = GameObject.Find("Pointer");
		Tracker = GameObject.Find("Tracker");


		// Unset counts as level 1; a value below 1 matches no branch, so the objects keep their
		// scene state.
		if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 1)
		{

			levAnim1.SetActive(true);
			levAnim2.SetActive(false);
			levAnim3.SetActive(false);
			levAnim4.SetActive(false);
			levAnim5.SetActive(false);
			levAnim6.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 2)
		{
			// Level 2 example: lock 2 is hidden, locks 3 to 6 are shown, and only levAnim2 is
			// active.
			level2Lock.SetActive(false);
			
			level3Lock.SetActive(true);
			
			level4Lock.SetActive(true);
			
			level5Lock.SetActive(true);
			level6Lock.SetActive(true);
			levAnim1.SetActive(false);
			levAnim2.SetActive(true);
			levAnim3.SetActive(false);
			levAnim4.SetActive(false);
			levAnim5.SetActive(false);
			levAnim6.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 3)
		{
			level2Lock.SetActive(false);
			level3Lock.SetActive(false);
			
			level4Lock.SetActive(true);
			
			level5Lock.SetActive(true);
			
			level6Lock.SetActive(true);
			levAnim1.SetActive(false);
			levAnim2.SetActive(false);
			levAnim3.SetActive(true);
			levAnim4.SetActive(false);
			levAnim5.SetActive(false);
			levAnim6.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 4)
		{
			level2Lock.SetActive(false);
			level3Lock.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(true);
			
			level6Lock.SetActive(true);
			levAnim1.SetActive(false);
			levAnim2.SetActive(false);
			levAnim3.SetActive(false);
			levAnim4.SetActive(true);
			levAnim5.SetActive(false);
			levAnim6.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 5)
		{
			level2Lock.SetActive(false);
			level3Lock.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			
			level6Lock.SetActive(true);
			levAnim1.SetActive(false);
			levAnim2.SetActive(false);
			levAnim3.SetActive(false);
			levAnim4.SetActive(false);
			levAnim5.SetActive(true);
			levAnim6.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 6)
		{
			// Any level of 6 or more opens all six missions.
			level2Lock.SetActive(false);
			level3Lock.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			level6Lock.SetActive(false);
			levAnim1.SetActive(false);
			levAnim2.SetActive(false);
			levAnim3.SetActive(false);
			levAnim4.SetActive(false);
			levAnim5.SetActive(false);
			levAnim6.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// GetInt returns 0 for an unset remove_ads, so Escape reaches the store unless that
		// preference holds another value.
		if (Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt("remove_ads") == 0)
		{
			Application.LoadLevel("store");
		}

	}

	void OnMouseDown()
	{
		if (name != null)
		{
			chosenMission = name;
			print(name);

			// load reads chosenMission after the delay, so a second tap within two seconds changes
			// which mission both pending calls load.
			Invoke("load", 2);
			ad.Play();

		}
		// Pointer and Tracker follow the tapped marker whether or not it is unlocked.
		Pointer.GetComponent<SmoothFollow2D1>().target = gameObject.transform;
		Tracker.GetComponent<SmoothFollow2D1>().target = gameObject.transform;
		// A mission shows as unlocked once saved progress reaches its number; mission 1 always.
		if (chosenMission == "1")
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else if ((chosenMission == "2") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 2)
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else if ((chosenMission == "3") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 3)
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else if ((chosenMission == "4") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 4)
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else if ((chosenMission == "5") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 5)
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else if ((chosenMission == "6") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 6)
		{
			Play.image.sprite = Unlocked;
			LockIM.SetActive(false);

		}
		else
		{
			LockIM.SetActive(true);
			Play.image.sprite = Locked;
		}
	}

	public void load()
	{
		print("called");

		// Mission 1 loads with no saved progress; the rest need UnLockedLevel, read with default
		// 0, to be at least their number.
		if (chosenMission == "1")
		{
			PlayerPrefs.SetString("level", "Scene1d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "2") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 2)
		{
			PlayerPrefs.SetString("level", "Scene2d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "3") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 3)
		{
			PlayerPrefs.SetString("level", "Scene3d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "4") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 4)
		{
			PlayerPrefs.SetString("level", "Scene3d 2");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "5") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 5)
		{
			PlayerPrefs.SetString("level", "Scene5d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "6") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 6)
		{
			PlayerPrefs.SetString("level", "Scene5d 2");
			Application.LoadLevel("mission2");
		}
		else
		{
			// A locked choice vibrates and plays clickb, then falls through to click as well.
			Handheld.Vibrate();
			
			AudioSource.PlayClipAtPoint
				(clickb, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

		}
		
		AudioSource.PlayClipAtPoint
			(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
	}

	public void back()
	{
		// With remove_ads set to a nonzero value, back does nothing.
		if (PlayerPrefs.GetInt("remove_ads") == 0)
		{
			Application.LoadLevel("store");
		}
	}
}
