using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Session management class that contains the session for all the different session types present in a driver.
    /// </summary>
    /// <remarks>
    /// It allows set/read operations based on available source names.
    /// TDriverSessionType is the type of the session, could be anything be it strings or NI-MAX Session objects.
    /// It is of generic type because of the standalone nature of the plug-in.
    /// </remarks>
    internal sealed class DriverSessionCollection<TDriverSessionType> where TDriverSessionType : class
    {
        #region Fields
        /// <summary>
        /// Dictionary containing sessions.
        /// It is a DriverSession type so that it can also contain session types and make smarter decisions for returning sessions.
        /// </summary>
        private readonly IDictionary<string, DriverSession<TDriverSessionType>> sessionsForSourceName = new Dictionary<string, DriverSession<TDriverSessionType>>();

        /// <summary>
        /// Lock object to manage collection accesses in a multi-threaded environment.
        /// It needs to be an object because value types can not be locked.
        /// </summary>
        private readonly object collectionAccessLock = new object();
        #endregion

        #region Session Management Operations
        /// <summary>
        /// Gets the session for the source name from the collection
        /// </summary>
        /// <param name="sourceName">Source Name for which to get the session</param>
        /// <returns>The specified session from the collection</returns>
        public TDriverSessionType this[string sourceName]
        {
            get
            {
                // The single-key indexer asks for the Monitorable view, which prefers an Exclusive
                // session, then HighPriority.
                return this.GetSession(sourceName, SessionType.Monitorable);
            }
        }

        /// <summary>
        /// Gets the session for the source name from the collection as per the specified session type
        /// </summary>
        /// <param name="sourceName">Source Name for which to get the session</param>
        /// <param name="sessionType">Session type for which to get the session</param>
        /// <returns>The specified session from the collection</returns>
        public TDriverSessionType this[string sourceName, SessionType sessionType]
        {
            get
            {
                return this.GetSession(sourceName, sessionType);
            }
        }

        /// <summary>
        /// Set the session for a specified source name in the collection
        /// </summary>
        /// <param name="sourceName">Source Name for which to set the session</param>
        /// <param name="sessionType">Session type for which to set the session</param>
        /// <param name="session">Session to be set</param>
        public void AddSession(string sourceName, SessionType sessionType, TDriverSessionType session)
        {
            // One lock guards every access, because the collection is shared between threads.
            lock (this.collectionAccessLock)
            {
                if (!this.sessionsForSourceName.ContainsKey(sourceName))
                {
                    this.sessionsForSourceName.Add(sourceName, new DriverSession<TDriverSessionType>(sourceName));
                }

                // A session that already exists for this type is kept; see
                // DriverSession.AddSession.
                this.sessionsForSourceName[sourceName].AddSession(sessionType, session);
            }
        }

        /// <summary>
        /// Removes the entry in the collection for a source name and session type
        /// </summary>
        /// <param name="sourceName">Source Name</param>
        /// <param name="sessionType">Session type</param>
        public void RemoveSession(string sourceName, SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                if (!this.sessionsForSourceName.ContainsKey(sourceName))
                {
                    return;
                }

                this.sessionsForSourceName[sourceName].RemoveSession(sessionType);
                // A source with no sessions left is removed, so ContainsKey means at least one
                // session exists.
                if (!this.sessionsForSourceName[sourceName].Any())
                {
                    this.sessionsForSourceName.Remove(sourceName);
                }
            }
        }

        /// <summary>
        /// Removes all the sessions for a source name
        /// </summary>
        /// <param name="sourceName">Source name</param>
        public void Clear(string sourceName)
        {
            // Drops every session type for the source at once.
            lock (this.collectionAccessLock)
            {
                if (!this.sessionsForSourceName.ContainsKey(sourceName))
                {
                    return;
                }

                this.sessionsForSourceName.Remove(sourceName);
            }
        }

        /// <summary>
        /// Checks if the dictionary contains sessions of a given type
        /// </summary>
        /// <param name="sessionType">Session type to look for</param>
        /// <returns>True if there is a session for the specified session type, else false</returns>
        public bool Any(SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                // ContainsSession takes the same lock again; this is fine because Monitor locks
                // are re-entrant on the same thread.
                return this.sessionsForSourceName.Keys.Any(sourceName => this.ContainsSession(sourceName, sessionType));
            }
        }
        /// <summary>
        /// Returns dictionary containing sessions of a given type
        /// </summary>
        /// <param name="sessionType">Session Type for which dictionary is required</param>
        /// <returns>Returns a read-only dictionary with key as source name and value as session</returns>
        public IReadOnlyDictionary<string, TDriverSessionType> GetDictionaryForSessionType(SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                // A new snapshot is built, so callers can enumerate it after the lock is released.
                Dictionary<string, TDriverSessionType> sourceSessionMap = new Dictionary<string, TDriverSessionType>();
                foreach (KeyValuePair<string, DriverSession<TDriverSessionType>> driverSession in this.sessionsForSourceName)
                {
                    if (this.ContainsSession(driverSession.Key, sessionType))
                    {
                        TDriverSessionType session = GetSession(driverSession.Key, sessionType);
                        sourceSessionMap.Add(driverSession.Key, session);
                    }
                }

                return sourceSessionMap;
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Checks if a session for a particular sessionType exists
        /// </summary>
        /// <param name="sourceName">Source for which the session needs to be checked</param>
        /// <param name="sessionType">Session type for which the session needs to be checked</param>
        /// <returns>True if session for the type exists, else false</returns>
        public bool ContainsSession(string sourceName, SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                if (!this.sessionsForSourceName.ContainsKey(sourceName))
                {
                    return false;
                }

                // Monitorable is never stored itself; it is satisfied by an existing HighPriority
                // or Exclusive session.
                return (sessionType == SessionType.Monitorable) ? (this.sessionsForSourceName[sourceName].SessionExistsForType(SessionType.HighPriority) || this.sessionsForSourceName[sourceName].SessionExistsForType(SessionType.Exclusive))
                    : this.sessionsForSourceName[sourceName].SessionExistsForType(sessionType);
            }
        }
        #endregion

        /// <summary>
        /// Gets session for a source name from the required session type, then in exclusive else in high priority.
        /// </summary>
        /// <param name="sourceName">Source name for which we need to get the session</param>
        /// <param name="sessionType">Session type of the required session</param>
        /// <returns>Session for the source, the specified session type will have a higher preference</returns>
        private TDriverSessionType GetSession(string sourceName, SessionType sessionType)
        {
            TDriverSessionType session;

            lock (this.collectionAccessLock)
            {
                if (!this.sessionsForSourceName.ContainsKey(sourceName))
                {
                    // An unknown source gives null instead of throwing.
                    return default(TDriverSessionType);
                }

                if (sessionType == SessionType.Monitorable)
                {
                    // Exclusive wins over HighPriority. If only other types exist, the
                    // DriverSession indexer throws KeyNotFoundException.
                    session = this.sessionsForSourceName[sourceName].SessionExistsForType(SessionType.Exclusive) ? this.sessionsForSourceName[sourceName][SessionType.Exclusive] : this.sessionsForSourceName[sourceName][SessionType.HighPriority];
                }
                else
                {
                    // Throws KeyNotFoundException when the source exists but has no session of
                    // this type.
                    session = this.sessionsForSourceName[sourceName][sessionType];
                }
                
            }

            return session;
        }
    }
}
