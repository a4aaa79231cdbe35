// Stand-in for the Unity engine, not the engine: what src/ calls, and the frames and scene loads the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class SerializeField : Attribute { }

	public class GameObject
	{
		public string name;
		public bool activeSelf = true;
		internal bool kept;
		internal List<MonoBehaviour> components = new();

		public GameObject(string name) { this.name = name; Engine.Objects.Add(this); }

		public void SetActive(bool value) => activeSelf = value;

		// The host hands in the Inspector values, set before Awake.
		public T AddComponent<T>(params (string, object)[] inspector) where T : MonoBehaviour, new()
		{
			var component = new T { gameObject = this };
			foreach (var (field, value) in inspector) typeof(T).GetField(field, Engine.Any).SetValue(component, value);
			components.Add(component);
			// Awake runs here even on an inactive object, unlike Unity, which waits until the
			// object becomes active.
			Engine.Call(component, "Awake");
			return component;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public static void DontDestroyOnLoad(MonoBehaviour target) => target.gameObject.kept = true;
		/// <summary>
		/// A coroutine starts here even on an inactive object and nothing is returned, unlike
		/// Unity, which refuses to start it there and returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> saved = new();

		public static string GetString(string key, string defaultValue) => saved.GetValueOrDefault(key) as string ?? defaultValue;
		public static void SetString(string key, string value) => saved[key] = value;
		public static int GetInt(string key) => saved.GetValueOrDefault(key) as int? ?? 0;
		public static void SetInt(string key, int value) => saved[key] = value;
	}

	public static class Application
	{
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
	}

	public record WaitForSeconds(float seconds);

	public class AsyncOperation { public bool isDone { get; internal set; } }

	// The engine's loop: a frame advances the clock by 100 ms.
	public static class Engine
	{
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<GameObject> Objects = new();
		internal static (string Name, Action Create)[] build;
		static List<(MonoBehaviour Owner, IEnumerator Routine, long Until)> waiting = new();
		static long now;
		internal static (int Scene, AsyncOperation Operation)? loading;

		// Starts afresh with the build's scenes; the first loads on the first frame.
		public static void Reset(params (string Name, Action Create)[] scenes)
		{
			Objects.Clear(); waiting.Clear(); PlayerPrefs.saved.Clear();
			now = 0;
			SceneManager.active = default;
			build = scenes;
			SceneManager.LoadScene(0);
		}

		public static void Frame()
		{
			now += 100;
			// Start is called for components on inactive objects too, unlike Unity, which calls it
			// only on active ones.
			foreach (var b in Objects.SelectMany(o => o.components).Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var w in waiting.Where(w => w.Until <= now).ToList())
			{
				waiting.Remove(w);
				Resume(w.Owner, w.Routine);
			}
			if (loading is not (var scene, var operation)) return;
			loading = null;
			Objects.RemoveAll(o => !o.kept);
			waiting.RemoveAll(w => !w.Owner.gameObject.kept);
			SceneManager.active = new(build[scene].Name, scene);
			Debug.Log("Scene " + build[scene].Name + " loaded");
			build[scene].Create();
			operation.isDone = true;
		}

		public static void Run(float seconds)
		{
			for (var end = now + (long)(seconds * 1000); now < end;) Frame();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				waiting.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? (long)(w.seconds * 1000) : 1)));
		}

		internal static void Call(MonoBehaviour target, string method) => target.GetType().GetMethod(method, Any)?.Invoke(target, null);
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name, int buildIndex);

	public static class SceneManager
	{
		internal static Scene active;

		public static Scene GetActiveScene() => active;
		public static void LoadScene(string name) => LoadSceneAsync(name);
		public static void LoadScene(int index) => LoadSceneAsync(index);
		public static AsyncOperation LoadSceneAsync(string name) => Load(Array.FindIndex(Engine.build, s => s.Name == name), name);
		public static AsyncOperation LoadSceneAsync(int index) => Load(index, "" + index);

		// The load completes on the next frame; a scene that is not in the build loads nothing.
		static AsyncOperation Load(int index, string scene)
		{
			if (index < 0 || index >= Engine.build.Length)
			{
				Debug.Log("Error: scene " + scene + " is not in the build");
				return null;
			}
			var operation = new AsyncOperation();
			Engine.loading = (index, operation);
			return operation;
		}
	}
}

namespace UnityEngine.UI { }
