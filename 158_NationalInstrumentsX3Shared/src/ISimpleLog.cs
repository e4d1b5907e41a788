using System;

namespace NationalInstruments.X3.Shared
{
    /// <summary>
    /// Interface for core logging based on System.Diagnostics.Debug.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public interface ISimpleLog : IDisposable
    {
        /// <summary>
        /// Writes a line to the simple debug log.
        /// </summary>
        /// <param name="message">The message to be written.</param>
        void WriteLine(string message);

        /// <summary>
        /// Writes a formatted line to the simple debug log.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The args.</param>
        void WriteLine(string format, params object[] args);

        /// <summary>
        /// Assert that the condition is true, otherwise log an assert.
        /// </summary>
        /// <param name="condition">The condition to check.</param>
        /// <param name="message">The message to be written.</param>
        void Assert(bool condition, string message);

        /// <summary>
        /// Log an exception and an error.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="message">The message.</param>
        void ReportError(Exception exception, string message);

        /// <summary>
        /// Tell the simple log to report a bad run on next launch of the app's UI.
        /// </summary>
        /// <remarks>
        /// This creates an empty file.  On the next launch of the app code, it is removed.  If
        /// it wasn't removed, the Report a Bad Run dialog is shown in addition to the Shutdown
        /// dialog on launch.
        /// </remarks>
        void ReportOnNextLaunch();
    }
}
