/*
 * Declares event visibility (Hidden 1, Revealed 2) and an events client. The client fetches all
 * events or one event by id, answering through callbacks that carry a response status. It also
 * increments an event by an unsigned step count.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility 
  {
    Hidden = 1,
    Revealed = 2
	}

	public interface IEventsClient
	{
		void FetchAllEvents(DataSource source,
                            Action<ResponseStatus, List<IEvent>> callback);

		void FetchEvent(DataSource source, string eventId,
                    Action<ResponseStatus, IEvent> callback);

		void IncrementEvent(string eventId, uint stepsToIncrement);
	}
}
