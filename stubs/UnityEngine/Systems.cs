// Stand-in for the Unity engine's services: Time, Application, PlayerPrefs, Input, Debug, Social, Resources, WWW and yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public static class Application
	{
		internal static readonly List<string> openedUrls = new List<string> ();
		/// <summary>
		/// Always reports Android in this stub, unlike Unity, which reports the platform the game
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get { return EngineHost.LevelIndex (EngineHost.loadedLevelName); } }
		public static string loadedLevelName { get { return EngineHost.loadedLevelName; } }
		[Obsolete ("use SceneManager.LoadScene")] public static void LoadLevel (string name) { EngineHost.RequestLoad (name); }
		[Obsolete ("use SceneManager.LoadScene")] public static void LoadLevel (int index) { EngineHost.RequestLoad (EngineHost.LevelName (index)); }
		[Obsolete ("use SceneManager.LoadSceneAsync")]
		public static AsyncOperation LoadLevelAsync (string name)
		{
			EngineHost.RequestLoad (name);
			return new AsyncOperation ();
		}
		public static void OpenURL (string url) { openedUrls.Add (url); Console.WriteLine ("OpenURL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory here unless Load and Write are called, whereas Unity keeps
		/// them between runs itself.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { object v; return values.TryGetValue (key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0f) { object v; return values.TryGetValue (key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString (string key, string defaultValue = "") { object v; return values.TryGetValue (key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }

		/// <summary>Reads lines `int key=1`, `float key=1.5` or `string key=text`.</summary>
		public static void Load (string path)
		{
			if (!File.Exists (path)) return;
			foreach (string line in File.ReadAllLines (path)) {
				int space = line.IndexOf (' '), equals = line.IndexOf ('=');
				if (space < 0 || equals < space) continue;
				string type = line.Substring (0, space), key = line.Substring (space + 1, equals - space - 1), text = line.Substring (equals + 1);
				if (type == "int") values [key] = int.Parse (text, CultureInfo.InvariantCulture);
				if (type == "float") values [key] = float.Parse (text, CultureInfo.InvariantCulture);
				if (type == "string") values [key] = text;
			}
		}

		public static void Write (string path)
		{
			File.WriteAllLines (path, values.Select (p => (p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + "=" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return key == KeyCode.Escape && EngineHost.frame == EngineHost.backKeyFrame; }
		/// <summary>
		/// Always 0 here, while Unity reads the named input axis.
		/// </summary>
		public static float GetAxis (string axisName) { return 0f; }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Social
	{
		/// <summary>
		/// Reports success at once without contacting any service, unlike Unity's Social API.
		/// </summary>
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Console.WriteLine ("Social.ReportProgress " + achievementID + " " + progress); callback (true); }
		public static void ReportScore (long score, string board, Action<bool> callback) { Console.WriteLine ("Social.ReportScore " + board + " " + score); callback (true); }
		public static void ShowLeaderboardUI () { Console.WriteLine ("Social.ShowLeaderboardUI"); }
		public static void ShowAchievementsUI () { Console.WriteLine ("Social.ShowAchievementsUI"); }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>A TextAsset from a file under the Resources folder beside the program whose name less its last extension is `path`.</summary>
		public static Object Load (string path)
		{
			// Loads only text files as TextAsset here, while Unity's Resources.Load returns any
			// asset type from the built resources.
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (folder)) return null;
			string file = Directory.GetFiles (folder, "*", SearchOption.AllDirectories)
				.FirstOrDefault (f => Path.ChangeExtension (Path.GetRelativePath (folder, f), null).Replace ('\\', '/') == path);
			return file == null ? null : new TextAsset { name = path, text = File.ReadAllText (file) };
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		readonly int frame = EngineHost.frame;
		public bool isDone { get { return EngineHost.frame > frame; } }
	}

	/// <summary>A real request with .NET's HTTP client; the http_proxy setting points it elsewhere.</summary>
	public class WWW
	{
		readonly Task<string> request;
		public WWW (string url)
		{
			HttpClientHandler handler = new HttpClientHandler ();
			string proxy = Environment.GetEnvironmentVariable ("http_proxy");
			if (!string.IsNullOrEmpty (proxy)) { handler.Proxy = new WebProxy (proxy); handler.UseProxy = true; }
			HttpClient client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (5) };
			request = client.GetStringAsync (url);
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string error { get { return !request.IsCompleted ? null : request.IsFaulted || request.IsCanceled ? (request.Exception == null ? "canceled" : request.Exception.GetBaseException ().Message) : null; } }
	}
}
