// Example program: does the engine's part. It builds the objects each scene needs, runs the frame
// loop, and delivers clicks, keys, drags and collisions, from commands read one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Builds no scene yet. A scene is built only when a load command names it, and Register must run
// first so that the names are known and have their indices.
Scenes.Register();
// Reads until input ends or a line trims to quit. A failing command prints its message and the
// loop goes on.
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
	Commands.Run(line);

public static class Scenes
{
	public static void Register()
	{
		// Registration order sets the index: store 0, MissionsNew 1, MissionsNew6 2, Mission 3,
		// mission2 4, Scene1d 1 5. store builds nothing but still takes its index.
		Engine.Register("store", () => { });
		Engine.Register("MissionsNew", MissionsNew);
		Engine.Register("MissionsNew6", MissionsNew6);
		Engine.Register("Mission", Mission);
		Engine.Register("mission2", Mission2);
		// The foreach variable is new on each pass, so each lambda keeps its own scene name.
		foreach (var scene in new[] { "Scene1d 1", "Scene1d", "Scene2d", "Scene3d", "Scene3d 1", "Scene3d 2", "Scene5d", "Scene5d 2", "Scene5d 5", "Scene5d 7", "Scene6d" })
			Engine.Register(scene, () => Flight(scene));
	}

	public static void MissionsNew() => Map<MissionNew>(9, "Tracker", "Lock2 Locker level3Lock level4Lock level5Lock level6Lock level7Lock level8Lock level9Lock");

	public static void MissionsNew6()
	{
		Map<MissionNewLevelManager>(6, "Tracker Pointer", "LockIM level2Lock level3Lock level4Lock level5Lock level6Lock levAnim1 levAnim2 levAnim3 levAnim4 levAnim5 levAnim6");
		// GameObject.Find sees only active objects. Map left LockIM active, so it is found here
		// and then hidden.
		GameObject.Find("LockIM").SetActive(false);
	}

	public static void Mission()
	{
		Canopy();
		// Wire runs after Canopy so that fields named like Canopy or Bar can link to those
		// objects.
		Wire(Obj("Mission").AddComponent<Mission>());
	}

	public static void Mission2()
	{
		Canopy();
		// FillBar and LoadingBar exist before Wire, so matching fields can link to them. No object
		// is named textComp, so Wire leaves that field null until the next line sets it.
		Add<Image>("FillBar").transform.parent = Obj("LoadingBar").transform;
		var loader = Wire(Obj("Loader").AddComponent<Mission2>());
		loader.textComp = Add<Text>("Briefing");
		loader.message = "Two bandits north. Engage.";
	}

	public static void Flight(string scene)
	{
		MainCamera();
		// GameObject.Find and tag searches skip these inactive objects. Wire and the commands
		// search every object, so they still reach them.
		foreach (var n in "MC MF PauseMenu GMissileBundle MissileBundle BoostBundle".Split())
			Obj(n).SetActive(false);
		foreach (var n in "TopBar Altmeter Speedmeter FinalCam".Split())
			Obj(n);
		foreach (var n in "AltitudeText SpeedText".Split())
			Add<Text>(n);
		foreach (var n in "Lmissile Rmissile PlayerHealth".Split())
			Add<Image>(n);
		foreach (var n in "GuidedFire GuidedFireFiller".Split())
			Add<Image>(n).gameObject.AddComponent<Button>();
		Add<Animator>("Filler");
		// The player starts at y 500, because JetController marks it landed once y is 0 or below.
		var player = Obj("Player", "Player");
		player.transform.position = new Vector3(0, 500, 0);
		player.AddComponent<DamageManager>().HP = 100;
		player.AddComponent<JetController>();
		var launcher = Obj("Launcher", "guided");
		// As a child of the player, the launcher counts as inactive whenever the player is, and it
		// is removed when the player is destroyed.
		launcher.transform.parent = player.transform;
		launcher.AddComponent<WeaponLauncher>();
		launcher.AddComponent<Animator>();
		Obj("Enemy1", "EnemyJet");
		Obj("Enemy2", "EnemyJet");
		Wire(Obj("Commander", "cva").AddComponent<CommandSounds>());
		Music().gameObject.AddComponent<MusicController>();
		Add<MultiRole>("Swipe");
		Add<reload>("Reload");
		var wingman = Add<translation>("Wingman");
		wingman.x = wingman.gameObject.AddComponent<Animator>();
		Add<turning>("Chase").player_homove_parent = player;
		var m = Add<missile>("Missile");
		m.transform.position = new Vector3(0, 0, 1000);
		m.maxExplosion = Obj("Explosion");
		m.maxExplosion.SetActive(false);
		Obj("Ground").transform.position = m.transform.position;
		for (int i = 0; i < 3; i++)
			Obj("Cube" + (i + 1), "cub").transform.position = new Vector3(new[] { 5, 15, 40 }[i], 0, 1000);
		if (scene != "Scene1d 1")
		{
			Obj("Finish", "MissionComplete").transform.position = new Vector3(0, 500, 30);
			Add<movetowards>("Drone").transform.position = new Vector3(0, 500, 0);
		}
		var hud = Obj("HUD");
		// HUD comes last so that Wire on gui1 finds every named object above. Booster1 and
		// FireController1 call GetComponent<gui1>() on their own object, so gui1 must be on HUD
		// too.
		Wire(hud.AddComponent<gui1>()).guidedMissileNum = 2;
		hud.AddComponent<Timer>().gameTime = 120;
		hud.AddComponent<CameraSwitch>();
		hud.AddComponent<FireController1>();
		hud.AddComponent<Booster1>();
	}

	// The nine- and six-mission maps: markers 1 to count along x, each wired to the same button and locks.
	static void Map<T>(int count, string followers, string locks) where T : MonoBehaviour, new()
	{
		MainCamera();
		foreach (var n in followers.Split())
			Add<SmoothFollow2D1>(n);
		Add<Image>("Play").gameObject.AddComponent<Button>();
		foreach (var n in locks.Split())
			Obj(n);
		var music = Music();
		for (int i = 1; i <= count; i++)
		{
			var marker = Obj(i.ToString());
			marker.transform.position = new Vector3(10 * i, 0, 0);
			// Every marker shares the one Music source. T needs a public field named ad, otherwise
			// GetField gives null and this line throws.
			typeof(T).GetField("ad").SetValue(Wire(marker.AddComponent<T>()), music);
		}
	}

	static void Canopy()
	{
		MainCamera();
		Add<Animator>("Canopy");
		Obj("Bar");
	}

	/// <summary>
	/// The tag is what lets Camera.main find this camera, and CommandSounds plays at that camera's
	/// position.
	/// </summary>
	static void MainCamera() => Add<Camera>("Main Camera").gameObject.tag = "MainCamera";

	static AudioSource Music()
	{
		var music = Add<AudioSource>("Music");
		music.clip = new AudioClip { name = "music" };
		return music;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so Wire and the commands can
	/// see it at once.
	/// </summary>
	static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

	static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

	// Links each unset public field as the scene would: art to a blank named after the field, an
	// object or component to the scene's object of that name.
	static T Wire<T>(T script)
	{
		// Only instance fields that are still null get filled, so values set before Wire stay.
		// Value-type fields are never null and are skipped.
		foreach (var f in typeof(T).GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
		{
			// The match ignores case and takes the first object in creation order, so a field
			// named hud would link to HUD.
			var go = Engine.objects.FirstOrDefault(g => string.Equals(g.name, f.Name, StringComparison.OrdinalIgnoreCase));
			if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Sprite))
			{
				var art = (Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(script, art);
			}
			else if (go != null)
				f.SetValue(script, f.FieldType == typeof(GameObject) ? go : go.GetComponents<Component>().FirstOrDefault(f.FieldType.IsInstanceOfType));
		}
		return script;
	}
}

public static class Commands
{
	/// <summary>
	/// Holds the words of the command being run. A, Rest and N read it, so they only work while Run
	/// is handling a line.
	/// </summary>
	static string[] p;

	public static void Run(string line)
	{
		line = line.Trim();
		if (line == "" || line.StartsWith("#"))
			return;
		Console.WriteLine("> " + line);
		// Removing empty entries means repeated spaces make no empty words. p[0] always exists
		// because the trimmed line is not empty.
		p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (p[0])
			{
				case "pref":
					// An int is tried first, then a float, then the text. pref sound 1 stores an
					// int, and GetFloat on that key then gives its default because the stored type
					// differs.
					if (int.TryParse(Rest(2), out int i))
						PlayerPrefs.SetInt(A(1), i);
					else if (float.TryParse(Rest(2), NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
						PlayerPrefs.SetFloat(A(1), f);
					else
						PlayerPrefs.SetString(A(1), Rest(2));
					break;
				case "prefs":
					foreach (var kv in PlayerPrefs.All)
						Console.WriteLine(kv.Key + "=" + Text(kv.Value));
					break;
				case "load":
					Engine.Load(Rest(1));
					Engine.Frame();
					break;
				case "wait":
					// Seconds become frames at 30 a second, so wait 2 runs 60 frames. timeScale
					// changes how much game time those frames add, not how many run.
					for (int n = (int)Math.Round(N(1) / Engine.FrameTime); n > 0; n--)
						Engine.Frame();
					break;
				case "click":
					Engine.Click(Find(Rest(1)));
					Engine.Frame();
					break;
				case "press":
					// All words after the method name are joined into one string argument. With
					// none, the method is called with no arguments.
					Find(A(1)).SendMessage(A(2), p.Length > 3 ? Rest(3) : null);
					Engine.Frame();
					break;
				case "key":
					// The key counts as pressed for this one frame only, because Frame clears
					// pressed keys at its end.
					Input.PressKey(Enum.TryParse(A(1), out KeyCode key) ? key : throw new Exception("unknown key: " + A(1)));
					Engine.Frame();
					break;
				case "swipe":
					Swipe(N(1), N(2));
					break;
				case "hit":
					Engine.Collide(Find(A(1)), Find(A(2)));
					Engine.Frame();
					break;
				case "move":
					Find(A(1)).transform.position = new Vector3(N(2), N(3), N(4));
					Engine.Frame();
					break;
				case "damage":
					(Find(A(1)).GetComponent<DamageManager>() ?? throw new Exception(A(1) + " has no DamageManager")).HP -= (int)N(2);
					Engine.Frame();
					break;
				case "destroy":
					// Destroy only queues the object. The frame below removes it.
					Object.Destroy(Find(Rest(1)));
					Engine.Frame();
					break;
				case "show":
					Show(Find(Rest(1)));
					break;
				case "state":
					// state, show and prefs run no frame, so they leave time unchanged.
					Console.WriteLine("scene=" + Application.loadedLevelName + " index=" + Application.loadedLevel + " time=" + Text(Math.Round(Time.time, 2)) + " timeScale=" + Text(Time.timeScale));
					break;
				default:
					throw new Exception("unknown command: " + p[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.Message);
		}
	}

	static string A(int i) => i < p.Length ? p[i] : throw new Exception(p[0] + ": missing argument " + i);
	/// <summary>
	/// Joins every word from i on, so load Scene1d 1 gives the scene Scene1d 1. A(i) is evaluated
	/// first, so it throws when there is no word at i.
	/// </summary>
	static string Rest(int i) => string.Join(" ", p.Skip(i).DefaultIfEmpty(A(i)));
	/// <summary>
	/// Uses the invariant culture, so a decimal point is always a dot.
	/// </summary>
	static float N(int i) => float.TryParse(A(i), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : throw new Exception(p[0] + ": not a number: " + A(i));
	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects. The first exact name match wins.
	/// </summary>
	static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object named " + name);

	// Holds the left button down at x1, moves 10 pixels a frame to x2, then lets go.
	static void Swipe(float x1, float x2)
	{
		// Each frame moves at most 10 pixels. swipe 0 25 gives 3 steps, holding the button over 4
		// frames at x 0, 8.33, 16.67 and 25.
		int steps = (int)Math.Ceiling(Math.Abs(x2 - x1) / 10);
		Input.mouseHeld = true;
		for (int i = 0; i <= steps; i++)
		{
			// When x1 equals x2, steps is 0 and the division is skipped, giving one held frame at
			// x1.
			Input.mousePosition = new Vector3(steps == 0 ? x1 : x1 + (x2 - x1) * i / steps, 0, 0);
			Engine.Frame();
		}
		// The release gets a frame of its own so that scripts reading the mouse see the button go
		// up.
		Input.mouseHeld = false;
		Engine.Frame();
	}

	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + " active=" + go.activeSelf + " position=" + go.transform.position + " scale=" + go.transform.localScale);
		foreach (var c in go.GetComponents<Component>())
		{
			var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(Object));
			var values = members.OfType<FieldInfo>().Select(f => f.Name + "=" + Text(f.GetValue(c)))
				.Concat(members.OfType<PropertyInfo>().Select(q => q.Name + "=" + Text(q.GetValue(c))));
			Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", values));
		}
	}

	/// <summary>
	/// Engine objects print by name, and destroyed ones print as null. Array items are printed the
	/// same way inside brackets.
	/// </summary>
	static string Text(object v) => v is Object o ? (o ? o.name : "null")
		: v is Array a ? "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]"
		: Convert.ToString(v, CultureInfo.InvariantCulture) ?? "null";
}
