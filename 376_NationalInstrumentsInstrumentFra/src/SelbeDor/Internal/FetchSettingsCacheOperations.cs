using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.SelbeDor;
using System.Collections.Generic;
using Ivi.Driver;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// Responsible for saving and restoring fetch settings.
    /// The purpose of this class is so that we can restore our settings back to the way 
    /// that the user had change since in monitor mode, we need to alter a fetch setting 
    /// that allows us to fetch with discarded data.
    /// </summary>
    sealed class FetchSettingsCacheOperations
    {
        /// <summary>
        /// Filled by TryCache and read by TryRestore. A source with no entry is skipped on restore,
        /// for example one with no session or one whose status read failed.
        /// </summary>
        readonly IDictionary<string, DmmAcquisitionStatus> acquisitionStatusForSourceName =
            new Dictionary<string, DmmAcquisitionStatus>();

        /// <summary>
        /// Reads the current fetch status and stores it for the provided sources.
        /// </summary>
        /// <param name="activeSources">All sources active for the reservation.</param>
        /// <param name="sessionCollection">The session collection which contains each driver 
        /// session corresponding to one source.</param>
        public void TryCache(IEnumerable<string> activeSources, 
            DriverSessionCollection<ModularInstruments.SelbeDor.SelbeDor> sessionCollection)
        {
            // Cleared first so that a status cached for an earlier set of sources never drives a
            // restore for a source that was not cached this time.
            acquisitionStatusForSourceName.Clear();
            foreach (string source in activeSources)
            {
                // The collection can hold no session for a source. Such sources are skipped and
                // get no cached status.
                ModularInstruments.SelbeDor.SelbeDor session = sessionCollection[source];
                if (session != null)
                {
                    try
                    {
                        int numberOfCachedReadings;
                        // A driver failure here leaves only this source uncached. The loop
                        // continues for the remaining sources.
                        acquisitionStatusForSourceName[source] = 
                            session.DriverDebug.CachedReadStatus(out numberOfCachedReadings);
                    }
                    catch (IviCDriverException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Tries to restore fetch settings which we changed while in monitor mode.
        /// </summary>
        /// <param name="activeSources">The active sources.</param>
        /// <param name="sessionCollection">The session collection.</param>
        public void TryRestore(IEnumerable<string> activeSources,
            DriverSessionCollection<ModularInstruments.SelbeDor.SelbeDor> sessionCollection)
        {
            foreach (string source in activeSources)
            {
                ModularInstruments.SelbeDor.SelbeDor session = sessionCollection[source];
                if (session != null && acquisitionStatusForSourceName.ContainsKey(source))
                {
                    try
                    {
                        // Only a finished or idle acquisition is initiated again. Any other
                        // status, such as one still running, is left as it is.
                        if (ShouldCallInitiate(acquisitionStatusForSourceName[source]))
                        {
                            // A driver failure on one source is swallowed, so the restore still
                            // runs for every other cached source.
                            session.Measurement.Initiate();
                        }
                    }
                    catch (IviCDriverException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Only initiate if the acquisition has finished or no acquisition is in progress.
        /// </summary>
        /// <param name="acquisitionStatus">The acquisition status.</param>
        /// <returns>True if ok to call </returns>
        private static bool ShouldCallInitiate(DmmAcquisitionStatus acquisitionStatus)
        {
            return
                acquisitionStatus == DmmAcquisitionStatus.FinishedWithBacklog ||
                acquisitionStatus == DmmAcquisitionStatus.FinishedWithNoBacklog ||
                acquisitionStatus == DmmAcquisitionStatus.NoAcquisitionInProgress;
        }
    }
}
