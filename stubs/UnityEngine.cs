// Stand-in for the Unity engine, which is not here: only the types and members that the game's
// scripts and the host call, with a frame loop (EngineLoop.Step), coroutines, mouse input and a
// 2D raycast. Nothing is rendered; screen and world coordinates are the same.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Clones the object with its components and children; fields of the clone that referred
		/// into the original now refer to the clone's own parts.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = original.CloneTree(null, map);
			foreach (Component component in map.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object mapped))
							field.SetValue(component, mapped);
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Unity destroys at the end of the frame and also removes a component passed to it;
			// this stub detaches and removes a GameObject and its children at once, and ignores
			// any other object.
			if (obj is GameObject gameObject)
			{
				gameObject.transform.SetParent(null, false);
				gameObject.DestroyTree();
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			scene.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			// As scene loading leaves it, a public field of a [Serializable] class holds a new instance.
			foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType != typeof(string)))
				field.SetValue(component, Activator.CreateInstance(field.FieldType));
			components.Add(component);
			return component;
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.SetParent(parent, false);
			clone.transform.localPosition = transform.localPosition;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				Component copy = component.CloneFor(clone);
				if (copy is MonoBehaviour behaviour) behaviour.started = false;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CloneTree(clone.transform, map);
			return clone;
		}

		internal void DestroyTree()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.DestroyTree();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CloneFor(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		public Transform parent { get; private set; }

		public Vector3 position
		{
			// Unity's world position also applies the parents' rotation and scale; this stub only
			// adds up the parents' offsets.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// With worldPositionStays false the position so far becomes the local one under the parent.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin, offsetMax;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the named IEnumerator method at once up to its first yield; the frame loop goes on.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			EngineLoop.Run(this, (IEnumerator)Call(methodName));
		}

		internal object Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>
	/// The frame loop, which the host steps.
	/// </summary>
	public static class EngineLoop
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; public bool fresh; }
		class Tween { public Transform target; public Vector3 from, to; public float duration, elapsed; }

		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Tween> tweens = new List<Tween>();
		static readonly List<Action> answers = new List<Action>();

		/// <summary>
		/// One frame: the services' pending answers, then Start once for each behaviour new to an
		/// active object, Update for each, then coroutines and tweens advance.
		/// </summary>
		public static void Step(float deltaTime)
		{
			List<Action> due = new List<Action>(answers);
			answers.Clear();
			due.ForEach(answer => answer());
			Time.deltaTime = deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && behaviour.isActiveAndEnabled)
					behaviour.Call("Update");
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routine.fresh) routine.fresh = false;
				else if ((routine.wait -= deltaTime) <= 0) Advance(routine);
			}
			foreach (Tween tween in tweens.ToList())
			{
				tween.elapsed += deltaTime;
				float done = Math.Min(1, tween.elapsed / tween.duration);
				tween.target.position = tween.from + (tween.to - tween.from) * done;
				if (done >= 1) tweens.Remove(tween);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body, fresh = true };
			routines.Add(routine);
			Advance(routine);
		}

		static void Advance(Routine routine)
		{
			// Unity waits for a yielded IEnumerator or Coroutine to finish; this stub treats any
			// yield other than WaitForSeconds, those included, as a wait of one frame.
			if (!routine.body.MoveNext()) routines.Remove(routine);
			else routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
		}

		/// <summary>
		/// A service's answer, given at the start of the next frame, after its call has returned.
		/// </summary>
		internal static void AnswerNextFrame(Action answer) => answers.Add(answer);

		internal static void AddTween(Transform target, float duration, Vector3 to)
		{
			tweens.RemoveAll(t => t.target == target);
			tweens.Add(new Tween { target = target, from = target.position, to = to, duration = duration });
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Sprite : Object { }

	public class Animator : Behaviour
	{
		public readonly List<string> firedTriggers = new List<string>();
		/// <summary>
		/// Unity's Animator starts transitions from a trigger; this stub only records the trigger
		/// names in the order they were set.
		/// </summary>
		public void SetTrigger(string name) => firedTriggers.Add(name);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host sets the mouse for each frame; a press counts as down in the frame it starts.
	/// </summary>
	public static class Input
	{
		static bool held, wasHeld, down;
		public static Vector3 mousePosition { get; private set; }

		public static void SetMouse(bool buttonHeld, Vector3 position)
		{
			held = buttonHeld;
			mousePosition = position;
		}

		internal static void NextFrame()
		{
			down = held && !wasHeld;
			wasHeld = held;
		}

		/// <summary>
		/// Only the left button exists here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public class Collider2D : Behaviour
	{
		internal virtual bool Contains(Vector2 point) => false;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;

		internal override bool Contains(Vector2 point)
		{
			Vector3 centre = transform.position;
			// Unity applies the collider's offset and the object's scale and rotation; this box is
			// centred on the transform position with its raw size.
			return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// With the zero direction the scripts pass, this hits the collider under the point.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// Unlike Unity, the direction is ignored, and where colliders overlap, the one first
			// in the order objects were created wins, not the nearest along the ray.
			return new RaycastHit2D { collider = GameObject.scene.SelectMany(g => g.components).OfType<Collider2D>().FirstOrDefault(c => c.isActiveAndEnabled && c.Contains(origin)) };
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static void InitState(int seed) => generator = new System.Random(seed);
		/// <summary>
		/// Numbers come from System.Random, so a seed does not give the sequence Unity would give.
		/// </summary>
		public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string persistentDataPath { get; set; }
		public static string streamingAssetsPath { get; set; }
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { KeepSerializedFields } }
		};

		/// <summary>
		/// Unity's serializer writes public fields only, and no dictionaries; enums stay numbers.
		/// </summary>
		static void KeepSerializedFields(JsonTypeInfo info)
		{
			foreach (JsonPropertyInfo property in info.Properties.Where(p => !(p.AttributeProvider is FieldInfo) || p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(Dictionary<,>)).ToList())
				info.Properties.Remove(property);
		}

		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	public static class Social
	{
		/// <summary>
		/// Null until a platform is activated, unlike Unity, where a built-in local platform is
		/// active from the start; every call below needs it set.
		/// </summary>
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color32 color;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Behaviour
	{
		public string text;
		public Color32 color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		/// <summary>
		/// The host registers how each scene is built, since there are no scene files.
		/// </summary>
		public static void Register(string sceneName, Action build) => builders[sceneName] = build;

		/// <summary>
		/// Replaces every object of the scene by a new build of the named one.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject gameObject in GameObject.scene.ToList())
				Object.Destroy(gameObject);
			// Unity finishes loading in the next frame; this stub destroys and rebuilds at once,
			// and a name that was never registered throws KeyNotFoundException.
			builders[sceneName]();
		}
	}
}
