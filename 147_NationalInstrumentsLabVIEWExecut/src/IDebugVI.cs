using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Represents debug data and commands for a debugVI
    /// </summary>
    public interface IDebugVI : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// An enumeration of the current debugging state of the VI.
        /// </summary>
        VIDebugState VIDebugState { get; }

        /// <summary>
        /// Add an event handler to recieve notifications when the vi debug state has changed.
        /// </summary>
        event EventHandler<VIDebugStateChangedEventArgs> VIDebugStateChangedEvent;

        /// <summary>
        /// Gets or sets the async debug highlighting state of the debug VI.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Higlighting", Justification = "TODO")]
        bool AsynchronousExecutionHiglighting { get; set; }

        /// <summary>
        /// Raised on the UI thread when the AsyncExecutionHighlightCounters is changed.  
        /// </summary>
        event EventHandler<AsyncExecutionHighlightCountersChangedEventArgs> AsyncExecutionHighlightCountersChangedEvent;
        
        /// <summary>
        /// Gets the async execution highlight counter for the diagram node.
        /// </summary>
        /// <param name="nodeSourceUID">
        /// The source method uid passed by LV RT for the requested node.
        /// </param> 
        /// <returns>the async exec highlight counter value</returns>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UID", Justification = "TODO")]
        int GetAsyncExecutionHighlightCounter(string nodeSourceUID);
    }
}
