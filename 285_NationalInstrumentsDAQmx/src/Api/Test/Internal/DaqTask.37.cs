/*
 * Declares delegate signatures, nested in the DaqTask class, for reading task and channel
 * properties. Each one returns void and hands back its value through a single out parameter.
 * Per-channel properties take a string channel first. Task-level properties take only the out
 * value. Three indexed lookups take a uint index instead, and two delay getters take a string of
 * device names. No delegate is stored or invoked in this file, so the signatures are all it fixes:
 * the argument shape and the exact out type a matching method must have.
 */
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// The CITwoEdgeSepSecond getters take the channel name as their only input. Any method
        /// bound to one of these delegates must assign data on every path that returns normally, or
        /// it will not compile.
        /// </summary>
        public delegate void GetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate(string channel, out string data);

        /// <summary>
        /// This enable-style value comes back as int rather than bool. A bound method or lambda
        /// must therefore produce an int such as 0 or 1; a bool will not convert implicitly.
        /// </summary>
        public delegate void GetCITwoEdgeSepSecondDigSyncEnableDelegate(string channel, out int data);

        /// <summary>
        /// Edge1 is shared with the CO timebase edge, the digital-edge trigger edges and the sample
        /// clock edges below. A single method with an out Edge1 parameter can back any of them,
        /// although each still needs its own delegate instance.
        /// </summary>
        public delegate void GetCITwoEdgeSepSecondEdgeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetCITwoEdgeSepSecondLogicLvlBehaviorDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        /// <summary>
        /// Out parameters do not vary by type, so a method whose out parameter is any type other
        /// than InputTermCfg2 cannot be converted to this delegate.
        /// </summary>
        public delegate void GetCITwoEdgeSepSecondTermCfgDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        public delegate void GetCITwoEdgeSepSecondTermDelegate(string channel, out string data);

        /// <summary>
        /// The two-edge separation units use TimeUnits3, while the CO pulse time units further down
        /// use TimeUnits2. These are distinct types, so one method cannot serve both delegates.
        /// </summary>
        public delegate void GetCITwoEdgeSepUnitsDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data);

        /// <summary>
        /// USB transfer request count and size use uint here, and the CO and DI/DO variants further
        /// down do the same. A negative literal such as -1 will not compile without an explicit
        /// cast.
        /// </summary>
        public delegate void GetCIUsbXferReqCountDelegate(string channel, out uint data);

        public delegate void GetCIUsbXferReqSizeDelegate(string channel, out uint data);

        /// <summary>
        /// Being uint, pulses per revolution can range from 0 to 4294967295. Nothing in this
        /// signature rules out 0.
        /// </summary>
        public delegate void GetCIVelocityAngEncoderPulsesPerRevDelegate(string channel, out uint data);

        /// <summary>
        /// The angular encoder units use AngularVelocityUnits, but the linear encoder units at
        /// GetCIVelocityLinEncoderUnitsDelegate use VelocityUnits. The two delegates are not
        /// interchangeable.
        /// </summary>
        public delegate void GetCIVelocityAngEncoderUnitsDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits data);

        public delegate void GetCIVelocityDivDelegate(string channel, out uint data);

        /// <summary>
        /// The encoder A input getters come in a set of seven: filter enable, minimum pulse width,
        /// timebase rate, timebase source, logic-level behavior, terminal configuration and
        /// terminal. The B input set below repeats the same seven signatures.
        /// </summary>
        public delegate void GetCIVelocityEncoderAInputDigFltrEnableDelegate(string channel, out int data);

        /// <summary>
        /// The minimum pulse width and the timebase rate are doubles, while the matching enable
        /// flag is an int. A test double therefore mixes value types within one filter group.
        /// </summary>
        public delegate void GetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate(string channel, out double data);

        public delegate void GetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate(string channel, out double data);

        public delegate void GetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate(string channel, out string data);

        public delegate void GetCIVelocityEncoderAInputLogicLvlBehaviorDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        public delegate void GetCIVelocityEncoderAInputTermCfgDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        public delegate void GetCIVelocityEncoderAInputTermDelegate(string channel, out string data);

        /// <summary>
        /// These signatures are identical in shape to the encoder A delegates, but they are
        /// separate delegate types. An instance of the A delegate cannot be assigned where a B
        /// delegate is expected without wrapping it.
        /// </summary>
        public delegate void GetCIVelocityEncoderBInputDigFltrEnableDelegate(string channel, out int data);

        public delegate void GetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate(string channel, out double data);

        public delegate void GetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate(string channel, out double data);

        public delegate void GetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate(string channel, out string data);

        public delegate void GetCIVelocityEncoderBInputLogicLvlBehaviorDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data);

        public delegate void GetCIVelocityEncoderBInputTermCfgDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data);

        public delegate void GetCIVelocityEncoderBInputTermDelegate(string channel, out string data);

        /// <summary>
        /// The decoding type uses EncoderType2. Only that exact enum type satisfies the out
        /// parameter.
        /// </summary>
        public delegate void GetCIVelocityEncoderDecodingTypeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.EncoderType2 data);

        public delegate void GetCIVelocityLinEncoderDistPerPulseDelegate(string channel, out double data);

        public delegate void GetCIVelocityLinEncoderUnitsDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.VelocityUnits data);

        /// <summary>
        /// The velocity measurement time is a double, unlike the uint divisor at
        /// GetCIVelocityDivDelegate.
        /// </summary>
        public delegate void GetCIVelocityMeasTimeDelegate(string channel, out double data);

        /// <summary>
        /// The CO getters begin here and keep the same channel-then-out shape as the CI getters.
        /// The auto-increment count and the count are uint.
        /// </summary>
        public delegate void GetCOAutoIncrCntDelegate(string channel, out uint data);

        /// <summary>
        /// ConstrainedGenMode appears only on this delegate in this file.
        /// </summary>
        public delegate void GetCOConstrainedGenModeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data);

        public delegate void GetCOCountDelegate(string channel, out uint data);

        /// <summary>
        /// The CO counter timebase group repeats the filter set pattern: an int enable, a double
        /// minimum pulse width, a double rate and a string source. It adds an int sync enable and a
        /// uint master timebase divisor.
        /// </summary>
        public delegate void GetCOCtrTimebaseActiveEdgeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetCOCtrTimebaseDigFltrEnableDelegate(string channel, out int data);

        public delegate void GetCOCtrTimebaseDigFltrMinPulseWidthDelegate(string channel, out double data);

        public delegate void GetCOCtrTimebaseDigFltrTimebaseRateDelegate(string channel, out double data);

        public delegate void GetCOCtrTimebaseDigFltrTimebaseSrcDelegate(string channel, out string data);

        public delegate void GetCOCtrTimebaseDigSyncEnableDelegate(string channel, out int data);

        public delegate void GetCOCtrTimebaseMasterTimebaseDivDelegate(string channel, out uint data);

        public delegate void GetCOCtrTimebaseRateDelegate(string channel, out double data);

        public delegate void GetCOCtrTimebaseSrcDelegate(string channel, out string data);

        /// <summary>
        /// DataTransferMechanism is shared by the CO, DI and DO transfer-mechanism getters. Their
        /// request conditions differ, however: CO and DO use OutputDataTransferCondition, and DI
        /// uses InputDataTransferCondition.
        /// </summary>
        public delegate void GetCODataXferMechDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data);

        public delegate void GetCODataXferReqCondDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data);

        public delegate void GetCOEnableInitialDelayOnRetriggerDelegate(string channel, out int data);

        public delegate void GetCOMemMapEnableDelegate(string channel, out int data);

        /// <summary>
        /// Level1 is used by the output state, the pulse idle state, the pause-trigger level and
        /// several exported-event levels. A method with an out Level1 parameter fits every one of
        /// them.
        /// </summary>
        public delegate void GetCOOutputStateDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        public delegate void GetCOOutputTypeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.COOutputType data);

        public delegate void GetCOPrescalerDelegate(string channel, out uint data);

        /// <summary>
        /// The pulse-done flag, like the ready-for-new-value flag further down, is returned as an
        /// int.
        /// </summary>
        public delegate void GetCOPulseDoneDelegate(string channel, out int data);

        /// <summary>
        /// The duty cycle, frequency and initial delay come back as doubles. Their units are
        /// expressed separately through GetCOPulseFreqUnitsDelegate, which uses FrequencyUnits2.
        /// </summary>
        public delegate void GetCOPulseDutyCycDelegate(string channel, out double data);

        public delegate void GetCOPulseFreqDelegate(string channel, out double data);

        public delegate void GetCOPulseFreqInitialDelayDelegate(string channel, out double data);

        public delegate void GetCOPulseFreqUnitsDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data);

        /// <summary>
        /// Pulse high and low durations come in two forms: ticks, which are uint, and time, which
        /// is a double. Each form has its own delegate, so a test must supply both if both are
        /// read.
        /// </summary>
        public delegate void GetCOPulseHighTicksDelegate(string channel, out uint data);

        public delegate void GetCOPulseHighTimeDelegate(string channel, out double data);

        public delegate void GetCOPulseIdleStateDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        public delegate void GetCOPulseLowTicksDelegate(string channel, out uint data);

        public delegate void GetCOPulseLowTimeDelegate(string channel, out double data);

        public delegate void GetCOPulseTermDelegate(string channel, out string data);

        /// <summary>
        /// The initial delay likewise has a uint ticks form and a double time form.
        /// </summary>
        public delegate void GetCOPulseTicksInitialDelayDelegate(string channel, out uint data);

        public delegate void GetCOPulseTimeInitialDelayDelegate(string channel, out double data);

        public delegate void GetCOPulseTimeUnitsDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data);

        public delegate void GetCORdyForNewValDelegate(string channel, out int data);

        public delegate void GetCOUsbXferReqCountDelegate(string channel, out uint data);

        public delegate void GetCOUsbXferReqSizeDelegate(string channel, out uint data);

        public delegate void GetCOUseOnlyOnBrdMemDelegate(string channel, out int data);

        /// <summary>
        /// The Chan getters are still per-channel. The description and the type return a string and
        /// a ChannelType respectively, and the global flag returns an int.
        /// </summary>
        public delegate void GetChanDescrDelegate(string channel, out string data);

        public delegate void GetChanIsGlobalDelegate(string channel, out int data);

        public delegate void GetChanSyncUnlockBehaviorDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior data);

        public delegate void GetChanTypeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.ChannelType data);

        /// <summary>
        /// The change-detection getters take no channel argument, even though their results name
        /// physical channels. A bound method receives only the out string.
        /// </summary>
        public delegate void GetChangeDetectDIFallingEdgePhysicalChansDelegate(out string data);

        public delegate void GetChangeDetectDIRisingEdgePhysicalChansDelegate(out string data);

        /// <summary>
        /// The change-detection tristate getter returns an int and, like the others in its group,
        /// takes no channel.
        /// </summary>
        public delegate void GetChangeDetectDITristateDelegate(out int data);

        /// <summary>
        /// The DI getters start here. The acquire-on value uses
        /// SampleClockActiveOrInactiveEdgeSelection, the same type as the DO generate-on value.
        /// </summary>
        public delegate void GetDIAcquireOnDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection data);

        public delegate void GetDIDataXferMechDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data);

        public delegate void GetDIDataXferReqCondDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data);

        /// <summary>
        /// DI has two separate filter enables, one for bus mode and one plain. Both are int, but
        /// they are distinct delegate types.
        /// </summary>
        public delegate void GetDIDigFltrEnableBusModeDelegate(string channel, out int data);

        public delegate void GetDIDigFltrEnableDelegate(string channel, out int data);

        public delegate void GetDIDigFltrMinPulseWidthDelegate(string channel, out double data);

        public delegate void GetDIDigFltrTimebaseRateDelegate(string channel, out double data);

        public delegate void GetDIDigFltrTimebaseSrcDelegate(string channel, out string data);

        public delegate void GetDIDigSyncEnableDelegate(string channel, out int data);

        public delegate void GetDIInvertLinesDelegate(string channel, out int data);

        public delegate void GetDILogicFamilyDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicFamily data);

        public delegate void GetDIMemMapEnableDelegate(string channel, out int data);

        /// <summary>
        /// The line count is uint for both DI and DO.
        /// </summary>
        public delegate void GetDINumLinesDelegate(string channel, out uint data);

        public delegate void GetDITristateDelegate(string channel, out int data);

        public delegate void GetDIUsbXferReqCountDelegate(string channel, out uint data);

        public delegate void GetDIUsbXferReqSizeDelegate(string channel, out uint data);

        /// <summary>
        /// The DO getters mirror most of the DI set. They add line states, drive type and
        /// overcurrent settings.
        /// </summary>
        public delegate void GetDODataXferMechDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data);

        public delegate void GetDODataXferReqCondDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data);

        public delegate void GetDOGenerateOnDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection data);

        public delegate void GetDOInvertLinesDelegate(string channel, out int data);

        /// <summary>
        /// The done, paused and start line states all use DigitalLineState. These three delegates
        /// have identical shapes.
        /// </summary>
        public delegate void GetDOLineStatesDoneStateDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data);

        public delegate void GetDOLineStatesPausedStateDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data);

        public delegate void GetDOLineStatesStartStateDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DigitalLineState data);

        public delegate void GetDOLogicFamilyDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.LogicFamily data);

        public delegate void GetDOMemMapEnableDelegate(string channel, out int data);

        public delegate void GetDONumLinesDelegate(string channel, out uint data);

        public delegate void GetDOOutputDriveTypeDelegate(string channel, out NationalInstruments.DAQmx.Api.Internal.DigitalDriveType data);

        /// <summary>
        /// The overcurrent auto re-enable flag is an int, while the limit and the re-enable period
        /// are doubles.
        /// </summary>
        public delegate void GetDOOvercurrentAutoReenableDelegate(string channel, out int data);

        public delegate void GetDOOvercurrentLimitDelegate(string channel, out double data);

        public delegate void GetDOOvercurrentReenablePeriodDelegate(string channel, out double data);

        public delegate void GetDOTristateDelegate(string channel, out int data);

        public delegate void GetDOUsbXferReqCountDelegate(string channel, out uint data);

        public delegate void GetDOUsbXferReqSizeDelegate(string channel, out uint data);

        public delegate void GetDOUseOnlyOnBrdMemDelegate(string channel, out int data);

        /// <summary>
        /// The plain delay getters take no argument. The Ex forms that follow add a leading string
        /// of device names but keep the same out types: double for the delay and DigitalWidthUnits2
        /// for its units.
        /// </summary>
        public delegate void GetDelayFromSampClkDelayDelegate(out double data);

        /// <summary>
        /// The first parameter here is named deviceNames rather than channel. Parameter names do
        /// not affect delegate compatibility, so any method taking a string and an out double can
        /// bind.
        /// </summary>
        public delegate void GetDelayFromSampClkDelayExDelegate(string deviceNames, out double data);

        public delegate void GetDelayFromSampClkDelayUnitsDelegate(out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits2 data);

        public delegate void GetDelayFromSampClkDelayUnitsExDelegate(string deviceNames, out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits2 data);

        /// <summary>
        /// The digital-edge trigger getters are task-level and take only the out value. The advance
        /// trigger has just three getters: filter enable, edge and source.
        /// </summary>
        public delegate void GetDigEdgeAdvTrigDigFltrEnableDelegate(out int data);

        public delegate void GetDigEdgeAdvTrigEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetDigEdgeAdvTrigSrcDelegate(out string data);

        /// <summary>
        /// The arm-start, reference and start trigger groups each have seven getters with the same
        /// sequence of types: int, double, double, string, int, Edge1, string.
        /// </summary>
        public delegate void GetDigEdgeArmStartTrigDigFltrEnableDelegate(out int data);

        public delegate void GetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetDigEdgeArmStartTrigDigSyncEnableDelegate(out int data);

        public delegate void GetDigEdgeArmStartTrigEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetDigEdgeArmStartTrigSrcDelegate(out string data);

        public delegate void GetDigEdgeRefTrigDigFltrEnableDelegate(out int data);

        public delegate void GetDigEdgeRefTrigDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetDigEdgeRefTrigDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetDigEdgeRefTrigDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetDigEdgeRefTrigDigSyncEnableDelegate(out int data);

        public delegate void GetDigEdgeRefTrigEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetDigEdgeRefTrigSrcDelegate(out string data);

        public delegate void GetDigEdgeStartTrigDigFltrEnableDelegate(out int data);

        public delegate void GetDigEdgeStartTrigDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetDigEdgeStartTrigDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetDigEdgeStartTrigDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetDigEdgeStartTrigDigSyncEnableDelegate(out int data);

        public delegate void GetDigEdgeStartTrigEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetDigEdgeStartTrigSrcDelegate(out string data);

        /// <summary>
        /// The watchdog expiration trigger has only an edge and a source getter.
        /// </summary>
        public delegate void GetDigEdgeWatchdogExpirTrigEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetDigEdgeWatchdogExpirTrigSrcDelegate(out string data);

        /// <summary>
        /// The digital-level pause trigger follows the filter pattern. It ends with a Level1 "when"
        /// value instead of an edge.
        /// </summary>
        public delegate void GetDigLvlPauseTrigDigFltrEnableDelegate(out int data);

        public delegate void GetDigLvlPauseTrigDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetDigLvlPauseTrigDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetDigLvlPauseTrigDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetDigLvlPauseTrigDigSyncEnableDelegate(out int data);

        public delegate void GetDigLvlPauseTrigSrcDelegate(out string data);

        public delegate void GetDigLvlPauseTrigWhenDelegate(out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        /// <summary>
        /// The pattern triggers return their pattern and their source as strings. Their "when"
        /// condition uses DigitalPatternCondition1 for the pause, reference and start variants
        /// alike.
        /// </summary>
        public delegate void GetDigPatternPauseTrigPatternDelegate(out string data);

        public delegate void GetDigPatternPauseTrigSrcDelegate(out string data);

        public delegate void GetDigPatternPauseTrigWhenDelegate(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data);

        public delegate void GetDigPatternRefTrigPatternDelegate(out string data);

        public delegate void GetDigPatternRefTrigSrcDelegate(out string data);

        public delegate void GetDigPatternRefTrigWhenDelegate(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data);

        public delegate void GetDigPatternStartTrigPatternDelegate(out string data);

        public delegate void GetDigPatternStartTrigSrcDelegate(out string data);

        public delegate void GetDigPatternStartTrigWhenDelegate(out NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 data);

        /// <summary>
        /// The Exported getters are all task-level. Output terminals are strings, pulse polarities
        /// and active levels use Polarity2, and delays and widths are doubles.
        /// </summary>
        public delegate void GetExported10MHzRefClkOutputTermDelegate(out string data);

        public delegate void GetExported20MHzTimebaseOutputTermDelegate(out string data);

        public delegate void GetExportedAIConvClkOutputTermDelegate(out string data);

        public delegate void GetExportedAIConvClkPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedAIHoldCmpltEventOutputTermDelegate(out string data);

        public delegate void GetExportedAIHoldCmpltEventPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedAdvCmpltEventDelayDelegate(out double data);

        public delegate void GetExportedAdvCmpltEventOutputTermDelegate(out string data);

        public delegate void GetExportedAdvCmpltEventPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedAdvCmpltEventPulseWidthDelegate(out double data);

        public delegate void GetExportedAdvTrigOutputTermDelegate(out string data);

        public delegate void GetExportedAdvTrigPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedAdvTrigPulseWidthDelegate(out double data);

        /// <summary>
        /// The advance-trigger pulse width units use DigitalWidthUnits3, whereas the delay units
        /// earlier use DigitalWidthUnits2.
        /// </summary>
        public delegate void GetExportedAdvTrigPulseWidthUnitsDelegate(out NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits3 data);

        public delegate void GetExportedChangeDetectEventOutputTermDelegate(out string data);

        public delegate void GetExportedChangeDetectEventPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        /// <summary>
        /// The output behaviors use three different enums: ExportActions2 for counter-output
        /// events, ExportActions5 for handshake events and ExportActions3 for the sample clock.
        /// </summary>
        public delegate void GetExportedCtrOutEventOutputBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.ExportActions2 data);

        public delegate void GetExportedCtrOutEventOutputTermDelegate(out string data);

        public delegate void GetExportedCtrOutEventPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedCtrOutEventToggleIdleStateDelegate(out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        public delegate void GetExportedDataActiveEventLvlActiveLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedDataActiveEventOutputTermDelegate(out string data);

        public delegate void GetExportedDividedSampClkTimebaseOutputTermDelegate(out string data);

        public delegate void GetExportedHshkEventDelayDelegate(out double data);

        /// <summary>
        /// The interlocked assert-on-start flag is an int. The asserted level is a Level1, and the
        /// deassert delay is a double.
        /// </summary>
        public delegate void GetExportedHshkEventInterlockedAssertOnStartDelegate(out int data);

        public delegate void GetExportedHshkEventInterlockedAssertedLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        public delegate void GetExportedHshkEventInterlockedDeassertDelayDelegate(out double data);

        public delegate void GetExportedHshkEventOutputBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.ExportActions5 data);

        public delegate void GetExportedHshkEventOutputTermDelegate(out string data);

        public delegate void GetExportedHshkEventPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedHshkEventPulseWidthDelegate(out double data);

        public delegate void GetExportedPauseTrigLvlActiveLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedPauseTrigOutputTermDelegate(out string data);

        public delegate void GetExportedRdyForStartEventLvlActiveLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedRdyForStartEventOutputTermDelegate(out string data);

        /// <summary>
        /// The custom threshold is a uint. It is paired with a DeassertCondition getter for the
        /// condition itself.
        /// </summary>
        public delegate void GetExportedRdyForXferEventDeassertCondCustomThresholdDelegate(out uint data);

        public delegate void GetExportedRdyForXferEventDeassertCondDelegate(out NationalInstruments.DAQmx.Api.Internal.DeassertCondition data);

        public delegate void GetExportedRdyForXferEventLvlActiveLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedRdyForXferEventOutputTermDelegate(out string data);

        public delegate void GetExportedRefTrigOutputTermDelegate(out string data);

        public delegate void GetExportedRefTrigPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedSampClkDelayOffsetDelegate(out double data);

        public delegate void GetExportedSampClkOutputBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.ExportActions3 data);

        public delegate void GetExportedSampClkOutputTermDelegate(out string data);

        public delegate void GetExportedSampClkPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedSampClkTimebaseOutputTermDelegate(out string data);

        public delegate void GetExportedStartTrigOutputTermDelegate(out string data);

        public delegate void GetExportedStartTrigPulsePolarityDelegate(out NationalInstruments.DAQmx.Api.Internal.Polarity2 data);

        public delegate void GetExportedSyncPulseEventOutputTermDelegate(out string data);

        public delegate void GetExportedWatchdogExpiredEventOutputTermDelegate(out string data);

        /// <summary>
        /// The first sample clock and the first sample timestamp each pair a Timescale2 getter with
        /// a System.DateTime value getter. The reference trigger timestamp does the same further
        /// down.
        /// </summary>
        public delegate void GetFirstSampClkTimescaleDelegate(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data);

        /// <summary>
        /// A System.DateTime out parameter carries its own Kind. Nothing in this signature
        /// constrains that Kind.
        /// </summary>
        public delegate void GetFirstSampClkWhenDelegate(out System.DateTime data);

        public delegate void GetFirstSampTimestampEnableDelegate(out int data);

        public delegate void GetFirstSampTimestampTimescaleDelegate(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data);

        public delegate void GetFirstSampTimestampValDelegate(out System.DateTime data);

        public delegate void GetHshkDelayAfterXferDelegate(out double data);

        public delegate void GetHshkSampleInputDataWhenDelegate(out NationalInstruments.DAQmx.Api.Internal.SampleInputDataWhen data);

        public delegate void GetHshkStartCondDelegate(out NationalInstruments.DAQmx.Api.Internal.HandshakeStartCondition data);

        public delegate void GetHshkTrigTypeDelegate(out NationalInstruments.DAQmx.Api.Internal.TriggerType9 data);

        public delegate void GetImplicitUnderflowBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior data);

        public delegate void GetInterlockedHshkTrigAssertedLvlDelegate(out NationalInstruments.DAQmx.Api.Internal.Level1 data);

        public delegate void GetInterlockedHshkTrigSrcDelegate(out string data);

        public delegate void GetLoggingFilePathDelegate(out string data);

        /// <summary>
        /// The preallocation size and the samples per file are ulong, so values above 4294967295
        /// fit. The file write size, by contrast, is a uint.
        /// </summary>
        public delegate void GetLoggingFilePreallocationSizeDelegate(out ulong data);

        public delegate void GetLoggingFileWriteSizeDelegate(out uint data);

        public delegate void GetLoggingModeDelegate(out NationalInstruments.DAQmx.Api.Internal.LoggingMode data);

        /// <summary>
        /// The logging pause flag is an int. The mode and the TDMS operation use LoggingMode and
        /// LoggingOperation.
        /// </summary>
        public delegate void GetLoggingPauseDelegate(out int data);

        public delegate void GetLoggingSampsPerFileDelegate(out ulong data);

        public delegate void GetLoggingTDMSGroupNameDelegate(out string data);

        public delegate void GetLoggingTDMSOperationDelegate(out NationalInstruments.DAQmx.Api.Internal.LoggingOperation data);

        public delegate void GetMasterTimebaseRateDelegate(out double data);

        public delegate void GetMasterTimebaseSrcDelegate(out string data);

        /// <summary>
        /// The three indexed getters take a uint index and name their out parameter buffer. A
        /// negative index literal will not compile without a cast.
        /// </summary>
        public delegate void GetNthTaskChannelDelegate(uint index, out string buffer);

        public delegate void GetNthTaskDeviceDelegate(uint index, out string buffer);

        public delegate void GetNthTaskReadChannelDelegate(uint index, out string buffer);

        public delegate void GetOnDemandSimultaneousAOEnableDelegate(out int data);

        public delegate void GetPauseTrigTermDelegate(out string data);

        public delegate void GetPauseTrigTypeDelegate(out NationalInstruments.DAQmx.Api.Internal.TriggerType6 data);

        /// <summary>
        /// GetPhysicalChanNameDelegate takes a channel argument even though the getters around it
        /// are task-level.
        /// </summary>
        public delegate void GetPhysicalChanNameDelegate(string channel, out string data);

        public delegate void GetReadAccessoryInsertionOrRemovalDetectedDelegate(out int data);

        public delegate void GetReadAutoStartDelegate(out int data);

        /// <summary>
        /// The available samples per channel is a uint. The current read position and the total
        /// samples acquired are ulong, so a double backing these values must produce two unsigned
        /// widths.
        /// </summary>
        public delegate void GetReadAvailSampPerChanDelegate(out uint data);

        public delegate void GetReadChangeDetectHasOverflowedDelegate(out int data);

        public delegate void GetReadChannelsToReadDelegate(out string data);

        /// <summary>
        /// Each read fault category comes as a pair: a string getter for the channel names and an
        /// int getter for whether any exist. The pairs repeat for common-mode range, excitation,
        /// input limits, open channels, overcurrent, overload, overtemperature, PLL lock, power
        /// supply and sync lock.
        /// </summary>
        public delegate void GetReadCommonModeRangeErrorChansDelegate(out string data);

        public delegate void GetReadCommonModeRangeErrorChansExistDelegate(out int data);

        public delegate void GetReadCurrReadPosDelegate(out ulong data);

        public delegate void GetReadDevsWithInsertedOrRemovedAccessoriesDelegate(out string data);

        public delegate void GetReadDigitalLinesBytesPerChanDelegate(out uint data);

        public delegate void GetReadExcitFaultChansDelegate(out string data);

        public delegate void GetReadExcitFaultChansExistDelegate(out int data);

        public delegate void GetReadInputLimitsFaultChansDelegate(out string data);

        public delegate void GetReadInputLimitsFaultChansExistDelegate(out int data);

        public delegate void GetReadNumChansDelegate(out uint data);

        /// <summary>
        /// The read offset is a signed int, so negative values fit. This differs from the unsigned
        /// current read position at GetReadCurrReadPosDelegate.
        /// </summary>
        public delegate void GetReadOffsetDelegate(out int data);

        public delegate void GetReadOpenChansDelegate(out string data);

        /// <summary>
        /// GetReadOpenChansDetailsDelegate is an extra string getter in the open-channel set. That
        /// set therefore has three delegates rather than two.
        /// </summary>
        public delegate void GetReadOpenChansDetailsDelegate(out string data);

        public delegate void GetReadOpenChansExistDelegate(out int data);

        public delegate void GetReadOpenCurrentLoopChansDelegate(out string data);

        public delegate void GetReadOpenCurrentLoopChansExistDelegate(out int data);

        public delegate void GetReadOpenThrmcplChansDelegate(out string data);

        public delegate void GetReadOpenThrmcplChansExistDelegate(out int data);

        /// <summary>
        /// The overwrite mode, the relative-to setting and the wait mode use OverwriteMode1,
        /// ReadRelativeTo and WaitMode. The sleep time is a double.
        /// </summary>
        public delegate void GetReadOverWriteDelegate(out NationalInstruments.DAQmx.Api.Internal.OverwriteMode1 data);

        public delegate void GetReadOvercurrentChansDelegate(out string data);

        public delegate void GetReadOvercurrentChansExistDelegate(out int data);

        public delegate void GetReadOverloadedChansDelegate(out string data);

        public delegate void GetReadOverloadedChansExistDelegate(out int data);

        public delegate void GetReadOvertemperatureChansDelegate(out string data);

        public delegate void GetReadOvertemperatureChansExistDelegate(out int data);

        public delegate void GetReadPLLUnlockedChansDelegate(out string data);

        public delegate void GetReadPLLUnlockedChansExistDelegate(out int data);

        public delegate void GetReadPowerSupplyFaultChansDelegate(out string data);

        public delegate void GetReadPowerSupplyFaultChansExistDelegate(out int data);

        public delegate void GetReadRawDataWidthDelegate(out uint data);

        public delegate void GetReadReadAllAvailSampDelegate(out int data);

        public delegate void GetReadRelativeToDelegate(out NationalInstruments.DAQmx.Api.Internal.ReadRelativeTo data);

        public delegate void GetReadSleepTimeDelegate(out double data);

        public delegate void GetReadSyncUnlockedChansDelegate(out string data);

        public delegate void GetReadSyncUnlockedChansExistDelegate(out int data);

        public delegate void GetReadTotalSampPerChanAcquiredDelegate(out ulong data);

        public delegate void GetReadWaitModeDelegate(out NationalInstruments.DAQmx.Api.Internal.WaitMode data);

        public delegate void GetRealTimeConvLateErrorsToWarningsDelegate(out int data);

        public delegate void GetRealTimeNumOfWarmupItersDelegate(out uint data);

        public delegate void GetRealTimeReportMissedSampDelegate(out int data);

        /// <summary>
        /// The real-time wait-for-next-sample-clock mode uses WaitMode3, and the write recovery
        /// mode uses WaitMode4. Neither can be backed by a method returning the read WaitMode.
        /// </summary>
        public delegate void GetRealTimeWaitForNextSampClkWaitModeDelegate(out NationalInstruments.DAQmx.Api.Internal.WaitMode3 data);

        public delegate void GetRealTimeWriteRecoveryModeDelegate(out NationalInstruments.DAQmx.Api.Internal.WaitMode4 data);

        /// <summary>
        /// The reference clock rate is a double and its source is a string. The master timebase
        /// getters above follow the same pairing.
        /// </summary>
        public delegate void GetRefClkRateDelegate(out double data);

        public delegate void GetRefClkSrcDelegate(out string data);

        /// <summary>
        /// The RefTrig getters return flags as int, counts as uint, delays and windows as double,
        /// and the type as TriggerType8.
        /// </summary>
        public delegate void GetRefTrigAutoTrigEnableDelegate(out int data);

        public delegate void GetRefTrigAutoTriggeredDelegate(out int data);

        public delegate void GetRefTrigDelayDelegate(out double data);

        public delegate void GetRefTrigMaxNumTrigsToDetectDelegate(out uint data);

        public delegate void GetRefTrigPretrigSamplesDelegate(out uint data);

        public delegate void GetRefTrigRetriggerWinDelegate(out double data);

        public delegate void GetRefTrigRetriggerableDelegate(out int data);

        public delegate void GetRefTrigTermDelegate(out string data);

        public delegate void GetRefTrigTimestampEnableDelegate(out int data);

        public delegate void GetRefTrigTimestampTimescaleDelegate(out NationalInstruments.DAQmx.Api.Internal.Timescale2 data);

        public delegate void GetRefTrigTimestampValDelegate(out System.DateTime data);

        public delegate void GetRefTrigTrigWinDelegate(out double data);

        public delegate void GetRefTrigTypeDelegate(out NationalInstruments.DAQmx.Api.Internal.TriggerType8 data);

        public delegate void GetSampClkActiveEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        public delegate void GetSampClkDigFltrEnableDelegate(out int data);

        public delegate void GetSampClkDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetSampClkDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetSampClkDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetSampClkDigSyncEnableDelegate(out int data);

        /// <summary>
        /// The sample clock getters mix a double maximum rate and rate, string source and terminal,
        /// OverflowBehavior and UnderflowBehavior. UnderflowBehavior is the same enum as the
        /// implicit underflow getter.
        /// </summary>
        public delegate void GetSampClkMaxRateDelegate(out double data);

        public delegate void GetSampClkOverrunBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.OverflowBehavior data);

        public delegate void GetSampClkRateDelegate(out double data);

        public delegate void GetSampClkSrcDelegate(out string data);

        public delegate void GetSampClkTermDelegate(out string data);

        public delegate void GetSampClkTimebaseActiveEdgeDelegate(out NationalInstruments.DAQmx.Api.Internal.Edge1 data);

        /// <summary>
        /// The sample clock timebase divisor and the master timebase divisor are both uint.
        /// </summary>
        public delegate void GetSampClkTimebaseDivDelegate(out uint data);

        public delegate void GetSampClkTimebaseMasterTimebaseDivDelegate(out uint data);

        public delegate void GetSampClkTimebaseRateDelegate(out double data);

        public delegate void GetSampClkTimebaseSrcDelegate(out string data);

        public delegate void GetSampClkTimebaseTermDelegate(out string data);

        public delegate void GetSampClkUnderflowBehaviorDelegate(out NationalInstruments.DAQmx.Api.Internal.UnderflowBehavior data);

        public delegate void GetSampClkWriteWfmUseInitialWfmDTDelegate(out int data);

        public delegate void GetSampQuantSampModeDelegate(out NationalInstruments.DAQmx.Api.Internal.AcquisitionType data);

        /// <summary>
        /// The samples per channel is a ulong, unlike the uint timing engine. The sample mode uses
        /// AcquisitionType and the timing type uses SampleTimingType.
        /// </summary>
        public delegate void GetSampQuantSampPerChanDelegate(out ulong data);

        public delegate void GetSampTimingEngineDelegate(out uint data);

        public delegate void GetSampTimingTypeDelegate(out NationalInstruments.DAQmx.Api.Internal.SampleTimingType data);

        /// <summary>
        /// The start trigger delay is a double and takes no channel, like the other trigger and
        /// timing getters after the Chan group.
        /// </summary>
        public delegate void GetStartTrigDelayDelegate(out double data);
    }
}
