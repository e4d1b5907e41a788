/*
 * Gives the task proxy Get, Set and Reset access to per-channel counter input attributes by
 * forwarding every call, with its arguments unchanged, to Attributes.Channel. Each method takes
 * the channel name first. Getters hand the value back through an out parameter that the callee
 * must assign before returning normally, setters pass the value straight through, and resets pass
 * only the channel. This part of the class declares no fields and caches nothing, so the only
 * shared state is whatever sits behind Attributes.Channel, and every call goes to it directly. No
 * call order is enforced here, and there is no try/catch, so any exception from the callee reaches
 * the caller as thrown.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    abstract partial class DaqTaskProxy : IDaqTask
    {
        /// <summary>
        /// The out parameter is passed on as out, so the double the caller sees is exactly what
        /// Attributes.Channel assigned, with no conversion or rounding in between.
        /// </summary>
        public void GetCIPulseWidthDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseWidthDigFltrMinPulseWidth(channel, out data);
        }
        /// <summary>
        /// This is the rule for every Set method in this file: the value is forwarded as given,
        /// with no range check in this proxy. A negative number or double.NaN reaches
        /// Attributes.Channel unchanged, and any rejection has to come from there.
        /// </summary>
        public void SetCIPulseWidthDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIPulseWidthDigFltrMinPulseWidth(channel, data);
        }
        /// <summary>
        /// Reset takes only the channel string. Because this proxy caches nothing, a Get issued
        /// after the reset reads whatever Attributes.Channel reports at that moment, not a value
        /// remembered here.
        /// </summary>
        public void ResetCIPulseWidthDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthDigFltrMinPulseWidth(channel);
        }
        /// <summary>
        /// The channel argument is forwarded with no null or format check, here and in every other
        /// method of this file. How an unknown or null channel name is treated depends entirely on
        /// the callee.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIPulseWidthDigFltrTimebaseSrc(channel, out data);
        }
        /// <summary>
        /// A null data string is forwarded as null, not replaced or trimmed; the proxy never
        /// inspects the string's contents.
        /// </summary>
        public void SetCIPulseWidthDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIPulseWidthDigFltrTimebaseSrc(channel, data);
        }
        public void ResetCIPulseWidthDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthDigFltrTimebaseSrc(channel);
        }
        /// <summary>
        /// This has the same double out-parameter shape as MinPulseWidth above and the same direct
        /// hand-off. Reading the two in either order gives the same results, since this layer keeps
        /// no state between calls.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIPulseWidthDigFltrTimebaseRate(channel, out data);
        }
        /// <summary>
        /// For example, SetCIPulseWidthDigFltrTimebaseRate(channel, 1e6) calls
        /// Attributes.Channel.SetCIPulseWidthDigFltrTimebaseRate(channel, 1e6). No scaling is
        /// applied, so the caller must already supply the number in whatever unit the callee
        /// expects.
        /// </summary>
        public void SetCIPulseWidthDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIPulseWidthDigFltrTimebaseRate(channel, data);
        }
        public void ResetCIPulseWidthDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthDigFltrTimebaseRate(channel);
        }
        /// <summary>
        /// The flag is typed int, not bool, and the getter returns the raw int from the callee.
        /// Nothing here narrows it to 0 or 1.
        /// </summary>
        public void GetCIPulseWidthDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIPulseWidthDigSyncEnable(channel, out data);
        }
        /// <summary>
        /// Because the type is int, SetCIPulseWidthDigSyncEnable(channel, 2) forwards 2 as is; no
        /// nonzero value is mapped to 1 here. The same holds for every DigFltrEnable and
        /// DigSyncEnable setter below.
        /// </summary>
        public void SetCIPulseWidthDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCIPulseWidthDigSyncEnable(channel, data);
        }
        public void ResetCIPulseWidthDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthDigSyncEnable(channel);
        }
        /// <summary>
        /// Edge1 is an enum, and a C# enum can hold any value of its underlying type. The getter
        /// therefore returns whatever Edge1 value the callee assigns, including one with no named
        /// member.
        /// </summary>
        public void GetCIPulseWidthStartingEdge(string channel, out Edge1 data)
        {
            Attributes.Channel.GetCIPulseWidthStartingEdge(channel, out data);
        }
        /// <summary>
        /// A cast such as (Edge1)99 compiles and is forwarded unchanged, because the proxy does not
        /// call Enum.IsDefined or otherwise check the value. The same applies to every enum setter
        /// in this file.
        /// </summary>
        public void SetCIPulseWidthStartingEdge(string channel, Edge1 data)
        {
            Attributes.Channel.SetCIPulseWidthStartingEdge(channel, data);
        }
        public void ResetCIPulseWidthStartingEdge(string channel)
        {
            Attributes.Channel.ResetCIPulseWidthStartingEdge(channel);
        }
        /// <summary>
        /// This pair uses TimeUnits, while the two-edge separation and semi-period units further
        /// down use TimeUnits3. The types differ, so a value cannot move between them without an
        /// explicit cast.
        /// </summary>
        public void GetCITimestampUnits(string channel, out TimeUnits data)
        {
            Attributes.Channel.GetCITimestampUnits(channel, out data);
        }
        public void SetCITimestampUnits(string channel, TimeUnits data)
        {
            Attributes.Channel.SetCITimestampUnits(channel, data);
        }
        public void ResetCITimestampUnits(string channel)
        {
            Attributes.Channel.ResetCITimestampUnits(channel);
        }
        /// <summary>
        /// Because the type is uint, the value cannot be negative at this boundary. Its range is 0
        /// to 4294967295 (uint.MaxValue).
        /// </summary>
        public void GetCITimestampInitialSeconds(string channel, out uint data)
        {
            Attributes.Channel.GetCITimestampInitialSeconds(channel, out data);
        }
        /// <summary>
        /// For example, an unchecked cast (uint)(-1) yields 4294967295, and that is what reaches
        /// Attributes.Channel, since the uint is forwarded without inspection.
        /// </summary>
        public void SetCITimestampInitialSeconds(string channel, uint data)
        {
            Attributes.Channel.SetCITimestampInitialSeconds(channel, data);
        }
        /// <summary>
        /// This resets only the initial-seconds attribute. CITimestampUnits is reset separately
        /// above, and neither reset triggers the other here.
        /// </summary>
        public void ResetCITimestampInitialSeconds(string channel)
        {
            Attributes.Channel.ResetCITimestampInitialSeconds(channel);
        }
        /// <summary>
        /// GpsSignalType1 values pass through in both directions without translation, so the caller
        /// receives the very enum value that Attributes.Channel produced.
        /// </summary>
        public void GetCIGPSSyncMethod(string channel, out GpsSignalType1 data)
        {
            Attributes.Channel.GetCIGPSSyncMethod(channel, out data);
        }
        public void SetCIGPSSyncMethod(string channel, GpsSignalType1 data)
        {
            Attributes.Channel.SetCIGPSSyncMethod(channel, data);
        }
        public void ResetCIGPSSyncMethod(string channel)
        {
            Attributes.Channel.ResetCIGPSSyncMethod(channel);
        }
        /// <summary>
        /// The source is a plain string read back through the out parameter with no normalisation.
        /// Letter case and whitespace come back exactly as the callee supplies them.
        /// </summary>
        public void GetCIGPSSyncSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIGPSSyncSrc(channel, out data);
        }
        public void SetCIGPSSyncSrc(string channel, string data)
        {
            Attributes.Channel.SetCIGPSSyncSrc(channel, data);
        }
        /// <summary>
        /// Resetting the source and resetting the sync method are independent calls. Neither one
        /// triggers the other in this proxy, so a caller wanting both must make both calls.
        /// </summary>
        public void ResetCIGPSSyncSrc(string channel)
        {
            Attributes.Channel.ResetCIGPSSyncSrc(channel);
        }
        /// <summary>
        /// AngularVelocityUnits here and VelocityUnits for the Lin encoder below are distinct enum
        /// types with separate accessor triples. Setting one does not touch the other in this
        /// layer.
        /// </summary>
        public void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data)
        {
            Attributes.Channel.GetCIVelocityAngEncoderUnits(channel, out data);
        }
        public void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data)
        {
            Attributes.Channel.SetCIVelocityAngEncoderUnits(channel, data);
        }
        public void ResetCIVelocityAngEncoderUnits(string channel)
        {
            Attributes.Channel.ResetCIVelocityAngEncoderUnits(channel);
        }
        /// <summary>
        /// Zero is a valid uint and is returned or forwarded like any other value. Nothing in this
        /// proxy divides by the count or compares it against a minimum.
        /// </summary>
        public void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data)
        {
            Attributes.Channel.GetCIVelocityAngEncoderPulsesPerRev(channel, out data);
        }
        /// <summary>
        /// For example, SetCIVelocityAngEncoderPulsesPerRev(channel, 1024) forwards exactly 1024.
        /// Because the parameter is unsigned, a negative count cannot be passed without a cast.
        /// </summary>
        public void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data)
        {
            Attributes.Channel.SetCIVelocityAngEncoderPulsesPerRev(channel, data);
        }
        public void ResetCIVelocityAngEncoderPulsesPerRev(string channel)
        {
            Attributes.Channel.ResetCIVelocityAngEncoderPulsesPerRev(channel);
        }
        public void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data)
        {
            Attributes.Channel.GetCIVelocityLinEncoderUnits(channel, out data);
        }
        public void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data)
        {
            Attributes.Channel.SetCIVelocityLinEncoderUnits(channel, data);
        }
        public void ResetCIVelocityLinEncoderUnits(string channel)
        {
            Attributes.Channel.ResetCIVelocityLinEncoderUnits(channel);
        }
        /// <summary>
        /// No bound is enforced on this double, so 0.0, a negative value or double.PositiveInfinity
        /// would each be handed to Attributes.Channel unchanged.
        /// </summary>
        public void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityLinEncoderDistPerPulse(channel, out data);
        }
        public void SetCIVelocityLinEncoderDistPerPulse(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityLinEncoderDistPerPulse(channel, data);
        }
        public void ResetCIVelocityLinEncoderDistPerPulse(string channel)
        {
            Attributes.Channel.ResetCIVelocityLinEncoderDistPerPulse(channel);
        }
        /// <summary>
        /// EncoderType2 follows the same enum rule as Edge1: any underlying value, named or not,
        /// passes through on both Get and Set.
        /// </summary>
        public void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data)
        {
            Attributes.Channel.GetCIVelocityEncoderDecodingType(channel, out data);
        }
        public void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data)
        {
            Attributes.Channel.SetCIVelocityEncoderDecodingType(channel, data);
        }
        public void ResetCIVelocityEncoderDecodingType(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderDecodingType(channel);
        }
        /// <summary>
        /// The A-input group from here to the TimebaseRate triple has a B-input twin further down
        /// with identical signatures. The two differ only in which Attributes.Channel member they
        /// call, so editing one group without the other makes A and B behave differently.
        /// </summary>
        public void GetCIVelocityEncoderAInputTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputTerm(channel, out data);
        }
        public void SetCIVelocityEncoderAInputTerm(string channel, string data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputTerm(channel, data);
        }
        public void ResetCIVelocityEncoderAInputTerm(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputTerm(channel);
        }
        /// <summary>
        /// InputTermCfg2 is shared by the A and B inputs, the two-edge first and second terminals
        /// and the semi-period terminal. A value read from one of these can be written to another
        /// with no cast.
        /// </summary>
        public void GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputTermCfg(channel, out data);
        }
        public void SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputTermCfg(channel, data);
        }
        public void ResetCIVelocityEncoderAInputTermCfg(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputTermCfg(channel);
        }
        /// <summary>
        /// LogicLvlBehavior is likewise shared across all of these terminal groups and is forwarded
        /// as given in each.
        /// </summary>
        public void GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputLogicLvlBehavior(channel, out data);
        }
        public void SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputLogicLvlBehavior(channel, data);
        }
        public void ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputLogicLvlBehavior(channel);
        }
        /// <summary>
        /// This follows the int enable convention of DigSyncEnable above: the raw int from
        /// Attributes.Channel is handed back unchanged.
        /// </summary>
        public void GetCIVelocityEncoderAInputDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputDigFltrEnable(channel, out data);
        }
        public void SetCIVelocityEncoderAInputDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputDigFltrEnable(channel, data);
        }
        public void ResetCIVelocityEncoderAInputDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputDigFltrEnable(channel);
        }
        public void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputDigFltrMinPulseWidth(channel, out data);
        }
        /// <summary>
        /// MinPulseWidth and the TimebaseSrc and TimebaseRate below are three separate calls.
        /// Nothing here checks that they agree with one another, so a caller changing several must
        /// set each one explicitly.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputDigFltrMinPulseWidth(channel, data);
        }
        public void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(channel);
        }
        public void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputDigFltrTimebaseSrc(channel, out data);
        }
        /// <summary>
        /// The source string is forwarded untouched, and null is passed on as null.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputDigFltrTimebaseSrc(channel, data);
        }
        public void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(channel);
        }
        public void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityEncoderAInputDigFltrTimebaseRate(channel, out data);
        }
        /// <summary>
        /// The rate double is forwarded exactly. This proxy does not derive it from, or compare it
        /// with, the timebase source set above.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityEncoderAInputDigFltrTimebaseRate(channel, data);
        }
        /// <summary>
        /// This reset affects only the rate. MinPulseWidth and TimebaseSrc keep whatever the callee
        /// holds for them.
        /// </summary>
        public void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderAInputDigFltrTimebaseRate(channel);
        }
        /// <summary>
        /// The B-input group starts here. It mirrors the A-input group member for member, with the
        /// same types, the same forwarding and the same lack of checks.
        /// </summary>
        public void GetCIVelocityEncoderBInputTerm(string channel, out string data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputTerm(channel, out data);
        }
        public void SetCIVelocityEncoderBInputTerm(string channel, string data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputTerm(channel, data);
        }
        public void ResetCIVelocityEncoderBInputTerm(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputTerm(channel);
        }
        public void GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputTermCfg(channel, out data);
        }
        /// <summary>
        /// InputTermCfg2 is forwarded for B exactly as for A. Values are interchangeable between
        /// the two without a cast.
        /// </summary>
        public void SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputTermCfg(channel, data);
        }
        public void ResetCIVelocityEncoderBInputTermCfg(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputTermCfg(channel);
        }
        public void GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputLogicLvlBehavior(channel, out data);
        }
        public void SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputLogicLvlBehavior(channel, data);
        }
        public void ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputLogicLvlBehavior(channel);
        }
        public void GetCIVelocityEncoderBInputDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputDigFltrEnable(channel, out data);
        }
        /// <summary>
        /// An int such as 2 is forwarded as 2, just as in the A-input enable setter.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputDigFltrEnable(channel, data);
        }
        public void ResetCIVelocityEncoderBInputDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputDigFltrEnable(channel);
        }
        public void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputDigFltrMinPulseWidth(channel, out data);
        }
        /// <summary>
        /// A negative or NaN width reaches Attributes.Channel unchanged, the same as on the A side.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputDigFltrMinPulseWidth(channel, data);
        }
        public void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(channel);
        }
        public void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputDigFltrTimebaseSrc(channel, out data);
        }
        public void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputDigFltrTimebaseSrc(channel, data);
        }
        public void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(channel);
        }
        public void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityEncoderBInputDigFltrTimebaseRate(channel, out data);
        }
        /// <summary>
        /// The B rate is independent of the A rate in this layer, so setting one leaves the other
        /// untouched here.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityEncoderBInputDigFltrTimebaseRate(channel, data);
        }
        public void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCIVelocityEncoderBInputDigFltrTimebaseRate(channel);
        }
        /// <summary>
        /// The double comes back exactly as the callee assigned it.
        /// </summary>
        public void GetCIVelocityMeasTime(string channel, out double data)
        {
            Attributes.Channel.GetCIVelocityMeasTime(channel, out data);
        }
        /// <summary>
        /// For example, SetCIVelocityMeasTime(channel, 0.5) forwards 0.5. No unit conversion
        /// happens here, so the number is interpreted only by the callee.
        /// </summary>
        public void SetCIVelocityMeasTime(string channel, double data)
        {
            Attributes.Channel.SetCIVelocityMeasTime(channel, data);
        }
        public void ResetCIVelocityMeasTime(string channel)
        {
            Attributes.Channel.ResetCIVelocityMeasTime(channel);
        }
        public void GetCIVelocityDiv(string channel, out uint data)
        {
            Attributes.Channel.GetCIVelocityDiv(channel, out data);
        }
        /// <summary>
        /// Because the type is uint, 0 and uint.MaxValue are both representable and are forwarded
        /// unchanged. This layer performs no division with the value.
        /// </summary>
        public void SetCIVelocityDiv(string channel, uint data)
        {
            Attributes.Channel.SetCIVelocityDiv(channel, data);
        }
        public void ResetCIVelocityDiv(string channel)
        {
            Attributes.Channel.ResetCIVelocityDiv(channel);
        }
        /// <summary>
        /// TimeUnits3 is shared with CISemiPeriodUnits further down, so a value can be copied
        /// between the two without a cast.
        /// </summary>
        public void GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data)
        {
            Attributes.Channel.GetCITwoEdgeSepUnits(channel, out data);
        }
        public void SetCITwoEdgeSepUnits(string channel, TimeUnits3 data)
        {
            Attributes.Channel.SetCITwoEdgeSepUnits(channel, data);
        }
        public void ResetCITwoEdgeSepUnits(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepUnits(channel);
        }
        /// <summary>
        /// The First group from here to FirstEdge mirrors the Second group that follows. Each has
        /// its own Term, TermCfg, LogicLvlBehavior, DigFltr settings, DigSyncEnable and edge, all
        /// forwarded separately.
        /// </summary>
        public void GetCITwoEdgeSepFirstTerm(string channel, out string data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstTerm(channel, out data);
        }
        public void SetCITwoEdgeSepFirstTerm(string channel, string data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstTerm(channel, data);
        }
        public void ResetCITwoEdgeSepFirstTerm(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstTerm(channel);
        }
        public void GetCITwoEdgeSepFirstTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstTermCfg(channel, out data);
        }
        public void SetCITwoEdgeSepFirstTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstTermCfg(channel, data);
        }
        public void ResetCITwoEdgeSepFirstTermCfg(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstTermCfg(channel);
        }
        public void GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstLogicLvlBehavior(channel, out data);
        }
        public void SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstLogicLvlBehavior(channel, data);
        }
        public void ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstLogicLvlBehavior(channel);
        }
        public void GetCITwoEdgeSepFirstDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstDigFltrEnable(channel, out data);
        }
        /// <summary>
        /// The int is forwarded without narrowing, as with every enable setter in this file.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstDigFltrEnable(channel, data);
        }
        public void ResetCITwoEdgeSepFirstDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstDigFltrEnable(channel);
        }
        public void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel, out data);
        }
        public void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel, data);
        }
        public void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(channel);
        }
        public void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel, out data);
        }
        public void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel, data);
        }
        public void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(channel);
        }
        public void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstDigFltrTimebaseRate(channel, out data);
        }
        public void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstDigFltrTimebaseRate(channel, data);
        }
        public void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstDigFltrTimebaseRate(channel);
        }
        /// <summary>
        /// Unlike the A and B velocity inputs, the two-edge groups also carry a DigSyncEnable
        /// triple. It is forwarded the same way as the pulse-width one near the top.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstDigSyncEnable(channel, out data);
        }
        public void SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstDigSyncEnable(channel, data);
        }
        public void ResetCITwoEdgeSepFirstDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstDigSyncEnable(channel);
        }
        /// <summary>
        /// FirstEdge and SecondEdge are stored through separate calls. Setting both to the same
        /// Edge1 value is forwarded without complaint, because no relation between them is checked
        /// here.
        /// </summary>
        public void GetCITwoEdgeSepFirstEdge(string channel, out Edge1 data)
        {
            Attributes.Channel.GetCITwoEdgeSepFirstEdge(channel, out data);
        }
        public void SetCITwoEdgeSepFirstEdge(string channel, Edge1 data)
        {
            Attributes.Channel.SetCITwoEdgeSepFirstEdge(channel, data);
        }
        public void ResetCITwoEdgeSepFirstEdge(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepFirstEdge(channel);
        }
        /// <summary>
        /// The Second group starts here with the same signatures as the First. Keep the two in step
        /// when editing.
        /// </summary>
        public void GetCITwoEdgeSepSecondTerm(string channel, out string data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondTerm(channel, out data);
        }
        public void SetCITwoEdgeSepSecondTerm(string channel, string data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondTerm(channel, data);
        }
        public void ResetCITwoEdgeSepSecondTerm(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondTerm(channel);
        }
        public void GetCITwoEdgeSepSecondTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondTermCfg(channel, out data);
        }
        public void SetCITwoEdgeSepSecondTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondTermCfg(channel, data);
        }
        public void ResetCITwoEdgeSepSecondTermCfg(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondTermCfg(channel);
        }
        public void GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondLogicLvlBehavior(channel, out data);
        }
        public void SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondLogicLvlBehavior(channel, data);
        }
        public void ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondLogicLvlBehavior(channel);
        }
        public void GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondDigFltrEnable(channel, out data);
        }
        public void SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondDigFltrEnable(channel, data);
        }
        public void ResetCITwoEdgeSepSecondDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondDigFltrEnable(channel);
        }
        public void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel, out data);
        }
        /// <summary>
        /// A negative or NaN width is forwarded unchanged, the same as for the First terminal.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel, data);
        }
        public void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(channel);
        }
        public void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel, out data);
        }
        public void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel, data);
        }
        public void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(channel);
        }
        public void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondDigFltrTimebaseRate(channel, out data);
        }
        public void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondDigFltrTimebaseRate(channel, data);
        }
        public void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondDigFltrTimebaseRate(channel);
        }
        /// <summary>
        /// The raw int is returned as assigned by the callee, with no bool conversion.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondDigSyncEnable(channel, out data);
        }
        public void SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondDigSyncEnable(channel, data);
        }
        public void ResetCITwoEdgeSepSecondDigSyncEnable(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondDigSyncEnable(channel);
        }
        public void GetCITwoEdgeSepSecondEdge(string channel, out Edge1 data)
        {
            Attributes.Channel.GetCITwoEdgeSepSecondEdge(channel, out data);
        }
        /// <summary>
        /// Any Edge1 value, including a cast one with no named member, is forwarded as is.
        /// </summary>
        public void SetCITwoEdgeSepSecondEdge(string channel, Edge1 data)
        {
            Attributes.Channel.SetCITwoEdgeSepSecondEdge(channel, data);
        }
        public void ResetCITwoEdgeSepSecondEdge(string channel)
        {
            Attributes.Channel.ResetCITwoEdgeSepSecondEdge(channel);
        }
        /// <summary>
        /// TimeUnits3 is the same enum type used by CITwoEdgeSepUnits above.
        /// </summary>
        public void GetCISemiPeriodUnits(string channel, out TimeUnits3 data)
        {
            Attributes.Channel.GetCISemiPeriodUnits(channel, out data);
        }
        public void SetCISemiPeriodUnits(string channel, TimeUnits3 data)
        {
            Attributes.Channel.SetCISemiPeriodUnits(channel, data);
        }
        public void ResetCISemiPeriodUnits(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodUnits(channel);
        }
        public void GetCISemiPeriodTerm(string channel, out string data)
        {
            Attributes.Channel.GetCISemiPeriodTerm(channel, out data);
        }
        /// <summary>
        /// The terminal name is forwarded untouched, and null passes through as null.
        /// </summary>
        public void SetCISemiPeriodTerm(string channel, string data)
        {
            Attributes.Channel.SetCISemiPeriodTerm(channel, data);
        }
        public void ResetCISemiPeriodTerm(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodTerm(channel);
        }
        public void GetCISemiPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            Attributes.Channel.GetCISemiPeriodTermCfg(channel, out data);
        }
        /// <summary>
        /// InputTermCfg2 is forwarded for the semi-period terminal exactly as for the other
        /// terminal groups.
        /// </summary>
        public void SetCISemiPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            Attributes.Channel.SetCISemiPeriodTermCfg(channel, data);
        }
        public void ResetCISemiPeriodTermCfg(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodTermCfg(channel);
        }
        public void GetCISemiPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            Attributes.Channel.GetCISemiPeriodLogicLvlBehavior(channel, out data);
        }
        public void SetCISemiPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            Attributes.Channel.SetCISemiPeriodLogicLvlBehavior(channel, data);
        }
        public void ResetCISemiPeriodLogicLvlBehavior(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodLogicLvlBehavior(channel);
        }
        public void GetCISemiPeriodDigFltrEnable(string channel, out int data)
        {
            Attributes.Channel.GetCISemiPeriodDigFltrEnable(channel, out data);
        }
        /// <summary>
        /// An int such as 2 is forwarded as 2, since this layer never maps the value to 0 or 1.
        /// </summary>
        public void SetCISemiPeriodDigFltrEnable(string channel, int data)
        {
            Attributes.Channel.SetCISemiPeriodDigFltrEnable(channel, data);
        }
        /// <summary>
        /// Like every reset here, this passes only the channel. Because the proxy caches nothing, a
        /// following GetCISemiPeriodDigFltrEnable reads whatever Attributes.Channel reports
        /// afterwards.
        /// </summary>
        public void ResetCISemiPeriodDigFltrEnable(string channel)
        {
            Attributes.Channel.ResetCISemiPeriodDigFltrEnable(channel);
        }
    }
}
