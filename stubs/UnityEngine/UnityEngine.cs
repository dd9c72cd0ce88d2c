// A plain stand-in for the Unity engine: the members that src/ calls, holding state; it renders,
// plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		public bool destroyed;

		/// <summary>
		/// This stub only sets a flag, at once, and the object stays in every list. Unity destroys
		/// the object after the current update loop.
		/// </summary>
		public static void Destroy (Object obj){
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public void SetActive (bool value){
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new(){
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message){
			Console.WriteLine(message);
		}
	}

	public class Collider : Behaviour {
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward;

		public void LookAt (Vector3 point){
			float x = point.x - position.x, y = point.y - position.y, z = point.z - position.z;
			var length = (float)Math.Sqrt(x*x + y*y + z*z);
			forward = new Vector3(x/length, y/length, z/length);
		}
	}

	public struct Color {
		public float a;
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material[] materials = { new Material() };
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public float volume = 1;

		public void Play (){
			isPlaying = true;
		}
	}

	public enum QueueMode { CompleteOthers }

	public class AnimationState {
		public string name;
		public float speed = 1;
		public float time;
	}

	public class Animation : Behaviour, IEnumerable {
		public List<AnimationState> states = new List<AnimationState>();
		public string playing, queued;

		public void Play (string clip){
			playing = clip;
		}

		public void PlayQueued (string clip, QueueMode mode){
			queued = clip;
		}

		public IEnumerator GetEnumerator (){
			return states.GetEnumerator();
		}
	}

	public static class Mathf {
		public static float Max (float a, float b){
			return Math.Max(a, b);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode { None, J }

	public static class Input {
		public static KeyCode down;

		public static bool GetKeyDown (KeyCode key){
			return key == down;
		}
	}

	public static class RenderSettings {
		public static float fogDensity;
	}

	public static class Application {
		public static string levelToLoad;

		public static void LoadLevel (string name){
			// Only the name is recorded here. Unity loads the named scene.
			levelToLoad = name;
		}
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public float alpha = 1;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale){
			// The stub sets alpha at once and ignores duration, where Unity fades over duration
			// seconds.
			this.alpha = alpha;
		}
	}

	public class Image : Graphic {
		public float fillAmount;
	}

	public class Text : Graphic {
		public string text;
	}
}
