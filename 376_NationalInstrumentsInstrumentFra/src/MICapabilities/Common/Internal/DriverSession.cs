using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Maintains driver sessions for different session types (say reserved and shared) on a pipeline route.
    /// </summary>
    /// <typeparam name="TDriverSessionType">Type of the driver session.</typeparam>
    internal sealed class DriverSession<TDriverSessionType> where TDriverSessionType : class
    {
        private readonly string sourceName;
        private readonly IDictionary<SessionType, TDriverSessionType> sessionForSessionType =
            new Dictionary<SessionType, TDriverSessionType>();

        /// <summary>
        /// Instantiates a new instance of DriverSession class.
        /// </summary>
        /// <param name="sourceName">Name of the source.</param>
        internal DriverSession(string sourceName)
        {
            this.sourceName = sourceName;
        }

        /// <summary>
        /// Gets the session for the given session type.
        /// </summary>
        /// <param name="sessionType">Type of the session.</param>
        /// <returns>Driver session for the given session type.</returns>
        public TDriverSessionType this[SessionType sessionType]
        {
            // Throws KeyNotFoundException when no session of that type exists; check
            // SessionExistsForType first.
            get { return sessionForSessionType[sessionType]; }
        }

        /// <summary>
        /// Adds the session for the given session type.
        /// </summary>
        /// <param name="sessionType">Type of the session.</param>
        /// <param name="session">Driver session object.</param>
        public void AddSession(SessionType sessionType, TDriverSessionType session)
        {
            if (sessionForSessionType.ContainsKey(sessionType))
            {
                return;
            }

            sessionForSessionType.Add(sessionType, session);
        }

        /// <summary>
        /// Removes the session for the given session type.
        /// </summary>
        /// <param name="sessionType">Type of the session.</param>
        public void RemoveSession(SessionType sessionType)
        {
            if (!sessionForSessionType.ContainsKey(sessionType))
            {
                return;
            }

            sessionForSessionType.Remove(sessionType);
        }

        public bool SessionExistsForType(SessionType sessionType)
        {
            return sessionForSessionType.ContainsKey(sessionType);
        }

        public bool Any()
        {
            return sessionForSessionType.Any();
        }
    }
}
