// Stand-in for the Google Play Games service: the events client counts increments; the other types are named by the project only.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { Success = 1, SuccessWithStale = 2, LicenseCheckFailed = -1, InternalError = -2, NotAuthorized = -3, VersionUpdateRequired = -4, Timeout = -5 }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
		string Id { get; }
		ulong CurrentCount { get; }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();
		public IEventsClient Events { get; private set; }
		PlayGamesPlatform () { Events = new EventsClient (); }

		class Event : IEvent
		{
			public string Id { get; set; }
			public ulong CurrentCount { get; set; }
		}

		class EventsClient : IEventsClient
		{
			readonly Dictionary<string, Event> events = new Dictionary<string, Event> ();

			Event Get (string id)
			{
				Event e;
				if (!events.TryGetValue (id, out e)) events [id] = e = new Event { Id = id };
				return e;
			}

			/// <summary>
			/// The data source is ignored and the callback runs before the call returns, always
			/// with Success; the real client asks the Play Games service.
			/// </summary>
			public void FetchAllEvents (DataSource source, Action<ResponseStatus, List<IEvent>> callback) { callback (ResponseStatus.Success, new List<IEvent> (events.Values)); }
			public void FetchEvent (DataSource source, string eventId, Action<ResponseStatus, IEvent> callback) { callback (ResponseStatus.Success, Get (eventId)); }

			public void IncrementEvent (string eventId, uint stepsToIncrement)
			{
				Get (eventId).CurrentCount += stepsToIncrement;
				UnityEngine.Debug.Log ("IncrementEvent " + eventId + " " + Get (eventId).CurrentCount);
			}
		}
	}
}
