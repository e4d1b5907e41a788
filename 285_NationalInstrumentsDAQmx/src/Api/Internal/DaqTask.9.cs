/*
 * Exposes get, set and reset accessors for per-channel counter properties of one task by
 * forwarding each call to a matching Native entry point. Every method converts the channel name
 * with Utf8.ConvertString, passes it with the task's handle field to the native function, and
 * hands the returned status code and the logger field to DaqException.ThrowOnError. Getters for
 * numeric and enum values pass a zero-initialised variable by ref for the native call to fill,
 * setters pass the value through unchanged, and resets pass only the handle and channel. String
 * getters instead run a loop that first asks the native call for a length with an empty buffer,
 * then calls again with a buffer of that length. The methods share no state beyond handle and
 * logger and need no particular call order among themselves.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal {
    internal sealed partial class DaqTask : IDisposable, IDaqTask {
        /// <summary>
        /// Restores the property on the named channel by calling the native reset function with
        /// only the handle and the converted channel. No value is passed, so what the property
        /// becomes is decided by the native call.
        /// </summary>
        public void ResetCIPulseTicksDigFltrMinPulseWidth(string channel) {
            // Every method here runs the channel string through Utf8.ConvertString first, and the
            // native function receives the converted value s0 as its channel argument rather than
            // the original string.
            var s0 = Utf8.ConvertString(channel);
            // The native return value is a status code. It is not inspected here but passed
            // straight to DaqException.ThrowOnError along with the logger, so error reporting for
            // all these accessors goes through that one helper.
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrMinPulseWidth(handle, s0), logger);
        }
        /// <summary>
        /// Reads a string property with a size-query loop. The first pass sends a zero-length
        /// buffer so the native call can report the length it needs, and the next pass supplies a
        /// buffer of that length. For example, if the first call returns 24 while n is 0, n becomes
        /// 24 and the next pass builds a Builder of 24 and passes 24 as the size. If that call
        /// returns 0, the final branch reads the text out of the builder.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data) {
            var s0 = Utf8.ConvertString(channel);
            // n is the buffer size offered to the native call, so starting at 0 makes the first
            // call a pure size query.
            var n = 0;
            Utf8.Builder b;
            while (true) {
                // A fresh Builder is created on every pass, so the buffer handed to the native
                // call is always the one built for the current n.
                b = new Utf8.Builder(n);
                // n only ever holds 0 or a positive earlier result, so the cast to uint never sees
                // a negative value.
                var result = Native.DAQmxGetCIPulseTicksDigFltrTimebaseSrc(handle, s0, b.Bytes, (uint)n);
                // These two specific status codes send the loop back to a size query. n is reset
                // to 0, so the next pass again offers an empty buffer and asks for a fresh length
                // instead of reusing the current n.
                if (result == -200234 || result == 200026) {
                    n = 0;
                    continue;
                } else if (result > 0 && n == 0) {
                    // A positive result counts as a required length only while n is 0, that is,
                    // only in reply to a size query. A positive result on a pass that already
                    // supplied a buffer falls through to the final branch and is handed to
                    // ThrowOnError unchanged.
                    n = result;
                    continue;
                } else {
                    // The out parameter is assigned before the status check because C# requires it
                    // on every normal return path. The text taken from the builder is whatever the
                    // last native call left in it.
                    data = b.ToString();
                    // Any result that reaches this branch, whether zero, negative or positive, is
                    // passed to ThrowOnError. The loop itself does not decide which values count
                    // as failures.
                    DaqException.ThrowOnError(result, logger);
                    // This break is the only exit from the loop. Both continue branches go back
                    // and allocate a new builder.
                    break;
                }
            }
        }
        /// <summary>
        /// Writes a string property. The channel and the new value are each converted with
        /// Utf8.ConvertString and passed to the native setter in channel-then-value order.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data) {
            var s0 = Utf8.ConvertString(channel);
            var s1 = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrTimebaseSrc(handle, s0, s1), logger);
        }
        public void ResetCIPulseTicksDigFltrTimebaseSrc(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrTimebaseSrc(handle, s0), logger);
        }
        /// <summary>
        /// Reads a floating-point property by letting the native getter write into data through a
        /// ref argument. No buffer loop is needed because the value has a fixed size.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            // An out parameter starts unassigned, and C# only allows a definitely assigned
            // variable to be passed by ref, so data is first set to 0.0. The caller receives
            // whatever the native call leaves in it.
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrTimebaseRate(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The double is passed by value, so the caller's variable is never touched. This wrapper
        /// does no range check of its own and forwards every value unchanged.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseRate(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrTimebaseRate(handle, s0, data), logger);
        }
        public void ResetCIPulseTicksDigFltrTimebaseRate(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrTimebaseRate(handle, s0), logger);
        }
        /// <summary>
        /// The enable flag travels as a plain int in both directions. This wrapper does not map it
        /// to or from bool, so callers pass and receive the raw integer.
        /// </summary>
        public void GetCIPulseTicksDigSyncEnable(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            // Zeroed for the same reason as the double getters: the variable must be definitely
            // assigned before it can go by ref.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigSyncEnable(handle, s0, ref data), logger);
        }
        public void SetCIPulseTicksDigSyncEnable(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigSyncEnable(handle, s0, data), logger);
        }
        public void ResetCIPulseTicksDigSyncEnable(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigSyncEnable(handle, s0), logger);
        }
        /// <summary>
        /// Enum properties use the same ref pattern as numbers: data is passed by ref as an Edge1,
        /// so the native call fills it in place.
        /// </summary>
        public void GetCIPulseTicksStartEdge(string channel, out Edge1 data) {
            var s0 = Utf8.ConvertString(channel);
            // default(Edge1) is the enum's zero value, which need not be one of its named members.
            // It is only a placeholder so the variable can go by ref.
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksStartEdge(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The enum value is forwarded unchanged, so an integer cast to Edge1 that names no member
        /// would still be passed through.
        /// </summary>
        public void SetCIPulseTicksStartEdge(string channel, Edge1 data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksStartEdge(handle, s0, data), logger);
        }
        /// <summary>
        /// Reset takes no value, only the channel whose start edge is restored.
        /// </summary>
        public void ResetCIPulseTicksStartEdge(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksStartEdge(handle, s0), logger);
        }
        /// <summary>
        /// This loop is a copy of the one in GetCIPulseTicksDigFltrTimebaseSrc and differs only in
        /// the native function it calls, so the two behave the same for every status value.
        /// </summary>
        public void GetCICtrTimebaseSrc(string channel, out string data) {
            var s0 = Utf8.ConvertString(channel);
            var n = 0;
            Utf8.Builder b;
            while (true) {
                // On the first pass n is 0, so the builder has no room for text and the call can
                // only report a length.
                b = new Utf8.Builder(n);
                var result = Native.DAQmxGetCICtrTimebaseSrc(handle, s0, b.Bytes, (uint)n);
                if (result == -200234 || result == 200026) {
                    n = 0;
                    continue;
                } else if (result > 0 && n == 0) {
                    // n takes the reported length. For example, a reply of 17 makes the next pass
                    // offer a Builder of 17 with size 17.
                    n = result;
                    continue;
                } else {
                    // If the very first call returns 0 or a negative value, n is still 0 and the
                    // builder never had room, so data is whatever an empty builder's ToString
                    // gives before the status is checked.
                    data = b.ToString();
                    DaqException.ThrowOnError(result, logger);
                    break;
                }
            }
        }
        /// <summary>
        /// Both strings are converted separately. The setter does not read the value back, so
        /// confirming what was stored takes a call to GetCICtrTimebaseSrc.
        /// </summary>
        public void SetCICtrTimebaseSrc(string channel, string data) {
            var s0 = Utf8.ConvertString(channel);
            var s1 = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseSrc(handle, s0, s1), logger);
        }
        /// <summary>
        /// Reset restores the timebase source for this channel without a value argument.
        /// </summary>
        public void ResetCICtrTimebaseSrc(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseSrc(handle, s0), logger);
        }
        public void GetCICtrTimebaseRate(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseRate(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseRate(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseRate(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseRate(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseRate(handle, s0), logger);
        }
        /// <summary>
        /// Reads the timebase's active edge as an Edge1 that the native getter writes in place.
        /// </summary>
        public void GetCICtrTimebaseActiveEdge(string channel, out Edge1 data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseActiveEdge(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseActiveEdge(string channel, Edge1 data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseActiveEdge(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseActiveEdge(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseActiveEdge(handle, s0), logger);
        }
        /// <summary>
        /// The int read here is the raw value the native call stores, passed back without
        /// conversion.
        /// </summary>
        public void GetCICtrTimebaseDigFltrEnable(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrEnable(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseDigFltrEnable(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrEnable(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseDigFltrEnable(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrEnable(handle, s0), logger);
        }
        /// <summary>
        /// The minimum pulse width is a double read in place. This wrapper performs no unit
        /// conversion.
        /// </summary>
        public void GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrMinPulseWidth(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrMinPulseWidth(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseDigFltrMinPulseWidth(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrMinPulseWidth(handle, s0), logger);
        }
        /// <summary>
        /// String getter for the filter timebase source of the counter timebase. It uses the same
        /// loop with a different native function.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data) {
            var s0 = Utf8.ConvertString(channel);
            var n = 0;
            Utf8.Builder b;
            while (true) {
                b = new Utf8.Builder(n);
                var result = Native.DAQmxGetCICtrTimebaseDigFltrTimebaseSrc(handle, s0, b.Bytes, (uint)n);
                // Either code discards the current n, so the following pass is again a size query
                // with a zero-length Builder.
                if (result == -200234 || result == 200026) {
                    n = 0;
                    continue;
                } else if (result > 0 && n == 0) {
                    // A positive reply to the size query becomes the next buffer size.
                    n = result;
                    continue;
                } else {
                    data = b.ToString();
                    DaqException.ThrowOnError(result, logger);
                    break;
                }
            }
        }
        /// <summary>
        /// The converted value s1 is passed after s0. Swapping them would send the source name as
        /// the channel.
        /// </summary>
        public void SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data) {
            var s0 = Utf8.ConvertString(channel);
            var s1 = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrTimebaseSrc(handle, s0, s1), logger);
        }
        public void ResetCICtrTimebaseDigFltrTimebaseSrc(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrTimebaseSrc(handle, s0), logger);
        }
        /// <summary>
        /// Reads the filter timebase rate as a double through ref.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrTimebaseRate(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrTimebaseRate(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseDigFltrTimebaseRate(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrTimebaseRate(handle, s0), logger);
        }
        public void GetCICtrTimebaseDigSyncEnable(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigSyncEnable(handle, s0, ref data), logger);
        }
        public void SetCICtrTimebaseDigSyncEnable(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigSyncEnable(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseDigSyncEnable(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigSyncEnable(handle, s0), logger);
        }
        /// <summary>
        /// The threshold voltage is a double forwarded in both directions without scaling.
        /// </summary>
        public void GetCIThreshVoltage(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIThreshVoltage(handle, s0, ref data), logger);
        }
        public void SetCIThreshVoltage(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIThreshVoltage(handle, s0, data), logger);
        }
        public void ResetCIThreshVoltage(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIThreshVoltage(handle, s0), logger);
        }
        /// <summary>
        /// The count is a uint written in place by the native getter. Because data is unsigned, it
        /// cannot hold a negative value on return.
        /// </summary>
        public void GetCICount(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCICount(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The Level1 state is read through ref. default(Level1) is only a placeholder before the
        /// native call.
        /// </summary>
        public void GetCIOutputState(string channel, out Level1 data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(Level1);
            DaqException.ThrowOnError(Native.DAQmxGetCIOutputState(handle, s0, ref data), logger);
        }
        /// <summary>
        /// This flag is read as a raw int, with no bool mapping.
        /// </summary>
        public void GetCITCReached(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCITCReached(handle, s0, ref data), logger);
        }
        /// <summary>
        /// Reads the master timebase divisor as a uint.
        /// </summary>
        public void GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseMasterTimebaseDiv(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The uint divisor is passed by value without checks, so 0 or very large values are
        /// forwarded exactly as given.
        /// </summary>
        public void SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseMasterTimebaseDiv(handle, s0, data), logger);
        }
        public void ResetCICtrTimebaseMasterTimebaseDiv(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseMasterTimebaseDiv(handle, s0), logger);
        }
        /// <summary>
        /// The overrun behavior is an enum passed by ref to the getter and by value to the setter
        /// below.
        /// </summary>
        public void GetCISampClkOverrunBehavior(string channel, out SampClkOverrunBehavior data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(SampClkOverrunBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCISampClkOverrunBehavior(handle, s0, ref data), logger);
        }
        public void SetCISampClkOverrunBehavior(string channel, SampClkOverrunBehavior data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISampClkOverrunBehavior(handle, s0, data), logger);
        }
        public void ResetCISampClkOverrunBehavior(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISampClkOverrunBehavior(handle, s0), logger);
        }
        /// <summary>
        /// The sentinel value is a signed int, so negative values can be read and written, unlike
        /// the uint properties in this file.
        /// </summary>
        public void GetCISampClkOverrunSentinelVal(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCISampClkOverrunSentinelVal(handle, s0, ref data), logger);
        }
        public void SetCISampClkOverrunSentinelVal(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISampClkOverrunSentinelVal(handle, s0, data), logger);
        }
        public void ResetCISampClkOverrunSentinelVal(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISampClkOverrunSentinelVal(handle, s0), logger);
        }
        /// <summary>
        /// Reads the data transfer mechanism as a DataTransferMechanism enum filled in place.
        /// </summary>
        public void GetCIDataXferMech(string channel, out DataTransferMechanism data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetCIDataXferMech(handle, s0, ref data), logger);
        }
        public void SetCIDataXferMech(string channel, DataTransferMechanism data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDataXferMech(handle, s0, data), logger);
        }
        public void ResetCIDataXferMech(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDataXferMech(handle, s0), logger);
        }
        /// <summary>
        /// The request condition has its own enum type, InputDataTransferCondition, distinct from
        /// the mechanism enum above. Neither value can be passed to the other's setter without a
        /// cast.
        /// </summary>
        public void GetCIDataXferReqCond(string channel, out InputDataTransferCondition data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(InputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetCIDataXferReqCond(handle, s0, ref data), logger);
        }
        public void SetCIDataXferReqCond(string channel, InputDataTransferCondition data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDataXferReqCond(handle, s0, data), logger);
        }
        public void ResetCIDataXferReqCond(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDataXferReqCond(handle, s0), logger);
        }
        /// <summary>
        /// The USB request size and request count are both uints read in place.
        /// </summary>
        public void GetCIUsbXferReqSize(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCIUsbXferReqSize(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The value is forwarded unchanged, and the wrapper imposes no minimum or multiple.
        /// </summary>
        public void SetCIUsbXferReqSize(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIUsbXferReqSize(handle, s0, data), logger);
        }
        public void ResetCIUsbXferReqSize(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIUsbXferReqSize(handle, s0), logger);
        }
        public void GetCIUsbXferReqCount(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCIUsbXferReqCount(handle, s0, ref data), logger);
        }
        public void SetCIUsbXferReqCount(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIUsbXferReqCount(handle, s0, data), logger);
        }
        public void ResetCIUsbXferReqCount(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIUsbXferReqCount(handle, s0), logger);
        }
        /// <summary>
        /// The memory-mapping flag is handled as a raw int, like the other enable flags.
        /// </summary>
        public void GetCIMemMapEnable(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCIMemMapEnable(handle, s0, ref data), logger);
        }
        public void SetCIMemMapEnable(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMemMapEnable(handle, s0, data), logger);
        }
        public void ResetCIMemMapEnable(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMemMapEnable(handle, s0), logger);
        }
        /// <summary>
        /// The count of possibly invalid samples is a uint read through ref.
        /// </summary>
        public void GetCINumPossiblyInvalidSamps(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCINumPossiblyInvalidSamps(handle, s0, ref data), logger);
        }
        /// <summary>
        /// Duplicate-count prevention is another raw int flag.
        /// </summary>
        public void GetCIDupCountPrevent(string channel, out int data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCIDupCountPrevent(handle, s0, ref data), logger);
        }
        public void SetCIDupCountPrevent(string channel, int data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIDupCountPrevent(handle, s0, data), logger);
        }
        public void ResetCIDupCountPrevent(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIDupCountPrevent(handle, s0), logger);
        }
        /// <summary>
        /// The prescaler is a uint read in place.
        /// </summary>
        public void GetCIPrescaler(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCIPrescaler(handle, s0, ref data), logger);
        }
        public void SetCIPrescaler(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPrescaler(handle, s0, data), logger);
        }
        public void ResetCIPrescaler(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPrescaler(handle, s0), logger);
        }
        /// <summary>
        /// The maximum measurement period is a double read in place.
        /// </summary>
        public void GetCIMaxMeasPeriod(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIMaxMeasPeriod(handle, s0, ref data), logger);
        }
        public void SetCIMaxMeasPeriod(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMaxMeasPeriod(handle, s0, data), logger);
        }
        public void ResetCIMaxMeasPeriod(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMaxMeasPeriod(handle, s0), logger);
        }
        /// <summary>
        /// Reads the output type as a COOutputType enum. The counter-output properties from here on
        /// follow the same get, set and reset patterns as the counter-input ones above.
        /// </summary>
        public void GetCOOutputType(string channel, out COOutputType data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(COOutputType);
            DaqException.ThrowOnError(Native.DAQmxGetCOOutputType(handle, s0, ref data), logger);
        }
        /// <summary>
        /// The idle state uses Level1, the same enum type that GetCIOutputState returns.
        /// </summary>
        public void GetCOPulseIdleState(string channel, out Level1 data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(Level1);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseIdleState(handle, s0, ref data), logger);
        }
        public void SetCOPulseIdleState(string channel, Level1 data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseIdleState(handle, s0, data), logger);
        }
        public void ResetCOPulseIdleState(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseIdleState(handle, s0), logger);
        }
        /// <summary>
        /// Reads the pulse terminal with the size-query loop used by the other string getters.
        /// </summary>
        public void GetCOPulseTerm(string channel, out string data) {
            var s0 = Utf8.ConvertString(channel);
            var n = 0;
            Utf8.Builder b;
            while (true) {
                b = new Utf8.Builder(n);
                var result = Native.DAQmxGetCOPulseTerm(handle, s0, b.Bytes, (uint)n);
                // Matching either code restarts the size query.
                if (result == -200234 || result == 200026) {
                    n = 0;
                    continue;
                } else if (result > 0 && n == 0) {
                    // Only a positive reply to a zero-size pass sets n.
                    n = result;
                    continue;
                } else {
                    // data is set from the builder before ThrowOnError runs. Out writes go
                    // straight to the caller's variable, so it already holds the builder's text
                    // even if that helper throws.
                    data = b.ToString();
                    DaqException.ThrowOnError(result, logger);
                    break;
                }
            }
        }
        /// <summary>
        /// Sets the terminal by passing both converted strings, channel first and value second.
        /// </summary>
        public void SetCOPulseTerm(string channel, string data) {
            var s0 = Utf8.ConvertString(channel);
            var s1 = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTerm(handle, s0, s1), logger);
        }
        public void ResetCOPulseTerm(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTerm(handle, s0), logger);
        }
        /// <summary>
        /// Time units use the TimeUnits2 enum.
        /// </summary>
        public void GetCOPulseTimeUnits(string channel, out TimeUnits2 data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(TimeUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTimeUnits(handle, s0, ref data), logger);
        }
        public void SetCOPulseTimeUnits(string channel, TimeUnits2 data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTimeUnits(handle, s0, data), logger);
        }
        public void ResetCOPulseTimeUnits(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTimeUnits(handle, s0), logger);
        }
        /// <summary>
        /// High time and low time are separate doubles. Each setter changes only its own property
        /// through its own native call.
        /// </summary>
        public void GetCOPulseHighTime(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseHighTime(handle, s0, ref data), logger);
        }
        public void SetCOPulseHighTime(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseHighTime(handle, s0, data), logger);
        }
        public void ResetCOPulseHighTime(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseHighTime(handle, s0), logger);
        }
        public void GetCOPulseLowTime(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseLowTime(handle, s0, ref data), logger);
        }
        public void SetCOPulseLowTime(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseLowTime(handle, s0, data), logger);
        }
        public void ResetCOPulseLowTime(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseLowTime(handle, s0), logger);
        }
        /// <summary>
        /// The initial delay in time units is a double. The tick-based delay further down is a
        /// separate uint property with its own accessors.
        /// </summary>
        public void GetCOPulseTimeInitialDelay(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTimeInitialDelay(handle, s0, ref data), logger);
        }
        public void SetCOPulseTimeInitialDelay(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTimeInitialDelay(handle, s0, data), logger);
        }
        public void ResetCOPulseTimeInitialDelay(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTimeInitialDelay(handle, s0), logger);
        }
        /// <summary>
        /// The duty cycle is a double forwarded as given. This wrapper does not check it against
        /// any range.
        /// </summary>
        public void GetCOPulseDutyCyc(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseDutyCyc(handle, s0, ref data), logger);
        }
        public void SetCOPulseDutyCyc(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseDutyCyc(handle, s0, data), logger);
        }
        public void ResetCOPulseDutyCyc(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseDutyCyc(handle, s0), logger);
        }
        /// <summary>
        /// Frequency units use the FrequencyUnits2 enum.
        /// </summary>
        public void GetCOPulseFreqUnits(string channel, out FrequencyUnits2 data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(FrequencyUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreqUnits(handle, s0, ref data), logger);
        }
        public void SetCOPulseFreqUnits(string channel, FrequencyUnits2 data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreqUnits(handle, s0, data), logger);
        }
        public void ResetCOPulseFreqUnits(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreqUnits(handle, s0), logger);
        }
        /// <summary>
        /// The frequency is a double read in place.
        /// </summary>
        public void GetCOPulseFreq(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreq(handle, s0, ref data), logger);
        }
        public void SetCOPulseFreq(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreq(handle, s0, data), logger);
        }
        public void ResetCOPulseFreq(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreq(handle, s0), logger);
        }
        public void GetCOPulseFreqInitialDelay(string channel, out double data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreqInitialDelay(handle, s0, ref data), logger);
        }
        public void SetCOPulseFreqInitialDelay(string channel, double data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreqInitialDelay(handle, s0, data), logger);
        }
        public void ResetCOPulseFreqInitialDelay(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreqInitialDelay(handle, s0), logger);
        }
        /// <summary>
        /// High ticks are a uint, so tick counts cannot be negative in either direction.
        /// </summary>
        public void GetCOPulseHighTicks(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseHighTicks(handle, s0, ref data), logger);
        }
        public void SetCOPulseHighTicks(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseHighTicks(handle, s0, data), logger);
        }
        public void ResetCOPulseHighTicks(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseHighTicks(handle, s0), logger);
        }
        /// <summary>
        /// Low ticks mirror high ticks but use their own native functions.
        /// </summary>
        public void GetCOPulseLowTicks(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseLowTicks(handle, s0, ref data), logger);
        }
        public void SetCOPulseLowTicks(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseLowTicks(handle, s0, data), logger);
        }
        public void ResetCOPulseLowTicks(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseLowTicks(handle, s0), logger);
        }
        /// <summary>
        /// The tick-based initial delay is a uint read in place.
        /// </summary>
        public void GetCOPulseTicksInitialDelay(string channel, out uint data) {
            var s0 = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTicksInitialDelay(handle, s0, ref data), logger);
        }
        public void SetCOPulseTicksInitialDelay(string channel, uint data) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTicksInitialDelay(handle, s0, data), logger);
        }
        /// <summary>
        /// Like every reset here, this takes only the channel, and its sole outcome is the status
        /// handed to ThrowOnError.
        /// </summary>
        public void ResetCOPulseTicksInitialDelay(string channel) {
            var s0 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTicksInitialDelay(handle, s0), logger);
        }
    }
}
