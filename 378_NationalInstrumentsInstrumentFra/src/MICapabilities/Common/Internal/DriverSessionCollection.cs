// Written for this part: its copy of the shared session collection (375 carries the same): sessions stored as
// hardware or simulated, asked for also by the sets of kinds (debug, standalone, default, ...).
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// The driver sessions of a task, per source name and session type. Sessions are stored as Hardware or Simulated;
    /// a lookup by a set type (Debug, Standalone, Active) matches the stored kinds it includes, hardware first.
    /// </summary>
    internal sealed class DriverSessionCollection<TDriverSessionType> where TDriverSessionType : class
    {
        private static readonly SessionType[] StoredSessionTypes = { SessionType.Hardware, SessionType.Simulated };

        private readonly Dictionary<string, Dictionary<SessionType, TDriverSessionType>> sessionsForSourceName =
            new Dictionary<string, Dictionary<SessionType, TDriverSessionType>>();

        private readonly object collectionAccessLock = new object();

        /// <summary>Gets the session of any type for the source, or null for an unknown source.</summary>
        public TDriverSessionType this[string sourceName] => GetSession(sourceName, SessionType.Active);

        public TDriverSessionType this[string sourceName, SessionType sessionType] => GetSession(sourceName, sessionType);

        /// <summary>Adds the session unless the source already has one of that type.</summary>
        public void AddSession(string sourceName, SessionType sessionType, TDriverSessionType session)
        {
            lock (this.collectionAccessLock)
            {
                Dictionary<SessionType, TDriverSessionType> sessions;
                if (!this.sessionsForSourceName.TryGetValue(sourceName, out sessions))
                {
                    sessions = new Dictionary<SessionType, TDriverSessionType>();
                    this.sessionsForSourceName.Add(sourceName, sessions);
                }
                if (!sessions.ContainsKey(sessionType))
                {
                    sessions.Add(sessionType, session);
                }
            }
        }

        /// <summary>Removes the source's sessions of the type; a source left with none is dropped.</summary>
        public void RemoveSession(string sourceName, SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                Dictionary<SessionType, TDriverSessionType> sessions;
                if (!this.sessionsForSourceName.TryGetValue(sourceName, out sessions))
                {
                    return;
                }
                foreach (SessionType storedType in sessions.Keys.Where(storedType => Matches(storedType, sessionType)).ToList())
                {
                    sessions.Remove(storedType);
                }
                if (sessions.Count == 0)
                {
                    this.sessionsForSourceName.Remove(sourceName);
                }
            }
        }

        public bool ContainsSession(string sourceName, SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                Dictionary<SessionType, TDriverSessionType> sessions;
                return this.sessionsForSourceName.TryGetValue(sourceName, out sessions)
                    && sessions.Keys.Any(storedType => Matches(storedType, sessionType));
            }
        }

        public bool Any(SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                return this.sessionsForSourceName.Keys.Any(sourceName => ContainsSession(sourceName, sessionType));
            }
        }

        /// <summary>A snapshot of the sources that have a session of the type, with that session.</summary>
        public IReadOnlyDictionary<string, TDriverSessionType> GetDictionaryForSessionType(SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                var sourceSessionMap = new Dictionary<string, TDriverSessionType>();
                foreach (string sourceName in this.sessionsForSourceName.Keys)
                {
                    if (ContainsSession(sourceName, sessionType))
                    {
                        sourceSessionMap.Add(sourceName, GetSession(sourceName, sessionType));
                    }
                }
                return sourceSessionMap;
            }
        }

        private static bool Matches(SessionType storedType, SessionType requestedType)
        {
            return (storedType & requestedType) != 0;
        }

        private TDriverSessionType GetSession(string sourceName, SessionType sessionType)
        {
            lock (this.collectionAccessLock)
            {
                Dictionary<SessionType, TDriverSessionType> sessions;
                if (!this.sessionsForSourceName.TryGetValue(sourceName, out sessions))
                {
                    return null;
                }
                foreach (SessionType storedType in StoredSessionTypes)
                {
                    TDriverSessionType session;
                    if (Matches(storedType, sessionType) && sessions.TryGetValue(storedType, out session))
                    {
                        return session;
                    }
                }
                throw new KeyNotFoundException(string.Format("The source '{0}' has no {1} session.", sourceName, sessionType));
            }
        }
    }
}
