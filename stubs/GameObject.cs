// Stand-in for UnityEngine's objects and components: the scene's game objects, the behaviours that
// the engine runs, their coroutines and invokes, and the components that src/ calls. Animation and
// AudioSource print what they play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and its components are copied field by field,
			// so a clone shares any array or list with the original; Unity also clones a lone
			// component or asset and gives the clone its own copies of serialized arrays and
			// lists.
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component component in source.components)
				copy.components.Add(component.CopyTo(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The object leaves the scene at the end of the frame, and its coroutines with it.
		public static void Destroy(Object obj)
		{
			// Destroying a component throws here, since the object is cast to GameObject; Unity
			// removes just that component.
			if (obj != null)
				Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		// The running scene; a prefab is made with inScene false and only its clones run.
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject(string name = "New Game Object", bool inScene = true)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
				scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public static GameObject Find(string name) { return scene.Find(g => g.activeSelf && g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return scene.Find(g => g.activeSelf && g.tag == tag); }

		// Calls the named method, with the value if it takes one, on each of the object's behaviours.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		internal virtual Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator steps;
			public string invoked;
			public double resumeAt;
			public int frame;
		}

		internal bool started;
		List<Routine> routines = new List<Routine>();

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyTo(owner);
			copy.started = false;
			copy.routines = new List<Routine>();
			return copy;
		}

		internal object Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			// A missing method is skipped silently in this stub, while Unity logs an error when
			// SendMessage finds no receiver.
			if (method == null)
				return null;
			return method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
		}

		public void StartCoroutine(IEnumerator routine) { Run(new Routine { steps = routine }); }

		void Run(Routine routine)
		{
			if (!routine.steps.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Engine.time + (wait == null ? 0 : wait.seconds);
			routine.frame = Engine.frame;
			if (!routines.Contains(routine))
				routines.Add(routine);
		}

		// Resumes, after the frame's Updates, each coroutine whose wait is over.
		internal void ResumeCoroutines()
		{
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && routine.frame < Engine.frame && Engine.time >= routine.resumeAt - 1e-6)
					Run(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Run(new Routine { steps = Repeat(methodName, time, repeatRate), invoked = methodName });
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public void CancelInvoke(string methodName = null)
		{
			routines.RemoveAll(r => r.invoked != null && (methodName == null || r.invoked == methodName));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
	}

	// Physics is not rebuilt: a force is one 0.02 s step on a mass of 1, and the engine moves the
	// body by its velocity each frame. The host reports collisions.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject hit) { gameObject = hit; }
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Component
	{
		public Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		/// <summary>
		/// A clip that is not listed throws KeyNotFoundException in this stub; Unity returns null.
		/// </summary>
		public AnimationState this[string clip] { get { return clips[clip]; } }
		public void CrossFade(string clip) { Console.WriteLine(gameObject.name + " plays " + clip); }
		public void Stop(string clip) { Console.WriteLine(gameObject.name + " stops " + clip); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool mute;
		public AudioClip clip;
		/// <summary>
		/// Play here only prints, as PlayOneShot does; Unity plays the source's clip from the start
		/// and stops what the source was playing.
		/// </summary>
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip sound)
		{
			if (!mute && sound != null)
				Console.WriteLine(gameObject.name + " sounds " + sound.name);
		}
	}
}
