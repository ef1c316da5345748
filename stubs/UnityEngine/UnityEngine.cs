// Stands in for the Unity engine, which does not run here: only the members the scripts call, and
// in Player the engine's part of loading a scene and running its frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	// None stands for any key that has no name here.
	public enum KeyCode { None, Return, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Q, P, R }

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1);
		public static readonly Color black = new Color(0, 0, 0, 1);
		public static readonly Color red = new Color(1, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 Lerp (Vector3 from, Vector3 to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		}
	}

	public class Object {
		public string name;
	}

	public class Transform : Object {
		public Vector3 position;
	}

	public class AudioClip : Object {
	}

	// There is no sound device here: Play only records that the clip plays.
	public class AudioSource : Object {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	// Placeholders start white, as Unity's do.
	public class TextMesh : Object {
		public string text = "";
		public Color color = Color.white;
	}

	public class SpriteRenderer : Object {
		public Color color = Color.white;
	}

	public class MonoBehaviour : Object {
		public Transform transform;
		public AudioSource audio;
	}

	public static class Input {
		internal static KeyCode[] keys = new KeyCode[0];

		public static bool anyKeyDown {
			get { return keys.Length > 0; }
		}

		public static bool GetKeyDown (KeyCode key) {
			return Array.IndexOf(keys, key) >= 0;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		internal static int requested = -1;

		// Unity loads the scene at the end of the frame; Player does the same.
		public static void LoadLevel (int level) {
			requested = level;
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// The upper bound is excluded.
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}
	}

	// Loads scenes, each the list of script types on it in build order, and runs their frames.
	public class Player {
		Type[][] scenes;
		public int scene;
		public List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		public Player (Type[][] scenes) {
			this.scenes = scenes;
		}

		// Each public field of an engine type gets a blank object named after the field, since the
		// scenes' art and texts are not in the sources.
		public void Load (int level) {
			scene = level;
			scripts.Clear();
			foreach (Type type in scenes[level]) {
				MonoBehaviour script = (MonoBehaviour)Activator.CreateInstance(type);
				script.name = type.Name;
				script.transform = new Transform();
				script.audio = new AudioSource();
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (typeof(Object).IsAssignableFrom(field.FieldType)) {
						Object placeholder = (Object)Activator.CreateInstance(field.FieldType);
						placeholder.name = field.Name;
						field.SetValue(script, placeholder);
					}
				}
				scripts.Add(script);
			}
			foreach (MonoBehaviour script in scripts) {
				Call(script, "Start");
			}
		}

		// Runs one frame with the keys pressed since the last one.
		public void Frame (float deltaTime, params KeyCode[] keys) {
			Time.deltaTime = deltaTime;
			Input.keys = keys;
			foreach (MonoBehaviour script in scripts) {
				Call(script, "Update");
			}
			int level = Application.requested;
			Application.requested = -1;
			if (level >= 0) {
				Load(level);
			}
		}

		static void Call (MonoBehaviour script, string method) {
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (found != null) {
				found.Invoke(script, null);
			}
		}
	}
}
