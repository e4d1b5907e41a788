using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Tells when the discovery manager has processed an update from one of its back ends.
    /// </summary>
    internal interface IBackEndUpdateNotifier
    {
        /// <summary>
        /// Raised after a back end's update is processed.
        /// </summary>
        event EventHandler<BackEndUpdateProcessedEventArgs> BackEndUpdateProcessed;
    }
}
