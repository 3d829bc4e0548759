// Stand-in for the game engine (not the engine): objects, components and behaviours, run by Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in the engine, a destroyed object equals null and is false.
		static Object Alive(Object o) => o is null || o.destroyed ? null : o;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o) != null;
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0) => Engine.doomed.Add((obj, Engine.time + t));

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var go = new GameObject(from.name + "(Clone)") { tag = from.tag };
			go.SetActive(from.activeSelf);
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (var c in from.comps.Where(c => c is not Transform))
			{
				// Unlike Unity, components are copied field by field and children are not cloned.
				// The copy keeps the original's awoken and started flags, so a clone of a started
				// behaviour gets no Awake or Start.
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = go;
				go.comps.Add(copy);
			}
			return go;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => comps.OfType<T>().ToArray();

		public T GetComponentInChildren<T>()
		{
			var own = GetComponent<T>();
			if (own != null)
				return own;
			return Engine.objects.Where(g => g.transform.parent == transform && g.activeInHierarchy)
				.Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		public void SendMessage(string method, object arg = null)
		{
			foreach (var b in GetComponents<MonoBehaviour>())
				Engine.Call(b, method, arg == null ? new object[0] : new[] { arg });
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string method, float time)
		{
			double due = Engine.time + time;
			Engine.Later(this, () => Engine.time + Engine.Eps >= due, () => Engine.Call(this, method));
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public static void print(object message) => System.Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Unlike Unity, a parent here affects only active state and destruction. Position is not
		/// relative to the parent, so moving a parent leaves its children in place.
		/// </summary>
		public Transform parent;
		Vector3 angles;

		// Angles are kept within 0 to 360, as the engine reports them.
		public Vector3 eulerAngles
		{
			get => angles;
			set => angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
		}

		public Quaternion rotation { get => Quaternion.Euler(angles); set => eulerAngles = value.eulerAngles; }

		public void Translate(Vector3 v) => position = position + rotation * v;
	}
}
