/*
 * Runs the flight HUD and settles each mission as complete or failed. Every LateUpdate refreshes
 * the guided-missile button, altitude, missile-side and health displays, then checks enemy, player
 * and timer state. The first outcome schedules its sound and panel through Invoke. Completion also
 * saves level unlocks and a star ratio to PlayerPrefs. Pause, the guided-missile offer and the
 * Escape key all change Time.timeScale, and replay, Menu, next and the closers set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the in-flight HUD and decides mission success or failure; outcomeDecided makes each
/// outcome fire only once per scene load.
/// </summary>
public class gui1 : MonoBehaviour {
	public GameObject MC;
	public GameObject MF;
	
	public Text speedText,AltitudeText;
	public GameObject Altmeter, Speedmeter;
	public Image Lmissile,Rmissile;
	/// <summary>
	/// Shared pause flag, set by pause and cleared by unpause; the timer failure check reads it, so
	/// time running out while paused does not fail the mission.
	/// </summary>
	public static bool p;
	public GameObject PauseMenu;
	public GameObject TopBar;
	bool outcomeDecided;

	/// <summary>
	/// Static, so their values outlive a scene reload; Start clears them on each load.
	/// </summary>
	public static bool MFail,MComp;
	public WeaponLauncher GuidedMissile;
	public Button GuidedFire, GuidedFireFiller;
	public GameObject GMissileBundle, MissileBundle, BoostBundle;
	/// <summary>
	/// Extra guided missiles this level gives on top of the count stored under "guidedmissile".
	/// </summary>
	public int guidedMissileNum;
	public Animator Filler;
	/// <summary>
	/// Time of the last accepted guided-missile press, used for the 1.5 s cooldown in FireGMissile.
	/// </summary>
	float lastGuidedFire;
	/// <summary>
	/// Once-only guards for the delayed fail screen and the one-target callout; pauseSettled gates
	/// unpausing with Escape and is set only by timeStop.
	/// </summary>
	bool failScheduled, oneRemainingScheduled, pauseSettled;

    public GameObject finalCam,Crshr;
    public GameObject Player;

    public Image PlayerHealth;
    /// <summary>
    /// Player HP read in Start and used as the denominator of the health bar fill.
    /// </summary>
    private float StartHealth;

	void Awake () {

	}

	void Start ()
    {
        Crshr = GameObject.FindGameObjectWithTag("Crosshair");
        Player = GameObject.FindGameObjectWithTag("Player");

        // A previous scene can end with time frozen by timeoff or pause, so scaling is restored
        // first.
        Time.timeScale = 1;

		MComp = false;
		MFail = false;

		p = false;

		lastGuidedFire = Time.time;

		GuidedMissile = GameObject.FindGameObjectWithTag ("guided").GetComponent<WeaponLauncher> ();
		// Ammo starts as the stored count plus this level's bonus, e.g. 2 stored and
		// guidedMissileNum 3 gives 5.
		GuidedMissile.Ammo = PlayerPrefs.GetInt ("guidedmissile") + guidedMissileNum; 

		// An empty launcher shows the fire button at half alpha.
		if (GuidedMissile.Ammo == 0) {
			GuidedFire.image.color = new Vector4 (GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 0.5f);
		} 
		// Plays the fill animation; disFiller clears the flag one second later.
		Filler.SetBool ("fill", true);
		Invoke ("disFiller", 1);

        // Without a tagged player StartHealth stays 0, and the health update in LateUpdate skips
        // in that case too.
        if (Player)
        {
            StartHealth = Player.GetComponent<DamageManager>().HP;
        }

		AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy();

	}
	
	void LateUpdate ()
    {
		// The filler overlay is visible only while guided ammo remains.
		if (GuidedMissile.Ammo == 0) {
			GuidedFireFiller.image.enabled = false;
		} else {
			GuidedFireFiller.image.enabled = true;
		}

		if (Application.loadedLevelName == "Scene2" || Application.loadedLevelName == "Scene4") {
			// The "one target remaining" callout plays once per load.
			if (!oneRemainingScheduled && GameObject.FindGameObjectsWithTag ("EnemyJet").Length == 1) {
				// The callout plays 2.1 s after the count first reaches one.
				Invoke ("OneRemaining", 2.1f);
				oneRemainingScheduled = true;
			}
		}

		//MISSIONCOMPLETE
		if (Application.loadedLevelName == "Scene3d 1" && JetController.Landed && Player.GetComponent<JetController> ().sp < 10f) {
				// No success while the fail screen or a shop bundle is open, nor after an outcome.
				if (!GameObject.FindGameObjectWithTag ("EnemyBase") && !MF.activeInHierarchy && !outcomeDecided && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy) {
					// MComp also makes pause refuse and keeps the player-lost failure branch from
					// running.
					MComp = true;

					// With a MissionComplete object in the scene, the panel waits 4 s for dialg;
					// otherwise it opens now.
					if (GameObject.FindGameObjectWithTag ("MissionComplete") != null) {
                        TopBar.SetActive(false);
						Invoke ("dialg", 4);
					} else {
						MC.SetActive (true);
						TopBar.SetActive (false);
					}
					outcomeDecided = true;
					if (Application.loadedLevelName == "Scene1d 1") {
						// Unlocks only ever rise: the stored value, default 1, is raised to this
						// level's next index only if it is lower.
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 2) {
							PlayerPrefs.SetInt ("UnLockedLevel", 2);
						}
						// Star score is the fraction of time left, e.g. 30 s remaining of a 120 s
						// gameTime stores 0.25.
						PlayerPrefs.SetFloat ("star1", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene1d") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 3) {
							PlayerPrefs.SetInt ("UnLockedLevel", 3);
						}
						PlayerPrefs.SetFloat ("star2", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene2d") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 4) {
							PlayerPrefs.SetInt ("UnLockedLevel", 4);
						}
						PlayerPrefs.SetFloat ("star3", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene3d") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 5) {
							PlayerPrefs.SetInt ("UnLockedLevel", 5);
						}
						PlayerPrefs.SetFloat ("star4", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene3d 2") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 6) {
							PlayerPrefs.SetInt ("UnLockedLevel", 6);
						}
						PlayerPrefs.SetFloat ("star5", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene5d") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 7) {
							PlayerPrefs.SetInt ("UnLockedLevel", 7);
						}
						PlayerPrefs.SetFloat ("star6", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene5d 2") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 8) {
							PlayerPrefs.SetInt ("UnLockedLevel", 8);
						}
						PlayerPrefs.SetFloat ("star7", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					} else if (Application.loadedLevelName == "Scene5d 5") {
						if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 9) {
							PlayerPrefs.SetInt ("UnLockedLevel", 9);
						}
						PlayerPrefs.SetFloat ("star8", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
					}
				}
		} 
		else if (!GameObject.FindGameObjectWithTag ("EnemyJet") && (GameObject.FindGameObjectWithTag ("Player") != null) && !MF.activeInHierarchy && !outcomeDecided && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy) {
			// Reached when no EnemyJet is left, the player exists and no outcome, fail screen or
			// shop bundle is showing.
			MComp = true;

			if (GameObject.FindGameObjectWithTag ("MissionComplete") != null) {
                TopBar.SetActive(false);
				Invoke ("dialg", 4);
			} else {
				MC.SetActive (true);
				TopBar.SetActive (false);
			}
			outcomeDecided = true;
			// Same unlock and star saving as above, plus Scene5d 7, which unlocks level 10 and
			// writes star9.
			if (Application.loadedLevelName == "Scene1d 1") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 2) {
					PlayerPrefs.SetInt ("UnLockedLevel", 2);
				}
				PlayerPrefs.SetFloat ("star1", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene1d") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 3) {
					PlayerPrefs.SetInt ("UnLockedLevel", 3);
				}
				PlayerPrefs.SetFloat ("star2", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene2d") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 4) {
					PlayerPrefs.SetInt ("UnLockedLevel", 4);
				}
				PlayerPrefs.SetFloat ("star3", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene3d") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 5) {
					PlayerPrefs.SetInt ("UnLockedLevel", 5);
				}
				PlayerPrefs.SetFloat ("star4", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene3d 2") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 6) {
					PlayerPrefs.SetInt ("UnLockedLevel", 6);
				}
				PlayerPrefs.SetFloat ("star5", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene5d") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 7) {
					PlayerPrefs.SetInt ("UnLockedLevel", 7);
				}
				PlayerPrefs.SetFloat ("star6", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene5d 2") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 8) {
					PlayerPrefs.SetInt ("UnLockedLevel", 8);
				}
				PlayerPrefs.SetFloat ("star7", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene5d 5") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 9) {
					PlayerPrefs.SetInt ("UnLockedLevel", 9);
				}
				PlayerPrefs.SetFloat ("star8", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			} else if (Application.loadedLevelName == "Scene5d 7") {
				if (PlayerPrefs.GetInt ("UnLockedLevel", 1) < 10) {
					PlayerPrefs.SetInt ("UnLockedLevel", 10);
				}
				PlayerPrefs.SetFloat ("star9", gameObject.GetComponent<Timer> ().RemainingTime / gameObject.GetComponent<Timer> ().gameTime);
			}
		} 
		else if (GameObject.FindGameObjectWithTag ("Player") == null && !MComp) 
		{
			// The player is gone and no success was recorded, so the mission fails; this branch
			// does not check the pause flag or open panels.
			MFail = true;

			TopBar.SetActive(false);

			// The failure sound and screen are scheduled once.
			if (!failScheduled) {
				// MFsound runs 4 s later in scaled time.
				Invoke ("MFsound", 4);
				failScheduled = true;
			}

			outcomeDecided = true;
		}

		// if timer is over Mission Fail
		if (gameObject.GetComponent<Timer> ().RemainingTime <= 0 || GameObject.FindGameObjectWithTag ("Player") == null) 
		{
			// Time running out fails the mission only while no outcome, success panel, shop bundle
			// or pause is active.
			if (!MC.activeInHierarchy && !outcomeDecided && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy && !p) {
			MFail = true;
			
			TopBar.SetActive(false);
			
			if (!failScheduled) {
				Invoke ("MFsound", 4);
				failScheduled = true;
			}
			
			outcomeDecided = true;
			}
		}

		// The meters show only while CameraSwitch.c is false.
		if (gameObject.GetComponent<CameraSwitch> ().c == false) {
			Altmeter.SetActive (true);
			Speedmeter.SetActive (true);
			
			// Altitude is the player's world y truncated to an int, e.g. 152.7 becomes " 152ft".
			if (GameObject.FindGameObjectWithTag ("Player") != null) AltitudeText.text = " " +  ((int)(GameObject.FindGameObjectWithTag ("Player").transform.position.y)).ToString ()+"ft";
		} 
		else
		{
			Altmeter.SetActive(false);
			Speedmeter.SetActive(false);
		}


		//missile indicator
		if (GameObject.FindGameObjectWithTag ("Player") != null) {
			// currentOuter 0 marks the right missile red and the left white, 1 the reverse; any
			// other value leaves the colors unchanged.
			if (GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<WeaponLauncher> ().currentOuter == 0) {
				Rmissile.color = Color.red;
				Lmissile.color = Color.white;
			} else if (GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<WeaponLauncher> ().currentOuter == 1) {
				Lmissile.color = Color.red;
				Rmissile.color = Color.white;
			}
		} 

		//back button func
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape handles the topmost overlay first, in this order: guided bundle, missile
			// bundle, booster bundle, then pause.
			if (GMissileBundle.activeInHierarchy) {
				closeGMissileBundle ();
				closeGMissileBundle1 ();
				closeGMissileBundle2 ();
			}
			else if (MissileBundle.activeInHierarchy) {
				print ("close22");
				gameObject.GetComponent<FireController1>().closeMissileBundle ();
			}
			else if(BoostBundle.activeInHierarchy) {
				print ("close22");
				gameObject.GetComponent<Booster1> ().HideBoosterBundle ();
			}
			else if(p && pauseSettled) {
				// Unpausing by Escape needs pauseSettled, which only timeStop sets, and clears it
				// again.
				unpause ();
				pauseSettled = false;
			}
			else if (!p) {
				// The camera switch is reset before pausing, so the HUD meters come back.
				gameObject.GetComponent<CameraSwitch> ().c = false;
				pause ();
			}

		}
        if (Player)
        {
            // Bar fill is the HP fraction, e.g. 50 of 200 gives 0.25.
            PlayerHealth.fillAmount = Player.GetComponent<DamageManager>().HP / StartHealth;
        }
    }

	/// <summary>
	/// Runs 4 s after failure: plays the failure line, shows the fail panel, turns off
	/// FireController1.chk, shows ads and freezes time 2.5 s later through timeoff.
	/// </summary>
	void MFsound () {

		GameObject.FindGameObjectWithTag ("cva").GetComponent<CommandSounds> ().MissionFailed ();
		Invoke ("timeoff", 2.5f);
		MF.SetActive (true);

		gameObject.GetComponent<FireController1> ().chk = false;

		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.ShowUnityAddAndHeyzapp ();
		AdsManager.Instance.nativeaddLarge();
	}

	/// <summary>
	/// Freezes the game at the end of both the fail and the complete sequences.
	/// </summary>
	void timeoff () {
		Time.timeScale = 0;
	}

	/// <summary>
	/// Restores time scaling before reloading the current scene by build index.
	/// </summary>
	public void replay ()
    {
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy ();
	}

	public void Menu ()
    {
		Time.timeScale = 1;
		Application.LoadLevel ("MissionsNew");
		AdsManager.Instance.Nativealargedestroy ();
	}
	/// <summary>
	/// Stores the scene that follows the current one under "level", e.g. Scene2d stores Scene3d; an
	/// unlisted scene leaves it unchanged. It then loads "mission2" unless the current scene is
	/// "Scene6".
	/// </summary>
	public void next ()
    {
		Time.timeScale = 1;
		if (Application.loadedLevelName == "Scene1d 1") {
			PlayerPrefs.SetString ("level", "Scene1d");
		} else if (Application.loadedLevelName == "Scene1d") {
			PlayerPrefs.SetString ("level", "Scene2d");
		} else if (Application.loadedLevelName == "Scene2d") {
			PlayerPrefs.SetString ("level", "Scene3d");
		} else if (Application.loadedLevelName == "Scene3d") {
			PlayerPrefs.SetString ("level", "Scene3d 2");
		} else if (Application.loadedLevelName == "Scene3d 2") {
			PlayerPrefs.SetString ("level", "Scene5d");
		} else if (Application.loadedLevelName == "Scene5d") {
			PlayerPrefs.SetString ("level", "Scene5d 2");
		} else if (Application.loadedLevelName == "Scene5d 2") {
			PlayerPrefs.SetString ("level", "Scene5d 5");
		} else if (Application.loadedLevelName == "Scene5d 5") {
			PlayerPrefs.SetString ("level", "Scene5d 7");
		} else if (Application.loadedLevelName == "Scene5d 7") {
			PlayerPrefs.SetString ("level", "Scene6d");
		}

		if (Application.loadedLevelName != "Scene6")
        {
			Application.LoadLevel ("mission2");
		} 
	}

	/// <summary>
	/// Sets the animator's left-roll flag; RoleStop clears it together with the right-roll flag.
	/// </summary>
	public void leftRole(){
		GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Animator> ().SetBool ("MultirolingN", true);
	}
	
	public void RightRole(){
		GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Animator> ().SetBool ("Multiroling", true);
	}

	/// <summary>
	/// Invoked from LateUpdate once a single enemy jet remains.
	/// </summary>
	void OneRemaining () {
		GameObject.FindGameObjectWithTag ("cva").GetComponent<CommandSounds> ().OneTargetRemaining ();
	}

	public void RoleStop(){
		GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Animator> ().SetBool ("Multiroling", false);
		GameObject.FindGameObjectWithTag ("Player").GetComponentInChildren<Animator> ().SetBool ("MultirolingN", false);
	}

	/// <summary>
	/// Refuses while any outcome, end panel or shop bundle is active. Otherwise it shows the pause
	/// menu with ads and freezes time, which also holds scaled Invoke timers.
	/// </summary>
	public void pause(){
		if(!MComp && !MFail && !MF.activeInHierarchy && !MC.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy)
		{
            p = true;
            TopBar.SetActive(false);
            PauseMenu.SetActive(true);
            Time.timeScale = 0;

            AdsManager.Instance.ShowBannerAtTop();
            AdsManager.Instance.ShowUnityAddAndHeyzapp();
            AdsManager.Instance.nativeaddLarge();
		}
	}
	
	void mediation() {

		if (PlayerPrefs.GetInt ("Removeads") == 1) {
			AdsManager.Instance.ShowBannerAtTop();
		}
	}

	/// <summary>
	/// The only place pauseSettled is set, which lets Escape unpause.
	/// </summary>
	void timeStop ()
    {
		Time.timeScale = 0;
		pauseSettled = true;
	}

	public void unpause(){
		
		// Resumes only when no end panel or shop bundle is open, and recalibrates the
		// accelerometer before restoring the HUD.
		if(!MF.activeInHierarchy && !MC.activeInHierarchy && !MissileBundle.activeInHierarchy && !GMissileBundle.activeInHierarchy){
			Time.timeScale = 1;
			p = false;

			AccelerometerCalibrator.Calliberate ();
			
			PauseMenu.SetActive(false);
			TopBar.SetActive(true);

			AdsManager.Instance.HideBanner();
			AdsManager.Instance.Nativealargedestroy();
		}
	}

	void FillAgain(){
		GuidedFire.image.fillAmount = 1;
	}

	/// <summary>
	/// Delayed success sequence: plays the completion line, shows the panel, turns off finalCam,
	/// shows ads and freezes time 1.5 s later.
	/// </summary>
	void dialg () {

		GameObject.FindGameObjectWithTag ("cva").GetComponent<CommandSounds> ().MissionComplete ();

		MC.SetActive (true);
        finalCam.SetActive(false);

		AdsManager.Instance.ShowBannerAtTop();
		AdsManager.Instance.ShowUnityAddAndHeyzapp ();
		AdsManager.Instance.nativeaddLarge();

		Invoke("timeoff",1.5f);
	}



	public void FireGMissile() {

		// A press within 1.5 s of the last accepted one does nothing but print.
		if (Time.time > lastGuidedFire + 1.5f)
        {
            if (GuidedMissile.Ammo > 0)
            {
                WeaponLauncher.Gmissile_to_fire = true;
                GuidedMissile.Shoot();

                // Only the stored count is decremented, and it never goes below zero; e.g. with 1
                // stored and a level bonus of 3, the first shot takes it to 0 and later shots
                // leave it there.
                if (PlayerPrefs.GetInt("guidedmissile") > 0)
                {
                    PlayerPrefs.SetInt("guidedmissile", PlayerPrefs.GetInt("guidedmissile") - 1);
                }

                Filler.SetBool("fill", true);
                Invoke("disFiller", 0.4f);
            }
            else if (!MFail && !MComp)
            {
                // With no ammo the press opens the guided-missile offer and freezes time instead,
                // unless an outcome is already set.
                Time.timeScale = 0;
                GMissileBundle.SetActive(true);
                TopBar.SetActive(false);
            }

            if (GuidedMissile.Ammo == 0)
            {
                GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 0.5f);
            }

            // Reset on every accepted press, including one that opened the offer.
            lastGuidedFire = Time.time;
            print(GuidedMissile.Ammo);
        }
		print ("IN PREFS:  " + PlayerPrefs.GetInt ("guidedmissile"));
		print ("GuidedMissile.Ammo: " + GuidedMissile.Ammo);
	}

	/// <summary>
	/// Adds 3 to the stored count and sets Ammo to that total, e.g. 0 stored gives 3. It then
	/// restores the button, resumes time, closes the panel and disables GuidedMissile.
	/// </summary>
	public void closeGMissileBundle() {

		Time.timeScale = 1;
		PlayerPrefs.SetInt ("guidedmissile", PlayerPrefs.GetInt ("guidedmissile") + 3);
		GuidedMissile.Ammo = PlayerPrefs.GetInt ("guidedmissile"); 
		
		if (GuidedMissile.Ammo > 0) {
			GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 1f);

			Filler.SetBool ("fill", true);
			Invoke ("disFiller", 0.4f);
		} 
		GMissileBundle.SetActive (false);
		TopBar.SetActive (true);
		GuidedMissile.enabled=false;
	}

	/// <summary>
	/// Same as closeGMissileBundle with 6 added, and it leaves the launcher enabled.
	/// </summary>
	public void closeGMissileBundle1() {
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("guidedmissile", PlayerPrefs.GetInt ("guidedmissile") + 6);
		GuidedMissile.Ammo = PlayerPrefs.GetInt ("guidedmissile"); 
		
		if (GuidedMissile.Ammo > 0) {
			GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 1f);
			Filler.SetBool ("fill", true);
			Invoke ("disFiller", 0.4f);
		} 
		GMissileBundle.SetActive (false);
		TopBar.SetActive (true);
	}
	/// <summary>
	/// Same with 12 added, and it also leaves the launcher enabled.
	/// </summary>
	public void closeGMissileBundle2() {

		Time.timeScale = 1;
		PlayerPrefs.SetInt ("guidedmissile", PlayerPrefs.GetInt ("guidedmissile") + 12);
		GuidedMissile.Ammo = PlayerPrefs.GetInt ("guidedmissile"); 
		
		if (GuidedMissile.Ammo > 0) {
			GuidedFire.image.color = new Vector4(GuidedFire.image.color.r, GuidedFire.image.color.g, GuidedFire.image.color.b, 1f);
			Filler.SetBool ("fill", true);
			Invoke ("disFiller", 0.4f);
		} 
		GMissileBundle.SetActive (false);
		TopBar.SetActive (true);
	}

	/// <summary>
	/// Closes the offer and resumes time without adding missiles.
	/// </summary>
	public void closer() {
		Time.timeScale = 1;
		
		GMissileBundle.SetActive(false);
		TopBar.SetActive(true);
	}

	/// <summary>
	/// Clears the fill flag that was set before each Invoke of this method.
	/// </summary>
	void disFiller () {
		Filler.SetBool ("fill", false);
	}
}
