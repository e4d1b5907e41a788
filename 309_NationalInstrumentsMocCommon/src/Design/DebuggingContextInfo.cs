using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Info for a session
    /// </summary>
    public class SessionInfo
    {
        /// <summary>
        /// Initializes a new SessionInfo
        /// </summary>
        /// <param name="id">session id</param>
        /// <param name="displayName">display name for the session</param>
        public SessionInfo(ulong id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        /// <summary>
        /// Returns the session id
        /// </summary>
        public ulong Id { get; private set; }

        /// <summary>
        /// Returns display name for the session
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Return the displayname
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Info for a thread
    /// </summary>
    public class ThreadInfo
    {
        /// <summary>
        /// Initializes a new ThreadInfo
        /// </summary>
        /// <param name="id">thread id</param>
        /// <param name="displayName">display name for the thread</param>
        public ThreadInfo(ulong id, string displayName)
        {
            Id = id;
            DisplayName = displayName;
        }

        /// <summary>
        /// Returns automatically generated id.
        /// The first thread has Id = 1 the second = 2 and so on
        /// </summary>
        public ulong Id { get; private set; }

        /// <summary>
        /// Returns display name for the thread
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Return the displayname
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Info for a callstack element
    /// </summary>
    public class CallStackElementInfo
    {
        /// <summary>
        /// Constructor to initialize a CallStackElementInfo.
        /// </summary>
        /// <param name="element">Callstack element</param>
        /// <param name="displayName">display name for the element</param>
        public CallStackElementInfo(CallStackEditorElement element, string displayName)
        {
            Element = element;
            DisplayName = displayName;
        }

        /// <summary>
        /// Returns callstack element
        /// </summary>
        public CallStackEditorElement Element { get; private set; }

        /// <summary>
        /// Returns display name for the callstack element
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Return the displayname
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
