/*
 * Forwards counter-output and general channel attribute access for a named channel to
 * Attributes.Channel, one call per method, with no logic of its own. Most attributes come as a
 * Get/Set/Reset group: Get hands the caller's out variable straight to the matching
 * Attributes.Channel getter, Set passes the value through untouched, and Reset passes only the
 * channel name. A few attributes have only a Get, and the physical channel name has Get and Set
 * but no Reset. No method here stores a value, so a later Get returns only what Attributes.Channel
 * reports at that moment. No method catches anything, so any exception from a forwarded call
 * reaches the caller unchanged.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;


namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy 
    : IDaqTask
    {
        /// <summary>
        /// Because data is forwarded as an out argument, C# requires the callee to assign it before
        /// returning normally. The caller therefore always gets the callee's value on success; if
        /// the callee throws, data must not be read.
        /// </summary>
        public void GetCOPulseIdleState(string channel, out Level1 data)
        {
            Attributes.Channel.GetCOPulseIdleState(channel, out data);
        }

        /// <summary>
        /// The Level1 value goes to Attributes.Channel exactly as given. No range or enum check
        /// happens in this method, so an undefined Level1 cast from an int still reaches the
        /// callee.
        /// </summary>
        public void SetCOPulseIdleState(string channel, Level1 data)
        {
            Attributes.Channel.SetCOPulseIdleState(channel, data);
        }

        /// <summary>
        /// Reset takes no value, only the channel name; what value the attribute returns to
        /// afterwards is decided past this call.
        /// </summary>
        public void ResetCOPulseIdleState(string channel)
        {
            Attributes.Channel.ResetCOPulseIdleState(channel);
        }

        /// <summary>
        /// The terminal is a plain string, forwarded as is. A null or empty channel or terminal
        /// name is not checked here and goes to Attributes.Channel unchanged.
        /// </summary>
        public void GetCOPulseTerm(string channel, out string data)
        {
            Attributes.Channel.GetCOPulseTerm(channel, out data);
        }

        public void SetCOPulseTerm(string channel, string data)
        {
            Attributes.Channel.SetCOPulseTerm(channel, data);
        }

        public void ResetCOPulseTerm(string channel)
        {
            Attributes.Channel.ResetCOPulseTerm(channel);
        }

        /// <summary>
        /// Units are a separate attribute from the time values below. Changing units through this
        /// setter does not rescale any value already set with SetCOPulseHighTime or
        /// SetCOPulseLowTime, because each method forwards a single call and shares no state.
        /// </summary>
        public void GetCOPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            Attributes.Channel.GetCOPulseTimeUnits(channel, out data);
        }

        public void SetCOPulseTimeUnits(string channel, TimeUnits2 data)
        {
            Attributes.Channel.SetCOPulseTimeUnits(channel, data);
        }

        public void ResetCOPulseTimeUnits(string channel)
        {
            Attributes.Channel.ResetCOPulseTimeUnits(channel);
        }

        /// <summary>
        /// The double is forwarded with no check, so 0, negative values, NaN and infinity all reach
        /// Attributes.Channel. Any limits are enforced there or not at all.
        /// </summary>
        public void GetCOPulseHighTime(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseHighTime(channel, out data);
        }

        public void SetCOPulseHighTime(string channel, double data)
        {
            Attributes.Channel.SetCOPulseHighTime(channel, data);
        }

        public void ResetCOPulseHighTime(string channel)
        {
            Attributes.Channel.ResetCOPulseHighTime(channel);
        }

        /// <summary>
        /// Mirrors the high-time group. Setting high and low times makes two independent forwarded
        /// calls; nothing here applies them as a pair.
        /// </summary>
        public void GetCOPulseLowTime(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseLowTime(channel, out data);
        }

        public void SetCOPulseLowTime(string channel, double data)
        {
            Attributes.Channel.SetCOPulseLowTime(channel, data);
        }

        public void ResetCOPulseLowTime(string channel)
        {
            Attributes.Channel.ResetCOPulseLowTime(channel);
        }

        /// <summary>
        /// The time-based initial delay has its own Get/Set/Reset group, separate from the
        /// frequency-based and tick-based initial delays further down. Setting one does not touch
        /// the others in this proxy.
        /// </summary>
        public void GetCOPulseTimeInitialDelay(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseTimeInitialDelay(channel, out data);
        }

        public void SetCOPulseTimeInitialDelay(string channel, double data)
        {
            Attributes.Channel.SetCOPulseTimeInitialDelay(channel, data);
        }

        public void ResetCOPulseTimeInitialDelay(string channel)
        {
            Attributes.Channel.ResetCOPulseTimeInitialDelay(channel);
        }

        /// <summary>
        /// The duty cycle is passed as a raw double, for example 0.25 stays 0.25. This method
        /// neither converts it from a percentage nor clamps it to any range.
        /// </summary>
        public void GetCOPulseDutyCyc(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseDutyCyc(channel, out data);
        }

        public void SetCOPulseDutyCyc(string channel, double data)
        {
            Attributes.Channel.SetCOPulseDutyCyc(channel, data);
        }

        public void ResetCOPulseDutyCyc(string channel)
        {
            Attributes.Channel.ResetCOPulseDutyCyc(channel);
        }

        /// <summary>
        /// Frequency units are stored apart from the frequency value itself. For example, switching
        /// units and then calling GetCOPulseFreq returns whatever Attributes.Channel reports, since
        /// this proxy keeps no cached frequency to convert.
        /// </summary>
        public void GetCOPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            Attributes.Channel.GetCOPulseFreqUnits(channel, out data);
        }

        public void SetCOPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            Attributes.Channel.SetCOPulseFreqUnits(channel, data);
        }

        public void ResetCOPulseFreqUnits(string channel)
        {
            Attributes.Channel.ResetCOPulseFreqUnits(channel);
        }

        /// <summary>
        /// Same pass-through as the time setters. The double reaches the callee unchanged,
        /// including 0 or negative values.
        /// </summary>
        public void GetCOPulseFreq(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseFreq(channel, out data);
        }

        public void SetCOPulseFreq(string channel, double data)
        {
            Attributes.Channel.SetCOPulseFreq(channel, data);
        }

        public void ResetCOPulseFreq(string channel)
        {
            Attributes.Channel.ResetCOPulseFreq(channel);
        }

        /// <summary>
        /// This is the frequency-based initial delay, kept separate from the time-based one. Both
        /// forward to distinct Attributes.Channel members.
        /// </summary>
        public void GetCOPulseFreqInitialDelay(string channel, out double data)
        {
            Attributes.Channel.GetCOPulseFreqInitialDelay(channel, out data);
        }

        public void SetCOPulseFreqInitialDelay(string channel, double data)
        {
            Attributes.Channel.SetCOPulseFreqInitialDelay(channel, data);
        }

        public void ResetCOPulseFreqInitialDelay(string channel)
        {
            Attributes.Channel.ResetCOPulseFreqInitialDelay(channel);
        }

        /// <summary>
        /// Tick counts are uint, so a caller cannot pass a negative count; the accepted range at
        /// this layer is 0 to 4294967295. Whether 0 is allowed is left to Attributes.Channel.
        /// </summary>
        public void GetCOPulseHighTicks(string channel, out uint data)
        {
            Attributes.Channel.GetCOPulseHighTicks(channel, out data);
        }

        public void SetCOPulseHighTicks(string channel, uint data)
        {
            Attributes.Channel.SetCOPulseHighTicks(channel, data);
        }

        public void ResetCOPulseHighTicks(string channel)
        {
            Attributes.Channel.ResetCOPulseHighTicks(channel);
        }

        /// <summary>
        /// Uses the same uint range as the high-tick group. High and low ticks are set by separate
        /// calls with no combined check here.
        /// </summary>
        public void GetCOPulseLowTicks(string channel, out uint data)
        {
            Attributes.Channel.GetCOPulseLowTicks(channel, out data);
        }

        public void SetCOPulseLowTicks(string channel, uint data)
        {
            Attributes.Channel.SetCOPulseLowTicks(channel, data);
        }

        public void ResetCOPulseLowTicks(string channel)
        {
            Attributes.Channel.ResetCOPulseLowTicks(channel);
        }

        /// <summary>
        /// This is the tick-based initial delay, a third variant alongside the time-based and
        /// frequency-based ones. It too is uint, so it cannot be negative.
        /// </summary>
        public void GetCOPulseTicksInitialDelay(string channel, out uint data)
        {
            Attributes.Channel.GetCOPulseTicksInitialDelay(channel, out data);
        }

        public void SetCOPulseTicksInitialDelay(string channel, uint data)
        {
            Attributes.Channel.SetCOPulseTicksInitialDelay(channel, data);
        }

        public void ResetCOPulseTicksInitialDelay(string channel)
        {
            Attributes.Channel.ResetCOPulseTicksInitialDelay(channel);
        }

        /// <summary>
        /// The timebase source is a string forwarded as is. This group and the rate group below are
        /// independent calls, so setting a source does not update the rate this proxy returns.
        /// </summary>
        public void GetCOCtrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCOCtrTimebaseSrc(channel, out data);
        }

        public void SetCOCtrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCOCtrTimebaseSrc(channel, data);
        }

        public void ResetCOCtrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseSrc(channel);
        }

        /// <summary>
        /// The rate is a double with no check here. A rate of 0 is forwarded unchanged.
        /// </summary>
        public void GetCOCtrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCOCtrTimebaseRate(channel, out data);
        }

        public void SetCOCtrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCOCtrTimebaseRate(channel, data);
        }

        public void ResetCOCtrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseRate(channel);
        }

        /// <summary>
        /// The Edge1 value is forwarded without validation, like the other enum-typed setters in
        /// this file.
        /// </summary>
        public void GetCOCtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            Attributes.Channel.GetCOCtrTimebaseActiveEdge(channel, out data);
        }

        public void SetCOCtrTimebaseActiveEdge(string channel, Edge1 data)
        {
            Attributes.Channel.SetCOCtrTimebaseActiveEdge(channel, data);
        }

        public void ResetCOCtrTimebaseActiveEdge(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseActiveEdge(channel);
        }

        /// <summary>
        /// The enable flag is an int, not a bool, and is not normalized. For example, passing 2
        /// sends 2 to the callee rather than 1, so callers should pass only values
        /// Attributes.Channel accepts.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCOCtrTimebaseDigFltrEnable(channel, out data);
        }

        public void SetCOCtrTimebaseDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCOCtrTimebaseDigFltrEnable(channel, data);
        }

        public void ResetCOCtrTimebaseDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseDigFltrEnable(channel);
        }

        /// <summary>
        /// The filter's minimum pulse width is a double forwarded untouched. It has no link in this
        /// proxy to the filter enable flag above, so it can be set while the filter is disabled.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCOCtrTimebaseDigFltrMinPulseWidth(channel, out data);
        }

        public void SetCOCtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCOCtrTimebaseDigFltrMinPulseWidth(channel, data);
        }

        public void ResetCOCtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseDigFltrMinPulseWidth(channel);
        }

        /// <summary>
        /// The digital filter has its own timebase source string, separate from the counter
        /// timebase source earlier; each forwards to its own member.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCOCtrTimebaseDigFltrTimebaseSrc(channel, out data);
        }

        public void SetCOCtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCOCtrTimebaseDigFltrTimebaseSrc(channel, data);
        }

        public void ResetCOCtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseDigFltrTimebaseSrc(channel);
        }

        /// <summary>
        /// This filter timebase rate is distinct from the counter timebase rate and is also
        /// forwarded without checks.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCOCtrTimebaseDigFltrTimebaseRate(channel, out data);
        }

        public void SetCOCtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCOCtrTimebaseDigFltrTimebaseRate(channel, data);
        }

        public void ResetCOCtrTimebaseDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseDigFltrTimebaseRate(channel);
        }

        /// <summary>
        /// This is an int flag like the filter enable and is passed through as any int value.
        /// </summary>
        public void GetCOCtrTimebaseDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCOCtrTimebaseDigSyncEnable(channel, out data);
        }

        public void SetCOCtrTimebaseDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCOCtrTimebaseDigSyncEnable(channel, data);
        }

        public void ResetCOCtrTimebaseDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseDigSyncEnable(channel);
        }

        /// <summary>
        /// The count has only a getter in this file, with no Set or Reset, so it can be read but
        /// not written through this proxy.
        /// </summary>
        public void GetCOCount(string channel, out uint data)
        {
            Attributes.Channel.GetCOCount(channel, out data);
        }

        /// <summary>
        /// This is read-only and uses the same Level1 type as the pulse idle state. The idle state
        /// can be set, but the output state can only be read.
        /// </summary>
        public void GetCOOutputState(string channel, out Level1 data)
        {
            Attributes.Channel.GetCOOutputState(channel, out data);
        }

        /// <summary>
        /// The auto-increment count is a uint, so it is non-negative. Reset restores whatever
        /// default Attributes.Channel applies.
        /// </summary>
        public void GetCOAutoIncrCnt(string channel, out uint data)
        {
            Attributes.Channel.GetCOAutoIncrCnt(channel, out data);
        }

        public void SetCOAutoIncrCnt(string channel, uint data)
        {
            Attributes.Channel.SetCOAutoIncrCnt(channel, data);
        }

        public void ResetCOAutoIncrCnt(string channel)
        {
            Attributes.Channel.ResetCOAutoIncrCnt(channel);
        }

        /// <summary>
        /// The divisor is a uint, so negative divisors are impossible at this layer. A 0 divisor is
        /// not rejected here and reaches the callee.
        /// </summary>
        public void GetCOCtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            Attributes.Channel.GetCOCtrTimebaseMasterTimebaseDiv(channel, out data);
        }

        public void SetCOCtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            Attributes.Channel.SetCOCtrTimebaseMasterTimebaseDiv(channel, data);
        }

        public void ResetCOCtrTimebaseMasterTimebaseDiv(string channel)
        {
            Attributes.Channel.ResetCOCtrTimebaseMasterTimebaseDiv(channel);
        }

        /// <summary>
        /// This is a read-only int status with no setter or reset in this file.
        /// </summary>
        public void GetCOPulseDone(string channel, out int data)
        {
            Attributes.Channel.GetCOPulseDone(channel, out data);
        }

        /// <summary>
        /// This is an int flag, forwarded without conversion to bool.
        /// </summary>
        public void GetCOEnableInitialDelayOnRetrigger(string channel, out int data)
        {
            Attributes.Channel.GetCOEnableInitialDelayOnRetrigger(channel, out data);
        }

        public void SetCOEnableInitialDelayOnRetrigger(string channel, int data)
        {
            Attributes.Channel.SetCOEnableInitialDelayOnRetrigger(channel, data);
        }

        public void ResetCOEnableInitialDelayOnRetrigger(string channel)
        {
            Attributes.Channel.ResetCOEnableInitialDelayOnRetrigger(channel);
        }

        /// <summary>
        /// The ConstrainedGenMode value is forwarded unchecked, like the other enum setters.
        /// </summary>
        public void GetCOConstrainedGenMode(string channel, out ConstrainedGenMode data)
        {
            Attributes.Channel.GetCOConstrainedGenMode(channel, out data);
        }

        public void SetCOConstrainedGenMode(string channel, ConstrainedGenMode data)
        {
            Attributes.Channel.SetCOConstrainedGenMode(channel, data);
        }

        public void ResetCOConstrainedGenMode(string channel)
        {
            Attributes.Channel.ResetCOConstrainedGenMode(channel);
        }

        /// <summary>
        /// This is an int flag passed through as given, with no normalization to 0 or 1.
        /// </summary>
        public void GetCOUseOnlyOnBrdMem(string channel, out int data)
        {
            Attributes.Channel.GetCOUseOnlyOnBrdMem(channel, out data);
        }

        public void SetCOUseOnlyOnBrdMem(string channel, int data)
        {
            Attributes.Channel.SetCOUseOnlyOnBrdMem(channel, data);
        }

        public void ResetCOUseOnlyOnBrdMem(string channel)
        {
            Attributes.Channel.ResetCOUseOnlyOnBrdMem(channel);
        }

        /// <summary>
        /// The DataTransferMechanism enum is forwarded unchanged. The request-condition and USB
        /// transfer settings below are separate calls with no combined check here.
        /// </summary>
        public void GetCODataXferMech(string channel, out DataTransferMechanism data)
        {
            Attributes.Channel.GetCODataXferMech(channel, out data);
        }

        public void SetCODataXferMech(string channel, DataTransferMechanism data)
        {
            Attributes.Channel.SetCODataXferMech(channel, data);
        }

        public void ResetCODataXferMech(string channel)
        {
            Attributes.Channel.ResetCODataXferMech(channel);
        }

        /// <summary>
        /// The OutputDataTransferCondition value passes straight through to Attributes.Channel.
        /// </summary>
        public void GetCODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            Attributes.Channel.GetCODataXferReqCond(channel, out data);
        }

        public void SetCODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            Attributes.Channel.SetCODataXferReqCond(channel, data);
        }

        public void ResetCODataXferReqCond(string channel)
        {
            Attributes.Channel.ResetCODataXferReqCond(channel);
        }

        /// <summary>
        /// The request size is a uint, so 0 is the smallest value this signature allows; any lower
        /// bound is enforced past this call.
        /// </summary>
        public void GetCOUsbXferReqSize(string channel, out uint data)
        {
            Attributes.Channel.GetCOUsbXferReqSize(channel, out data);
        }

        public void SetCOUsbXferReqSize(string channel, uint data)
        {
            Attributes.Channel.SetCOUsbXferReqSize(channel, data);
        }

        public void ResetCOUsbXferReqSize(string channel)
        {
            Attributes.Channel.ResetCOUsbXferReqSize(channel);
        }

        /// <summary>
        /// The request count is also a uint and is independent of the request size; each is set by
        /// its own forwarded call.
        /// </summary>
        public void GetCOUsbXferReqCount(string channel, out uint data)
        {
            Attributes.Channel.GetCOUsbXferReqCount(channel, out data);
        }

        public void SetCOUsbXferReqCount(string channel, uint data)
        {
            Attributes.Channel.SetCOUsbXferReqCount(channel, data);
        }

        public void ResetCOUsbXferReqCount(string channel)
        {
            Attributes.Channel.ResetCOUsbXferReqCount(channel);
        }

        /// <summary>
        /// This is an int flag, passed through as any int value.
        /// </summary>
        public void GetCOMemMapEnable(string channel, out int data)
        {
            Attributes.Channel.GetCOMemMapEnable(channel, out data);
        }

        public void SetCOMemMapEnable(string channel, int data)
        {
            Attributes.Channel.SetCOMemMapEnable(channel, data);
        }

        public void ResetCOMemMapEnable(string channel)
        {
            Attributes.Channel.ResetCOMemMapEnable(channel);
        }

        /// <summary>
        /// The prescaler is a uint forwarded without checks, so a value of 0 reaches the callee
        /// unchanged.
        /// </summary>
        public void GetCOPrescaler(string channel, out uint data)
        {
            Attributes.Channel.GetCOPrescaler(channel, out data);
        }

        public void SetCOPrescaler(string channel, uint data)
        {
            Attributes.Channel.SetCOPrescaler(channel, data);
        }

        public void ResetCOPrescaler(string channel)
        {
            Attributes.Channel.ResetCOPrescaler(channel);
        }

        /// <summary>
        /// This is a read-only int status. Like the pulse-done flag, it has no setter in this file.
        /// </summary>
        public void GetCORdyForNewVal(string channel, out int data)
        {
            Attributes.Channel.GetCORdyForNewVal(channel, out data);
        }

        /// <summary>
        /// This is a general channel attribute rather than a counter-output one. It is read-only,
        /// and the ChannelType value comes straight from Attributes.Channel.
        /// </summary>
        public void GetChanType(string channel, out ChannelType data)
        {
            Attributes.Channel.GetChanType(channel, out data);
        }

        /// <summary>
        /// The physical channel name is readable and writable through this proxy.
        /// </summary>
        public void GetPhysicalChanName(string channel, out string data)
        {
            Attributes.Channel.GetPhysicalChanName(channel, out data);
        }

        /// <summary>
        /// Unlike most groups here, there is no matching Reset for the physical channel name, so a
        /// changed name can only be replaced with another Set.
        /// </summary>
        public void SetPhysicalChanName(string channel, string data)
        {
            Attributes.Channel.SetPhysicalChanName(channel, data);
        }

        /// <summary>
        /// The description is a free string. Null and empty strings are forwarded to the callee
        /// without checks.
        /// </summary>
        public void GetChanDescr(string channel, out string data)
        {
            Attributes.Channel.GetChanDescr(channel, out data);
        }

        public void SetChanDescr(string channel, string data)
        {
            Attributes.Channel.SetChanDescr(channel, data);
        }

        public void ResetChanDescr(string channel)
        {
            Attributes.Channel.ResetChanDescr(channel);
        }

        /// <summary>
        /// This is a read-only int flag. There is no setter, since only a Get is forwarded.
        /// </summary>
        public void GetChanIsGlobal(string channel, out int data)
        {
            Attributes.Channel.GetChanIsGlobal(channel, out data);
        }

        /// <summary>
        /// This is the last Get/Set/Reset group. The SyncUnlockBehavior value is forwarded
        /// unchecked, as with every other enum setter in this file.
        /// </summary>
        public void GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data)
        {
            Attributes.Channel.GetChanSyncUnlockBehavior(channel, out data);
        }

        public void SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data)
        {
            Attributes.Channel.SetChanSyncUnlockBehavior(channel, data);
        }

        public void ResetChanSyncUnlockBehavior(string channel)
        {
            Attributes.Channel.ResetChanSyncUnlockBehavior(channel);
        }
    }
}
