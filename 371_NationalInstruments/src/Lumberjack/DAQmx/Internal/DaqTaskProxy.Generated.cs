/*
 * Exposes per-channel attribute accessors for analog output, digital input, digital output and
 * counter input channels on the task proxy, and each one hands its channel string and value
 * straight to the matching method on Attributes.Channel. Most attributes come as three methods: a
 * Get that fills an out parameter, a Set that passes a value in, and a Reset that passes only the
 * channel; a few have a Get alone. Nothing here holds state, checks an argument or catches an
 * exception, so results, failures and any required call order come entirely from the object that
 * Attributes.Channel returns at the moment of each call.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// Reset passes only the channel name, so the value the attribute returns to is chosen by
        /// Attributes.Channel, not by this proxy; calling it twice simply forwards two identical
        /// requests.
        /// </summary>
        public void ResetAOOutputImpedance(String channel) {
            
            
            Attributes.Channel.ResetAOOutputImpedance(channel);
        }
        
        /// <summary>
        /// The out parameter is assigned by the callee, so data holds exactly what
        /// Attributes.Channel writes; if that call throws, the exception reaches the caller
        /// unchanged and data is never read back here.
        /// </summary>
        public void GetAOLoadImpedance(String channel, out Double data) {
            
            
            Attributes.Channel.GetAOLoadImpedance(channel, out data);
        }
        
        /// <summary>
        /// The Double is forwarded as given, with no range or NaN check in this method, so a value
        /// such as 50.0 or -1.0 reaches Attributes.Channel untouched and any rejection happens
        /// there.
        /// </summary>
        public void SetAOLoadImpedance(String channel, Double data) {
            
            
            Attributes.Channel.SetAOLoadImpedance(channel, data);
        }
        
        /// <summary>
        /// Resetting the load impedance is independent of the output impedance reset above; each
        /// forwards only its own attribute for the named channel.
        /// </summary>
        public void ResetAOLoadImpedance(String channel) {
            
            
            Attributes.Channel.ResetAOLoadImpedance(channel);
        }
        
        /// <summary>
        /// The enum value comes back through the out parameter exactly as the callee assigns it;
        /// this proxy does not map or translate between enum members.
        /// </summary>
        public void GetAOIdleOutputBehavior(String channel, out AOIdleOutputBehavior data) {
            
            
            Attributes.Channel.GetAOIdleOutputBehavior(channel, out data);
        }
        
        /// <summary>
        /// C# enums can hold values outside their named members, so a cast integer passed here
        /// reaches Attributes.Channel without being checked against AOIdleOutputBehavior.
        /// </summary>
        public void SetAOIdleOutputBehavior(String channel, AOIdleOutputBehavior data) {
            
            
            Attributes.Channel.SetAOIdleOutputBehavior(channel, data);
        }
        
        public void ResetAOIdleOutputBehavior(String channel) {
            
            
            Attributes.Channel.ResetAOIdleOutputBehavior(channel);
        }
        
        /// <summary>
        /// Terminal configuration for analog output uses OutputTermCfg, a different type from the
        /// InputTermCfg2 used by the counter frequency terminal later in this class.
        /// </summary>
        public void GetAOTermCfg(String channel, out OutputTermCfg data) {
            
            
            Attributes.Channel.GetAOTermCfg(channel, out data);
        }
        
        /// <summary>
        /// The OutputTermCfg value is forwarded without validation, so whether a given
        /// configuration fits the channel is decided by Attributes.Channel.
        /// </summary>
        public void SetAOTermCfg(String channel, OutputTermCfg data) {
            
            
            Attributes.Channel.SetAOTermCfg(channel, data);
        }
        
        public void ResetAOTermCfg(String channel) {
            
            
            Attributes.Channel.ResetAOTermCfg(channel);
        }
        
        /// <summary>
        /// Resolution units travel as ResolutionType1 and can be read, set and reset, unlike the
        /// resolution value below, which this proxy can only read.
        /// </summary>
        public void GetAOResolutionUnits(String channel, out ResolutionType1 data) {
            
            
            Attributes.Channel.GetAOResolutionUnits(channel, out data);
        }
        
        public void SetAOResolutionUnits(String channel, ResolutionType1 data) {
            
            
            Attributes.Channel.SetAOResolutionUnits(channel, data);
        }
        
        public void ResetAOResolutionUnits(String channel) {
            
            
            Attributes.Channel.ResetAOResolutionUnits(channel);
        }
        
        /// <summary>
        /// Only a getter exists here for the resolution itself; there is no Set or Reset for it in
        /// this class, so changing units above is the only writable part of this pair.
        /// </summary>
        public void GetAOResolution(String channel, out Double data) {
            
            
            Attributes.Channel.GetAOResolution(channel, out data);
        }
        /// <summary>
        /// The high and low ends of the DAC range are separate attributes, each read, written and
        /// reset through its own call.
        /// </summary>
        public void GetAODACRngHigh(String channel, out Double data) {
            
            
            Attributes.Channel.GetAODACRngHigh(channel, out data);
        }
        /// <summary>
        /// Setting both ends of the range takes two independent calls, for example 10.0 here and
        /// then -10.0 through SetAODACRngLow; this proxy does not combine them, so any check of low
        /// against high is done by the callee on each call in the order the caller makes them.
        /// </summary>
        public void SetAODACRngHigh(String channel, Double data) {
            
            
            Attributes.Channel.SetAODACRngHigh(channel, data);
        }
        /// <summary>
        /// Resetting the high end does not touch the low end; a caller wanting both defaults must
        /// call both reset methods.
        /// </summary>
        public void ResetAODACRngHigh(String channel) {
            
            
            Attributes.Channel.ResetAODACRngHigh(channel);
        }
        public void GetAODACRngLow(String channel, out Double data) {
            
            
            Attributes.Channel.GetAODACRngLow(channel, out data);
        }
        /// <summary>
        /// The low end is forwarded unchanged, so passing a value above the current high end, such
        /// as 5.0 when high is 1.0, is neither caught nor reordered here.
        /// </summary>
        public void SetAODACRngLow(String channel, Double data) {
            
            
            Attributes.Channel.SetAODACRngLow(channel, data);
        }
        public void ResetAODACRngLow(String channel) {
            
            
            Attributes.Channel.ResetAODACRngLow(channel);
        }
        /// <summary>
        /// This flag travels as an Int32 rather than a bool, so the caller's integer, such as 1 or
        /// 0, is forwarded untouched and how any other value is read is left to Attributes.Channel.
        /// </summary>
        public void GetAODACRefConnToGnd(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAODACRefConnToGnd(channel, out data);
        }
        
        /// <summary>
        /// The Int32 passed in is not normalised, so 2 and 1 both arrive at the callee as given.
        /// </summary>
        public void SetAODACRefConnToGnd(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAODACRefConnToGnd(channel, data);
        }
        
        public void ResetAODACRefConnToGnd(String channel) {
            
            
            Attributes.Channel.ResetAODACRefConnToGnd(channel);
        }
        /// <summary>
        /// This flag is a separate attribute from the one above, with its own get, set and reset
        /// methods; reading one says nothing about the other at this layer.
        /// </summary>
        public void GetAODACRefAllowConnToGnd(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAODACRefAllowConnToGnd(channel, out data);
        }
        
        public void SetAODACRefAllowConnToGnd(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAODACRefAllowConnToGnd(channel, data);
        }
        
        public void ResetAODACRefAllowConnToGnd(String channel) {
            
            
            Attributes.Channel.ResetAODACRefAllowConnToGnd(channel);
        }
        
        /// <summary>
        /// The reference source is a SourceSelection enum; when it selects an external source, the
        /// string and value attributes that follow are separate calls the caller must make on its
        /// own.
        /// </summary>
        public void GetAODACRefSrc(String channel, out SourceSelection data) {
            
            
            Attributes.Channel.GetAODACRefSrc(channel, out data);
        }
        
        public void SetAODACRefSrc(String channel, SourceSelection data) {
            
            
            Attributes.Channel.SetAODACRefSrc(channel, data);
        }
        
        public void ResetAODACRefSrc(String channel) {
            
            
            Attributes.Channel.ResetAODACRefSrc(channel);
        }
        
        /// <summary>
        /// The string is whatever the callee assigns to the out parameter; this proxy does not
        /// trim, copy or check it for null or empty.
        /// </summary>
        public void GetAODACRefExtSrc(String channel, out String data) {
            
            
            Attributes.Channel.GetAODACRefExtSrc(channel, out data);
        }
        
        /// <summary>
        /// A null or empty string passes straight through to Attributes.Channel, which decides
        /// whether it is accepted.
        /// </summary>
        public void SetAODACRefExtSrc(String channel, String data) {
            
            
            Attributes.Channel.SetAODACRefExtSrc(channel, data);
        }
        
        public void ResetAODACRefExtSrc(String channel) {
            
            
            Attributes.Channel.ResetAODACRefExtSrc(channel);
        }
        
        /// <summary>
        /// The reference value is a plain Double read back exactly as the callee supplies it.
        /// </summary>
        public void GetAODACRefVal(String channel, out Double data) {
            
            
            Attributes.Channel.GetAODACRefVal(channel, out data);
        }
        
        /// <summary>
        /// No unit conversion or range check happens here; 5.0 arrives at Attributes.Channel as
        /// 5.0.
        /// </summary>
        public void SetAODACRefVal(String channel, Double data) {
            
            
            Attributes.Channel.SetAODACRefVal(channel, data);
        }
        
        public void ResetAODACRefVal(String channel) {
            
            
            Attributes.Channel.ResetAODACRefVal(channel);
        }
        
        /// <summary>
        /// The offset group mirrors the reference group above: a SourceSelection source, an
        /// external source string and a Double value, each with its own get, set and reset.
        /// </summary>
        public void GetAODACOffsetSrc(String channel, out SourceSelection data) {
            
            
            Attributes.Channel.GetAODACOffsetSrc(channel, out data);
        }
        
        /// <summary>
        /// Setting the offset source does not set the external source string or the offset value;
        /// each of those needs its own call.
        /// </summary>
        public void SetAODACOffsetSrc(String channel, SourceSelection data) {
            
            
            Attributes.Channel.SetAODACOffsetSrc(channel, data);
        }
        
        public void ResetAODACOffsetSrc(String channel) {
            
            
            Attributes.Channel.ResetAODACOffsetSrc(channel);
        }
        
        /// <summary>
        /// The string comes back unaltered from Attributes.Channel, including a null if that is
        /// what the callee assigns.
        /// </summary>
        public void GetAODACOffsetExtSrc(String channel, out String data) {
            
            
            Attributes.Channel.GetAODACOffsetExtSrc(channel, out data);
        }
        
        /// <summary>
        /// The external source name is forwarded without parsing, so any name format rules live in
        /// the callee.
        /// </summary>
        public void SetAODACOffsetExtSrc(String channel, String data) {
            
            
            Attributes.Channel.SetAODACOffsetExtSrc(channel, data);
        }
        
        public void ResetAODACOffsetExtSrc(String channel) {
            
            
            Attributes.Channel.ResetAODACOffsetExtSrc(channel);
        }
        
        /// <summary>
        /// The offset value is read straight back from the callee with no scaling applied in this
        /// layer.
        /// </summary>
        public void GetAODACOffsetVal(String channel, out Double data) {
            
            
            Attributes.Channel.GetAODACOffsetVal(channel, out data);
        }
        
        /// <summary>
        /// The Double is forwarded unchanged, so 0.0 and negative values reach Attributes.Channel
        /// as given.
        /// </summary>
        public void SetAODACOffsetVal(String channel, Double data) {
            
            
            Attributes.Channel.SetAODACOffsetVal(channel, data);
        }
        
        public void ResetAODACOffsetVal(String channel) {
            
            
            Attributes.Channel.ResetAODACOffsetVal(channel);
        }
        
        /// <summary>
        /// Another Int32 flag; the integer the callee writes to data is returned untouched, without
        /// conversion to bool.
        /// </summary>
        public void GetAOReglitchEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAOReglitchEnable(channel, out data);
        }
        
        public void SetAOReglitchEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAOReglitchEnable(channel, data);
        }
        
        public void ResetAOReglitchEnable(String channel) {
            
            
            Attributes.Channel.ResetAOReglitchEnable(channel);
        }
        
        /// <summary>
        /// The filter delay is one of three related attributes, with its units and an adjustment
        /// value in the methods that follow; each is read and written through its own call.
        /// </summary>
        public void GetAOFilterDelay(String channel, out Double data) {
            
            
            Attributes.Channel.GetAOFilterDelay(channel, out data);
        }
        
        /// <summary>
        /// The Double is passed without reference to the units attribute, so a value of 0.5 means
        /// whatever unit Attributes.Channel currently holds for this channel; setting units and
        /// delay is two separate calls in whatever order the caller chooses.
        /// </summary>
        public void SetAOFilterDelay(String channel, Double data) {
            
            
            Attributes.Channel.SetAOFilterDelay(channel, data);
        }
        
        public void ResetAOFilterDelay(String channel) {
            
            
            Attributes.Channel.ResetAOFilterDelay(channel);
        }
        
        /// <summary>
        /// Units travel as DigitalWidthUnits4, returned exactly as the callee assigns them.
        /// </summary>
        public void GetAOFilterDelayUnits(String channel, out DigitalWidthUnits4 data) {
            
            
            Attributes.Channel.GetAOFilterDelayUnits(channel, out data);
        }
        
        /// <summary>
        /// Changing units here does not rescale the delay value held elsewhere; any such effect
        /// would come from Attributes.Channel, not this proxy.
        /// </summary>
        public void SetAOFilterDelayUnits(String channel, DigitalWidthUnits4 data) {
            
            
            Attributes.Channel.SetAOFilterDelayUnits(channel, data);
        }
        
        public void ResetAOFilterDelayUnits(String channel) {
            
            
            Attributes.Channel.ResetAOFilterDelayUnits(channel);
        }
        
        /// <summary>
        /// The adjustment is a separate Double attribute from the delay itself and is read back
        /// without combining the two.
        /// </summary>
        public void GetAOFilterDelayAdjustment(String channel, out Double data) {
            
            
            Attributes.Channel.GetAOFilterDelayAdjustment(channel, out data);
        }
        
        public void SetAOFilterDelayAdjustment(String channel, Double data) {
            
            
            Attributes.Channel.SetAOFilterDelayAdjustment(channel, data);
        }
        
        public void ResetAOFilterDelayAdjustment(String channel) {
            
            
            Attributes.Channel.ResetAOFilterDelayAdjustment(channel);
        }
        
        /// <summary>
        /// The gain is a plain Double returned as the callee writes it into data.
        /// </summary>
        public void GetAOGain(String channel, out Double data) {
            
            
            Attributes.Channel.GetAOGain(channel, out data);
        }
        
        /// <summary>
        /// No sign or range check happens in this method, so 0.0 or a negative gain reaches
        /// Attributes.Channel as given.
        /// </summary>
        public void SetAOGain(String channel, Double data) {
            
            
            Attributes.Channel.SetAOGain(channel, data);
        }
        
        public void ResetAOGain(String channel) {
            
            
            Attributes.Channel.ResetAOGain(channel);
        }
        /// <summary>
        /// The same attribute exists for digital output channels further down; each forwards to its
        /// own method on Attributes.Channel.
        /// </summary>
        public void GetAOUseOnlyOnBrdMem(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAOUseOnlyOnBrdMem(channel, out data);
        }
        public void SetAOUseOnlyOnBrdMem(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAOUseOnlyOnBrdMem(channel, data);
        }
        public void ResetAOUseOnlyOnBrdMem(String channel) {
            
            
            Attributes.Channel.ResetAOUseOnlyOnBrdMem(channel);
        }
        /// <summary>
        /// The transfer mechanism uses DataTransferMechanism, the same type the digital input and
        /// output channels use later for their own attributes.
        /// </summary>
        public void GetAODataXferMech(String channel, out DataTransferMechanism data) {
            
            
            Attributes.Channel.GetAODataXferMech(channel, out data);
        }
        
        public void SetAODataXferMech(String channel, DataTransferMechanism data) {
            
            
            Attributes.Channel.SetAODataXferMech(channel, data);
        }
        
        public void ResetAODataXferMech(String channel) {
            
            
            Attributes.Channel.ResetAODataXferMech(channel);
        }
        
        /// <summary>
        /// Analog and digital output request conditions use OutputDataTransferCondition, whereas
        /// digital input uses InputDataTransferCondition; the types are not interchangeable at
        /// compile time.
        /// </summary>
        public void GetAODataXferReqCond(String channel, out OutputDataTransferCondition data) {
            
            
            Attributes.Channel.GetAODataXferReqCond(channel, out data);
        }
        
        public void SetAODataXferReqCond(String channel, OutputDataTransferCondition data) {
            
            
            Attributes.Channel.SetAODataXferReqCond(channel, data);
        }
        
        public void ResetAODataXferReqCond(String channel) {
            
            
            Attributes.Channel.ResetAODataXferReqCond(channel);
        }
        
        /// <summary>
        /// UInt32 rules out negative sizes at compile time, but 0 is still forwarded and any lower
        /// or upper bound is enforced by the callee.
        /// </summary>
        public void GetAOUsbXferReqSize(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetAOUsbXferReqSize(channel, out data);
        }
        
        /// <summary>
        /// The size and the count below are independent attributes; setting one does not change the
        /// other in this proxy.
        /// </summary>
        public void SetAOUsbXferReqSize(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetAOUsbXferReqSize(channel, data);
        }
        
        public void ResetAOUsbXferReqSize(String channel) {
            
            
            Attributes.Channel.ResetAOUsbXferReqSize(channel);
        }
        
        /// <summary>
        /// The count comes back as a UInt32 exactly as the callee assigns it.
        /// </summary>
        public void GetAOUsbXferReqCount(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetAOUsbXferReqCount(channel, out data);
        }
        
        public void SetAOUsbXferReqCount(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetAOUsbXferReqCount(channel, data);
        }
        
        public void ResetAOUsbXferReqCount(String channel) {
            
            
            Attributes.Channel.ResetAOUsbXferReqCount(channel);
        }
        
        /// <summary>
        /// This Int32 flag is forwarded as is, with no mapping to bool in either direction.
        /// </summary>
        public void GetAOMemMapEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAOMemMapEnable(channel, out data);
        }
        
        public void SetAOMemMapEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAOMemMapEnable(channel, data);
        }
        
        public void ResetAOMemMapEnable(String channel) {
            
            
            Attributes.Channel.ResetAOMemMapEnable(channel);
        }
        
        /// <summary>
        /// The array reference is whatever Attributes.Channel assigns; this method neither
        /// allocates nor inspects it, so its length and whether it can be null are set by the
        /// callee, and there is no Set or Reset for it here.
        /// </summary>
        public void GetAODevScalingCoeff(String channel, out Double[] data) {
            
            
            Attributes.Channel.GetAODevScalingCoeff(channel, out data);
        }
        
        /// <summary>
        /// Another Int32 flag, read back untouched from the callee.
        /// </summary>
        public void GetAOEnhancedImageRejectionEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetAOEnhancedImageRejectionEnable(channel, out data);
        }
        
        public void SetAOEnhancedImageRejectionEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetAOEnhancedImageRejectionEnable(channel, data);
        }
        
        public void ResetAOEnhancedImageRejectionEnable(String channel) {
            
            
            Attributes.Channel.ResetAOEnhancedImageRejectionEnable(channel);
        }
        
        /// <summary>
        /// Digital input attributes start here; they use the same channel string convention as the
        /// analog output methods above, forwarded unchanged.
        /// </summary>
        public void GetDIInvertLines(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDIInvertLines(channel, out data);
        }
        
        /// <summary>
        /// The integer is forwarded as given; this method does not treat it as a bit mask or a
        /// bool.
        /// </summary>
        public void SetDIInvertLines(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDIInvertLines(channel, data);
        }
        
        public void ResetDIInvertLines(String channel) {
            
            
            Attributes.Channel.ResetDIInvertLines(channel);
        }
        
        /// <summary>
        /// The number of lines can only be read through this proxy; there is no Set or Reset for
        /// it, and the UInt32 is returned as the callee writes it.
        /// </summary>
        public void GetDINumLines(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDINumLines(channel, out data);
        }
        
        /// <summary>
        /// The digital filter enable flag is one of a group with minimum pulse width, bus mode,
        /// timebase source and timebase rate, each handled by its own call.
        /// </summary>
        public void GetDIDigFltrEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDIDigFltrEnable(channel, out data);
        }
        
        public void SetDIDigFltrEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDIDigFltrEnable(channel, data);
        }
        
        public void ResetDIDigFltrEnable(String channel) {
            
            
            Attributes.Channel.ResetDIDigFltrEnable(channel);
        }
        
        /// <summary>
        /// The minimum pulse width is a Double read back without unit conversion.
        /// </summary>
        public void GetDIDigFltrMinPulseWidth(String channel, out Double data) {
            
            
            Attributes.Channel.GetDIDigFltrMinPulseWidth(channel, out data);
        }
        
        /// <summary>
        /// A value such as 0.0 or a negative width is forwarded unchecked, so only
        /// Attributes.Channel can reject it.
        /// </summary>
        public void SetDIDigFltrMinPulseWidth(String channel, Double data) {
            
            
            Attributes.Channel.SetDIDigFltrMinPulseWidth(channel, data);
        }
        
        public void ResetDIDigFltrMinPulseWidth(String channel) {
            
            
            Attributes.Channel.ResetDIDigFltrMinPulseWidth(channel);
        }
        
        /// <summary>
        /// Bus mode is a separate Int32 flag from the filter enable flag above; reading one does
        /// not read the other.
        /// </summary>
        public void GetDIDigFltrEnableBusMode(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDIDigFltrEnableBusMode(channel, out data);
        }
        
        public void SetDIDigFltrEnableBusMode(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDIDigFltrEnableBusMode(channel, data);
        }
        
        public void ResetDIDigFltrEnableBusMode(String channel) {
            
            
            Attributes.Channel.ResetDIDigFltrEnableBusMode(channel);
        }
        
        /// <summary>
        /// The timebase source is a string returned exactly as assigned by the callee.
        /// </summary>
        public void GetDIDigFltrTimebaseSrc(String channel, out String data) {
            
            
            Attributes.Channel.GetDIDigFltrTimebaseSrc(channel, out data);
        }
        
        /// <summary>
        /// The timebase source string and the timebase rate below are set by separate calls, so a
        /// caller changing both makes two requests in its own order.
        /// </summary>
        public void SetDIDigFltrTimebaseSrc(String channel, String data) {
            
            
            Attributes.Channel.SetDIDigFltrTimebaseSrc(channel, data);
        }
        
        public void ResetDIDigFltrTimebaseSrc(String channel) {
            
            
            Attributes.Channel.ResetDIDigFltrTimebaseSrc(channel);
        }
        
        /// <summary>
        /// The rate is a Double returned unchanged from Attributes.Channel.
        /// </summary>
        public void GetDIDigFltrTimebaseRate(String channel, out Double data) {
            
            
            Attributes.Channel.GetDIDigFltrTimebaseRate(channel, out data);
        }
        
        public void SetDIDigFltrTimebaseRate(String channel, Double data) {
            
            
            Attributes.Channel.SetDIDigFltrTimebaseRate(channel, data);
        }
        
        public void ResetDIDigFltrTimebaseRate(String channel) {
            
            
            Attributes.Channel.ResetDIDigFltrTimebaseRate(channel);
        }
        
        /// <summary>
        /// The sync enable flag is an Int32 passed back as the callee sets it.
        /// </summary>
        public void GetDIDigSyncEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDIDigSyncEnable(channel, out data);
        }
        
        public void SetDIDigSyncEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDIDigSyncEnable(channel, data);
        }
        
        public void ResetDIDigSyncEnable(String channel) {
            
            
            Attributes.Channel.ResetDIDigSyncEnable(channel);
        }
        
        /// <summary>
        /// Tristate has separate attributes for digital input and digital output channels, each
        /// forwarded to its own method.
        /// </summary>
        public void GetDITristate(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDITristate(channel, out data);
        }
        
        public void SetDITristate(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDITristate(channel, data);
        }
        
        public void ResetDITristate(String channel) {
            
            
            Attributes.Channel.ResetDITristate(channel);
        }
        
        /// <summary>
        /// Logic family uses the LogicFamily enum, shared with the digital output logic family
        /// attribute later in the class.
        /// </summary>
        public void GetDILogicFamily(String channel, out LogicFamily data) {
            
            
            Attributes.Channel.GetDILogicFamily(channel, out data);
        }
        
        public void SetDILogicFamily(String channel, LogicFamily data) {
            
            
            Attributes.Channel.SetDILogicFamily(channel, data);
        }
        
        public void ResetDILogicFamily(String channel) {
            
            
            Attributes.Channel.ResetDILogicFamily(channel);
        }
        
        /// <summary>
        /// Digital input has its own transfer mechanism attribute, separate from the analog and
        /// digital output ones, although all use DataTransferMechanism.
        /// </summary>
        public void GetDIDataXferMech(String channel, out DataTransferMechanism data) {
            
            
            Attributes.Channel.GetDIDataXferMech(channel, out data);
        }
        
        public void SetDIDataXferMech(String channel, DataTransferMechanism data) {
            
            
            Attributes.Channel.SetDIDataXferMech(channel, data);
        }
        
        public void ResetDIDataXferMech(String channel) {
            
            
            Attributes.Channel.ResetDIDataXferMech(channel);
        }
        
        /// <summary>
        /// The request condition for input uses InputDataTransferCondition, unlike the output-side
        /// methods, which use OutputDataTransferCondition.
        /// </summary>
        public void GetDIDataXferReqCond(String channel, out InputDataTransferCondition data) {
            
            
            Attributes.Channel.GetDIDataXferReqCond(channel, out data);
        }
        
        public void SetDIDataXferReqCond(String channel, InputDataTransferCondition data) {
            
            
            Attributes.Channel.SetDIDataXferReqCond(channel, data);
        }
        
        public void ResetDIDataXferReqCond(String channel) {
            
            
            Attributes.Channel.ResetDIDataXferReqCond(channel);
        }
        
        /// <summary>
        /// As on the output side, UInt32 stops negative sizes at compile time, while 0 or very
        /// large values are forwarded for the callee to judge.
        /// </summary>
        public void GetDIUsbXferReqSize(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDIUsbXferReqSize(channel, out data);
        }
        
        public void SetDIUsbXferReqSize(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetDIUsbXferReqSize(channel, data);
        }
        
        public void ResetDIUsbXferReqSize(String channel) {
            
            
            Attributes.Channel.ResetDIUsbXferReqSize(channel);
        }
        
        public void GetDIUsbXferReqCount(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDIUsbXferReqCount(channel, out data);
        }
        
        public void SetDIUsbXferReqCount(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetDIUsbXferReqCount(channel, data);
        }
        
        public void ResetDIUsbXferReqCount(String channel) {
            
            
            Attributes.Channel.ResetDIUsbXferReqCount(channel);
        }
        
        /// <summary>
        /// This flag mirrors the analog and digital output memory map flags; each channel type
        /// reaches its own method on Attributes.Channel.
        /// </summary>
        public void GetDIMemMapEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDIMemMapEnable(channel, out data);
        }
        
        public void SetDIMemMapEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDIMemMapEnable(channel, data);
        }
        
        public void ResetDIMemMapEnable(String channel) {
            
            
            Attributes.Channel.ResetDIMemMapEnable(channel);
        }
        
        /// <summary>
        /// SampleClockActiveOrInactiveEdgeSelection is shared with the digital output generate-on
        /// attribute near the end of the digital output group.
        /// </summary>
        public void GetDIAcquireOn(String channel, out SampleClockActiveOrInactiveEdgeSelection data) {
            
            
            Attributes.Channel.GetDIAcquireOn(channel, out data);
        }
        
        public void SetDIAcquireOn(String channel, SampleClockActiveOrInactiveEdgeSelection data) {
            
            
            Attributes.Channel.SetDIAcquireOn(channel, data);
        }
        
        public void ResetDIAcquireOn(String channel) {
            
            
            Attributes.Channel.ResetDIAcquireOn(channel);
        }
        
        /// <summary>
        /// Digital output attributes start here; the drive type is a DigitalDriveType enum returned
        /// as the callee assigns it.
        /// </summary>
        public void GetDOOutputDriveType(String channel, out DigitalDriveType data) {
            
            
            Attributes.Channel.GetDOOutputDriveType(channel, out data);
        }
        
        public void SetDOOutputDriveType(String channel, DigitalDriveType data) {
            
            
            Attributes.Channel.SetDOOutputDriveType(channel, data);
        }
        
        public void ResetDOOutputDriveType(String channel) {
            
            
            Attributes.Channel.ResetDOOutputDriveType(channel);
        }
        
        /// <summary>
        /// The output invert flag is an Int32 separate from the input invert flag earlier, with its
        /// own get, set and reset.
        /// </summary>
        public void GetDOInvertLines(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDOInvertLines(channel, out data);
        }
        
        public void SetDOInvertLines(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDOInvertLines(channel, data);
        }
        
        public void ResetDOInvertLines(String channel) {
            
            
            Attributes.Channel.ResetDOInvertLines(channel);
        }
        
        /// <summary>
        /// Like the input side, the output line count can only be read through this proxy.
        /// </summary>
        public void GetDONumLines(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDONumLines(channel, out data);
        }
        
        public void GetDOTristate(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDOTristate(channel, out data);
        }
        
        public void SetDOTristate(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDOTristate(channel, data);
        }
        
        public void ResetDOTristate(String channel) {
            
            
            Attributes.Channel.ResetDOTristate(channel);
        }
        
        /// <summary>
        /// The start, paused and done line states all use DigitalLineState but are three
        /// independent attributes, each read, set and reset on its own.
        /// </summary>
        public void GetDOLineStatesStartState(String channel, out DigitalLineState data) {
            
            
            Attributes.Channel.GetDOLineStatesStartState(channel, out data);
        }
        
        /// <summary>
        /// Setting the start state does not touch the paused or done states; a caller wanting all
        /// three set makes three calls.
        /// </summary>
        public void SetDOLineStatesStartState(String channel, DigitalLineState data) {
            
            
            Attributes.Channel.SetDOLineStatesStartState(channel, data);
        }
        
        public void ResetDOLineStatesStartState(String channel) {
            
            
            Attributes.Channel.ResetDOLineStatesStartState(channel);
        }
        
        /// <summary>
        /// The paused state is read back unchanged from Attributes.Channel.
        /// </summary>
        public void GetDOLineStatesPausedState(String channel, out DigitalLineState data) {
            
            
            Attributes.Channel.GetDOLineStatesPausedState(channel, out data);
        }
        
        public void SetDOLineStatesPausedState(String channel, DigitalLineState data) {
            
            
            Attributes.Channel.SetDOLineStatesPausedState(channel, data);
        }
        
        public void ResetDOLineStatesPausedState(String channel) {
            
            
            Attributes.Channel.ResetDOLineStatesPausedState(channel);
        }
        
        /// <summary>
        /// The done state is the last of the three line-state attributes and behaves the same way
        /// as the others at this layer.
        /// </summary>
        public void GetDOLineStatesDoneState(String channel, out DigitalLineState data) {
            
            
            Attributes.Channel.GetDOLineStatesDoneState(channel, out data);
        }
        
        public void SetDOLineStatesDoneState(String channel, DigitalLineState data) {
            
            
            Attributes.Channel.SetDOLineStatesDoneState(channel, data);
        }
        
        public void ResetDOLineStatesDoneState(String channel) {
            
            
            Attributes.Channel.ResetDOLineStatesDoneState(channel);
        }
        
        public void GetDOLogicFamily(String channel, out LogicFamily data) {
            
            
            Attributes.Channel.GetDOLogicFamily(channel, out data);
        }
        
        public void SetDOLogicFamily(String channel, LogicFamily data) {
            
            
            Attributes.Channel.SetDOLogicFamily(channel, data);
        }
        
        public void ResetDOLogicFamily(String channel) {
            
            
            Attributes.Channel.ResetDOLogicFamily(channel);
        }
        
        /// <summary>
        /// The overcurrent group has a limit, an auto re-enable flag and a re-enable period, each
        /// with its own calls and no link between them here.
        /// </summary>
        public void GetDOOvercurrentLimit(String channel, out Double data) {
            
            
            Attributes.Channel.GetDOOvercurrentLimit(channel, out data);
        }
        
        /// <summary>
        /// The limit is forwarded unchanged, so 0.0 or a negative limit reaches the callee as
        /// given.
        /// </summary>
        public void SetDOOvercurrentLimit(String channel, Double data) {
            
            
            Attributes.Channel.SetDOOvercurrentLimit(channel, data);
        }
        
        public void ResetDOOvercurrentLimit(String channel) {
            
            
            Attributes.Channel.ResetDOOvercurrentLimit(channel);
        }
        
        /// <summary>
        /// The auto re-enable flag is an Int32 passed through without conversion.
        /// </summary>
        public void GetDOOvercurrentAutoReenable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDOOvercurrentAutoReenable(channel, out data);
        }
        
        public void SetDOOvercurrentAutoReenable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDOOvercurrentAutoReenable(channel, data);
        }
        
        public void ResetDOOvercurrentAutoReenable(String channel) {
            
            
            Attributes.Channel.ResetDOOvercurrentAutoReenable(channel);
        }
        
        /// <summary>
        /// The period is a Double read back as the callee writes it.
        /// </summary>
        public void GetDOOvercurrentReenablePeriod(String channel, out Double data) {
            
            
            Attributes.Channel.GetDOOvercurrentReenablePeriod(channel, out data);
        }
        
        /// <summary>
        /// Setting a period does not enable auto re-enable; that flag is a separate call above.
        /// </summary>
        public void SetDOOvercurrentReenablePeriod(String channel, Double data) {
            
            
            Attributes.Channel.SetDOOvercurrentReenablePeriod(channel, data);
        }
        
        public void ResetDOOvercurrentReenablePeriod(String channel) {
            
            
            Attributes.Channel.ResetDOOvercurrentReenablePeriod(channel);
        }
        /// <summary>
        /// This is the digital output counterpart of the analog output attribute of the same name;
        /// both forward by channel string.
        /// </summary>
        public void GetDOUseOnlyOnBrdMem(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDOUseOnlyOnBrdMem(channel, out data);
        }
        public void SetDOUseOnlyOnBrdMem(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDOUseOnlyOnBrdMem(channel, data);
        }
        public void ResetDOUseOnlyOnBrdMem(String channel) {
            
            
            Attributes.Channel.ResetDOUseOnlyOnBrdMem(channel);
        }
        
        /// <summary>
        /// The digital output transfer mechanism is separate from the analog output one even though
        /// both use DataTransferMechanism.
        /// </summary>
        public void GetDODataXferMech(String channel, out DataTransferMechanism data) {
            
            
            Attributes.Channel.GetDODataXferMech(channel, out data);
        }
        
        public void SetDODataXferMech(String channel, DataTransferMechanism data) {
            
            
            Attributes.Channel.SetDODataXferMech(channel, data);
        }
        
        public void ResetDODataXferMech(String channel) {
            
            
            Attributes.Channel.ResetDODataXferMech(channel);
        }
        
        public void GetDODataXferReqCond(String channel, out OutputDataTransferCondition data) {
            
            
            Attributes.Channel.GetDODataXferReqCond(channel, out data);
        }
        
        public void SetDODataXferReqCond(String channel, OutputDataTransferCondition data) {
            
            
            Attributes.Channel.SetDODataXferReqCond(channel, data);
        }
        
        public void ResetDODataXferReqCond(String channel) {
            
            
            Attributes.Channel.ResetDODataXferReqCond(channel);
        }
        
        /// <summary>
        /// UInt32 size forwarded unchanged; 0 passes through for the callee to accept or reject.
        /// </summary>
        public void GetDOUsbXferReqSize(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDOUsbXferReqSize(channel, out data);
        }
        
        public void SetDOUsbXferReqSize(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetDOUsbXferReqSize(channel, data);
        }
        
        public void ResetDOUsbXferReqSize(String channel) {
            
            
            Attributes.Channel.ResetDOUsbXferReqSize(channel);
        }
        
        /// <summary>
        /// The request count is independent of the request size above at this layer.
        /// </summary>
        public void GetDOUsbXferReqCount(String channel, out UInt32 data) {
            
            
            Attributes.Channel.GetDOUsbXferReqCount(channel, out data);
        }
        
        public void SetDOUsbXferReqCount(String channel, UInt32 data) {
            
            
            Attributes.Channel.SetDOUsbXferReqCount(channel, data);
        }
        
        public void ResetDOUsbXferReqCount(String channel) {
            
            
            Attributes.Channel.ResetDOUsbXferReqCount(channel);
        }
        
        public void GetDOMemMapEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetDOMemMapEnable(channel, out data);
        }
        
        public void SetDOMemMapEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetDOMemMapEnable(channel, data);
        }
        
        public void ResetDOMemMapEnable(String channel) {
            
            
            Attributes.Channel.ResetDOMemMapEnable(channel);
        }
        
        /// <summary>
        /// Uses the same enum type as the digital input acquire-on attribute but is a separate
        /// output attribute.
        /// </summary>
        public void GetDOGenerateOn(String channel, out SampleClockActiveOrInactiveEdgeSelection data) {
            
            
            Attributes.Channel.GetDOGenerateOn(channel, out data);
        }
        
        public void SetDOGenerateOn(String channel, SampleClockActiveOrInactiveEdgeSelection data) {
            
            
            Attributes.Channel.SetDOGenerateOn(channel, data);
        }
        
        public void ResetDOGenerateOn(String channel) {
            
            
            Attributes.Channel.ResetDOGenerateOn(channel);
        }
        
        /// <summary>
        /// Counter input attributes start here; the maximum and minimum are separate Double
        /// attributes, each with its own get, set and reset.
        /// </summary>
        public void GetCIMax(String channel, out Double data) {
            
            
            Attributes.Channel.GetCIMax(channel, out data);
        }
        
        /// <summary>
        /// Max and min are set by separate calls, for example 1000.0 here and 0.0 through SetCIMin,
        /// so any check that min stays below max happens in the callee on each call.
        /// </summary>
        public void SetCIMax(String channel, Double data) {
            
            
            Attributes.Channel.SetCIMax(channel, data);
        }
        
        public void ResetCIMax(String channel) {
            
            
            Attributes.Channel.ResetCIMax(channel);
        }
        
        /// <summary>
        /// The minimum is read back exactly as Attributes.Channel supplies it.
        /// </summary>
        public void GetCIMin(String channel, out Double data) {
            
            
            Attributes.Channel.GetCIMin(channel, out data);
        }
        
        public void SetCIMin(String channel, Double data) {
            
            
            Attributes.Channel.SetCIMin(channel, data);
        }
        
        public void ResetCIMin(String channel) {
            
            
            Attributes.Channel.ResetCIMin(channel);
        }
        
        /// <summary>
        /// The custom scale name is a string; null or empty values come back and go in unaltered.
        /// </summary>
        public void GetCICustomScaleName(String channel, out String data) {
            
            
            Attributes.Channel.GetCICustomScaleName(channel, out data);
        }
        
        /// <summary>
        /// The name is forwarded without lookup, so whether a scale by that name exists is checked
        /// only by the callee, if at all.
        /// </summary>
        public void SetCICustomScaleName(String channel, String data) {
            
            
            Attributes.Channel.SetCICustomScaleName(channel, data);
        }
        
        public void ResetCICustomScaleName(String channel) {
            
            
            Attributes.Channel.ResetCICustomScaleName(channel);
        }
        
        /// <summary>
        /// The measurement type can only be read here; there is no Set or Reset for it in this
        /// class.
        /// </summary>
        public void GetCIMeasType(String channel, out CIMeasurementType data) {
            
            
            Attributes.Channel.GetCIMeasType(channel, out data);
        }
        
        /// <summary>
        /// Frequency units use FrequencyUnits3, returned exactly as the callee assigns them.
        /// </summary>
        public void GetCIFreqUnits(String channel, out FrequencyUnits3 data) {
            
            
            Attributes.Channel.GetCIFreqUnits(channel, out data);
        }
        
        public void SetCIFreqUnits(String channel, FrequencyUnits3 data) {
            
            
            Attributes.Channel.SetCIFreqUnits(channel, data);
        }
        
        public void ResetCIFreqUnits(String channel) {
            
            
            Attributes.Channel.ResetCIFreqUnits(channel);
        }
        
        /// <summary>
        /// The frequency terminal is a string forwarded both ways without parsing or trimming.
        /// </summary>
        public void GetCIFreqTerm(String channel, out String data) {
            
            
            Attributes.Channel.GetCIFreqTerm(channel, out data);
        }
        
        public void SetCIFreqTerm(String channel, String data) {
            
            
            Attributes.Channel.SetCIFreqTerm(channel, data);
        }
        
        public void ResetCIFreqTerm(String channel) {
            
            
            Attributes.Channel.ResetCIFreqTerm(channel);
        }
        
        /// <summary>
        /// Counter frequency terminal configuration uses InputTermCfg2, distinct from the
        /// OutputTermCfg used by analog output.
        /// </summary>
        public void GetCIFreqTermCfg(String channel, out InputTermCfg2 data) {
            
            
            Attributes.Channel.GetCIFreqTermCfg(channel, out data);
        }
        
        public void SetCIFreqTermCfg(String channel, InputTermCfg2 data) {
            
            
            Attributes.Channel.SetCIFreqTermCfg(channel, data);
        }
        
        public void ResetCIFreqTermCfg(String channel) {
            
            
            Attributes.Channel.ResetCIFreqTermCfg(channel);
        }
        
        /// <summary>
        /// The logic level behavior is a LogicLvlBehavior enum passed back unchanged.
        /// </summary>
        public void GetCIFreqLogicLvlBehavior(String channel, out LogicLvlBehavior data) {
            
            
            Attributes.Channel.GetCIFreqLogicLvlBehavior(channel, out data);
        }
        
        public void SetCIFreqLogicLvlBehavior(String channel, LogicLvlBehavior data) {
            
            
            Attributes.Channel.SetCIFreqLogicLvlBehavior(channel, data);
        }
        
        public void ResetCIFreqLogicLvlBehavior(String channel) {
            
            
            Attributes.Channel.ResetCIFreqLogicLvlBehavior(channel);
        }
        
        /// <summary>
        /// The threshold voltage and hysteresis below are separate Double attributes, each read and
        /// written through its own call.
        /// </summary>
        public void GetCIFreqThreshVoltage(String channel, out Double data) {
            
            
            Attributes.Channel.GetCIFreqThreshVoltage(channel, out data);
        }
        
        public void SetCIFreqThreshVoltage(String channel, Double data) {
            
            
            Attributes.Channel.SetCIFreqThreshVoltage(channel, data);
        }
        
        public void ResetCIFreqThreshVoltage(String channel) {
            
            
            Attributes.Channel.ResetCIFreqThreshVoltage(channel);
        }
        
        public void GetCIFreqHyst(String channel, out Double data) {
            
            
            Attributes.Channel.GetCIFreqHyst(channel, out data);
        }
        
        /// <summary>
        /// Hysteresis is forwarded without reference to the threshold voltage, so any relation
        /// between the two is checked by the callee, not here.
        /// </summary>
        public void SetCIFreqHyst(String channel, Double data) {
            
            
            Attributes.Channel.SetCIFreqHyst(channel, data);
        }
        
        public void ResetCIFreqHyst(String channel) {
            
            
            Attributes.Channel.ResetCIFreqHyst(channel);
        }
        
        /// <summary>
        /// The frequency digital filter enable flag is an Int32, separate from the digital input
        /// filter enable flag earlier in the class.
        /// </summary>
        public void GetCIFreqDigFltrEnable(String channel, out Int32 data) {
            
            
            Attributes.Channel.GetCIFreqDigFltrEnable(channel, out data);
        }
        
        public void SetCIFreqDigFltrEnable(String channel, Int32 data) {
            
            
            Attributes.Channel.SetCIFreqDigFltrEnable(channel, data);
        }
        
        /// <summary>
        /// Like every reset here, this passes only the channel name, so the value restored is
        /// decided entirely by Attributes.Channel.
        /// </summary>
        public void ResetCIFreqDigFltrEnable(String channel) {
            
            
            Attributes.Channel.ResetCIFreqDigFltrEnable(channel);
        }
    }
}
