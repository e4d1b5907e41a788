/*
 * Exposes the task's read, logging, task-level and timing attributes through IDaqTask by
 * forwarding each call to one of three attribute groups reached through Attributes: Read, Task or
 * Timing. Most members come as Get/Set/Reset triples: Get returns its result through an out
 * parameter, Set passes the argument through, and Reset takes nothing. A few members adapt types
 * on the way. Sample counts the groups report as double become ulong through Convert.ToUInt64, one
 * setter widens ulong to double, and channel lists returned as string arrays are joined into one
 * comma-separated string. No fields are declared here, and nothing enforces an order between
 * calls, so every value lives behind Attributes.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// The Read-group triples start here. Each method builds its result by a single call on
        /// Attributes.Read and keeps no copy, so two Get calls both go to the group and nothing is
        /// cached between them.
        /// </summary>
        public void GetReadRelativeTo(out ReadRelativeTo data)
        {
            Attributes.Read.GetReadRelativeTo(out data);
        }

        public void SetReadRelativeTo(ReadRelativeTo data)
        {
            Attributes.Read.SetReadRelativeTo(data);
        }

        public void ResetReadRelativeTo()
        {
            Attributes.Read.ResetReadRelativeTo();
        }

        /// <summary>
        /// The int is forwarded as is. Sign and range are not checked at this layer, so a negative
        /// offset reaches the group unchanged.
        /// </summary>
        public void GetReadOffset(out int data)
        {
            Attributes.Read.GetReadOffset(out data);
        }

        public void SetReadOffset(int data)
        {
            Attributes.Read.SetReadOffset(data);
        }

        public void ResetReadOffset()
        {
            Attributes.Read.ResetReadOffset();
        }

        /// <summary>
        /// This channel list stays a plain string in both directions, with no split or join. That
        /// differs from the fault-channel getters further down, which receive arrays and join them.
        /// </summary>
        public void GetReadChannelsToRead(out string data)
        {
            Attributes.Read.GetReadChannelsToRead(out data);
        }

        public void SetReadChannelsToRead(string data)
        {
            Attributes.Read.SetReadChannelsToRead(data);
        }

        public void ResetReadChannelsToRead()
        {
            Attributes.Read.ResetReadChannelsToRead();
        }

        /// <summary>
        /// This flag and the auto-start flag below travel as int, not bool. No mapping to true or
        /// false happens here, so callers get exactly the integer the group's getter hands back.
        /// </summary>
        public void GetReadReadAllAvailSamp(out int data)
        {
            Attributes.Read.GetReadReadAllAvailSamp(out data);
        }

        public void SetReadReadAllAvailSamp(int data)
        {
            Attributes.Read.SetReadReadAllAvailSamp(data);
        }

        public void ResetReadReadAllAvailSamp()
        {
            Attributes.Read.ResetReadReadAllAvailSamp();
        }

        public void GetReadAutoStart(out int data)
        {
            Attributes.Read.GetReadAutoStart(out data);
        }

        public void SetReadAutoStart(int data)
        {
            Attributes.Read.SetReadAutoStart(data);
        }

        public void ResetReadAutoStart()
        {
            Attributes.Read.ResetReadAutoStart();
        }

        /// <summary>
        /// The enum value passes through untouched, and no cast or default is applied in between.
        /// </summary>
        public void GetReadOverWrite(out OverwriteMode1 data)
        {
            Attributes.Read.GetReadOverWrite(out data);
        }

        public void SetReadOverWrite(OverwriteMode1 data)
        {
            Attributes.Read.SetReadOverWrite(data);
        }

        public void ResetReadOverWrite()
        {
            Attributes.Read.ResetReadOverWrite();
        }

        /// <summary>
        /// The logging attributes are also reached through Attributes.Read, not a separate group,
        /// so they share the Read group with the read-position settings above.
        /// </summary>
        public void GetLoggingFilePath(out string data)
        {
            Attributes.Read.GetLoggingFilePath(out data);
        }

        public void SetLoggingFilePath(string data)
        {
            Attributes.Read.SetLoggingFilePath(data);
        }

        public void ResetLoggingFilePath()
        {
            Attributes.Read.ResetLoggingFilePath();
        }

        public void GetLoggingMode(out LoggingMode data)
        {
            Attributes.Read.GetLoggingMode(out data);
        }

        public void SetLoggingMode(LoggingMode data)
        {
            Attributes.Read.SetLoggingMode(data);
        }

        public void ResetLoggingMode()
        {
            Attributes.Read.ResetLoggingMode();
        }

        public void GetLoggingTDMSGroupName(out string data)
        {
            Attributes.Read.GetLoggingTDMSGroupName(out data);
        }

        public void SetLoggingTDMSGroupName(string data)
        {
            Attributes.Read.SetLoggingTDMSGroupName(data);
        }

        public void ResetLoggingTDMSGroupName()
        {
            Attributes.Read.ResetLoggingTDMSGroupName();
        }

        public void GetLoggingTDMSOperation(out LoggingOperation data)
        {
            Attributes.Read.GetLoggingTDMSOperation(out data);
        }

        public void SetLoggingTDMSOperation(LoggingOperation data)
        {
            Attributes.Read.SetLoggingTDMSOperation(data);
        }

        public void ResetLoggingTDMSOperation()
        {
            Attributes.Read.ResetLoggingTDMSOperation();
        }

        /// <summary>
        /// The pause flag is an int like the other flags, forwarded without interpretation.
        /// </summary>
        public void GetLoggingPause(out int data)
        {
            Attributes.Read.GetLoggingPause(out data);
        }

        public void SetLoggingPause(int data)
        {
            Attributes.Read.SetLoggingPause(data);
        }

        public void ResetLoggingPause()
        {
            Attributes.Read.ResetLoggingPause();
        }

        /// <summary>
        /// The group already uses ulong for this count, so no double conversion is needed here,
        /// unlike GetReadCurrReadPos below.
        /// </summary>
        public void GetLoggingSampsPerFile(out ulong data)
        {
            Attributes.Read.GetLoggingSampsPerFile(out data);
        }

        public void SetLoggingSampsPerFile(ulong data)
        {
            Attributes.Read.SetLoggingSampsPerFile(data);
        }

        public void ResetLoggingSampsPerFile()
        {
            Attributes.Read.ResetLoggingSampsPerFile();
        }

        public void GetLoggingFileWriteSize(out uint data)
        {
            Attributes.Read.GetLoggingFileWriteSize(out data);
        }

        public void SetLoggingFileWriteSize(uint data)
        {
            Attributes.Read.SetLoggingFileWriteSize(data);
        }

        public void ResetLoggingFileWriteSize()
        {
            Attributes.Read.ResetLoggingFileWriteSize();
        }

        public void GetLoggingFilePreallocationSize(out ulong data)
        {
            Attributes.Read.GetLoggingFilePreallocationSize(out data);
        }

        public void SetLoggingFilePreallocationSize(ulong data)
        {
            Attributes.Read.SetLoggingFilePreallocationSize(data);
        }

        public void ResetLoggingFilePreallocationSize()
        {
            Attributes.Read.ResetLoggingFilePreallocationSize();
        }

        /// <summary>
        /// The position comes from the group as a double and is returned as ulong, so it goes
        /// through a numeric conversion rather than a plain forward.
        /// </summary>
        public void GetReadCurrReadPos(out ulong data)
        {
            // The local must be a double to match the group's out parameter. Its NaN starting
            // value is replaced by whatever the group assigns before the conversion runs.
            double data2 = double.NaN;
            Attributes.Read.GetReadCurrReadPos(out data2);
            // Convert.ToUInt64 rounds to the nearest integer, with ties going to even: 41.4 gives
            // 41, 41.5 gives 42 and 42.5 gives 42. A NaN, a value that rounds below zero such as
            // -1.0, or a value of 2^64 or more throws OverflowException out of this getter.
            data = Convert.ToUInt64(data2);
        }

        /// <summary>
        /// From here through GetReadDigitalLinesBytesPerChan the Read members are lone getters with
        /// no Set or Reset. This count is already a uint and needs no conversion.
        /// </summary>
        public void GetReadAvailSampPerChan(out uint data)
        {
            Attributes.Read.GetReadAvailSampPerChan(out data);
        }

        /// <summary>
        /// This uses the same double-to-ulong path as GetReadCurrReadPos, with the same rounding
        /// and the same OverflowException on NaN or out-of-range input.
        /// </summary>
        public void GetReadTotalSampPerChanAcquired(out ulong data)
        {
            double data2 = double.NaN;
            Attributes.Read.GetReadTotalSampPerChanAcquired(out data2);
            data = Convert.ToUInt64(data2);
        }

        /// <summary>
        /// Each fault category below comes as a pair: an int getter for whether any such channels
        /// exist, and a getter for the channel names. The two are fetched in separate group calls,
        /// so nothing here ties one reading to the other.
        /// </summary>
        public void GetReadCommonModeRangeErrorChansExist(out int data)
        {
            Attributes.Read.GetReadCommonModeRangeErrorChansExist(out data);
        }

        /// <summary>
        /// The group returns the channel names as an array. This proxy flattens that array into one
        /// string for IDaqTask.
        /// </summary>
        public void GetReadCommonModeRangeErrorChans(out string data)
        {
            // The local's null starting value only satisfies the declaration. The group's out
            // argument replaces it before the join runs.
            string[] data2 = null;
            Attributes.Read.GetReadCommonModeRangeErrorChans(out data2);
            // string.Join puts a single comma with no spaces between the elements. For example,
            // {"a","b","c"} gives "a,b,c", an empty array gives an empty string, and a null
            // element adds nothing between its commas. A null array makes string.Join throw
            // ArgumentNullException.
            data = string.Join(",", data2);
        }

        /// <summary>
        /// The excitation-fault pair follows the same pattern: an int existence flag, then an array
        /// joined with commas. The same pattern repeats for the overcurrent, overtemperature, open,
        /// open-current-loop, open-thermocouple, overloaded, input-limit, PLL, power-supply and
        /// sync categories.
        /// </summary>
        public void GetReadExcitFaultChansExist(out int data)
        {
            Attributes.Read.GetReadExcitFaultChansExist(out data);
        }

        public void GetReadExcitFaultChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadExcitFaultChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOvercurrentChansExist(out int data)
        {
            Attributes.Read.GetReadOvercurrentChansExist(out data);
        }

        public void GetReadOvercurrentChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOvercurrentChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOvertemperatureChansExist(out int data)
        {
            Attributes.Read.GetReadOvertemperatureChansExist(out data);
        }

        public void GetReadOvertemperatureChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOvertemperatureChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOpenChansExist(out int data)
        {
            Attributes.Read.GetReadOpenChansExist(out data);
        }

        public void GetReadOpenChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOpenChans(out data2);
            data = string.Join(",", data2);
        }

        /// <summary>
        /// This is a third getter for the open-channel category with no flag of its own. Its array
        /// goes through the same comma join as the names list.
        /// </summary>
        public void GetReadOpenChansDetails(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOpenChansDetails(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOpenCurrentLoopChansExist(out int data)
        {
            Attributes.Read.GetReadOpenCurrentLoopChansExist(out data);
        }

        public void GetReadOpenCurrentLoopChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOpenCurrentLoopChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOpenThrmcplChansExist(out int data)
        {
            Attributes.Read.GetReadOpenThrmcplChansExist(out data);
        }

        public void GetReadOpenThrmcplChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOpenThrmcplChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadOverloadedChansExist(out int data)
        {
            Attributes.Read.GetReadOverloadedChansExist(out data);
        }

        public void GetReadOverloadedChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadOverloadedChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadInputLimitsFaultChansExist(out int data)
        {
            Attributes.Read.GetReadInputLimitsFaultChansExist(out data);
        }

        public void GetReadInputLimitsFaultChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadInputLimitsFaultChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadPLLUnlockedChansExist(out int data)
        {
            Attributes.Read.GetReadPLLUnlockedChansExist(out data);
        }

        public void GetReadPLLUnlockedChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadPLLUnlockedChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadPowerSupplyFaultChansExist(out int data)
        {
            Attributes.Read.GetReadPowerSupplyFaultChansExist(out data);
        }

        public void GetReadPowerSupplyFaultChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadPowerSupplyFaultChans(out data2);
            data = string.Join(",", data2);
        }

        public void GetReadSyncUnlockedChansExist(out int data)
        {
            Attributes.Read.GetReadSyncUnlockedChansExist(out data);
        }

        public void GetReadSyncUnlockedChans(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadSyncUnlockedChans(out data2);
            data = string.Join(",", data2);
        }

        /// <summary>
        /// The accessory flag pairs with the device list that follows. The list names devices
        /// rather than channels but is joined the same way.
        /// </summary>
        public void GetReadAccessoryInsertionOrRemovalDetected(out int data)
        {
            Attributes.Read.GetReadAccessoryInsertionOrRemovalDetected(out data);
        }

        public void GetReadDevsWithInsertedOrRemovedAccessories(out string data)
        {
            string[] data2 = null;
            Attributes.Read.GetReadDevsWithInsertedOrRemovedAccessories(out data2);
            data = string.Join(",", data2);
        }

        /// <summary>
        /// This overflow indicator is a lone int getter with no matching list.
        /// </summary>
        public void GetReadChangeDetectHasOverflowed(out int data)
        {
            Attributes.Read.GetReadChangeDetectHasOverflowed(out data);
        }

        /// <summary>
        /// The three width and count getters are uint values forwarded unchanged, with no
        /// conversion.
        /// </summary>
        public void GetReadRawDataWidth(out uint data)
        {
            Attributes.Read.GetReadRawDataWidth(out data);
        }

        /// <summary>
        /// This channel count comes from the Read group. GetTaskNumChans further down asks the Task
        /// group for its own count, and the two calls are independent.
        /// </summary>
        public void GetReadNumChans(out uint data)
        {
            Attributes.Read.GetReadNumChans(out data);
        }

        public void GetReadDigitalLinesBytesPerChan(out uint data)
        {
            Attributes.Read.GetReadDigitalLinesBytesPerChan(out data);
        }

        /// <summary>
        /// A settable Read triple returns here after the run of lone getters. The wait mode enum
        /// passes straight through.
        /// </summary>
        public void GetReadWaitMode(out WaitMode data)
        {
            Attributes.Read.GetReadWaitMode(out data);
        }

        public void SetReadWaitMode(WaitMode data)
        {
            Attributes.Read.SetReadWaitMode(data);
        }

        public void ResetReadWaitMode()
        {
            Attributes.Read.ResetReadWaitMode();
        }

        /// <summary>
        /// The sleep time is a double forwarded without range checks or unit conversion.
        /// </summary>
        public void GetReadSleepTime(out double data)
        {
            Attributes.Read.GetReadSleepTime(out data);
        }

        public void SetReadSleepTime(double data)
        {
            Attributes.Read.SetReadSleepTime(data);
        }

        public void ResetReadSleepTime()
        {
            Attributes.Read.ResetReadSleepTime();
        }

        /// <summary>
        /// The Task group starts here. Its channel list arrives as an array and is joined with
        /// commas, with the same empty and null behavior as the fault lists.
        /// </summary>
        public void GetTaskChannels(out string data)
        {
            string[] data2 = null;
            Attributes.Task.GetTaskChannels(out data2);
            data = string.Join(",", data2);
        }

        public void GetTaskNumChans(out uint data)
        {
            Attributes.Task.GetTaskNumChans(out data);
        }

        public void GetTaskNumDevices(out uint data)
        {
            Attributes.Task.GetTaskNumDevices(out data);
        }

        /// <summary>
        /// The completion state is an int, returned as the Task group reports it.
        /// </summary>
        public void GetTaskComplete(out int data)
        {
            Attributes.Task.GetTaskComplete(out data);
        }

        /// <summary>
        /// The Timing group starts here and covers sample quantity, the sample clock and its
        /// timebase, filtering, handshaking and change detection.
        /// </summary>
        public void GetSampQuantSampMode(out AcquisitionType data)
        {
            Attributes.Timing.GetSampQuantSampMode(out data);
        }

        public void SetSampQuantSampMode(AcquisitionType data)
        {
            Attributes.Timing.SetSampQuantSampMode(data);
        }

        public void ResetSampQuantSampMode()
        {
            Attributes.Timing.ResetSampQuantSampMode();
        }

        /// <summary>
        /// The group reports samples per channel as a double. This getter returns it as ulong
        /// through Convert.ToUInt64, so fractional values are rounded and NaN or negative values
        /// throw OverflowException.
        /// </summary>
        public void GetSampQuantSampPerChan(out ulong data)
        {
            double data2 = double.NaN;
            Attributes.Timing.GetSampQuantSampPerChan(out data2);
            data = Convert.ToUInt64(data2);
        }

        /// <summary>
        /// This is the only setter here that changes type: the caller's ulong is widened to the
        /// double the Timing group takes.
        /// </summary>
        public void SetSampQuantSampPerChan(ulong data)
        {
            double data2 = Convert.ToDouble(data);
            Attributes.Timing.SetSampQuantSampPerChan(data2);
        }

        public void ResetSampQuantSampPerChan()
        {
            Attributes.Timing.ResetSampQuantSampPerChan();
        }

        public void GetSampTimingType(out SampleTimingType data)
        {
            Attributes.Timing.GetSampTimingType(out data);
        }

        public void SetSampTimingType(SampleTimingType data)
        {
            Attributes.Timing.SetSampTimingType(data);
        }

        public void ResetSampTimingType()
        {
            Attributes.Timing.ResetSampTimingType();
        }

        /// <summary>
        /// The rate is a double and is forwarded without any check against GetSampClkMaxRate.
        /// </summary>
        public void GetSampClkRate(out double data)
        {
            Attributes.Timing.GetSampClkRate(out data);
        }

        public void SetSampClkRate(double data)
        {
            Attributes.Timing.SetSampClkRate(data);
        }

        public void ResetSampClkRate()
        {
            Attributes.Timing.ResetSampClkRate();
        }

        /// <summary>
        /// Unlike the triples around it, the maximum rate comes as a lone getter.
        /// </summary>
        public void GetSampClkMaxRate(out double data)
        {
            Attributes.Timing.GetSampClkMaxRate(out data);
        }

        /// <summary>
        /// Clock sources, like the other terminal strings in the Timing group, are passed as single
        /// strings with no join or split.
        /// </summary>
        public void GetSampClkSrc(out string data)
        {
            Attributes.Timing.GetSampClkSrc(out data);
        }

        public void SetSampClkSrc(string data)
        {
            Attributes.Timing.SetSampClkSrc(data);
        }

        public void ResetSampClkSrc()
        {
            Attributes.Timing.ResetSampClkSrc();
        }

        public void GetSampClkActiveEdge(out Edge1 data)
        {
            Attributes.Timing.GetSampClkActiveEdge(out data);
        }

        public void SetSampClkActiveEdge(Edge1 data)
        {
            Attributes.Timing.SetSampClkActiveEdge(data);
        }

        public void ResetSampClkActiveEdge()
        {
            Attributes.Timing.ResetSampClkActiveEdge();
        }

        /// <summary>
        /// The overrun and underflow behavior triples use separate enum types, each passed through
        /// unchanged.
        /// </summary>
        public void GetSampClkOverrunBehavior(out OverflowBehavior data)
        {
            Attributes.Timing.GetSampClkOverrunBehavior(out data);
        }

        public void SetSampClkOverrunBehavior(OverflowBehavior data)
        {
            Attributes.Timing.SetSampClkOverrunBehavior(data);
        }

        public void ResetSampClkOverrunBehavior()
        {
            Attributes.Timing.ResetSampClkOverrunBehavior();
        }

        public void GetSampClkUnderflowBehavior(out UnderflowBehavior data)
        {
            Attributes.Timing.GetSampClkUnderflowBehavior(out data);
        }

        public void SetSampClkUnderflowBehavior(UnderflowBehavior data)
        {
            Attributes.Timing.SetSampClkUnderflowBehavior(data);
        }

        public void ResetSampClkUnderflowBehavior()
        {
            Attributes.Timing.ResetSampClkUnderflowBehavior();
        }

        /// <summary>
        /// The divisor is a uint and passes unchanged, so a zero reaches the group as is.
        /// </summary>
        public void GetSampClkTimebaseDiv(out uint data)
        {
            Attributes.Timing.GetSampClkTimebaseDiv(out data);
        }

        public void SetSampClkTimebaseDiv(uint data)
        {
            Attributes.Timing.SetSampClkTimebaseDiv(data);
        }

        public void ResetSampClkTimebaseDiv()
        {
            Attributes.Timing.ResetSampClkTimebaseDiv();
        }

        /// <summary>
        /// The terminal name comes as a lone getter, as does GetSampClkTimebaseTerm further down.
        /// </summary>
        public void GetSampClkTerm(out string data)
        {
            Attributes.Timing.GetSampClkTerm(out data);
        }

        public void GetSampClkTimebaseRate(out double data)
        {
            Attributes.Timing.GetSampClkTimebaseRate(out data);
        }

        public void SetSampClkTimebaseRate(double data)
        {
            Attributes.Timing.SetSampClkTimebaseRate(data);
        }

        public void ResetSampClkTimebaseRate()
        {
            Attributes.Timing.ResetSampClkTimebaseRate();
        }

        public void GetSampClkTimebaseSrc(out string data)
        {
            Attributes.Timing.GetSampClkTimebaseSrc(out data);
        }

        public void SetSampClkTimebaseSrc(string data)
        {
            Attributes.Timing.SetSampClkTimebaseSrc(data);
        }

        public void ResetSampClkTimebaseSrc()
        {
            Attributes.Timing.ResetSampClkTimebaseSrc();
        }

        public void GetSampClkTimebaseActiveEdge(out Edge1 data)
        {
            Attributes.Timing.GetSampClkTimebaseActiveEdge(out data);
        }

        public void SetSampClkTimebaseActiveEdge(Edge1 data)
        {
            Attributes.Timing.SetSampClkTimebaseActiveEdge(data);
        }

        public void ResetSampClkTimebaseActiveEdge()
        {
            Attributes.Timing.ResetSampClkTimebaseActiveEdge();
        }

        public void GetSampClkTimebaseMasterTimebaseDiv(out uint data)
        {
            Attributes.Timing.GetSampClkTimebaseMasterTimebaseDiv(out data);
        }

        public void SetSampClkTimebaseMasterTimebaseDiv(uint data)
        {
            Attributes.Timing.SetSampClkTimebaseMasterTimebaseDiv(data);
        }

        public void ResetSampClkTimebaseMasterTimebaseDiv()
        {
            Attributes.Timing.ResetSampClkTimebaseMasterTimebaseDiv();
        }

        public void GetSampClkTimebaseTerm(out string data)
        {
            Attributes.Timing.GetSampClkTimebaseTerm(out data);
        }

        /// <summary>
        /// The digital filter and digital sync enables are int flags. The filter's pulse width and
        /// timebase settings that follow are independent triples, and no call here applies them
        /// together.
        /// </summary>
        public void GetSampClkDigFltrEnable(out int data)
        {
            Attributes.Timing.GetSampClkDigFltrEnable(out data);
        }

        public void SetSampClkDigFltrEnable(int data)
        {
            Attributes.Timing.SetSampClkDigFltrEnable(data);
        }

        public void ResetSampClkDigFltrEnable()
        {
            Attributes.Timing.ResetSampClkDigFltrEnable();
        }

        public void GetSampClkDigFltrMinPulseWidth(out double data)
        {
            Attributes.Timing.GetSampClkDigFltrMinPulseWidth(out data);
        }

        public void SetSampClkDigFltrMinPulseWidth(double data)
        {
            Attributes.Timing.SetSampClkDigFltrMinPulseWidth(data);
        }

        public void ResetSampClkDigFltrMinPulseWidth()
        {
            Attributes.Timing.ResetSampClkDigFltrMinPulseWidth();
        }

        public void GetSampClkDigFltrTimebaseSrc(out string data)
        {
            Attributes.Timing.GetSampClkDigFltrTimebaseSrc(out data);
        }

        public void SetSampClkDigFltrTimebaseSrc(string data)
        {
            Attributes.Timing.SetSampClkDigFltrTimebaseSrc(data);
        }

        public void ResetSampClkDigFltrTimebaseSrc()
        {
            Attributes.Timing.ResetSampClkDigFltrTimebaseSrc();
        }

        public void GetSampClkDigFltrTimebaseRate(out double data)
        {
            Attributes.Timing.GetSampClkDigFltrTimebaseRate(out data);
        }

        public void SetSampClkDigFltrTimebaseRate(double data)
        {
            Attributes.Timing.SetSampClkDigFltrTimebaseRate(data);
        }

        public void ResetSampClkDigFltrTimebaseRate()
        {
            Attributes.Timing.ResetSampClkDigFltrTimebaseRate();
        }

        public void GetSampClkDigSyncEnable(out int data)
        {
            Attributes.Timing.GetSampClkDigSyncEnable(out data);
        }

        public void SetSampClkDigSyncEnable(int data)
        {
            Attributes.Timing.SetSampClkDigSyncEnable(data);
        }

        public void ResetSampClkDigSyncEnable()
        {
            Attributes.Timing.ResetSampClkDigSyncEnable();
        }

        /// <summary>
        /// This flag also travels as int, forwarded to the Timing group without interpretation.
        /// </summary>
        public void GetSampClkWriteWfmUseInitialWfmDT(out int data)
        {
            Attributes.Timing.GetSampClkWriteWfmUseInitialWfmDT(out data);
        }

        public void SetSampClkWriteWfmUseInitialWfmDT(int data)
        {
            Attributes.Timing.SetSampClkWriteWfmUseInitialWfmDT(data);
        }

        public void ResetSampClkWriteWfmUseInitialWfmDT()
        {
            Attributes.Timing.ResetSampClkWriteWfmUseInitialWfmDT();
        }

        /// <summary>
        /// The handshake triples forward a double delay and two enums unchanged.
        /// </summary>
        public void GetHshkDelayAfterXfer(out double data)
        {
            Attributes.Timing.GetHshkDelayAfterXfer(out data);
        }

        public void SetHshkDelayAfterXfer(double data)
        {
            Attributes.Timing.SetHshkDelayAfterXfer(data);
        }

        public void ResetHshkDelayAfterXfer()
        {
            Attributes.Timing.ResetHshkDelayAfterXfer();
        }

        public void GetHshkStartCond(out HandshakeStartCondition data)
        {
            Attributes.Timing.GetHshkStartCond(out data);
        }

        public void SetHshkStartCond(HandshakeStartCondition data)
        {
            Attributes.Timing.SetHshkStartCond(data);
        }

        public void ResetHshkStartCond()
        {
            Attributes.Timing.ResetHshkStartCond();
        }

        public void GetHshkSampleInputDataWhen(out SampleInputDataWhen data)
        {
            Attributes.Timing.GetHshkSampleInputDataWhen(out data);
        }

        public void SetHshkSampleInputDataWhen(SampleInputDataWhen data)
        {
            Attributes.Timing.SetHshkSampleInputDataWhen(data);
        }

        public void ResetHshkSampleInputDataWhen()
        {
            Attributes.Timing.ResetHshkSampleInputDataWhen();
        }

        /// <summary>
        /// The rising-edge and falling-edge channel lists are plain strings set and read directly.
        /// They are not arrays joined by this proxy, unlike the fault lists in the Read group.
        /// </summary>
        public void GetChangeDetectDIRisingEdgePhysicalChans(out string data)
        {
            Attributes.Timing.GetChangeDetectDIRisingEdgePhysicalChans(out data);
        }

        public void SetChangeDetectDIRisingEdgePhysicalChans(string data)
        {
            Attributes.Timing.SetChangeDetectDIRisingEdgePhysicalChans(data);
        }

        public void ResetChangeDetectDIRisingEdgePhysicalChans()
        {
            Attributes.Timing.ResetChangeDetectDIRisingEdgePhysicalChans();
        }

        public void GetChangeDetectDIFallingEdgePhysicalChans(out string data)
        {
            Attributes.Timing.GetChangeDetectDIFallingEdgePhysicalChans(out data);
        }

        public void SetChangeDetectDIFallingEdgePhysicalChans(string data)
        {
            Attributes.Timing.SetChangeDetectDIFallingEdgePhysicalChans(data);
        }

        public void ResetChangeDetectDIFallingEdgePhysicalChans()
        {
            Attributes.Timing.ResetChangeDetectDIFallingEdgePhysicalChans();
        }

        public void GetChangeDetectDITristate(out int data)
        {
            Attributes.Timing.GetChangeDetectDITristate(out data);
        }

        public void SetChangeDetectDITristate(int data)
        {
            Attributes.Timing.SetChangeDetectDITristate(data);
        }

        public void ResetChangeDetectDITristate()
        {
            Attributes.Timing.ResetChangeDetectDITristate();
        }

        public void GetOnDemandSimultaneousAOEnable(out int data)
        {
            Attributes.Timing.GetOnDemandSimultaneousAOEnable(out data);
        }

        public void SetOnDemandSimultaneousAOEnable(int data)
        {
            Attributes.Timing.SetOnDemandSimultaneousAOEnable(data);
        }

        public void ResetOnDemandSimultaneousAOEnable()
        {
            Attributes.Timing.ResetOnDemandSimultaneousAOEnable();
        }

        /// <summary>
        /// This setting shares the UnderflowBehavior type with the sample-clock underflow triple
        /// above but is a separate attribute with its own Get, Set and Reset calls.
        /// </summary>
        public void GetImplicitUnderflowBehavior(out UnderflowBehavior data)
        {
            Attributes.Timing.GetImplicitUnderflowBehavior(out data);
        }

        public void SetImplicitUnderflowBehavior(UnderflowBehavior data)
        {
            Attributes.Timing.SetImplicitUnderflowBehavior(data);
        }

        public void ResetImplicitUnderflowBehavior()
        {
            Attributes.Timing.ResetImplicitUnderflowBehavior();
        }

        /// <summary>
        /// The conversion rate is a lone double getter forwarded to the Timing group.
        /// </summary>
        public void GetAIConvRate(out double data)
        {
            Attributes.Timing.GetAIConvRate(out data);
        }
    }
}
