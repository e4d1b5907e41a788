using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Session management class that contains the session for all the different session types in a source.
    /// </summary>
    /// <remarks>
    /// It allows set/read operations based on available session types.
    /// TDriverSessionType is the type of the session, could be anything be it string name or NI-MAX Session object.
    /// It is of generic type because of the standalone nature of the plug-in.
    /// </remarks>
    internal sealed class DriverSession<TDriverSessionType> where TDriverSessionType : class
    {
        #region Fields
        /// <summary>
        /// Contains the session for all the sessionTypes
        /// </summary>
        private readonly IDictionary<SessionType, TDriverSessionType> sessionForSessionType = new Dictionary<SessionType, TDriverSessionType>();

        /// <summary>
        /// Name of the Source for the session
        /// </summary>
        private readonly string sourceName;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DriverSession{TDriverSessionType}"/> class.
        /// </summary>
        /// <param name="sourceName">Name of the source to which this session belongs</param>
        internal DriverSession(string sourceName)
        {
            // Stored for identification only; no member shown reads it.
            this.sourceName = sourceName;
        }
        #endregion

        #region Session Management Methods
        /// <summary>
        /// Gets the driver session for the source based on the session type
        /// </summary>
        /// <param name="sessionType">Session type for which you need the session</param>
        /// <returns>The session that is stored in this object</returns>
        public TDriverSessionType this[SessionType sessionType]
        {
            get
            {
                // Throws KeyNotFoundException if the type was never added; check
                // SessionExistsForType first.
                return this.sessionForSessionType[this.StoredTypeFor(sessionType)];
            }
        }

        /// <summary>
        /// Adds session for a particular sessionType if it doesn't exist already
        /// </summary>
        /// <param name="sessionType">Session type for the session</param>
        /// <param name="session">Session to be added</param>
        public void AddSession(SessionType sessionType, TDriverSessionType session)
        {
            // The first session added wins; a later add for the same type is ignored and does not
            // replace it.
            if (this.sessionForSessionType.ContainsKey(sessionType))
            {
                return;
            }

            this.sessionForSessionType.Add(sessionType, session);
        }

        /// <summary>
        /// Removes the session type from the set of sessions if the session type is present
        /// </summary>
        /// <param name="sessionType">Session type of the session to be removed</param>
        public void RemoveSession(SessionType sessionType)
        {
            if (!this.sessionForSessionType.ContainsKey(sessionType))
            {
                return;
            }

            // Dictionary.Remove already tolerates a missing key, so the check above only makes
            // that explicit.
            this.sessionForSessionType.Remove(sessionType);
        }

        /// <summary>
        /// Checks if a session for a particular session type exists.
        /// </summary>
        /// <param name="sessionType">Session type for which the session needs to be checked</param>
        /// <returns>True if session for the type exists, else false</returns>
        public bool SessionExistsForType(SessionType sessionType)
        {
            return this.sessionForSessionType.ContainsKey(this.StoredTypeFor(sessionType));
        }

        /// <summary>
        /// Checks if the source contains any session type
        /// </summary>
        /// <returns>True if there is at least one session area, else false</returns>
        public bool Any()
        {
            // Used by the collection to drop a source entry once its last session is gone.
            return this.sessionForSessionType.Any();
        }

        /// <summary>
        /// Sessions are stored under their own kind (Hardware, Simulated, ...) and asked for also under a set of kinds
        /// (Active is either): the stored kind the set covers, the lowest first (hardware before simulated).
        /// </summary>
        private SessionType StoredTypeFor(SessionType sessionType)
        {
            return this.sessionForSessionType.Keys.Where(storedType => (storedType & sessionType) != 0).DefaultIfEmpty(sessionType).Min();
        }
        #endregion
    }
}
