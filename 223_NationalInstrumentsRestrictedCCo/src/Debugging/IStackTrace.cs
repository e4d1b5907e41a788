namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Interface to a stack trace filled by the native debugger.
    /// </summary>
    internal interface IStackTrace
    {
        /// <summary>
        /// Adds a frame given by a source range.
        /// </summary>
        void AddFrame(DebuggerSourceRangeWithModuleMessage message);

        /// <summary>
        /// Adds a frame given by a source location.
        /// </summary>
        void AddFrame(DebuggerSourceLocationWithModuleMessage message);

        /// <summary>
        /// Signals that all frames have been added.
        /// </summary>
        void Finish();
    }
}
