using System.Collections.ObjectModel;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Represents data from low level DAQmx APIs.
    /// </summary>
    internal static class DmxaConstants
    {
        /// <summary>
        /// Lists the attributes whose values can change while the task runs.
        /// </summary>
        public static readonly ReadOnlyCollection<Id> RuntimeChangeableAttributes = new ReadOnlyCollection<Id>(new Id[]{
            // Task
            Id.TaskComplete,

            // Counter Input
            Id.CICount,
            Id.CIOutputState,
            Id.CITCReached,
            Id.CINumPossiblyInvalidSamps,
            // Counter Output
            Id.COCount,
            Id.COOutputState,
            Id.COPulseDone,

            // Logging
            Id.LoggingFilePath,
            Id.LoggingPause,

            //Read
            Id.ReadCurrReadPos,
            Id.ReadAvailSampPerChan,
            Id.ReadTotalSampPerChanAcquired,
            Id.ReadNavFixLost,
            Id.ReadCommonModeRangeErrorChansExist,
            Id.ReadCommonModeRangeErrorChans,
            Id.ReadOvercurrentChansExist,
            Id.ReadOvercurrentChans,
            Id.ReadOpenCurrentLoopChansExist,
            Id.ReadOpenCurrentLoopChans,
            Id.ReadOpenThrmcplChansExist,
            Id.ReadOpenThrmcplChans,
            Id.ReadOverloadedChansExist,
            Id.ReadOverloadedChans,
            Id.ReadAccessoryInsertionOrRemovalDetected,
            Id.ReadDevsWithInsertedOrRemovedAccessories,
            Id.ReadChangeDetectHasOverflowed,

            // Write
            Id.WriteCurrWritePos,
            Id.WriteOvercurrentChansExist,
            Id.WriteOvercurrentChans,
            Id.WriteOvertemperatureChansExist,
            Id.WriteOpenCurrentLoopChansExist,
            Id.WriteOpenCurrentLoopChans,
            Id.WritePowerSupplyFaultChansExist,
            Id.WritePowerSupplyFaultChans,
            Id.WriteSpaceAvail,
            Id.WriteTotalSampPerChanGenerated,

            // Watchdog
            Id.WatchdogHasExpired,

            // Switch
            Id.SwitchScanWaitingForAdv,
        } );
    }
}
