// Stand-in for the Unity engine's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		Image imageValue;
		public Image image { get { return imageValue ?? GetComponent<Image> (); } set { imageValue = value; } }
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent
		{
			readonly List<Action<BaseEventData>> listeners = new List<Action<BaseEventData>> ();
			public void AddListener (Action<BaseEventData> call) { listeners.Add (call); }
			public void Invoke (BaseEventData data) { foreach (Action<BaseEventData> l in listeners.ToArray ()) l (data); }
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		public List<Entry> triggers = new List<Entry> ();

		/// <summary>
		/// Only pointer-down and click reach the triggers in this stub. Entries for enter, exit and
		/// up never run, unlike Unity's EventTrigger.
		/// </summary>
		void Run (EventTriggerType id, BaseEventData data)
		{
			foreach (Entry e in triggers.ToArray ())
				if (e.eventID == id) e.callback.Invoke (data);
		}

		public void OnPointerDown (PointerEventData eventData) { Run (EventTriggerType.PointerDown, eventData); }
		public void OnPointerClick (PointerEventData eventData) { Run (EventTriggerType.PointerClick, eventData); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>An ad service: every video is watched to the end.</summary>
	public static class Advertisement
	{
		static bool initialized;
		public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }
		public static void Initialize (string appId, bool testMode) { initialized = true; }
		/// <summary>
		/// Ready for any placement once Initialize has been called, whereas Unity's answer depends
		/// on an ad being loaded.
		/// </summary>
		public static bool IsReady (string placementId) { return initialized; }
		public static void Show (string placementId, ShowOptions options)
		{
			Console.WriteLine ("Advertisement.Show " + placementId);
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}
	}
}
