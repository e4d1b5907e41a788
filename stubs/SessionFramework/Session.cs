// Stand-in for the execution engine's run session (the engine is not rebuilt here). The engine sets the session of the
// thread that runs a VI; nothing runs one here, so no thread has a current session.
using System;

namespace SessionFramework
{
    /// <summary>The run session of the current thread, as the execution engine sets it.</summary>
    public class Session
    {
        [ThreadStatic]
        private static Session _currentSession;

        /// <summary>The session the engine runs on this thread; null outside a run.</summary>
        public static Session GetCurrentSession()
        {
            return _currentSession;
        }
    }
}
