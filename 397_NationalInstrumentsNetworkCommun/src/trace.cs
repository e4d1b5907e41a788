using System;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Tracing
{
    /// <summary>
    /// Language agnostic interface between TraceLogger and TraceEngine ("Direct Channel")
    /// </summary>
    public interface ITraceEngine : IDisposable
    {
        /// <summary>
        /// Finish the filling of the buffer, and send the log over
        /// </summary>
        /// <param name="messageBlock">The message to be send</param>
        void LogBuffer(LoggingBlock messageBlock);

        /// <summary>
        /// Request a buffer in which to store log data
        /// </summary>
        /// <returns>LoggingBuffer</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Does not behave like a property")]
        LoggingBlock GetBuffer();

        /// <summary>
        /// Should tag names be included in the log output?
        /// </summary>
        /// <returns>bool</returns>
        bool TraceLogLogTagNames();

        /// <summary>
        /// Gets the path to the log file
        /// </summary>
        string LogFilePath { get; }

        /// <summary>
        /// Something bad happened to the logging buffer pool (runt out), we should leave evidence of what happened!
        /// </summary>
        void SetBufferOverflowMarker();
    }

    /// <summary>
    /// Language agnostic interface between TraceLogger and TraceEngine (other direction)
    /// </summary>
    public interface ILoggingBlockFactory
    {
        /// <summary>
        /// Get the Logging Buffer from the factory
        /// </summary>
        /// <returns>LoggingBlock</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Does not behave like a property")]
        LoggingBlock GetBuffer();

        /// <summary>
        /// Return the buffer back to the factory
        /// </summary>
        /// <param name="buffer">The buffer to return</param>
        void ReturnBuffer(LoggingBlock buffer);
    }

    /// <summary>
    /// Indicates the type of content contained within a given LogBuffer.
    /// </summary>
    public enum BlockType
    { 
        /// <summary>
        /// Invalid, empty block, used as a marker
        /// </summary>
        Invalid,
        /// <summary>
        /// Content is formatted as a string
        /// </summary>
        String,
        /// <summary>
        /// Content is formatted as binary
        /// </summary>
        Binary
    }
}
