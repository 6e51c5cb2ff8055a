// Stand-in for the Unity engine's services (UnityEngine): input, camera, raycasts, saved settings, scenes, time and log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Ray {
		internal Vector3 origin;
	}

	public struct RaycastHit { }

	// Orthographic, one world unit a screen pixel, looking along z from z -10.
	public class Camera {
		public static Camera main { get; } = new Camera();
		public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, position.z - 10); }
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			foreach (var g in Player.scene)
				if (g.collider && g.collider.Raycast(ray, out hit, maxDistance)) return true;
			return false;
		}
	}

	public static class Input {
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		// The scene changes at the end of the frame.
		public static void LoadLevel(string name) { Player.next = name; Console.WriteLine("LoadLevel " + name); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
