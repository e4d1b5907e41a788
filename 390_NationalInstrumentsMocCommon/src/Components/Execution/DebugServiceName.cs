namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// The name under which a running application offers its debug service: a fixed prefix, the application's process
    /// name and its process id, joined by <see cref="ProcessNameAndPidSeparator"/>. A target's subclass builds it from
    /// those parts or parses it back from the full name.
    /// </summary>
    public abstract class DebugServiceName
    {
        /// <summary>
        /// The first segment of every debug service name.
        /// </summary>
        protected const string DebugServiceNamePrefix = "RemoteDebug";

        /// <summary>
        /// The separator between the prefix, the process name and the process id.
        /// </summary>
        protected const char ProcessNameAndPidSeparator = '/';

        /// <summary>
        /// Gets the full name of the debug service.
        /// </summary>
        public abstract string ServiceName { get; }

        /// <summary>
        /// Gets the name of the application that can be attached to (its process name).
        /// </summary>
        public abstract string DebugAttachableName { get; }

        /// <summary>
        /// Gets the id of the application's process.
        /// </summary>
        public abstract int ProcessId { get; }

        /// <inheritdoc />
        public override string ToString() => ServiceName;
    }
}
