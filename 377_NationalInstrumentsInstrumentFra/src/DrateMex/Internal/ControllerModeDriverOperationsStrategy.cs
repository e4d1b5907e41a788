using System.Collections.Generic;
using NationalInstruments.ModularInstruments.DrateMex;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    ///     Driver Operations Strategy used when the driver is in controller mode.
    /// </summary>
    internal sealed class ControllerModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        /// <summary>
        /// The controller does not own the sessions, so closing is left to their owner.
        /// </summary>
        public void Close(ActiveSessionManager activeSessionManager)
        {
            /* Does nothing */
        }

        public void ConfigureMonitorMode(ActiveSessionManager activeSessionManagers, IEnumerable<string> activeSources)
        {
            /* Does nothing */
        }

        public void CreateSessionForSource(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // An existing session of this source and type is reused, so repeated calls create
            // nothing.
            if (activeSessionManager.SessionCollectionContainsSessionWithSourceAndType(sourceIdInfo, sessionType))
            {
                // All set already, don't do anything.
                return;
            }

            // We have to create a debug session to talk to the instrument and read the DrateMex data if
            // we don't already have one available.
            activeSessionManager.CreateDebugSessionForActiveSources(new[] { sourceIdInfo.Source });
        }

        public void Start(ActiveSessionManager activeSessionManager)
        {
            // Starting and stopping are still delegated, unlike in monitor mode.
            activeSessionManager.Start();
        }

        public void Stop(ActiveSessionManager activeSessionManager)
        {
            activeSessionManager.Stop();
        }

        public bool QueryChannelEnabled(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo)
        {
            return activeSessionManager.SessionExistsForSourceInDebugMode(sourceIdInfo);
        }

        public bool ShouldStartAfterMonitorModeChange(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources)
        {
            // Always true: the controller restarts unconditionally after a monitor mode change.
            return true;
        }
    }
}
