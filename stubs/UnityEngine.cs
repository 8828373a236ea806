// Stand-in for the Unity engine, not the engine itself: only the members that src/ uses, run in
// the engine's order. AddComponent runs Awake at once; GameObject.RunFrame(), which the host calls,
// runs one frame: Start of the components added since the last frame, then the coroutines. An
// exception is written to stderr and ends only its coroutine. WWW reads a URL's host and path from
// the folder that the environment variable WWW_ROOT names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform;
	}

	public static class Screen {
		public static int width;
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D {
		public Texture2D(int width, int height) {
		}

		/// <summary>
		/// Lays the textures side by side across the atlas and returns each one's UV rect.
		/// </summary>
		public Rect[] PackTextures(Texture2D[] textures, int padding) {
			Rect[] rects = new Rect[textures.Length];
			for(int i = 0; i < rects.Length; i++) {
				rects[i] = new Rect((float)i / rects.Length, 0, 1f / rects.Length, 1);
			}
			return rects;
		}
	}

	public class WWW {
		public bool isDone = true;
		public string text = "";
		public Texture2D texture;

		public WWW(string url) {
			Uri uri = new Uri(url);
			string path = Path.Join(Environment.GetEnvironmentVariable("WWW_ROOT"), uri.Host, Uri.UnescapeDataString(uri.AbsolutePath));
			if(File.Exists(path)) {
				text = File.ReadAllText(path);
				texture = new Texture2D(0, 0);
			}
		}

		public static string EscapeURL(string s) {
			return Uri.EscapeDataString(s);
		}
	}

	public class MonoBehaviour {
		public GameObject gameObject;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public static void Destroy(GameObject obj) {
			obj.destroyed = true;
		}

		// No scene is ever loaded here, so there is nothing to keep.
		public static void DontDestroyOnLoad(object target) {
		}
	}

	public class GameObject {
		private static List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
		private static List<IEnumerator> coroutines = new List<IEnumerator>();
		private List<MonoBehaviour> components = new List<MonoBehaviour>();
		internal bool destroyed;
		public string name;

		public MonoBehaviour AddComponent(string className) {
			MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(Type.GetType(className), true);
			component.gameObject = this;
			components.Add(component);
			unstarted.Add(component);
			Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() {
			return destroyed ? default(T) : components.OfType<T>().FirstOrDefault();
		}

		public static void RunFrame() {
			MonoBehaviour[] starting = unstarted.ToArray();
			unstarted.Clear();
			foreach(MonoBehaviour component in starting) {
				if(!component.gameObject.destroyed && Call(component, "Start") is IEnumerator coroutine) {
					coroutines.Add(coroutine);
				}
			}
			// A coroutine waiting on a WWW that is not done stays as it is; the others take a step
			// and are dropped when they end.
			coroutines.RemoveAll(c => (!(c.Current is WWW www) || www.isDone) && !Step(c));
		}

		private static bool Step(IEnumerator coroutine) {
			try {
				return coroutine.MoveNext();
			} catch(Exception e) {
				Console.Error.WriteLine(e);
				return false;
			}
		}

		private static object Call(MonoBehaviour component, string method) {
			try {
				return component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			} catch(TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}
	}
}
