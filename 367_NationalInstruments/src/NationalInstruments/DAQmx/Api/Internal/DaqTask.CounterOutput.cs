/*
 * Exposes counter-output, power-channel, general channel and exported-terminal properties of a
 * task as thin virtual wrappers over Native calls, most of them in Get, Set and Reset forms. Every
 * wrapper passes the shared handle field. Channel-scoped wrappers first turn the channel name into
 * a byte array with Utf8.ConvertString. Each native status goes to DaqException.ThrowOnError
 * together with the logger field. Scalar getters preset their out value and let the native call
 * fill it by reference, while string and Double[] getters run a loop that first asks for the
 * needed length with an empty buffer, then fills a buffer of that length, and restarts the length
 * query on certain statuses.
 */
using System;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// DaqTask
    /// </summary>
    internal partial class DaqTask: IDaqTask, IDisposable
    {
        #region public methods
        /// <summary>
        /// Reads a double property of one channel; data is set to zero first because an out
        /// parameter is unassigned on entry and C# will not pass it by ref until it has a value.
        /// </summary>
        public virtual void GetCOPulseFreqInitialDelay(string channel, out double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            // The native call writes through ref data, and its status goes to ThrowOnError with
            // the logger, so the caller sees a failure as whatever that method raises rather than
            // as a return code.
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreqInitialDelay(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The value goes to the native call by value with no range check in this wrapper, so any
        /// limit on the delay shows up only in the returned status.
        /// </summary>
        public virtual void SetCOPulseFreqInitialDelay(string channel, double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreqInitialDelay(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Takes no value at all; what the property returns to is decided by the native call, and
        /// the wrapper only forwards its status.
        /// </summary>
        public virtual void ResetCOPulseFreqInitialDelay(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreqInitialDelay(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Same getter pattern with a uint; the literal 0 preset is there only to satisfy definite
        /// assignment for the ref argument.
        /// </summary>
        public virtual void GetCOPulseHighTicks(string channel, out uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseHighTicks(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The uint is passed unchanged, so zero or very large tick counts reach the native call as
        /// given and are judged only by its status.
        /// </summary>
        public virtual void SetCOPulseHighTicks(string channel, uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseHighTicks(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-only reset; the byte array from Utf8.ConvertString is the sole argument besides
        /// the handle.
        /// </summary>
        public virtual void ResetCOPulseHighTicks(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseHighTicks(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Mirrors GetCOPulseHighTicks for the low phase; the two are independent calls, so reading
        /// both gives two separate native round trips.
        /// </summary>
        public virtual void GetCOPulseLowTicks(string channel, out uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseLowTicks(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Setting low ticks does not touch high ticks here; each phase is written by its own
        /// native call.
        /// </summary>
        public virtual void SetCOPulseLowTicks(string channel, uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseLowTicks(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets only the low-tick property of the named channel.
        /// </summary>
        public virtual void ResetCOPulseLowTicks(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseLowTicks(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Tick-based initial delay getter, a uint counterpart to the double-valued
        /// GetCOPulseFreqInitialDelay above.
        /// </summary>
        public virtual void GetCOPulseTicksInitialDelay(string channel, out uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTicksInitialDelay(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Passes the tick count straight through; no conversion from seconds is done in this
        /// wrapper.
        /// </summary>
        public virtual void SetCOPulseTicksInitialDelay(string channel, uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTicksInitialDelay(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-scoped reset with the usual single status check.
        /// </summary>
        public virtual void ResetCOPulseTicksInitialDelay(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTicksInitialDelay(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads a string property in two phases, because the buffer length is not known in
        /// advance: a call with size 0 reports the length needed, then a builder of that length is
        /// filled, and the loop goes back to the query when the value no longer fits.
        /// </summary>
        public virtual void GetCOCtrTimebaseSrc(string channel, out string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            Utf8.Builder builder;
            // size starts at 0 and the update clause copies the last result into it, so a positive
            // result from a size-0 query becomes the buffer length of the next pass.
            for (size = 0; ; size = result)
            {
                // A new builder is made on each pass, so a pass never reuses the bytes of an
                // earlier one.
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetCOCtrTimebaseSrc(handle, marshaledChannel, builder.Bytes, (uint)size);
                // With a nonzero size, either listed status sets result to 0, and the update
                // clause then makes size 0, so the next pass queries the length again instead of
                // failing; with size 0 these statuses fall through to break.
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                // A positive return from the size-0 query is the length to allocate. Example: the
                // query returns 16, continue makes size 16, the next pass builds a 16-byte
                // builder, the call returns 0 and the loop breaks.
                if (0 < result && 0 == size) continue;
                // Break is reached on 0, on any negative status not retried above, or on a
                // positive return when size was already nonzero.
                break;
            }
            // data is read from the last builder before the status is checked, so the out
            // parameter is assigned on the path that reaches ThrowOnError whatever the status is.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Channel and value are converted separately to byte arrays and sent in one native call,
        /// so no length loop is needed for writing.
        /// </summary>
        public virtual void SetCOCtrTimebaseSrc(string channel, string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseSrc(handle, marshaledChannel, marshaledData), logger);
        }
        /// <summary>
        /// Resets the timebase source of the channel; no string is converted here.
        /// </summary>
        public virtual void ResetCOCtrTimebaseSrc(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseSrc(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Double getter for the timebase rate, independent of the source string read above.
        /// </summary>
        public virtual void GetCOCtrTimebaseRate(string channel, out double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseRate(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Writes the rate as given; it is not checked against the source set by
        /// SetCOCtrTimebaseSrc.
        /// </summary>
        public virtual void SetCOCtrTimebaseRate(string channel, double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseRate(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-only reset of the rate property.
        /// </summary>
        public virtual void ResetCOCtrTimebaseRate(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseRate(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Edge1 is an enum, and the literal 0 converts implicitly to any enum type, which is why
        /// data = 0 compiles here.
        /// </summary>
        public virtual void GetCOCtrTimebaseActiveEdge(string channel, out Edge1 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseActiveEdge(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The Edge1 value is passed to the native call as it is, with no validation of its range
        /// in this wrapper.
        /// </summary>
        public virtual void SetCOCtrTimebaseActiveEdge(string channel, Edge1 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseActiveEdge(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the active-edge property for the named channel.
        /// </summary>
        public virtual void ResetCOCtrTimebaseActiveEdge(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseActiveEdge(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// The enable flag travels as an Int32, not a bool; the wrapper does not map it in either
        /// direction.
        /// </summary>
        public virtual void GetCOCtrTimebaseDigFltrEnable(string channel, out Int32 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrEnable(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Any Int32 is forwarded, so the caller must pass a value the native call accepts as a
        /// flag.
        /// </summary>
        public virtual void SetCOCtrTimebaseDigFltrEnable(string channel, Int32 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrEnable(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the filter-enable property through a single native call.
        /// </summary>
        public virtual void ResetCOCtrTimebaseDigFltrEnable(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrEnable(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Double getter for the filter's minimum pulse width, preset to zero for the ref argument.
        /// </summary>
        public virtual void GetCOCtrTimebaseDigFltrMinPulseWidth(string channel, out double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrMinPulseWidth(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The width is sent unchanged; it has no link to the enable flag here, so it can be
        /// written while the filter is off.
        /// </summary>
        public virtual void SetCOCtrTimebaseDigFltrMinPulseWidth(string channel, double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrMinPulseWidth(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-scoped reset of the minimum pulse width.
        /// </summary>
        public virtual void ResetCOCtrTimebaseDigFltrMinPulseWidth(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrMinPulseWidth(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Uses the same two-phase length loop as GetCOCtrTimebaseSrc, with the same two retried
        /// statuses, applied to the filter's timebase source.
        /// </summary>
        public virtual void GetCOCtrTimebaseDigFltrTimebaseSrc(string channel, out string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            Utf8.Builder builder;
            // As before, a zero result forced by a retried status becomes size 0 through the
            // update clause and restarts the length query.
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseSrc(handle, marshaledChannel, builder.Bytes, (uint)size);
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // The out string is assigned from the final builder before the status check, as in the
            // other string getters.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Both strings are converted before the single native call; only its status is checked.
        /// </summary>
        public virtual void SetCOCtrTimebaseDigFltrTimebaseSrc(string channel, string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseSrc(handle, marshaledChannel, marshaledData), logger);
        }
        /// <summary>
        /// Resets the filter timebase source of the channel.
        /// </summary>
        public virtual void ResetCOCtrTimebaseDigFltrTimebaseSrc(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseSrc(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the filter timebase rate as a double through ref.
        /// </summary>
        public virtual void GetCOCtrTimebaseDigFltrTimebaseRate(string channel, out double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseRate(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Passes the rate unchanged to the native setter.
        /// </summary>
        public virtual void SetCOCtrTimebaseDigFltrTimebaseRate(string channel, double data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseRate(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-only reset of the filter timebase rate.
        /// </summary>
        public virtual void ResetCOCtrTimebaseDigFltrTimebaseRate(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseRate(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Sync enable is an Int32 flag read by ref, as with the filter enable.
        /// </summary>
        public virtual void GetCOCtrTimebaseDigSyncEnable(string channel, out Int32 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigSyncEnable(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the Int32 exactly as given.
        /// </summary>
        public virtual void SetCOCtrTimebaseDigSyncEnable(string channel, Int32 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigSyncEnable(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the sync-enable property of the channel.
        /// </summary>
        public virtual void ResetCOCtrTimebaseDigSyncEnable(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigSyncEnable(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Only a getter wraps this count; like the other scalar getters it starts data at zero
        /// before the native call overwrites it.
        /// </summary>
        public virtual void GetCOCount(string channel, out uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOCount(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Level1 is read as an enum, so the zero preset works through the implicit conversion of
        /// literal 0.
        /// </summary>
        public virtual void GetCOOutputState(string channel, out Level1 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOOutputState(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// uint getter with the usual zero preset and status check.
        /// </summary>
        public virtual void GetCOAutoIncrCnt(string channel, out uint data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOAutoIncrCnt(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The increment is passed as a uint, so negative amounts cannot be expressed through this
        /// wrapper.
        /// </summary>
        public virtual void SetCOAutoIncrCnt(string channel, uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOAutoIncrCnt(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the auto-increment count for the named channel.
        /// </summary>
        public virtual void ResetCOAutoIncrCnt(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOAutoIncrCnt(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the divisor as a uint through ref.
        /// </summary>
        public virtual void GetCOCtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseMasterTimebaseDiv(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the divisor unchanged; a zero divisor is left to the native status.
        /// </summary>
        public virtual void SetCOCtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseMasterTimebaseDiv(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-scoped reset of the divisor.
        /// </summary>
        public virtual void ResetCOCtrTimebaseMasterTimebaseDiv(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseMasterTimebaseDiv(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Read-only flag returned as an Int32; this wrapper pairs it with no setter.
        /// </summary>
        public virtual void GetCOPulseDone(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseDone(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Reads the retrigger-delay flag as an Int32 through ref.
        /// </summary>
        public virtual void GetCOEnableInitialDelayOnRetrigger(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOEnableInitialDelayOnRetrigger(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Writes the flag as given, with no bool mapping.
        /// </summary>
        public virtual void SetCOEnableInitialDelayOnRetrigger(string channel, Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOEnableInitialDelayOnRetrigger(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the retrigger-delay flag of the channel.
        /// </summary>
        public virtual void ResetCOEnableInitialDelayOnRetrigger(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOEnableInitialDelayOnRetrigger(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// ConstrainedGenMode is an enum, so the zero preset relies on the implicit conversion from
        /// literal 0.
        /// </summary>
        public virtual void GetCOConstrainedGenMode(string channel, out ConstrainedGenMode data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOConstrainedGenMode(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Passes the enum value through without checking that it names a defined member.
        /// </summary>
        public virtual void SetCOConstrainedGenMode(string channel, ConstrainedGenMode data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOConstrainedGenMode(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the constrained generation mode.
        /// </summary>
        public virtual void ResetCOConstrainedGenMode(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOConstrainedGenMode(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the on-board memory flag as an Int32.
        /// </summary>
        public virtual void GetCOUseOnlyOnBrdMem(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOUseOnlyOnBrdMem(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the flag exactly as given.
        /// </summary>
        public virtual void SetCOUseOnlyOnBrdMem(string channel, Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUseOnlyOnBrdMem(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-only reset of the on-board memory flag.
        /// </summary>
        public virtual void ResetCOUseOnlyOnBrdMem(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUseOnlyOnBrdMem(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the transfer mechanism as a DataTransferMechanism enum preset to zero.
        /// </summary>
        public virtual void GetCODataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCODataXferMech(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// The enum value is sent unchanged to the native setter.
        /// </summary>
        public virtual void SetCODataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCODataXferMech(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the transfer mechanism of the channel.
        /// </summary>
        public virtual void ResetCODataXferMech(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCODataXferMech(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the request condition as an OutputDataTransferCondition enum.
        /// </summary>
        public virtual void GetCODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCODataXferReqCond(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the condition value without validation.
        /// </summary>
        public virtual void SetCODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCODataXferReqCond(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the request condition for the channel.
        /// </summary>
        public virtual void ResetCODataXferReqCond(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCODataXferReqCond(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// uint getter for the request size with the zero preset.
        /// </summary>
        public virtual void GetCOUsbXferReqSize(string channel, out uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOUsbXferReqSize(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Sends the size as given; no check of its magnitude here.
        /// </summary>
        public virtual void SetCOUsbXferReqSize(string channel, uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUsbXferReqSize(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the request size of the channel.
        /// </summary>
        public virtual void ResetCOUsbXferReqSize(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUsbXferReqSize(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the request count as a uint through ref.
        /// </summary>
        public virtual void GetCOUsbXferReqCount(string channel, out uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOUsbXferReqCount(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the count unchanged.
        /// </summary>
        public virtual void SetCOUsbXferReqCount(string channel, uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUsbXferReqCount(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Channel-scoped reset of the request count.
        /// </summary>
        public virtual void ResetCOUsbXferReqCount(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUsbXferReqCount(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the memory-map flag as an Int32.
        /// </summary>
        public virtual void GetCOMemMapEnable(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOMemMapEnable(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Writes the flag without converting it.
        /// </summary>
        public virtual void SetCOMemMapEnable(string channel, Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOMemMapEnable(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the memory-map flag.
        /// </summary>
        public virtual void ResetCOMemMapEnable(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOMemMapEnable(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the prescaler as a uint through ref.
        /// </summary>
        public virtual void GetCOPrescaler(string channel, out uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPrescaler(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Passes the prescaler value unchanged, leaving valid values to the native status.
        /// </summary>
        public virtual void SetCOPrescaler(string channel, uint data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPrescaler(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the prescaler of the channel.
        /// </summary>
        public virtual void ResetCOPrescaler(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPrescaler(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Read-only Int32 flag; only a getter wraps it here.
        /// </summary>
        public virtual void GetCORdyForNewVal(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCORdyForNewVal(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Power-channel getter, using the same double pattern as the counter-output ones.
        /// </summary>
        public virtual void GetPwrVoltageSetpoint(string channel, out double data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            DaqException.ThrowOnError(Native.DAQmxGetPwrVoltageSetpoint(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Sends the voltage setpoint unchanged to the native setter.
        /// </summary>
        public virtual void SetPwrVoltageSetpoint(string channel, double data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetPwrVoltageSetpoint(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the voltage setpoint of the channel.
        /// </summary>
        public virtual void ResetPwrVoltageSetpoint(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetPwrVoltageSetpoint(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Same two-phase pattern as the string getters but with a Double[]; data itself is the
        /// buffer, allocated fresh on each pass, so it ends up holding the array from the last
        /// pass.
        /// </summary>
        public virtual void GetPwrVoltageDevScalingCoeff(string channel, out Double[]data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            for (size = 0; ; size = result)
            {
                data = new Double[size];
                result = Native.DAQmxGetPwrVoltageDevScalingCoeff(handle, marshaledChannel, data, (uint)size);
                // When the call returns -200234 with a nonempty array, result is zeroed and the
                // next pass queries again with an empty array; only this status is retried here,
                // unlike the two ErrorCode values in the string getters.
                if (-200234 == result && 0 != size)
				{
                    result = 0; continue;
                }
                // A positive return from the empty-array query is the element count. Example: the
                // query returns 3, the next pass allocates new Double[3], a return of 0 breaks and
                // data holds those three values.
                if (0 < result && 0 == size) continue;
                break;
            }
            // No assignment is needed before the check because data was set to an array on every
            // pass, including the first.
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Double getter for the current setpoint, parallel to the voltage one.
        /// </summary>
        public virtual void GetPwrCurrentSetpoint(string channel, out double data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0.0F;
            DaqException.ThrowOnError(Native.DAQmxGetPwrCurrentSetpoint(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the current setpoint unchanged.
        /// </summary>
        public virtual void SetPwrCurrentSetpoint(string channel, double data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetPwrCurrentSetpoint(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the current setpoint of the channel.
        /// </summary>
        public virtual void ResetPwrCurrentSetpoint(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetPwrCurrentSetpoint(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Same array loop as GetPwrVoltageDevScalingCoeff, with the same single retried status.
        /// </summary>
        public virtual void GetPwrCurrentDevScalingCoeff(string channel, out Double[]data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            for (size = 0; ; size = result)
            {
                data = new Double[size];
                result = Native.DAQmxGetPwrCurrentDevScalingCoeff(handle, marshaledChannel, data, (uint)size);
                // A zero result forced here makes the next size 0, so the count is asked for again
                // before the buffer is reallocated.
                if (-200234 == result && 0 != size)
				{
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // Status is checked after the loop; data already refers to the array from the final
            // pass.
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Reads the output-enable flag as an Int32.
        /// </summary>
        public virtual void GetPwrOutputEnable(string channel, out Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPwrOutputEnable(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Writes the flag as given.
        /// </summary>
        public virtual void SetPwrOutputEnable(string channel, Int32 data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetPwrOutputEnable(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets output enable for the channel.
        /// </summary>
        public virtual void ResetPwrOutputEnable(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetPwrOutputEnable(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Read-only PowerOutputState enum with the zero preset.
        /// </summary>
        public virtual void GetPwrOutputState(string channel, out PowerOutputState data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPwrOutputState(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Reads the idle behavior as a PowerIdleOutputBehavior enum.
        /// </summary>
        public virtual void GetPwrIdleOutputBehavior(string channel, out PowerIdleOutputBehavior data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPwrIdleOutputBehavior(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Passes the enum value unchanged.
        /// </summary>
        public virtual void SetPwrIdleOutputBehavior(string channel, PowerIdleOutputBehavior data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetPwrIdleOutputBehavior(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the idle behavior.
        /// </summary>
        public virtual void ResetPwrIdleOutputBehavior(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetPwrIdleOutputBehavior(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Reads the sense setting as a Sense enum preset to zero.
        /// </summary>
        public virtual void GetPwrRemoteSense(string channel, out Sense data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPwrRemoteSense(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the Sense value without validation.
        /// </summary>
        public virtual void SetPwrRemoteSense(string channel, Sense data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetPwrRemoteSense(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the remote-sense setting of the channel.
        /// </summary>
        public virtual void ResetPwrRemoteSense(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetPwrRemoteSense(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Read-only ChannelType getter; the zero preset relies on the implicit enum conversion.
        /// </summary>
        public virtual void GetChanType(string channel, out ChannelType data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetChanType(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Two-phase string loop, identical in steps to GetCOCtrTimebaseSrc, for the physical
        /// channel name.
        /// </summary>
        public virtual void GetPhysicalChanName(string channel, out string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            Utf8.Builder builder;
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetPhysicalChanName(handle, marshaledChannel, builder.Bytes, (uint)size);
                // Either listed status with a nonzero buffer restarts the length query through
                // result = 0.
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // The name is copied from the final builder before ThrowOnError sees the status.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Sets the physical name; no Reset wrapper accompanies it in this class.
        /// </summary>
        public virtual void SetPhysicalChanName(string channel, string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanName(handle, marshaledChannel, marshaledData), logger);
        }
         /// <summary>
         /// Same length-query-then-fill loop for the channel description.
         /// </summary>
         public virtual void GetChanDescr(string channel, out string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            Int32 size, result;
            Utf8.Builder builder;
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetChanDescr(handle, marshaledChannel, builder.Bytes, (uint)size);
                // Retried statuses send the loop back to a size-0 query rather than straight to an
                // error.
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // The description is assigned before the status check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Channel and description are converted separately and written in one call.
        /// </summary>
        public virtual void SetChanDescr(string channel, string data) {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetChanDescr(handle, marshaledChannel, marshaledData), logger);
        }
        /// <summary>
        /// Resets the description of the channel.
        /// </summary>
        public virtual void ResetChanDescr(string channel) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetChanDescr(handle, marshaledChannel), logger);
        }
        /// <summary>
        /// Read-only Int32 flag telling whether the channel is global.
        /// </summary>
        public virtual void GetChanIsGlobal(string channel, out Int32 data) 
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetChanIsGlobal(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Reads the unlock behavior as a SyncUnlockBehavior enum.
        /// </summary>
        public virtual void GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetChanSyncUnlockBehavior(handle, marshaledChannel, ref data), logger);
        }
        /// <summary>
        /// Forwards the enum value unchanged.
        /// </summary>
        public virtual void SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetChanSyncUnlockBehavior(handle, marshaledChannel, data), logger);
        }
        /// <summary>
        /// Resets the unlock behavior.
        /// </summary>
        public virtual void ResetChanSyncUnlockBehavior(string channel)
        {
            byte[] marshaledChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetChanSyncUnlockBehavior(handle, marshaledChannel), logger);
        }   
        /// <summary>
        /// Task-level rather than channel-level: nothing is converted before the loop and the
        /// native call takes only the handle, buffer and size, while the retry steps match the
        /// channel string getters.
        /// </summary>
        public virtual void GetExportedAIConvClkOutputTerm(out string data) {
            Int32 size, result;
            Utf8.Builder builder;
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetExportedAIConvClkOutputTerm(handle, builder.Bytes, (uint)size);
                // Same rule as before: on these statuses with a real buffer, result becomes 0, so
                // size resets to 0 for a fresh length query.
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // The terminal name is copied from the last builder before the status check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Only the terminal string is converted, since no channel applies.
        /// </summary>
        public virtual void SetExportedAIConvClkOutputTerm(string data) {
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetExportedAIConvClkOutputTerm(handle, marshaledData), logger);
        }
        /// <summary>
        /// Handle-only reset with nothing to convert.
        /// </summary>
        public virtual void ResetExportedAIConvClkOutputTerm() 
        {
            
            DaqException.ThrowOnError(Native.DAQmxResetExportedAIConvClkOutputTerm(handle), logger);
        }
       
        /// <summary>
        /// Read-only task-level enum getter; Polarity2 takes the zero preset through the implicit
        /// enum conversion.
        /// </summary>
        public virtual void GetExportedAIConvClkPulsePolarity(out Polarity2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExportedAIConvClkPulsePolarity(handle, ref data), logger);
        }
        /// <summary>
        /// Task-level string getter using the same two-phase loop without a channel argument.
        /// </summary>
        public virtual void GetExported10MHzRefClkOutputTerm(out string data) {
            Int32 size, result;
            Utf8.Builder builder;
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                // The native call gets the current builder bytes and size on each pass, so after a
                // restart it sees a buffer sized from the latest query.
                result = Native.DAQmxGetExported10MHzRefClkOutputTerm(handle, builder.Bytes, (uint)size);
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // Assigned from the final builder before the status check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Converts the terminal name and writes it with the handle only.
        /// </summary>
        public virtual void SetExported10MHzRefClkOutputTerm(string data) {
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetExported10MHzRefClkOutputTerm(handle, marshaledData), logger);
        }
        /// <summary>
        /// Resets the terminal through a handle-only call.
        /// </summary>
        public virtual void ResetExported10MHzRefClkOutputTerm() 
        {
            
            DaqException.ThrowOnError(Native.DAQmxResetExported10MHzRefClkOutputTerm(handle), logger);
        }
         /// <summary>
         /// Same task-level two-phase loop for this timebase terminal.
         /// </summary>
         public virtual void GetExported20MHzTimebaseOutputTerm(out string data) {
            Int32 size, result;
            Utf8.Builder builder;
            for (size = 0; ; size = result)
            {
                builder = new Utf8.Builder(size);
                result = Native.DAQmxGetExported20MHzTimebaseOutputTerm(handle, builder.Bytes, (uint)size);
                if (((int)ErrorCode.BufferTooSmallForString == result || (int)ErrorCode.PropertyValNotSupportedByHrdware == result) && 0 != size)
                {
                    result = 0; continue;
                }
                if (0 < result && 0 == size) continue;
                break;
            }
            // The result string comes from the final builder, then the status is checked.
            data = builder.ToString();
            DaqException.ThrowOnError(result, logger);
        }
        /// <summary>
        /// Writes the terminal name as a converted byte array with the handle.
        /// </summary>
        public virtual void SetExported20MHzTimebaseOutputTerm(string data) {
            byte[] marshaledData = Utf8.ConvertString(data);
            
            DaqException.ThrowOnError(Native.DAQmxSetExported20MHzTimebaseOutputTerm(handle, marshaledData), logger);
        }
        #endregion
    }
    
}
