// A plain stand-in for the Unity engine: only the members the kitchen calls, and a frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();

		public static void NewScene() => objects.Clear();

		public static void Run(int frames)
		{
			for(; frames > 0; frames--)
			{
				Time.time += Time.deltaTime;
				foreach(MonoBehaviour behaviour in Component.FindObjectsOfType<MonoBehaviour>())
				{
					if(behaviour.enabled && behaviour.gameObject.activeSelf)
					{
						if(!behaviour.started)
							Call(behaviour, "Start");
						behaviour.started = true;
						Call(behaviour, "Update");
					}
					// Whatever a routine yields, the stub resumes it on the next frame. Unity
					// differs: there, yielded waits such as WaitForSeconds decide when the routine
					// resumes.
					foreach(IEnumerator routine in behaviour.routines.ToList())
					{
						if(behaviour.routines.Contains(routine) && !routine.MoveNext())
							behaviour.routines.Remove(routine);
					}
				}
			}
		}

		internal static void Call(object target, string method)
		{
			for(Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(info != null)
				{
					info.Invoke(target, null);
					return;
				}
			}
		}
	}

	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(activeSelf && component is MonoBehaviour)
			{
				Engine.Call(component, "Awake");
				Engine.Call(component, "OnEnable");
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			if(value == activeSelf)
				return;
			activeSelf = value;
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
			{
				behaviour.routines.Clear();
				// Reactivating an object calls only OnEnable. Unity runs Awake when an inactive
				// object first becomes active, but here a behaviour added while inactive never
				// gets Awake.
				Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public static T[] FindObjectsOfType<T>() => Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				routines.Add(routine);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field, so position.x can be assigned directly, whereas Unity's
		/// Transform.position is a property. Also, unlike Unity, a parent's later moves never carry
		/// its children.
		/// </summary>
		public Vector3 position;
		public Transform parent { get; private set; }
		public void SetParent(Transform parent) => this.parent = parent;
	}

	public class RectTransform : Transform
	{
		public Rect rect;
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public bool Overlaps(Rect other) => other.x < x + width && x < other.x + other.width && other.y < y + height && y < other.y + other.height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Fixed, so every Run frame is 0.02 s and 50 frames make one second, whereas Unity's
		/// deltaTime varies from frame to frame.
		/// </summary>
		public const float deltaTime = 0.02f;
		internal static float time;
	}

	public class WaitForEndOfFrame { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	// The speaker: it prints what it plays.
	public class AudioSource : Component
	{
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("plays " + clip.name);
		public void PlayDelayed(float delay) => Console.WriteLine("plays " + clip.name + " after " + delay + " s");
	}

	public enum WrapMode
	{
		Once
	}

	// Every clip lasts one second.
	public class Animation : Component
	{
		private float end;
		public WrapMode wrapMode;
		public bool isPlaying => Time.time < end;

		public void Play(string name)
		{
			Console.WriteLine(gameObject.name + " animates " + name);
			end = Time.time + 1f;
		}

		public void Stop() => end = 0;
	}

	// Every level takes one second to load.
	public class AsyncOperation
	{
		internal float start;
		public float progress => Math.Min(1f, Time.time - start);
		public bool isDone => progress >= 1f;
	}

	public static class Application
	{
		public static AsyncOperation LoadLevelAsync(string name) => new AsyncOperation { start = Time.time };
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite, overrideSprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector3 position;
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}

	public class EventTrigger : MonoBehaviour { }
}

namespace UnityEngine.Events
{
	public class UnityEvent { }
}
