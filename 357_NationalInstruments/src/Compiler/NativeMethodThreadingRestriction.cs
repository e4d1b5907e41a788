namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The thread a native method (a call into a shared library) must run on.
    /// </summary>
    public enum NativeMethodThreadingRestriction
    {
        /// <summary>The application's main (user interface) thread.</summary>
        ApplicationMainThread,

        /// <summary>Any thread but the application's main thread.</summary>
        NotApplicationMainThread,

        /// <summary>The user interface thread (the application's main thread; the VI's native method serializer's
        /// default names it so).</summary>
        UIThread = ApplicationMainThread,
        // Named by 351's native method calls: a call that may run on any thread.
        Any = 2,
        // Named by 223's C node: its library's entry point runs under the runtime's lock (saved by name).
        LockMLock,
        None = Any,
        // Named by 133's shared-library conversion: a thread-safe call may run on any thread; one that isn't runs in the
        // user interface thread.
        ThreadSafe = Any,
        NotThreadSafe = UIThread,
    }
}
