// Stand-in for the rest of the Unity engine that the scripts call: Time, Mathf, Random, PlayerPrefs (in
// memory), Input (fed by the host), Debug and Gizmos (printing), Resources, Application (scene
// loads), NavMeshAgent (straight-line moves, no navmesh), Animation, AudioSource and AudioClip
// (no sound output), and the small attribute, enum and yield types.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// Scaled seconds of the last frame, and since the start.
		/// </summary>
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Mathf {
		public static int Max(int a, int b){ return Math.Max(a, b); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max){ return min + (float)random.NextDouble() * (max - min); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0){ return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value){ values[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0){ return values.TryGetValue(key, out object v) ? Convert.ToSingle(v) : defaultValue; }
		public static void SetFloat(string key, float value){ values[key] = value; }
	}

	public enum KeyCode { F, Escape }

	public static class Input {
		public static bool GetKey(KeyCode key){ return Engine.held.Contains(key); }
		public static bool GetKeyDown(KeyCode key){ return Engine.pressed.Contains(key); }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
		public static void DrawLine(Vector3 start, Vector3 end){ }
	}

	/// <summary>
	/// No editor view: each cube is printed.
	/// </summary>
	public static class Gizmos {
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size){
			Console.WriteLine("Gizmos.DrawCube at " + center + " size " + size + " " + color);
		}
	}

	public static class Resources {
		/// <summary>
		/// The asset the host registered under this path; missing art is a blank placeholder named after it.
		/// </summary>
		public static Object Load(string path){
			if(!Engine.resources.ContainsKey(path)){
				Engine.AddResource(path, new GameObject(path));
			}
			return Engine.resources[path];
		}

		public static void UnloadUnusedAssets(){ }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static string loadedLevelName { get { return Engine.LevelName(Engine.loadedLevel); } }

		/// <summary>
		/// The new scene replaces the current one at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name){ Engine.pendingLevel = name; }
		public static void LoadLevel(int index){ Engine.pendingLevel = index; }
		public static void Quit(){ Engine.quitRequested = true; }
	}

	/// <summary>
	/// No navmesh: each frame the agent moves straight toward its destination at its speed and
	/// halts at stoppingDistance or after Stop.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3 destination;
		bool moving;

		public void SetDestination(Vector3 target){
			destination = target;
			moving = true;
		}

		public void Stop(){ moving = false; }

		void Update(){
			Vector3 way = destination - transform.position;
			if(moving && way.magnitude > stoppingDistance){
				transform.position = transform.position + way.normalized * Math.Min(speed * Time.deltaTime, way.magnitude);
			}
		}
	}

	/// <summary>
	/// Remembers the clip that plays.
	/// </summary>
	public class Animation : Behaviour {
		public string playing;

		public void Play(string clip){ playing = clip; }
		public void Blend(string clip){ playing = clip; }
		public void Stop(){ playing = null; }
		public void Stop(string clip){ if(playing == clip){ playing = null; } }
	}

	public class AudioClip : Object { }

	/// <summary>
	/// No sound output: each clip played is printed and remembered.
	/// </summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip played;

		public void PlayOneShot(AudioClip clip){
			played = clip;
			Console.WriteLine("(sound) " + clip.name);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
