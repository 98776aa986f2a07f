using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Client for Events API.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Retrieve from DataSource the IEvents.
        /// </summary>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Load from the DataSource the IEvent with eventId.
        /// </summary>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event with the given id by stepsToIncrement steps.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    };
}
