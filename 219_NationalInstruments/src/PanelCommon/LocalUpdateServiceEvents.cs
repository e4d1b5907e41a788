using System;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.PanelCommon
{
    /// <summary>
    /// Event arguments for RunLocalUpdateService.  Specifies the qualified name of the VI which finished running.
    /// </summary>
    public class LocalUpdateServiceFinishedRunningEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the VIName for the event.
        /// </summary>
        public string VIName { get; set; }
    }

    /// <summary>
    /// Event arguments for RunLocalUpdateService.  Specifies the message to be logged.
    /// </summary>
    public class LocalUpdateServiceLogErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message to be logged.
        /// </summary>
        public string Message { get; set; }
    }
}
