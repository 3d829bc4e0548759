// Stand-in for the game engine (not the engine): the frame loop and scene loading, driven by its caller.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1 / 30f;
		internal const double Eps = 1e-6;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
		static readonly List<(MonoBehaviour owner, Func<bool> ready, Action run)> later = new List<(MonoBehaviour, Func<bool>, Action)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<string> order = new List<string>();
		internal static double time;
		internal static int frame;
		internal static string pending;
		internal static AsyncOperation loading;

		// Scenes in build order: the first registered has index 0.
		public static void Register(string scene, Action build)
		{
			if (builders.TryAdd(scene, build))
				order.Add(scene);
		}

		public static void Frame()
		{
			frame++;
			// Each frame adds a fixed 1/30 second times timeScale, whereas in Unity deltaTime is
			// the measured frame time.
			Time.deltaTime = FrameTime * Time.timeScale;
			time += Time.deltaTime;
			// Awake runs in the first Frame after a behaviour is added, not at AddComponent as in
			// Unity, so fields set right after AddComponent are already in place.
			Each("Awake", b => !b.awoken && (b.awoken = true));
			Each("Start", b => b.enabled && !b.started && (b.started = true));
			Each("Update", b => b.enabled && b.started);
			foreach (var l in later.ToArray())
			{
				if (!l.owner)
					later.Remove(l);
				else if (l.ready())
				{
					later.Remove(l);
					l.run();
				}
			}
			Each("LateUpdate", b => b.enabled && b.started);
			foreach (var d in doomed.ToArray())
			{
				if (time + Eps >= d.due)
				{
					doomed.Remove(d);
					Kill((GameObject)d.obj);
				}
			}
			if (loading != null && ++loading.steps > 9)
			{
				loading.isDone = true;
				pending = loading.level;
			}
			if (pending != null)
				Load(pending);
			Input.keys.Clear();
		}

		// Destroys the scene now and builds the named one; an unknown name gives an empty scene.
		public static void Load(string scene)
		{
			pending = null;
			loading = null;
			foreach (var go in objects.ToArray())
				Kill(go);
			later.Clear();
			doomed.Clear();
			Application.loadedLevelName = scene;
			Application.loadedLevel = order.IndexOf(scene);
			if (builders.TryGetValue(scene, out var build))
				build();
		}

		public static void Click(GameObject go) => go.SendMessage("OnMouseDown");

		public static void Collide(GameObject go, GameObject other) =>
			go.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } });

		static void Each(string method, Func<MonoBehaviour, bool> pick)
		{
			foreach (var go in objects.ToArray())
				foreach (var b in go.GetComponents<MonoBehaviour>())
					if (b && go.activeInHierarchy && pick(b))
						Call(b, method);
		}

		// Calls a method by name, private ones too; a script's exception is printed and the frame goes on.
		internal static void Call(object target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			try
			{
				// A method that the component lacks is skipped silently, whereas Unity's
				// SendMessage by default logs an error when nothing receives it.
				m?.Invoke(target, args);
			}
			catch (Exception e)
			{
				Report(e.InnerException ?? e, key.Item1.Name + "." + method);
			}
		}

		static void Report(Exception e, string where) => Console.WriteLine($"{e.GetType().Name} in {where}: {e.Message}");

		internal static void Later(MonoBehaviour owner, Func<bool> ready, Action run) => later.Add((owner, ready, run));

		// Runs a coroutine to its next yield, then waits a frame, game seconds or a load.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e, owner.GetType().Name + " coroutine");
				return;
			}
			var y = routine.Current;
			int f = frame;
			double due = time + (y is WaitForSeconds w ? w.seconds : 0);
			Func<bool> ready = y is AsyncOperation op ? () => op.isDone : y is WaitForSeconds ? () => time + Eps >= due : () => frame > f;
			Later(owner, ready, () => Step(owner, routine));
		}

		static void Kill(GameObject go)
		{
			if (!go)
				return;
			foreach (var child in objects.Where(g => g.transform.parent == go.transform).ToArray())
				Kill(child);
			objects.Remove(go);
			go.destroyed = true;
			foreach (var c in go.comps)
			{
				c.destroyed = true;
				if (c is MonoBehaviour b && b.awoken)
					Call(b, "OnDestroy");
			}
		}
	}
}
