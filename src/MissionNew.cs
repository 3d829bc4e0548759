/*
 * Runs a mission-select map in which the "UnLockedLevel" preference decides how much is open.
 * Start hides the lock objects up to that level, points the Tracker's SmoothFollow2D1 at the
 * marker named for it and records it as the chosen mission. Tapping a marker that carries this
 * script makes its name the chosen mission and retargets the Tracker. Two seconds later it calls
 * load, which maps the mission to a scene name, stores it under "level" and opens mission2, or
 * vibrates when the mission is not yet unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionNew : MonoBehaviour
{
	public GameObject Tracker;
	/// <summary>
	/// Static, so every marker and the map share one chosen mission, and the value outlives the
	/// scene.
	/// </summary>
	static string chosenMission;
	public Button Play;
	public Sprite Unlocked;
	public AudioSource ad;
	public AudioClip click, clickb;
	public GameObject Lock2, Locker, level3Lock, level4Lock, level5Lock, level6Lock, level7Lock, level8Lock, level9Lock;

	// Use this for initialization
	void Start()
	{
		AdsManager.Instance.ShowInterstitial();
		Tracker = GameObject.Find("Tracker");
		// ad plays once on start and again with each tap.
		ad.Play();

		// An unset preference counts as level 1; a stored value below 1 matches no branch and
		// leaves the map as the scene set it.
		if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 1)
		{
			chosenMission = "1";
			// Markers are found by object name, so each mission's marker must be named with its
			// number.
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("1").transform;

		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 2)
		{
			// From level 2 on, Locker is hidden and Play shows the Unlocked sprite.
			chosenMission = "2";
			Locker.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("2").transform;
			Play.image.sprite = Unlocked;
			Lock2.SetActive(false);
			print("Lock");
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 3)
		{
			chosenMission = "3";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("3").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 4)
		{
			chosenMission = "4";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("4").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 5)
		{
			chosenMission = "5";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("5").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 6)
		{
			chosenMission = "6";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			level6Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("6").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 7)
		{
			chosenMission = "7";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			level6Lock.SetActive(false);
			level7Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("7").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) == 8)
		{
			chosenMission = "8";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			level6Lock.SetActive(false);
			level7Lock.SetActive(false);
			level8Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("8").transform;
			Play.image.sprite = Unlocked;
		}
		else if (PlayerPrefs.GetInt("UnLockedLevel", 1) >= 9)
		{
			// Any level of 9 or more is treated as 9, the highest mission here.
			chosenMission = "9";
			Lock2.SetActive(false);
			level3Lock.SetActive(false);
			Locker.SetActive(false);
			level4Lock.SetActive(false);
			level5Lock.SetActive(false);
			level6Lock.SetActive(false);
			level7Lock.SetActive(false);
			level8Lock.SetActive(false);
			level9Lock.SetActive(false);
			Tracker.GetComponent<SmoothFollow2D1>().target = GameObject.Find("9").transform;
			Play.image.sprite = Unlocked;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// The Android back key maps to Escape, so it also leaves for the store scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("store");
		}

	}

	void OnMouseDown()
	{
		// name is this object's name, which becomes the chosen mission id.
		if (name != null)
		{
			chosenMission = name;
			print(name);

			// The stage opens two seconds after the tap, for the mission chosen at that moment.
			Invoke("load", 2);
			ad.Play();

		}
		// The Tracker follows the tapped marker even when its mission is locked.
		Tracker.GetComponent<SmoothFollow2D1>().target = gameObject.transform;
		// Only missions 1 and 2 change the Play sprite here; any other tap leaves the sprite as it
		// was.
		if (chosenMission == "1")
		{

			Play.image.sprite = Unlocked;

		}
		else if (chosenMission == "2" && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 2)
		{
			print("Marlow");
			Play.image.sprite = Unlocked;

		}
	}

	public void load()
	{
		print("called");

		// Here a missing preference counts as 0, so only mission 1 loads without saved progress.
		if (chosenMission == "1")
		{
			PlayerPrefs.SetString("level", "Scene1d 1");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "2") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 2)
		{
			PlayerPrefs.SetString("level", "Scene1d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "3") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 3)
		{
			PlayerPrefs.SetString("level", "Scene2d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "4") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 4)
		{
			PlayerPrefs.SetString("level", "Scene3d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "5") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 5)
		{
			PlayerPrefs.SetString("level", "Scene3d 2");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "6") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 6)
		{
			PlayerPrefs.SetString("level", "Scene5d");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "7") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 7)
		{
			PlayerPrefs.SetString("level", "Scene5d 2");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "8") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 8)
		{
			PlayerPrefs.SetString("level", "Scene5d 5");
			Application.LoadLevel("mission2");
		}
		else if ((chosenMission == "9") && PlayerPrefs.GetInt("UnLockedLevel", 0) >= 9)
		{
			PlayerPrefs.SetString("level", "Scene5d 7");
			Application.LoadLevel("mission2");
		}
		else
		{
			// Example: with UnLockedLevel 3 and mission 4 chosen, no branch matches, so the device
			// vibrates and clickb plays.
			Handheld.Vibrate();
			AudioSource.PlayClipAtPoint
				(clickb, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));

		}

		// click plays after both outcomes, whether a scene loads or not.
		AudioSource.PlayClipAtPoint
			(click, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
	}

	public void back()
	{
		Application.LoadLevel("store");
	}
}
