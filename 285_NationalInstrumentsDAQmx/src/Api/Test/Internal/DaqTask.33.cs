/*
 * Routes a block of IDaqTask operations to handler delegates that the caller assigns through
 * public properties. These operations cover watchdog expiration states, write settings and write
 * status queries, saving the task to a string, reading analog waveforms, disabling channels, and
 * looking up attribute defaults and ranges. Each operation is an explicit interface implementation
 * paired with a same-named property, and the method passes its arguments unchanged to that
 * property's delegate, doing nothing when the property is null. Methods with out parameters first
 * assign the type's default, so an unassigned handler yields default results. No state is kept
 * between calls, and handlers can be assigned or replaced in any order.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Nested delegate type for handlers that receive one string of channel names and return
        /// nothing. Outside the class it must be referred to as
        /// DaqTask.AddGlobalChansToTaskDelegate.
        /// </summary>
        public delegate void AddGlobalChansToTaskDelegate(string channelNames);
        #region Delegate methods for IDaqFunctions<ITask>.GetWatchdogDOExpirState

        /// <summary>
        /// Handler for the DigitalLineState query. It receives the lines string and must assign its
        /// out argument, and whatever it assigns becomes the caller's result. If the property is
        /// left null, the query returns default(DigitalLineState).
        /// </summary>
        public GetWatchdogDOExpirStateDelegate GetWatchdogDOExpirState { get; set; }

        /// <summary>
        /// Explicit implementation, so this method is reachable only through an IDaqTask reference.
        /// That is also why the public property above can share its name without a member clash.
        /// </summary>
        void IDaqTask.GetWatchdogDOExpirState(string lines, out DigitalLineState data)
        {
            // Required because an out parameter must be definitely assigned before the method
            // returns, and the null-conditional call below may not run. Without this line the
            // method would not compile.
            data = default(DigitalLineState);
            // The ?. operator reads the property once, so clearing the handler between the null
            // check and the call cannot cause a NullReferenceException. If several handlers are
            // combined into one multicast delegate, each writes the same variable and the last
            // one's value wins. Exceptions thrown by a handler reach the caller unchanged.
            GetWatchdogDOExpirState?.Invoke(lines, out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWatchdogDOExpirState

        /// <summary>
        /// Receives the lines string and the new DigitalLineState exactly as given. Nothing is
        /// validated or stored in this object.
        /// </summary>
        public SetWatchdogDOExpirStateDelegate SetWatchdogDOExpirState { get; set; }

        /// <summary>
        /// With no handler the value is dropped silently. A later GetWatchdogDOExpirState call then
        /// returns whatever its own handler supplies, or the default, never this value.
        /// </summary>
        void IDaqTask.SetWatchdogDOExpirState(string lines, DigitalLineState data)
        {
            SetWatchdogDOExpirState?.Invoke(lines, data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWatchdogDOExpirState

        /// <summary>
        /// Reset handlers take only the lines string. They are independent of the Get and Set
        /// handlers, so resetting does not change what the Get handler reports unless the handlers
        /// share state themselves.
        /// </summary>
        public ResetWatchdogDOExpirStateDelegate ResetWatchdogDOExpirState { get; set; }

        /// <summary>
        /// With no handler assigned, this call completes without any effect and reports no error.
        /// </summary>
        void IDaqTask.ResetWatchdogDOExpirState(string lines)
        {
            ResetWatchdogDOExpirState?.Invoke(lines);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWatchdogAOOutputType

        /// <summary>
        /// Handler whose out argument is a WatchdogAOExpirState, matching the interface signature
        /// below.
        /// </summary>
        public GetWatchdogAOOutputTypeDelegate GetWatchdogAOOutputType { get; set; }

        void IDaqTask.GetWatchdogAOOutputType(string lines, out WatchdogAOExpirState data)
        {
            // An unset handler leaves the caller with default(WatchdogAOExpirState).
            data = default(WatchdogAOExpirState);
            GetWatchdogAOOutputType?.Invoke(lines, out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWatchdogAOOutputType

        public SetWatchdogAOOutputTypeDelegate SetWatchdogAOOutputType { get; set; }

        void IDaqTask.SetWatchdogAOOutputType(string lines, WatchdogAOExpirState data)
        {
            SetWatchdogAOOutputType?.Invoke(lines, data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWatchdogAOOutputType

        public ResetWatchdogAOOutputTypeDelegate ResetWatchdogAOOutputType { get; set; }

        void IDaqTask.ResetWatchdogAOOutputType(string lines)
        {
            ResetWatchdogAOOutputType?.Invoke(lines);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWatchdogAOExpirState

        /// <summary>
        /// This AO expiration-state handler works with a double rather than an enumerated type.
        /// </summary>
        public GetWatchdogAOExpirStateDelegate GetWatchdogAOExpirState { get; set; }

        void IDaqTask.GetWatchdogAOExpirState(string lines, out double data)
        {
            // With no handler the caller reads 0.0. That result cannot be told apart from a
            // handler that deliberately returns 0.0.
            data = default(double);
            GetWatchdogAOExpirState?.Invoke(lines, out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWatchdogAOExpirState

        public SetWatchdogAOExpirStateDelegate SetWatchdogAOExpirState { get; set; }

        /// <summary>
        /// The double is forwarded without any range check, so NaN, infinities and negative values
        /// all reach the handler as given.
        /// </summary>
        void IDaqTask.SetWatchdogAOExpirState(string lines, double data)
        {
            SetWatchdogAOExpirState?.Invoke(lines, data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWatchdogAOExpirState

        public ResetWatchdogAOExpirStateDelegate ResetWatchdogAOExpirState { get; set; }

        void IDaqTask.ResetWatchdogAOExpirState(string lines)
        {
            ResetWatchdogAOExpirState?.Invoke(lines);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWatchdogCOExpirState

        /// <summary>
        /// Handler for the counter-output expiration state. It follows the same
        /// lines-plus-out-value shape as the digital and analog watchdog queries above.
        /// </summary>
        public GetWatchdogCOExpirStateDelegate GetWatchdogCOExpirState { get; set; }

        void IDaqTask.GetWatchdogCOExpirState(string lines, out WatchdogCOExpirState data)
        {
            // An unset handler leaves the caller with default(WatchdogCOExpirState).
            data = default(WatchdogCOExpirState);
            GetWatchdogCOExpirState?.Invoke(lines, out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWatchdogCOExpirState

        public SetWatchdogCOExpirStateDelegate SetWatchdogCOExpirState { get; set; }

        /// <summary>
        /// The state value reaches the handler untouched, and nothing here remembers it for a later
        /// Get.
        /// </summary>
        void IDaqTask.SetWatchdogCOExpirState(string lines, WatchdogCOExpirState data)
        {
            SetWatchdogCOExpirState?.Invoke(lines, data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWatchdogCOExpirState

        public ResetWatchdogCOExpirStateDelegate ResetWatchdogCOExpirState { get; set; }

        void IDaqTask.ResetWatchdogCOExpirState(string lines)
        {
            ResetWatchdogCOExpirState?.Invoke(lines);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWatchdogHasExpired

        /// <summary>
        /// Unlike the watchdog line queries above, this handler takes no lines string and reports a
        /// single task-wide flag as an int.
        /// </summary>
        public GetWatchdogHasExpiredDelegate GetWatchdogHasExpired { get; set; }

        void IDaqTask.GetWatchdogHasExpired(out int data)
        {
            // With no handler the flag reads 0. A handler that wants to signal expiry must write a
            // non-zero value.
            data = default(int);
            GetWatchdogHasExpired?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteRelativeTo

        /// <summary>
        /// The Get, Set and Reset handlers for WriteRelativeTo are separate properties. Setting one
        /// has no effect on the others.
        /// </summary>
        public GetWriteRelativeToDelegate GetWriteRelativeTo { get; set; }

        void IDaqTask.GetWriteRelativeTo(out WriteRelativeTo data)
        {
            // An unset handler leaves the caller with default(WriteRelativeTo).
            data = default(WriteRelativeTo);
            GetWriteRelativeTo?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWriteRelativeTo

        public SetWriteRelativeToDelegate SetWriteRelativeTo { get; set; }

        void IDaqTask.SetWriteRelativeTo(WriteRelativeTo data)
        {
            // If SetWriteRelativeTo is null the value is discarded, and GetWriteRelativeTo still
            // reports its own handler's result.
            SetWriteRelativeTo?.Invoke(data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWriteRelativeTo

        public ResetWriteRelativeToDelegate ResetWriteRelativeTo { get; set; }

        void IDaqTask.ResetWriteRelativeTo()
        {
            // Parameterless reset: the handler is simply invoked, or nothing happens if it is
            // null.
            ResetWriteRelativeTo?.Invoke();
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOffset

        /// <summary>
        /// The offset is a signed int, so handlers can receive and return negative values. Nothing
        /// here restricts the sign.
        /// </summary>
        public GetWriteOffsetDelegate GetWriteOffset { get; set; }

        void IDaqTask.GetWriteOffset(out int data)
        {
            // With no handler the offset reads 0.
            data = default(int);
            GetWriteOffset?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWriteOffset

        public SetWriteOffsetDelegate SetWriteOffset { get; set; }

        void IDaqTask.SetWriteOffset(int data)
        {
            // For example, calling SetWriteOffset(-10) passes -10 to the handler as is. With no
            // handler, a later GetWriteOffset still returns 0.
            SetWriteOffset?.Invoke(data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWriteOffset

        public ResetWriteOffsetDelegate ResetWriteOffset { get; set; }

        void IDaqTask.ResetWriteOffset()
        {
            ResetWriteOffset?.Invoke();
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteRegenMode

        public GetWriteRegenModeDelegate GetWriteRegenMode { get; set; }

        /// <summary>
        /// An unset handler leaves the caller with default(RegenerationMode1).
        /// </summary>
        void IDaqTask.GetWriteRegenMode(out RegenerationMode1 data)
        {
            data = default(RegenerationMode1);
            GetWriteRegenMode?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWriteRegenMode

        public SetWriteRegenModeDelegate SetWriteRegenMode { get; set; }

        void IDaqTask.SetWriteRegenMode(RegenerationMode1 data)
        {
            // The RegenerationMode1 value is forwarded without checking whether it is a defined
            // member of its type.
            SetWriteRegenMode?.Invoke(data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWriteRegenMode

        public ResetWriteRegenModeDelegate ResetWriteRegenMode { get; set; }

        void IDaqTask.ResetWriteRegenMode()
        {
            ResetWriteRegenMode?.Invoke();
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteCurrWritePos

        /// <summary>
        /// Position handler with a ulong out value, so it can report values beyond the int range.
        /// </summary>
        public GetWriteCurrWritePosDelegate GetWriteCurrWritePos { get; set; }

        void IDaqTask.GetWriteCurrWritePos(out ulong data)
        {
            // With no handler the position reads 0.
            data = default(ulong);
            GetWriteCurrWritePos?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOvercurrentChansExist

        /// <summary>
        /// Each of the following Exist/list pairs uses two independent handlers. Nothing keeps them
        /// consistent, so an Exist handler may report 1 while the matching list handler is unset.
        /// </summary>
        public GetWriteOvercurrentChansExistDelegate GetWriteOvercurrentChansExist { get; set; }

        void IDaqTask.GetWriteOvercurrentChansExist(out int data)
        {
            // With no handler the existence flag reads 0.
            data = default(int);
            GetWriteOvercurrentChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOvercurrentChans

        /// <summary>
        /// Handler that returns the affected channels as a single string.
        /// </summary>
        public GetWriteOvercurrentChansDelegate GetWriteOvercurrentChans { get; set; }

        void IDaqTask.GetWriteOvercurrentChans(out string data)
        {
            // default(string) is null, so with no handler the caller receives null rather than an
            // empty string. It must check before splitting or measuring the string.
            data = default(string);
            GetWriteOvercurrentChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOvertemperatureChansExist

        /// <summary>
        /// Existence flag handler, following the same int convention as the overcurrent pair above.
        /// </summary>
        public GetWriteOvertemperatureChansExistDelegate GetWriteOvertemperatureChansExist { get; set; }

        void IDaqTask.GetWriteOvertemperatureChansExist(out int data)
        {
            data = default(int);
            GetWriteOvertemperatureChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOvertemperatureChans

        public GetWriteOvertemperatureChansDelegate GetWriteOvertemperatureChans { get; set; }

        void IDaqTask.GetWriteOvertemperatureChans(out string data)
        {
            // An unset handler again yields null, not an empty list string.
            data = default(string);
            GetWriteOvertemperatureChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteExternalOvervoltageChansExist

        /// <summary>
        /// Existence flag handler for the external-overvoltage pair. Its result comes back as an
        /// int.
        /// </summary>
        public GetWriteExternalOvervoltageChansExistDelegate GetWriteExternalOvervoltageChansExist { get; set; }

        void IDaqTask.GetWriteExternalOvervoltageChansExist(out int data)
        {
            data = default(int);
            GetWriteExternalOvervoltageChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteExternalOvervoltageChans

        public GetWriteExternalOvervoltageChansDelegate GetWriteExternalOvervoltageChans { get; set; }

        void IDaqTask.GetWriteExternalOvervoltageChans(out string data)
        {
            // With no handler the channel string is null.
            data = default(string);
            GetWriteExternalOvervoltageChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOverloadedChansExist

        /// <summary>
        /// Existence flag handler for the overloaded-channel pair. It is independent of the list
        /// handler that follows.
        /// </summary>
        public GetWriteOverloadedChansExistDelegate GetWriteOverloadedChansExist { get; set; }

        void IDaqTask.GetWriteOverloadedChansExist(out int data)
        {
            data = default(int);
            GetWriteOverloadedChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOverloadedChans

        public GetWriteOverloadedChansDelegate GetWriteOverloadedChans { get; set; }

        void IDaqTask.GetWriteOverloadedChans(out string data)
        {
            // With no handler the channel string is null.
            data = default(string);
            GetWriteOverloadedChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOpenCurrentLoopChansExist

        public GetWriteOpenCurrentLoopChansExistDelegate GetWriteOpenCurrentLoopChansExist { get; set; }

        void IDaqTask.GetWriteOpenCurrentLoopChansExist(out int data)
        {
            // With no handler the open-current-loop flag reads 0.
            data = default(int);
            GetWriteOpenCurrentLoopChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteOpenCurrentLoopChans

        public GetWriteOpenCurrentLoopChansDelegate GetWriteOpenCurrentLoopChans { get; set; }

        void IDaqTask.GetWriteOpenCurrentLoopChans(out string data)
        {
            // With no handler the channel string is null.
            data = default(string);
            GetWriteOpenCurrentLoopChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWritePowerSupplyFaultChansExist

        public GetWritePowerSupplyFaultChansExistDelegate GetWritePowerSupplyFaultChansExist { get; set; }

        void IDaqTask.GetWritePowerSupplyFaultChansExist(out int data)
        {
            // With no handler the power-supply-fault flag reads 0.
            data = default(int);
            GetWritePowerSupplyFaultChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWritePowerSupplyFaultChans

        public GetWritePowerSupplyFaultChansDelegate GetWritePowerSupplyFaultChans { get; set; }

        void IDaqTask.GetWritePowerSupplyFaultChans(out string data)
        {
            // With no handler the channel string is null.
            data = default(string);
            GetWritePowerSupplyFaultChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteSyncUnlockedChansExist

        public GetWriteSyncUnlockedChansExistDelegate GetWriteSyncUnlockedChansExist { get; set; }

        void IDaqTask.GetWriteSyncUnlockedChansExist(out int data)
        {
            // With no handler the sync-unlocked flag reads 0.
            data = default(int);
            GetWriteSyncUnlockedChansExist?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteSyncUnlockedChans

        public GetWriteSyncUnlockedChansDelegate GetWriteSyncUnlockedChans { get; set; }

        void IDaqTask.GetWriteSyncUnlockedChans(out string data)
        {
            // With no handler the channel string is null.
            data = default(string);
            GetWriteSyncUnlockedChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteSpaceAvail

        /// <summary>
        /// Space handler with a uint out value. For example, a handler that assigns 512 makes the
        /// caller see 512, while no handler yields 0.
        /// </summary>
        public GetWriteSpaceAvailDelegate GetWriteSpaceAvail { get; set; }

        void IDaqTask.GetWriteSpaceAvail(out uint data)
        {
            // Because the default is 0, code under a loop that waits for space would see none
            // until a handler is assigned.
            data = default(uint);
            GetWriteSpaceAvail?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteTotalSampPerChanGenerated

        /// <summary>
        /// Total handler with a ulong out value, wide enough for long-running counts.
        /// </summary>
        public GetWriteTotalSampPerChanGeneratedDelegate GetWriteTotalSampPerChanGenerated { get; set; }

        void IDaqTask.GetWriteTotalSampPerChanGenerated(out ulong data)
        {
            // With no handler the total reads 0.
            data = default(ulong);
            GetWriteTotalSampPerChanGenerated?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteAccessoryInsertionOrRemovalDetected

        /// <summary>
        /// The detection flag is an int. It reads 0 when the handler is unset.
        /// </summary>
        public GetWriteAccessoryInsertionOrRemovalDetectedDelegate GetWriteAccessoryInsertionOrRemovalDetected { get; set; }

        void IDaqTask.GetWriteAccessoryInsertionOrRemovalDetected(out int data)
        {
            data = default(int);
            GetWriteAccessoryInsertionOrRemovalDetected?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteDevsWithInsertedOrRemovedAccessories

        public GetWriteDevsWithInsertedOrRemovedAccessoriesDelegate GetWriteDevsWithInsertedOrRemovedAccessories { get; set; }

        void IDaqTask.GetWriteDevsWithInsertedOrRemovedAccessories(out string data)
        {
            // With no handler the device list is null rather than empty.
            data = default(string);
            GetWriteDevsWithInsertedOrRemovedAccessories?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteRawDataWidth

        /// <summary>
        /// Width handler with a uint out value. It reads 0 when unset, so callers that divide by it
        /// need a handler assigned.
        /// </summary>
        public GetWriteRawDataWidthDelegate GetWriteRawDataWidth { get; set; }

        void IDaqTask.GetWriteRawDataWidth(out uint data)
        {
            data = default(uint);
            GetWriteRawDataWidth?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteNumChans

        /// <summary>
        /// Channel-count handler with a uint out value. It reads 0 when unset, so callers that size
        /// buffers from it get empty buffers.
        /// </summary>
        public GetWriteNumChansDelegate GetWriteNumChans { get; set; }

        void IDaqTask.GetWriteNumChans(out uint data)
        {
            data = default(uint);
            GetWriteNumChans?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteWaitMode

        public GetWriteWaitModeDelegate GetWriteWaitMode { get; set; }

        void IDaqTask.GetWriteWaitMode(out WaitMode2 data)
        {
            // An unset handler leaves the caller with default(WaitMode2).
            data = default(WaitMode2);
            GetWriteWaitMode?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWriteWaitMode

        public SetWriteWaitModeDelegate SetWriteWaitMode { get; set; }

        void IDaqTask.SetWriteWaitMode(WaitMode2 data)
        {
            // The WaitMode2 value is forwarded unchecked and not stored.
            SetWriteWaitMode?.Invoke(data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWriteWaitMode

        public ResetWriteWaitModeDelegate ResetWriteWaitMode { get; set; }

        void IDaqTask.ResetWriteWaitMode()
        {
            ResetWriteWaitMode?.Invoke();
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteSleepTime

        /// <summary>
        /// Sleep-time handler carrying a double.
        /// </summary>
        public GetWriteSleepTimeDelegate GetWriteSleepTime { get; set; }

        void IDaqTask.GetWriteSleepTime(out double data)
        {
            // With no handler the sleep time reads 0.0.
            data = default(double);
            GetWriteSleepTime?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.SetWriteSleepTime

        public SetWriteSleepTimeDelegate SetWriteSleepTime { get; set; }

        void IDaqTask.SetWriteSleepTime(double data)
        {
            // Negative or NaN sleep times are not rejected here. They reach the handler exactly as
            // passed.
            SetWriteSleepTime?.Invoke(data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.ResetWriteSleepTime

        public ResetWriteSleepTimeDelegate ResetWriteSleepTime { get; set; }

        void IDaqTask.ResetWriteSleepTime()
        {
            ResetWriteSleepTime?.Invoke();
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.GetWriteDigitalLinesBytesPerChan

        public GetWriteDigitalLinesBytesPerChanDelegate GetWriteDigitalLinesBytesPerChan { get; set; }

        void IDaqTask.GetWriteDigitalLinesBytesPerChan(out uint data)
        {
            // With no handler the bytes-per-channel value reads 0.
            data = default(uint);
            GetWriteDigitalLinesBytesPerChan?.Invoke(out data);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.InternalSaveTaskToString

        /// <summary>
        /// Handler that receives the name and format for saving the task and returns the task text
        /// through its out argument.
        /// </summary>
        public InternalSaveTaskToStringDelegate InternalSaveTaskToString { get; set; }

        /// <summary>
        /// Both saveAs and fileFormat are forwarded unchanged, including a null saveAs. Any meaning
        /// they carry is up to the handler.
        /// </summary>
        void IDaqTask.InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString)
        {
            // With no handler the caller receives null for taskString, not an empty string.
            taskString = default(string);
            InternalSaveTaskToString?.Invoke(saveAs, fileFormat, out taskString);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.InternalReadAnalogWaveform

        /// <summary>
        /// Read handler that receives the sample count, timeout, fill mode, timing array and data
        /// array, and reports how many samples per channel it read.
        /// </summary>
        public InternalReadAnalogWaveformDelegate InternalReadAnalogWaveform { get; set; }

        /// <summary>
        /// Both arrays are reference types, so a handler can write into their elements and the
        /// caller sees those writes after the call. Neither array's length is checked against
        /// numSampsPerChan here.
        /// </summary>
        void IDaqTask.InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead)
        {
            // For example, a handler that fills 100 samples per channel sets sampsPerChanRead to
            // 100. With no handler the count stays 0 and readArray keeps its previous contents.
            sampsPerChanRead = default(int);
            InternalReadAnalogWaveform?.Invoke(numSampsPerChan, timeout, fillMode, timing, readArray, out sampsPerChanRead);
        }

        #endregion

        #region Delegate methods for IDaqFunctions<ITask>.InternalDisableChannel

        public InternalDisableChannelDelegate InternalDisableChannel { get; set; }

        /// <summary>
        /// The channelNames string is forwarded as is. With no handler nothing is disabled or
        /// recorded.
        /// </summary>
        void IDaqTask.InternalDisableChannel(string channelNames)
        {
            InternalDisableChannel?.Invoke(channelNames);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeDefaultI32

        /// <summary>
        /// The following Default handlers each take an integer attribute ID. The Chan variants also
        /// take the active-channel string, and the out value's type follows the suffix.
        /// </summary>
        public InternalGetChanAttributeDefaultI32Delegate InternalGetChanAttributeDefaultI32 { get; set; }

        /// <summary>
        /// The attributeID is a plain int passed through unchecked, so any number reaches the
        /// handler.
        /// </summary>
        void IDaqTask.InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue)
        {
            // With no handler the I32 default reads 0.
            defaultValue = default(int);
            InternalGetChanAttributeDefaultI32?.Invoke(activeChannels, attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeDefaultU32

        public InternalGetChanAttributeDefaultU32Delegate InternalGetChanAttributeDefaultU32 { get; set; }

        void IDaqTask.InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue)
        {
            // With no handler the U32 default reads 0.
            defaultValue = default(uint);
            InternalGetChanAttributeDefaultU32?.Invoke(activeChannels, attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeDefaultU64

        public InternalGetChanAttributeDefaultU64Delegate InternalGetChanAttributeDefaultU64 { get; set; }

        void IDaqTask.InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue)
        {
            // With no handler the U64 default reads 0.
            defaultValue = default(ulong);
            InternalGetChanAttributeDefaultU64?.Invoke(activeChannels, attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeDefaultF64

        public InternalGetChanAttributeDefaultF64Delegate InternalGetChanAttributeDefaultF64 { get; set; }

        void IDaqTask.InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue)
        {
            // With no handler the F64 default reads 0.0.
            defaultValue = default(double);
            InternalGetChanAttributeDefaultF64?.Invoke(activeChannels, attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeDefaultString

        public InternalGetChanAttributeDefaultStringDelegate InternalGetChanAttributeDefaultString { get; set; }

        void IDaqTask.InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue)
        {
            // For the string variant an unset handler yields null, so callers cannot tell "no
            // handler" from a handler that returns null.
            defaultValue = default(string);
            InternalGetChanAttributeDefaultString?.Invoke(activeChannels, attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeDefaultI32

        /// <summary>
        /// Trigger Default handlers take only the attribute ID. No channel string is forwarded.
        /// </summary>
        public InternalGetTrigAttributeDefaultI32Delegate InternalGetTrigAttributeDefaultI32 { get; set; }

        void IDaqTask.InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue)
        {
            // With no handler the I32 trigger default reads 0.
            defaultValue = default(int);
            InternalGetTrigAttributeDefaultI32?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeDefaultU32

        public InternalGetTrigAttributeDefaultU32Delegate InternalGetTrigAttributeDefaultU32 { get; set; }

        void IDaqTask.InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue)
        {
            defaultValue = default(uint);
            InternalGetTrigAttributeDefaultU32?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeDefaultU64

        public InternalGetTrigAttributeDefaultU64Delegate InternalGetTrigAttributeDefaultU64 { get; set; }

        void IDaqTask.InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue)
        {
            defaultValue = default(ulong);
            InternalGetTrigAttributeDefaultU64?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeDefaultF64

        public InternalGetTrigAttributeDefaultF64Delegate InternalGetTrigAttributeDefaultF64 { get; set; }

        void IDaqTask.InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue)
        {
            defaultValue = default(double);
            InternalGetTrigAttributeDefaultF64?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeDefaultString

        public InternalGetTrigAttributeDefaultStringDelegate InternalGetTrigAttributeDefaultString { get; set; }

        void IDaqTask.InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue)
        {
            // With no handler the string trigger default is null.
            defaultValue = default(string);
            InternalGetTrigAttributeDefaultString?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeDefaultI32

        /// <summary>
        /// Timing Default handlers mirror the trigger ones: the attribute ID goes in and a typed
        /// default comes out.
        /// </summary>
        public InternalGetTimingAttributeDefaultI32Delegate InternalGetTimingAttributeDefaultI32 { get; set; }

        void IDaqTask.InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue)
        {
            // With no handler the I32 timing default reads 0.
            defaultValue = default(int);
            InternalGetTimingAttributeDefaultI32?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeDefaultU32

        public InternalGetTimingAttributeDefaultU32Delegate InternalGetTimingAttributeDefaultU32 { get; set; }

        void IDaqTask.InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue)
        {
            defaultValue = default(uint);
            InternalGetTimingAttributeDefaultU32?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeDefaultU64

        public InternalGetTimingAttributeDefaultU64Delegate InternalGetTimingAttributeDefaultU64 { get; set; }

        void IDaqTask.InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue)
        {
            defaultValue = default(ulong);
            InternalGetTimingAttributeDefaultU64?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeDefaultF64

        public InternalGetTimingAttributeDefaultF64Delegate InternalGetTimingAttributeDefaultF64 { get; set; }

        void IDaqTask.InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue)
        {
            defaultValue = default(double);
            InternalGetTimingAttributeDefaultF64?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeDefaultString

        public InternalGetTimingAttributeDefaultStringDelegate InternalGetTimingAttributeDefaultString { get; set; }

        void IDaqTask.InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue)
        {
            // With no handler the string timing default is null.
            defaultValue = default(string);
            InternalGetTimingAttributeDefaultString?.Invoke(attributeID, out defaultValue);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeRangeI32

        /// <summary>
        /// Every Range handler returns its range as a string, whatever the I32, U32, U64, F64 or
        /// String suffix says. Turning that text into numbers is left to the caller.
        /// </summary>
        public InternalGetChanAttributeRangeI32Delegate InternalGetChanAttributeRangeI32 { get; set; }

        /// <summary>
        /// The active-channel string and attribute ID are forwarded together, and nothing checks
        /// that the attribute actually has the suffixed type.
        /// </summary>
        void IDaqTask.InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range)
        {
            // With no handler the range string is null, so a caller that parses it must guard
            // against null.
            range = default(string);
            InternalGetChanAttributeRangeI32?.Invoke(activeChannels, attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeRangeU32

        public InternalGetChanAttributeRangeU32Delegate InternalGetChanAttributeRangeU32 { get; set; }

        void IDaqTask.InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range)
        {
            range = default(string);
            InternalGetChanAttributeRangeU32?.Invoke(activeChannels, attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeRangeU64

        public InternalGetChanAttributeRangeU64Delegate InternalGetChanAttributeRangeU64 { get; set; }

        void IDaqTask.InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range)
        {
            range = default(string);
            InternalGetChanAttributeRangeU64?.Invoke(activeChannels, attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeRangeF64

        public InternalGetChanAttributeRangeF64Delegate InternalGetChanAttributeRangeF64 { get; set; }

        void IDaqTask.InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range)
        {
            range = default(string);
            InternalGetChanAttributeRangeF64?.Invoke(activeChannels, attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetChanAttributeRangeString

        public InternalGetChanAttributeRangeStringDelegate InternalGetChanAttributeRangeString { get; set; }

        void IDaqTask.InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range)
        {
            // Even for string attributes the range comes back as null when no handler is set.
            range = default(string);
            InternalGetChanAttributeRangeString?.Invoke(activeChannels, attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeRangeI32

        /// <summary>
        /// Trigger Range handlers take only the attribute ID and return the range as text.
        /// </summary>
        public InternalGetTrigAttributeRangeI32Delegate InternalGetTrigAttributeRangeI32 { get; set; }

        void IDaqTask.InternalGetTrigAttributeRangeI32(int attributeID, out string range)
        {
            // With no handler the trigger range string is null.
            range = default(string);
            InternalGetTrigAttributeRangeI32?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeRangeU32

        public InternalGetTrigAttributeRangeU32Delegate InternalGetTrigAttributeRangeU32 { get; set; }

        void IDaqTask.InternalGetTrigAttributeRangeU32(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTrigAttributeRangeU32?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeRangeU64

        public InternalGetTrigAttributeRangeU64Delegate InternalGetTrigAttributeRangeU64 { get; set; }

        void IDaqTask.InternalGetTrigAttributeRangeU64(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTrigAttributeRangeU64?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeRangeF64

        public InternalGetTrigAttributeRangeF64Delegate InternalGetTrigAttributeRangeF64 { get; set; }

        void IDaqTask.InternalGetTrigAttributeRangeF64(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTrigAttributeRangeF64?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTrigAttributeRangeString

        public InternalGetTrigAttributeRangeStringDelegate InternalGetTrigAttributeRangeString { get; set; }

        void IDaqTask.InternalGetTrigAttributeRangeString(int attributeID, out string range)
        {
            // With no handler the string trigger range is null.
            range = default(string);
            InternalGetTrigAttributeRangeString?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeRangeI32

        /// <summary>
        /// Timing Range handlers take only the attribute ID and return the range as text.
        /// </summary>
        public InternalGetTimingAttributeRangeI32Delegate InternalGetTimingAttributeRangeI32 { get; set; }

        void IDaqTask.InternalGetTimingAttributeRangeI32(int attributeID, out string range)
        {
            // With no handler the timing range string is null.
            range = default(string);
            InternalGetTimingAttributeRangeI32?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeRangeU32

        public InternalGetTimingAttributeRangeU32Delegate InternalGetTimingAttributeRangeU32 { get; set; }

        void IDaqTask.InternalGetTimingAttributeRangeU32(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTimingAttributeRangeU32?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeRangeU64

        public InternalGetTimingAttributeRangeU64Delegate InternalGetTimingAttributeRangeU64 { get; set; }

        void IDaqTask.InternalGetTimingAttributeRangeU64(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTimingAttributeRangeU64?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeRangeF64

        public InternalGetTimingAttributeRangeF64Delegate InternalGetTimingAttributeRangeF64 { get; set; }

        void IDaqTask.InternalGetTimingAttributeRangeF64(int attributeID, out string range)
        {
            range = default(string);
            InternalGetTimingAttributeRangeF64?.Invoke(attributeID, out range);
        }

        #endregion

        #region Delegate methods for IDaqFunctions`T.InternalGetTimingAttributeRangeString

        public InternalGetTimingAttributeRangeStringDelegate InternalGetTimingAttributeRangeString { get; set; }

        /// <summary>
        /// Like every method in this class, this one stores nothing. Each call depends only on the
        /// handler assigned at that moment.
        /// </summary>
        void IDaqTask.InternalGetTimingAttributeRangeString(int attributeID, out string range)
        {
            // Without this assignment the method would not compile when the handler is null, and
            // with it callers receive null.
            range = default(string);
            InternalGetTimingAttributeRangeString?.Invoke(attributeID, out range);
        }

        #endregion
    }
}
