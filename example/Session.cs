/*
 * Runs one game: the constructor resets Engine, registers the scenes and loads Menu, and Do maps
 * each command word to engine calls. Time advances only through Run, which steps fixed 1/30 s
 * frames and stops early once a quit is requested. "set" writes PlayerPrefs without running a
 * frame. Every other command first runs one frame if none has run yet, so the Start calls happen
 * before the command acts on the scene.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads Menu, then turns each typed line into the player's presses,
/// keys and look, and runs the frames at 30 a second.
/// </summary>
public class Session {
	public const float Frame = 1f / 30;

	public Session(){
		Engine.Reset();
		Scenes.Register();
		Engine.Load("Menu");
	}

	/// <summary>
	/// Carries out one line; false once the game has quit.
	/// </summary>
	public bool Do(string line){
		// A null separator splits on any whitespace, so a blank line runs nothing.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0){ return !Engine.quitRequested; }
		// A value that parses as an integer is stored as an int, and anything else as a float:
		// "set volume 0.5" stores 0.5f. A non-number throws FormatException.
		if(words[0] == "set" && words.Length == 3){
			if(int.TryParse(words[2], out int number)){
				PlayerPrefs.SetInt(words[1], number);
			}else{
				PlayerPrefs.SetFloat(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
			}
			return true;
		}
		if(Engine.frameCount == 0){ Run(1); }
		switch(words[0]){
			case "wait":
				Run(Frames(words[1]));
				break;
			case "key":
				// Enum.Parse is case-sensitive and throws on an unknown key name. The key is held
				// for the given seconds, or for one frame when no time is given.
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Engine.Hold(key, true);
				Run(words.Length > 2 ? Frames(words[2]) : 1);
				Engine.Hold(key, false);
				break;
			case "click":
			case "aim":
			case "select":
				// Find sees only active objects, so a hidden popup or button counts as not found.
				GameObject target = GameObject.Find(words[1]);
				if(target == null){
					Console.WriteLine("no active object named " + words[1]);
				}else if(words[0] == "click"){
					// A click needs a third word naming the method; without one, words[2] throws
					// IndexOutOfRangeException.
					target.SendMessage(words[2]);
					Run(1);
				}else if(words[0] == "aim"){
					Camera.main.transform.LookAt(target.transform.position);
					Run(1);
				}else{
					// Select runs no frame; it only triggers the target's gizmo method, if there
					// is one.
					target.SendMessage("OnDrawGizmosSelected", SendMessageOptions.DontRequireReceiver);
				}
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown line: " + line);
				break;
		}
		return !Engine.quitRequested;
	}

	static int Frames(string seconds){
		// "2" gives 2 / (1/30) = 60 frames. "0.01" rounds to 0, which Math.Max raises to 1. The
		// invariant culture makes "0.5" parse the same in every locale.
		return Math.Max(1, (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Frame));
	}

	static void Run(int frames){
		for(int i = 0; i < frames && !Engine.quitRequested; i++){
			Engine.Step(Frame);
		}
	}

	/// <summary>
	/// Prints what the screen shows.
	/// </summary>
	static void Show(){
		Console.WriteLine("level: " + Application.loadedLevelName);
		UIRoot root = UnityEngine.Object.FindObjectOfType<UIRoot>();
		if(root != null){
			Console.WriteLine("UI Root holds: " + string.Join(", ", root.transform.Children().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name)));
		}
		FindPlayerPosition player = UnityEngine.Object.FindObjectOfType<FindPlayerPosition>();
		if(player != null){
			Console.WriteLine("player at " + player.transform.position + ", facing " + Yaw(player.transform));
		}
		foreach(GameObject go in Engine.Objects.Where(g => g.activeInHierarchy)){
			string where = go.name + (go.transform.parent == null ? "" : " in " + go.transform.parent.gameObject.name);
			if(go.GetComponent<UILabel>() is UILabel label){ Console.WriteLine("label " + where + ": " + label.text?.Replace("\n", " ")); }
			if(go.GetComponent<UISprite>() is UISprite sprite){ Console.WriteLine("sprite " + where + ": " + sprite.spriteName); }
			if(go.GetComponent<UIButton>() is UIButton button){ Console.WriteLine("button " + where + ": " + button.normalSprite); }
			if(go.GetComponent<UISlider>() is UISlider slider){ Console.WriteLine("slider " + where + ": " + slider.value); }
			if(go.GetComponent<Animation>() is Animation animation){ Console.WriteLine("animation " + where + ": " + animation.playing); }
			// Spawned clones outside the UI root are the scene's actors, so their place, distance
			// and heading are printed.
			if(go.name.EndsWith("(Clone)") && (root == null || go.transform.parent != root.transform)){
				string distance = player == null ? "" : string.Format(CultureInfo.InvariantCulture, ", {0:F1} from the player", Vector3.Distance(go.transform.position, player.transform.position));
				Console.WriteLine(where + " at " + go.transform.position + distance + ", facing " + Yaw(go.transform));
			}
		}
		if(UnityEngine.Object.FindObjectOfType<GunHanddle>() is GunHanddle gunView){
			foreach(Transform gun in gunView.transform.Children().Where(t => t.gameObject.activeSelf)){
				bool spins = gun.Children().Any(t => t.GetComponent<TweenRotation>() is TweenRotation tween && tween.enabled);
				Console.WriteLine("gun shown: " + gun.gameObject.name + (spins ? ", barrel spinning" : ""));
			}
		}
		if(Camera.main != null){
			AudioSource music = Camera.main.GetComponent<AudioSource>();
			Console.WriteLine("camera field of view: " + Camera.main.fieldOfView + (music == null ? "" : ", volume " + music.volume));
		}
	}

	/// <summary>
	/// The heading of the transform's forward direction, in whole degrees.
	/// </summary>
	static string Yaw(Transform transform){
		Vector3 forward = transform.forward;
		// Atan2(x, z) measures the angle from +z: facing +z gives 0, +x gives 90, and −x gives
		// −90, within −180 to 180.
		return (int)Math.Round(Math.Atan2(forward.x, forward.z) * 180 / Math.PI) + " degrees";
	}
}
