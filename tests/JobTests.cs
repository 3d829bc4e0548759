/*
 * Drives scenes of the example program through text commands, then checks scene objects, scene
 * names, saved preferences, console output and the time scale. Each test gets a fresh instance.
 * Its constructor clears preferences, sets the time scale to 1, registers the scenes and sends the
 * console into a buffer. Run passes each command to Commands.Run in argument order, and the lookup
 * helpers find objects by name in Engine.objects. Many timing checks come in pairs, one wait just
 * short of a delay and one just past it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Each test drives a scene of the example program through its commands and the engine stand-in's frame loop.
public class JobTests
{
	/// <summary>
	/// Holds all console text for the whole test and is never cleared, so a later Contains check
	/// also sees earlier sound and vibration lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Tests set UnLockedLevel, guidedmissile and other prefs, so clearing them keeps one
		// test's values out of the next.
		PlayerPrefs.DeleteAll();
		// Several tests end paused at time scale 0; resetting to 1 keeps that pause from carrying
		// into the next test.
		Time.timeScale = 1;
		Scenes.Register();
		Console.SetOut(output);
	}

	static void Run(params string[] commands)
	{
		foreach (var c in commands)
			Commands.Run(c);
	}

	/// <summary>
	/// First throws when no object has the name, so Go fails on a destroyed object; use Exists to
	/// test for absence.
	/// </summary>
	static GameObject Go(string name) => Engine.objects.First(g => g.name == name);
	static bool Exists(string name) => Engine.objects.Any(g => g.name == name);
	static T Of<T>(string name) => Go(name).GetComponent<T>();
	/// <summary>
	/// Reads the private stageLoad field by reflection. Tests read this progress before one
	/// Engine.Frame and then check the bar drawn from it.
	/// </summary>
	static float Progress<T>(string name) => ((AsyncOperation)typeof(T).GetField("stageLoad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Of<T>(name))).progress;
	static string Scene => Application.loadedLevelName;

	[Fact]
	public void NineMissionMap()
	{
		Run("pref UnLockedLevel 3", "load MissionsNew");
		Assert.False(Go("Locker").activeSelf || Go("level3Lock").activeSelf || Go("Lock2").activeSelf);
		Assert.True(Go("level4Lock").activeSelf);
		Assert.Equal(Go("3").transform, Of<SmoothFollow2D1>("Tracker").target);
		// The scene is still MissionsNew at 1.9 seconds and is mission2 after 2.1 seconds, so the
		// switch happens inside that window.
		Run("click 2", "wait 1.9");
		Assert.Equal("MissionsNew", Scene);
		Run("wait 0.2");
		Assert.Equal(("mission2", "Scene1d"), (Scene, PlayerPrefs.GetString("level")));
		// With only level 3 unlocked, clicking 5 gives vibration and the click sound but no scene
		// change.
		Run("load MissionsNew", "click 5", "wait 2.1");
		Assert.Contains("vibrate\nsound: clickb", output.ToString());
		Assert.Equal("MissionsNew", Scene);
		Run("key Escape");
		Assert.Equal("store", Scene);
		Run("pref UnLockedLevel 10", "load MissionsNew");
		Assert.False(Go("Lock2").activeSelf || Go("level9Lock").activeSelf);
	}

	[Fact]
	public void SixMissionMap()
	{
		Run("pref UnLockedLevel 3", "load MissionsNew6");
		Assert.Equal(3, PlayerPrefs.GetInt("UnLockedLevel"));
		// Sequence equality checks order too, so reordering these scene objects breaks the check
		// even if the same ones are active.
		Assert.Equal(new[] { "level4Lock", "level5Lock", "level6Lock", "levAnim3" }, Engine.objects.Where(g => g.activeSelf && g.name.StartsWith("lev")).Select(g => g.name));
		Run("click 4");
		Assert.True(Go("LockIM").activeSelf);
		Assert.Equal("Locked", Of<Image>("Play").sprite.name);
		Run("wait 2.1");
		Assert.Equal("MissionsNew6", Scene);
		Run("pref UnLockedLevel 7", "load MissionsNew6");
		Assert.Equal(new[] { "levAnim6" }, Engine.objects.Where(g => g.activeSelf && g.name.StartsWith("lev")).Select(g => g.name));
		Run("click 6");
		Assert.False(Go("LockIM").activeSelf);
		Run("wait 2.1");
		Assert.Equal(("mission2", "Scene5d 2"), (Scene, PlayerPrefs.GetString("level")));
		Run("load MissionsNew6", "click 4", "wait 2.1");
		Assert.Equal(("mission2", "Scene3d 2"), (Scene, PlayerPrefs.GetString("level")));
		// With remove_ads set, Escape keeps the map open, while in NineMissionMap, without it,
		// Escape opened store.
		Run("load MissionsNew6", "pref remove_ads 1", "key Escape");
		Assert.Equal("MissionsNew6", Scene);
	}

	[Fact]
	public void CanopyLoader()
	{
		Run("load Mission", "press Mission LoadLevel Scene2d");
		Assert.Equal(("mission2", "Scene2d"), (Scene, PlayerPrefs.GetString("level")));
		// Two canopyDown presses must play CanopyDownSound once. One occurrence splits the text
		// into two pieces, and Skip(1) leaves one.
		Run("load Mission", "press Mission canopyDown", "press Mission canopyDown", "wait 4.9");
		Assert.Equal(1, Of<Animator>("Canopy").GetInteger("CockpitDown"));
		Assert.Single(output.ToString().Split("CanopyDownSound").Skip(1));
		// Before the load starts the bar keeps x scale 1. After one frame its scale is twice the
		// load progress, to 3 decimals.
		Assert.Equal(1, Go("Bar").transform.localScale.x);
		Run("wait 0.2");
		float progress = Progress<Mission>("Mission");
		Engine.Frame();
		Assert.Equal(2 * progress, Go("Bar").transform.localScale.x, 3);
		Run("wait 0.3");
		Assert.Equal("Scene2d", Scene);
	}

	[Fact]
	public void LoadingScene()
	{
		// The briefing text grows over time, from "T" to the longer prefix "Two b" a second later.
		Run("pref level Scene3d", "load mission2");
		Assert.False(Go("LoadingBar").activeSelf);
		Assert.Equal(0, Of<Image>("FillBar").fillAmount);
		Assert.Equal("T", Of<Text>("Briefing").text);
		Run("wait 1");
		Assert.Equal("Two b", Of<Text>("Briefing").text);
		// The loading bar appears between 0.4 and 0.6 seconds after canopyDown. Its fill then
		// equals the progress directly, not doubled.
		Run("press Loader canopyDown", "wait 0.4");
		Assert.False(Go("LoadingBar").activeSelf);
		Run("wait 0.2");
		Assert.True(Go("LoadingBar").activeSelf);
		float progress = Progress<Mission2>("Loader");
		Engine.Frame();
		Assert.Equal(progress, Of<Image>("FillBar").fillAmount, 3);
		Run("wait 0.3");
		Assert.Equal("Scene3d", Scene);
	}

	[Fact]
	public void MissionComplete()
	{
		// Killing both enemies raises UnLockedLevel from 3 to 4 and stores RemainingTime /
		// gameTime in star3, to 2 decimals.
		Run("pref UnLockedLevel 3", "load Scene2d", "wait 1", "destroy Enemy1", "destroy Enemy2", "wait 0.1");
		var timer = Of<Timer>("HUD");
		Assert.Equal(4, PlayerPrefs.GetInt("UnLockedLevel"));
		Assert.Equal(timer.RemainingTime / timer.gameTime, PlayerPrefs.GetFloat("star3"), 2);
		Assert.False(Go("MC").activeSelf);
		// Losing the player after success must not fail the mission. MC shows 4 seconds later with
		// time still running, time stops 1.5 seconds after that, and MF never appears.
		Run("destroy Player");
		Run("wait 4");
		Assert.True(Go("MC").activeSelf);
		Assert.Contains("sound: missionComplete", output.ToString());
		Assert.Equal(1, Time.timeScale);
		Run("wait 1.5");
		Assert.Equal(0, Time.timeScale);
		Assert.False(gui1.MFail || Go("MF").activeSelf);
		// Finishing a mission below the highest unlocked level leaves UnLockedLevel at 5 instead
		// of raising it.
		Run("pref UnLockedLevel 5", "load Scene1d 1", "destroy Enemy1", "destroy Enemy2", "wait 0.1");
		Assert.True(Go("MC").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("UnLockedLevel"));
	}

	[Fact]
	public void MissionFailed()
	{
		// MF appears between 3.9 and 4.1 seconds after the player is destroyed.
		Run("load Scene2d", "destroy Player", "wait 3.9");
		Assert.False(Go("MF").activeSelf);
		Run("wait 0.2");
		Assert.True(Go("MF").activeSelf);
		Assert.Contains("sound: missionFailed", output.ToString());
		Assert.False(Of<FireController1>("HUD").chk);
		Run("wait 2.5");
		Assert.Equal(0, Time.timeScale);
		Run("load Scene2d");
		// With RemainingTime set to 0.05, the clock runs out and MF shows within 4.2 seconds.
		Of<Timer>("HUD").RemainingTime = 0.05f;
		Run("wait 4.2");
		Assert.True(Go("MF").activeSelf);
	}

	[Fact]
	public void PauseAndBack()
	{
		Run("load Scene2d", "press HUD pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Go("PauseMenu").activeSelf);
		// The acceleration set while paused becomes AccelerometerCalibrator.rest on unpause.
		Input.acceleration = new Vector3(0.1f, 0.2f, 0.3f);
		Run("press HUD unpause");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Go("PauseMenu").activeSelf);
		Assert.Equal(Input.acceleration, AccelerometerCalibrator.rest);
		Run("key Escape");
		Assert.True(gui1.p && Go("PauseMenu").activeSelf);
		Run("press HUD unpause");
		// An open bundle panel takes Escape first and closes without pausing.
		Go("BoostBundle").SetActive(true);
		Run("key Escape");
		Assert.False(gui1.p || Go("BoostBundle").activeSelf);
		Go("MissileBundle").SetActive(true);
		Run("key Escape");
		Assert.False(gui1.p || Go("MissileBundle").activeSelf);
		Go("MissileBundle").SetActive(true);
		Run("press HUD pause");
		Go("MissileBundle").SetActive(false);
		Go("MC").SetActive(true);
		// The final check expects pausing to stay off when pressed with MC showing.
		Run("press HUD pause");
		Assert.False(gui1.p);
	}

	[Fact]
	public void GuidedMissiles()
	{
		// Shoot sets currentOuter to 1 - currentOuter, so one shot from side 0 reads 1. Ammo
		// staying 2 on the immediate second press shows that firing waits for time to pass.
		Run("pref guidedmissile 1", "load Scene2d", "wait 1.6", "press HUD FireGMissile");
		var launcher = Of<WeaponLauncher>("Launcher");
		Assert.Equal((2, 0, 1), (launcher.Ammo, PlayerPrefs.GetInt("guidedmissile"), launcher.currentOuter));
		Assert.Equal(Color.red, Of<Image>("Lmissile").color);
		Run("press HUD FireGMissile");
		Assert.Equal(2, launcher.Ammo);
		// Two more shots empty the launcher, so the next press opens GMissileBundle and pauses.
		Run("wait 1.6", "press HUD FireGMissile", "wait 1.6", "press HUD FireGMissile");
		Assert.False(Go("GMissileBundle").activeSelf);
		Run("wait 1.6", "press HUD FireGMissile");
		Assert.True(Go("GMissileBundle").activeSelf);
		Assert.Equal(0, Time.timeScale);
		// closeGMissileBundle1 sets Ammo and the pref to 6 and resumes. Escape on the bundle gives
		// 27, while closer only hides it.
		Run("press HUD closeGMissileBundle1");
		Assert.Equal((6, 6, 1f), (launcher.Ammo, PlayerPrefs.GetInt("guidedmissile"), Time.timeScale));
		Go("GMissileBundle").SetActive(true);
		Run("key Escape");
		Assert.Equal((27, 27), (launcher.Ammo, PlayerPrefs.GetInt("guidedmissile")));
		Go("GMissileBundle").SetActive(true);
		Run("press HUD closer");
		Assert.False(Go("GMissileBundle").activeSelf);
		Assert.Equal(27, PlayerPrefs.GetInt("guidedmissile"));
	}

	[Fact]
	public void AfterAMission()
	{
		// Each button is pressed while time is paused and must restore scale 1. From Scene5d 7,
		// next goes to Scene6d by way of mission2.
		Run("load Scene5d 7");
		Time.timeScale = 0;
		Run("press HUD next");
		Assert.Equal(("mission2", "Scene6d", 1f), (Scene, PlayerPrefs.GetString("level"), Time.timeScale));
		Run("load Scene2d", "destroy Enemy1");
		Time.timeScale = 0;
		Run("press HUD replay");
		Assert.Equal(("Scene2d", 1f), (Scene, Time.timeScale));
		Assert.True(Exists("Enemy1"));
		Time.timeScale = 0;
		Run("press HUD Menu");
		Assert.Equal(("MissionsNew", 1f), (Scene, Time.timeScale));
	}

	[Fact]
	public void HudGauges()
	{
		// The altitude drops the fraction, so 1234.7 shows as " 1234ft". Damage 25 leaves a health
		// fill of 0.75.
		Run("load Scene2d", "move Player 0 1234.7 0", "damage Player 25", "wait 0.1");
		Assert.Equal(" 1234ft", Of<Text>("AltitudeText").text);
		Assert.Equal(0.75f, Of<Image>("PlayerHealth").fillAmount);
		// Setting c hides the altitude and speed meters by the next check.
		Of<CameraSwitch>("HUD").c = true;
		Run("wait 0.1");
		Assert.False(Go("Altmeter").activeSelf || Go("Speedmeter").activeSelf);
	}

	[Fact]
	public void Rolls()
	{
		Run("load Scene2d", "press HUD leftRole", "press HUD RightRole");
		var roll = Of<Animator>("Launcher");
		Assert.True(roll.GetBool("MultirolingN") && roll.GetBool("Multiroling"));
		Run("press HUD RoleStop");
		Assert.False(roll.GetBool("MultirolingN") || roll.GetBool("Multiroling"));
		var wingman = Go("Wingman");
		// The wingman's z is compared with 50 * 4 / 30, about 6.667, to 3 decimals. Its
		// Multiroling flag comes on between 1.8 and 2.0 seconds.
		Assert.Equal(50 * 4 / 30f, wingman.transform.position.z, 3);
		Run("wait 1.8");
		Assert.False(Of<Animator>("Wingman").GetBool("Multiroling"));
		Run("wait 0.2");
		Assert.True(Of<Animator>("Wingman").GetBool("Multiroling"));
	}

	[Fact]
	public void LandingMission()
	{
		// Reaching the origin in Scene3d 1 sets MComp within 0.1 seconds, and MC shows 4 seconds
		// later.
		Run("load Scene3d 1", "move Player 0 0 0");
		Assert.False(gui1.MComp);
		Run("wait 0.1");
		Assert.True(gui1.MComp);
		Run("wait 4");
		Assert.True(Go("MC").activeSelf);
	}

	[Fact]
	public void Missile()
	{
		// A hit on Cube2 removes Cube2 and the missile only. A ground hit removes Cube1 and Cube2
		// between 0.4 and 0.5 seconds. A missile that hits nothing explodes between 2.9 and 3.0
		// seconds.
		Run("load Scene2d", "hit Missile Cube2", "wait 0.1");
		Assert.Equal(new[] { false, true, true, false }, new[] { "Missile", "Cube1", "Cube3", "Cube2" }.Select(Exists));
		Run("load Scene2d", "hit Missile Ground", "wait 0.4");
		Assert.True(Exists("Cube1"));
		Run("wait 0.1");
		Assert.Equal(new[] { false, false, true }, new[] { "Cube1", "Cube2", "Cube3" }.Select(Exists));
		Run("load Scene2d", "wait 2.9");
		Assert.True(Exists("Missile"));
		Run("wait 0.1");
		Assert.False(Exists("Missile"));
		Assert.True(Exists("Explosion(Clone)"));
	}

	[Fact]
	public void Swipe()
	{
		// A 20-unit swipe prints no direction. 300 to 400 prints right, and 500 to 400 prints
		// left.
		Run("load Scene2d", "swipe 200 220");
		Assert.DoesNotContain("right", output.ToString());
		Run("swipe 300 400");
		Assert.Contains("right", output.ToString());
		Run("swipe 500 400");
		Assert.Contains("left", output.ToString());
	}

	[Fact]
	public void Followers()
	{
		Run("load MissionsNew", "click 3");
		var tracker = Go("Tracker").transform;
		float x = tracker.position.x;
		Run("wait 0.5");
		// After half a second the tracker has moved at least one unit toward button 3 but stays
		// below x 30.
		Assert.InRange(tracker.position.x, x + 1, 30);
		Run("load Scene2d", "wait 1");
		Assert.Equal(15 * 31 / 30f, Go("Drone").transform.position.z, 3);
		Run("wait 2");
		// The drone is about 15.5 at one second and reaches exactly 30 two seconds later.
		Assert.Equal(30, Go("Drone").transform.position.z);
		Go("Player").transform.eulerAngles = new Vector3(0, 350, 0);
		Go("Chase").transform.eulerAngles = new Vector3(0, 10, 0);
		Run("wait 1");
		// From 10 degrees, Chase turns toward the player's 350 across 0 and ends between 350 and
		// 360.
		Assert.InRange(Go("Chase").transform.eulerAngles.y, 350, 360);
	}

	[Fact]
	public void MusicAndReload()
	{
		Run("pref music 0.3", "load Scene2d");
		Assert.Equal(0.3f, Of<AudioSource>("Music").volume);
		// reloadScene reloads Scene2d, so the destroyed Enemy1 comes back.
		Run("destroy Enemy1", "press Reload reloadScene");
		Assert.Equal("Scene2d", Scene);
		Assert.True(Exists("Enemy1"));
	}
}
