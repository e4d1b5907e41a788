#region Using Directives


#endregion

namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Represents the category to use when routing log messages.
    /// </summary>
    public enum DebuggerMessageCategory
    {
        /// <summary>
        /// This is a general notification from the debugger.
        /// </summary>
        Plain,

        /// <summary>
        /// This is a response to a previous request.It is intended to confirm the actions the
        /// debugger has taken in response to your commands. Often it will contain 
        /// additional information which it is unimportant for a script writer to 
        /// know.
        /// </summary>
        Reply,

        /// <summary>
        /// If a request could not be completed,
        /// one of these messages will be emitted.An explanation of the error will
        /// usually be provided, followed by the request text in parentheses.
        /// 
        /// For example, attempting to delete a breakpoint that does not exist
        /// would produce a message like:
        /// 
        /// error: couldn't find breakpoint #1234 (breakpoint_delete)
        /// </summary>
        Excuse,

        /// <summary>
        /// This is a notification issueed asyncronously when something has happened
        /// which should be brought to your attention.
        /// 
        /// For example: if the debugger has paused because you hit a breakpoint,
        /// it's going to issue a notification to let you know this has happened.
        /// </summary>
        Notification,
    }

    /// <summary>
    /// State of a resource reported by the debugger.
    /// </summary>
    internal enum DebuggerResourceState
    {
        /// <summary>
        /// The resource has just been acquired.
        /// </summary>
        NewlyAcquired,

        /// <summary>
        /// The resource is still held.
        /// </summary>
        StillHeld,

        /// <summary>
        /// The resource has just been released.
        /// </summary>
        JustReleased,
    }
}
