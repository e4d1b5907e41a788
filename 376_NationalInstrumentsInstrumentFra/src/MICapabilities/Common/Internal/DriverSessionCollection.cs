/*
 * Stores driver sessions per source name, each source holding its sessions by SessionType in a
 * DriverSession, and answers lookups through two indexers, presence checks and per-type snapshots.
 * Every public member takes the same private lock. Methods that call GetSession or ContainsSession
 * while already holding it re-enter the lock, which Monitor allows on the same thread. A lookup
 * for SessionType.AnySession prefers the HardwareSession over the RcmSession, and an unknown
 * source yields null rather than an exception.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal sealed class DriverSessionCollection<TDriverSessionType> where TDriverSessionType : class
    {
        /// <summary>
        /// Same as asking for SessionType.AnySession: returns the hardware session if one exists,
        /// else the value stored for RcmSession.
        /// </summary>
        public TDriverSessionType this[string sourceName]
        {
            get
            {
                return GetSession(sourceName, SessionType.AnySession);
            }
        }

        public TDriverSessionType this[string sourceName, SessionType sessionType]
        {
            get
            {
                return GetSession(sourceName, sessionType);
            }
        }

        /// <summary>
        /// The per-source holder is created on the first add for a source, and later adds of other
        /// types for that source go into the same holder.
        /// </summary>
        public void AddSession(string sourceName, SessionType sessionType, TDriverSessionType session)
        {
            lock (collectionAccessLock)
            {
                if(!sessionsForSourceName.ContainsKey(sourceName))
                {
                    sessionsForSourceName.Add(sourceName, new DriverSession<TDriverSessionType>(sourceName));
                }

                sessionsForSourceName[sourceName].AddSession(sessionType, session);
            }
        }

        /// <summary>
        /// A source whose holder is empty after the removal is dropped, so ContainsSession and
        /// GetDictionaryForSessionType stop listing it; an unknown source is ignored.
        /// </summary>
        public void RemoveSession(string sourceName, SessionType sessionType)
        {
            lock (collectionAccessLock)
            {
                if(sessionsForSourceName.ContainsKey(sourceName))
                {
                    sessionsForSourceName[sourceName].RemoveSession(sessionType);

                    if(!sessionsForSourceName[sourceName].Any())
                    {
                        sessionsForSourceName.Remove(sourceName);
                    }
                }
            }
        }

        /// <summary>
        /// Drops every session type for the source at once; removing the dictionary entry does not
        /// close or dispose the session objects.
        /// </summary>
        public void Clear(string sourceName)
        {
            lock (collectionAccessLock)
            {
                if (!sessionsForSourceName.ContainsKey(sourceName))
                {
                    return;
                }

                sessionsForSourceName.Remove(sourceName);
            }
        }

        public bool Any(SessionType sessionType)
        {
            lock (collectionAccessLock)
            {
                return sessionsForSourceName.Keys.Any(sourceName => ContainsSession(sourceName, sessionType));
            }
        }

        /// <summary>
        /// Builds a new dictionary under the lock, so callers can iterate the result without
        /// holding the lock, and later adds or removals do not change it. For AnySession each value
        /// is chosen as in GetSession, so a source with both types maps to its hardware session.
        /// </summary>
        public IReadOnlyDictionary<string, TDriverSessionType> GetDictionaryForSessionType(SessionType sessionType)
        {
            lock (collectionAccessLock)
            {
                var dictionary = new Dictionary<string, TDriverSessionType>();
                foreach (KeyValuePair<string, DriverSession<TDriverSessionType>> pair in sessionsForSourceName)
                {
                    if (ContainsSession(pair.Key, sessionType))
                    {
                        TDriverSessionType resourceSession = GetSession(pair.Key, sessionType);
                        dictionary.Add(pair.Key, resourceSession);
                    }
                }
                return dictionary;
            }
        }

        public bool ContainsSession(string sourceName, SessionType sessionType)
        {
            lock (collectionAccessLock)
            {
                if(!sessionsForSourceName.ContainsKey(sourceName))
                {
                    return false;
                }

                // AnySession is true when either the RcmSession or the HardwareSession exists; any
                // other type is checked directly.
                return sessionType == SessionType.AnySession
                    ? sessionsForSourceName[sourceName].SessionExistsForType(SessionType.RcmSession) || sessionsForSourceName[sourceName].SessionExistsForType(SessionType.HardwareSession)
                    : sessionsForSourceName[sourceName].SessionExistsForType(sessionType);
            }
        }

        private TDriverSessionType GetSession(string sourceName, SessionType sessionType)
        {
            lock (collectionAccessLock)
            {
                if (!sessionsForSourceName.ContainsKey(sourceName))
                {
                    // With the class constraint on TDriverSessionType this is null.
                    return default(TDriverSessionType);
                }

                if (sessionType == SessionType.AnySession)
                {
                    return sessionsForSourceName[sourceName].SessionExistsForType(SessionType.HardwareSession)
                        ? sessionsForSourceName[sourceName][SessionType.HardwareSession]
                        : sessionsForSourceName[sourceName][SessionType.RcmSession];
                }

                return sessionsForSourceName[sourceName][sessionType];
            }
        }

        /// <summary>
        /// Uses the default string comparer, so source names that differ only in case are separate
        /// entries.
        /// </summary>
        private readonly IDictionary<string, DriverSession<TDriverSessionType>> sessionsForSourceName = new Dictionary<string, DriverSession<TDriverSessionType>>();
        private readonly object collectionAccessLock = new object();
    }
}
