/*
 * Declares a block of void delegate types nested in DaqTask, one per named setting, each taking
 * the new value as a final parameter called data. Channel-level settings take a channel string
 * before the value, the two Ex variants take a deviceNames string instead, and task-level settings
 * take only the value. The value's type gives the setting's shape: double for real quantities,
 * uint or ulong for counts and sizes, int for enable-style switches and signed values, string for
 * terminals, sources and patterns, DateTime once, and a named enum for each choice.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Pulse-frequency input settings start the channel-level block; every delegate from here
        /// through SetCOUseOnlyOnBrdMemDelegate takes (string channel, value), so the channel name
        /// always comes first and the setting value second. Swapping the two string parameters in
        /// SetCIPulseFreqTermDelegate would still compile, because both are strings.
        /// </summary>
        public delegate void SetCIPulseFreqStartEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIPulseFreqTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIPulseFreqTermDelegate(string channel, string data);
        public delegate void SetCIPulseFreqUnitsDelegate(string channel, FrequencyUnits2 data);
        /// <summary>
        /// Enable-style settings such as this digital filter switch are typed int, not bool, so the
        /// delegate signature accepts any integer; nothing in the type limits the value to two
        /// states. The same int pattern repeats for every DigFltrEnable and DigSyncEnable delegate
        /// below.
        /// </summary>
        public delegate void SetCIPulseTicksDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIPulseTicksDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIPulseTicksDigFltrTimebaseRateDelegate(string channel, double data);
        /// <summary>
        /// Timebase source settings take a plain string, while the matching timebase rate on the
        /// line above takes a double; the pair appears together in each filter group, so changing
        /// one signature usually means checking its sibling.
        /// </summary>
        public delegate void SetCIPulseTicksDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIPulseTicksDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIPulseTicksLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIPulseTicksStartEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIPulseTicksTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIPulseTicksTermDelegate(string channel, string data);
        public delegate void SetCIPulseTimeDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIPulseTimeDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIPulseTimeDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIPulseTimeDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIPulseTimeDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIPulseTimeLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIPulseTimeStartEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIPulseTimeTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIPulseTimeTermDelegate(string channel, string data);
        /// <summary>
        /// Pulse time units use TimeUnits2 while pulse width (SetCIPulseWidthUnitsDelegate) and
        /// semi-period use TimeUnits3; these are distinct enum types, so a TimeUnits3 value cannot
        /// be passed here without an explicit cast, and changing which enum a delegate names
        /// changes which values compile at call sites.
        /// </summary>
        public delegate void SetCIPulseTimeUnitsDelegate(string channel, TimeUnits2 data);
        public delegate void SetCIPulseWidthDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIPulseWidthDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIPulseWidthDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIPulseWidthDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIPulseWidthDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIPulseWidthLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIPulseWidthStartingEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIPulseWidthTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIPulseWidthTermDelegate(string channel, string data);
        public delegate void SetCIPulseWidthUnitsDelegate(string channel, TimeUnits3 data);
        /// <summary>
        /// Sample clock overrun behaviour is an enum, and the sentinel value on the next line is a
        /// signed int, so negative sentinel values are representable, unlike the uint count
        /// settings elsewhere in this block.
        /// </summary>
        public delegate void SetCISampClkOverrunBehaviorDelegate(string channel, SampClkOverrunBehavior data);
        public delegate void SetCISampClkOverrunSentinelValDelegate(string channel, int data);
        public delegate void SetCISemiPeriodDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCISemiPeriodDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCISemiPeriodDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCISemiPeriodDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCISemiPeriodDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCISemiPeriodLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCISemiPeriodStartingEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCISemiPeriodTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCISemiPeriodTermDelegate(string channel, string data);
        public delegate void SetCISemiPeriodUnitsDelegate(string channel, TimeUnits3 data);
        /// <summary>
        /// Threshold voltage is a double with no range restriction in the signature; any limits
        /// would have to be enforced by whatever the delegate is bound to.
        /// </summary>
        public delegate void SetCIThreshVoltageDelegate(string channel, double data);
        /// <summary>
        /// Initial seconds is a uint, so negative values cannot be expressed and the largest value
        /// a caller can pass is 4294967295; a long or negative int needs an explicit conversion
        /// first.
        /// </summary>
        public delegate void SetCITimestampInitialSecondsDelegate(string channel, uint data);
        /// <summary>
        /// Timestamp units use the unnumbered TimeUnits enum, a different type from TimeUnits2 and
        /// TimeUnits3 used by the pulse and edge-separation settings.
        /// </summary>
        public delegate void SetCITimestampUnitsDelegate(string channel, TimeUnits data);
        /// <summary>
        /// The two-edge separation settings come as a First group and a Second group with identical
        /// member names and parameter types; keeping them parallel means a signature change to one
        /// side normally has to be mirrored on the other.
        /// </summary>
        public delegate void SetCITwoEdgeSepFirstDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCITwoEdgeSepFirstDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCITwoEdgeSepFirstEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCITwoEdgeSepFirstLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCITwoEdgeSepFirstTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCITwoEdgeSepFirstTermDelegate(string channel, string data);
        public delegate void SetCITwoEdgeSepSecondDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCITwoEdgeSepSecondDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCITwoEdgeSepSecondEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCITwoEdgeSepSecondLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCITwoEdgeSepSecondTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCITwoEdgeSepSecondTermDelegate(string channel, string data);
        /// <summary>
        /// Two-edge separation units share TimeUnits3 with pulse width and semi-period, not
        /// TimeUnits2 with pulse time.
        /// </summary>
        public delegate void SetCITwoEdgeSepUnitsDelegate(string channel, TimeUnits3 data);
        /// <summary>
        /// USB transfer request count and size are both uint; the same pair appears for counter
        /// input here, counter output, digital input and digital output, each with the same (string
        /// channel, uint) shape.
        /// </summary>
        public delegate void SetCIUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetCIUsbXferReqSizeDelegate(string channel, uint data);
        /// <summary>
        /// Angular encoders describe resolution as a uint count of pulses per revolution, whereas
        /// the linear encoder setting further down uses a double distance per pulse, so fractional
        /// distances are allowed only on the linear side.
        /// </summary>
        public delegate void SetCIVelocityAngEncoderPulsesPerRevDelegate(string channel, uint data);
        public delegate void SetCIVelocityAngEncoderUnitsDelegate(string channel, AngularVelocityUnits data);
        public delegate void SetCIVelocityDivDelegate(string channel, uint data);
        /// <summary>
        /// Velocity encoder A and B inputs each get the same set of filter, logic-level and
        /// terminal delegates, but unlike the pulse groups neither has a DigSyncEnable delegate.
        /// </summary>
        public delegate void SetCIVelocityEncoderAInputDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIVelocityEncoderAInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIVelocityEncoderAInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIVelocityEncoderAInputTermDelegate(string channel, string data);
        public delegate void SetCIVelocityEncoderBInputDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIVelocityEncoderBInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIVelocityEncoderBInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIVelocityEncoderBInputTermDelegate(string channel, string data);
        /// <summary>
        /// Decoding type uses EncoderType2, a separate enum from the unit enums above, so decoding
        /// choices and unit choices cannot be mixed up at compile time.
        /// </summary>
        public delegate void SetCIVelocityEncoderDecodingTypeDelegate(string channel, EncoderType2 data);
        public delegate void SetCIVelocityLinEncoderDistPerPulseDelegate(string channel, double data);
        public delegate void SetCIVelocityLinEncoderUnitsDelegate(string channel, VelocityUnits data);
        /// <summary>
        /// Measurement time is a double, while the divisor on SetCIVelocityDivDelegate is a uint,
        /// so the divisor cannot be fractional or negative.
        /// </summary>
        public delegate void SetCIVelocityMeasTimeDelegate(string channel, double data);
        /// <summary>
        /// Counter output settings begin here and keep the (string channel, value) shape; the
        /// auto-increment count is a uint.
        /// </summary>
        public delegate void SetCOAutoIncrCntDelegate(string channel, uint data);
        public delegate void SetCOConstrainedGenModeDelegate(string channel, ConstrainedGenMode data);
        public delegate void SetCOCtrTimebaseActiveEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCOCtrTimebaseDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCOCtrTimebaseDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCOCtrTimebaseDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCOCtrTimebaseDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCOCtrTimebaseDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCOCtrTimebaseMasterTimebaseDivDelegate(string channel, uint data);
        public delegate void SetCOCtrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCOCtrTimebaseSrcDelegate(string channel, string data);
        /// <summary>
        /// Data transfer mechanism uses the shared DataTransferMechanism enum, as do the DI and DO
        /// versions, but the request condition differs: counter output and digital output take
        /// OutputDataTransferCondition while digital input takes InputDataTransferCondition.
        /// </summary>
        public delegate void SetCODataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetCODataXferReqCondDelegate(string channel, OutputDataTransferCondition data);
        public delegate void SetCOEnableInitialDelayOnRetriggerDelegate(string channel, int data);
        public delegate void SetCOMemMapEnableDelegate(string channel, int data);
        public delegate void SetCOPrescalerDelegate(string channel, uint data);
        /// <summary>
        /// Duty cycle and frequency are both doubles, so a caller may pass any real value,
        /// including values outside zero to one for the duty cycle; the signature does not check
        /// it.
        /// </summary>
        public delegate void SetCOPulseDutyCycDelegate(string channel, double data);
        public delegate void SetCOPulseFreqDelegate(string channel, double data);
        public delegate void SetCOPulseFreqInitialDelayDelegate(string channel, double data);
        public delegate void SetCOPulseFreqUnitsDelegate(string channel, FrequencyUnits2 data);
        /// <summary>
        /// High and low durations come in two forms: ticks as uint and time as double; the initial
        /// delay follows the same split with SetCOPulseTicksInitialDelayDelegate and
        /// SetCOPulseTimeInitialDelayDelegate, plus a separate double for the frequency-based
        /// delay.
        /// </summary>
        public delegate void SetCOPulseHighTicksDelegate(string channel, uint data);
        public delegate void SetCOPulseHighTimeDelegate(string channel, double data);
        /// <summary>
        /// Idle state uses Level1, the same enum used by the toggle idle state, the pause trigger
        /// level, and both interlocked handshake asserted levels, so changing Level1 affects all of
        /// them.
        /// </summary>
        public delegate void SetCOPulseIdleStateDelegate(string channel, Level1 data);
        public delegate void SetCOPulseLowTicksDelegate(string channel, uint data);
        public delegate void SetCOPulseLowTimeDelegate(string channel, double data);
        public delegate void SetCOPulseTermDelegate(string channel, string data);
        public delegate void SetCOPulseTicksInitialDelayDelegate(string channel, uint data);
        public delegate void SetCOPulseTimeInitialDelayDelegate(string channel, double data);
        public delegate void SetCOPulseTimeUnitsDelegate(string channel, TimeUnits2 data);
        public delegate void SetCOUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetCOUsbXferReqSizeDelegate(string channel, uint data);
        public delegate void SetCOUseOnlyOnBrdMemDelegate(string channel, int data);
        /// <summary>
        /// Channel description and sync unlock behaviour are the last per-channel settings before
        /// the change-detection group switches to task-level signatures.
        /// </summary>
        public delegate void SetChanDescrDelegate(string channel, string data);
        public delegate void SetChanSyncUnlockBehaviorDelegate(string channel, SyncUnlockBehavior data);
        /// <summary>
        /// Change detection delegates take no channel parameter; the physical channel list itself
        /// is passed as the data string, and the tristate switch on
        /// SetChangeDetectDITristateDelegate takes only an int.
        /// </summary>
        public delegate void SetChangeDetectDIFallingEdgePhysicalChansDelegate(string data);
        public delegate void SetChangeDetectDIRisingEdgePhysicalChansDelegate(string data);
        public delegate void SetChangeDetectDITristateDelegate(int data);
        /// <summary>
        /// Acquire-on and generate-on both use SampleClockActiveOrInactiveEdgeSelection, so digital
        /// input and output share one enum for choosing the sample clock edge.
        /// </summary>
        public delegate void SetDIAcquireOnDelegate(string channel, SampleClockActiveOrInactiveEdgeSelection data);
        public delegate void SetDIDataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetDIDataXferReqCondDelegate(string channel, InputDataTransferCondition data);
        public delegate void SetDIDigFltrEnableBusModeDelegate(string channel, int data);
        public delegate void SetDIDigFltrEnableDelegate(string channel, int data);
        public delegate void SetDIDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetDIDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetDIDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetDIDigSyncEnableDelegate(string channel, int data);
        public delegate void SetDIInvertLinesDelegate(string channel, int data);
        public delegate void SetDILogicFamilyDelegate(string channel, LogicFamily data);
        public delegate void SetDIMemMapEnableDelegate(string channel, int data);
        public delegate void SetDITristateDelegate(string channel, int data);
        public delegate void SetDIUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetDIUsbXferReqSizeDelegate(string channel, uint data);
        public delegate void SetDODataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetDODataXferReqCondDelegate(string channel, OutputDataTransferCondition data);
        public delegate void SetDOGenerateOnDelegate(string channel, SampleClockActiveOrInactiveEdgeSelection data);
        public delegate void SetDOInvertLinesDelegate(string channel, int data);
        /// <summary>
        /// Done, paused and start line states all take DigitalLineState, so the three delegates are
        /// interchangeable in shape even though they set different states.
        /// </summary>
        public delegate void SetDOLineStatesDoneStateDelegate(string channel, DigitalLineState data);
        public delegate void SetDOLineStatesPausedStateDelegate(string channel, DigitalLineState data);
        public delegate void SetDOLineStatesStartStateDelegate(string channel, DigitalLineState data);
        public delegate void SetDOLogicFamilyDelegate(string channel, LogicFamily data);
        public delegate void SetDOMemMapEnableDelegate(string channel, int data);
        public delegate void SetDOOutputDriveTypeDelegate(string channel, DigitalDriveType data);
        public delegate void SetDOOvercurrentAutoReenableDelegate(string channel, int data);
        /// <summary>
        /// Overcurrent limit and reenable period are doubles, while the auto-reenable switch above
        /// is an int enable like the others.
        /// </summary>
        public delegate void SetDOOvercurrentLimitDelegate(string channel, double data);
        public delegate void SetDOOvercurrentReenablePeriodDelegate(string channel, double data);
        public delegate void SetDOTristateDelegate(string channel, int data);
        public delegate void SetDOUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetDOUsbXferReqSizeDelegate(string channel, uint data);
        public delegate void SetDOUseOnlyOnBrdMemDelegate(string channel, int data);
        /// <summary>
        /// Delay and DelayUnits each come as a task-level version taking only the value and an Ex
        /// version taking a deviceNames string first; both forms use the same value types, double
        /// for the delay and DigitalWidthUnits2 for units.
        /// </summary>
        public delegate void SetDelayFromSampClkDelayDelegate(double data);
        public delegate void SetDelayFromSampClkDelayExDelegate(string deviceNames, double data);
        public delegate void SetDelayFromSampClkDelayUnitsDelegate(DigitalWidthUnits2 data);
        public delegate void SetDelayFromSampClkDelayUnitsExDelegate(string deviceNames, DigitalWidthUnits2 data);
        /// <summary>
        /// Digital edge trigger settings are task-level and take only the value. The arm start,
        /// reference and start trigger groups each have the same seven delegates, while the advance
        /// trigger has only filter enable, edge and source.
        /// </summary>
        public delegate void SetDigEdgeAdvTrigDigFltrEnableDelegate(int data);
        public delegate void SetDigEdgeAdvTrigEdgeDelegate(Edge1 data);
        public delegate void SetDigEdgeAdvTrigSrcDelegate(string data);
        public delegate void SetDigEdgeArmStartTrigDigFltrEnableDelegate(int data);
        public delegate void SetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetDigEdgeArmStartTrigDigSyncEnableDelegate(int data);
        public delegate void SetDigEdgeArmStartTrigEdgeDelegate(Edge1 data);
        public delegate void SetDigEdgeArmStartTrigSrcDelegate(string data);
        public delegate void SetDigEdgeRefTrigDigFltrEnableDelegate(int data);
        public delegate void SetDigEdgeRefTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetDigEdgeRefTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetDigEdgeRefTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetDigEdgeRefTrigDigSyncEnableDelegate(int data);
        public delegate void SetDigEdgeRefTrigEdgeDelegate(Edge1 data);
        public delegate void SetDigEdgeRefTrigSrcDelegate(string data);
        public delegate void SetDigEdgeStartTrigDigFltrEnableDelegate(int data);
        public delegate void SetDigEdgeStartTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetDigEdgeStartTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetDigEdgeStartTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetDigEdgeStartTrigDigSyncEnableDelegate(int data);
        public delegate void SetDigEdgeStartTrigEdgeDelegate(Edge1 data);
        public delegate void SetDigEdgeStartTrigSrcDelegate(string data);
        public delegate void SetDigEdgeWatchdogExpirTrigEdgeDelegate(Edge1 data);
        public delegate void SetDigEdgeWatchdogExpirTrigSrcDelegate(string data);
        /// <summary>
        /// The digital level pause trigger chooses its condition with Level1, while the digital
        /// pattern triggers below choose theirs with DigitalPatternCondition1.
        /// </summary>
        public delegate void SetDigLvlPauseTrigDigFltrEnableDelegate(int data);
        public delegate void SetDigLvlPauseTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetDigLvlPauseTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetDigLvlPauseTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetDigLvlPauseTrigDigSyncEnableDelegate(int data);
        public delegate void SetDigLvlPauseTrigSrcDelegate(string data);
        public delegate void SetDigLvlPauseTrigWhenDelegate(Level1 data);
        /// <summary>
        /// Trigger patterns are passed as strings, so the pattern format is not checked by the
        /// delegate type.
        /// </summary>
        public delegate void SetDigPatternPauseTrigPatternDelegate(string data);
        public delegate void SetDigPatternPauseTrigSrcDelegate(string data);
        public delegate void SetDigPatternPauseTrigWhenDelegate(DigitalPatternCondition1 data);
        public delegate void SetDigPatternRefTrigPatternDelegate(string data);
        public delegate void SetDigPatternRefTrigSrcDelegate(string data);
        public delegate void SetDigPatternRefTrigWhenDelegate(DigitalPatternCondition1 data);
        public delegate void SetDigPatternStartTrigPatternDelegate(string data);
        public delegate void SetDigPatternStartTrigSrcDelegate(string data);
        public delegate void SetDigPatternStartTrigWhenDelegate(DigitalPatternCondition1 data);
        /// <summary>
        /// Exported signal settings mostly take a string output terminal, with pulse polarity and
        /// active levels typed Polarity2 throughout.
        /// </summary>
        public delegate void SetExported10MHzRefClkOutputTermDelegate(string data);
        public delegate void SetExported20MHzTimebaseOutputTermDelegate(string data);
        public delegate void SetExportedAIConvClkOutputTermDelegate(string data);
        public delegate void SetExportedAIHoldCmpltEventOutputTermDelegate(string data);
        public delegate void SetExportedAIHoldCmpltEventPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedAdvCmpltEventDelayDelegate(double data);
        public delegate void SetExportedAdvCmpltEventOutputTermDelegate(string data);
        public delegate void SetExportedAdvCmpltEventPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedAdvCmpltEventPulseWidthDelegate(double data);
        public delegate void SetExportedAdvTrigOutputTermDelegate(string data);
        public delegate void SetExportedAdvTrigPulseWidthDelegate(double data);
        public delegate void SetExportedAdvTrigPulseWidthUnitsDelegate(DigitalWidthUnits3 data);
        public delegate void SetExportedChangeDetectEventOutputTermDelegate(string data);
        public delegate void SetExportedChangeDetectEventPulsePolarityDelegate(Polarity2 data);
        /// <summary>
        /// Output behaviour enums differ per exported signal: ExportActions2 for counter output
        /// events, ExportActions5 for handshake events, and ExportActions3 for the sample clock.
        /// </summary>
        public delegate void SetExportedCtrOutEventOutputBehaviorDelegate(ExportActions2 data);
        public delegate void SetExportedCtrOutEventOutputTermDelegate(string data);
        public delegate void SetExportedCtrOutEventPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedCtrOutEventToggleIdleStateDelegate(Level1 data);
        public delegate void SetExportedDataActiveEventLvlActiveLvlDelegate(Polarity2 data);
        public delegate void SetExportedDataActiveEventOutputTermDelegate(string data);
        public delegate void SetExportedDividedSampClkTimebaseOutputTermDelegate(string data);
        public delegate void SetExportedHshkEventDelayDelegate(double data);
        public delegate void SetExportedHshkEventInterlockedAssertOnStartDelegate(int data);
        public delegate void SetExportedHshkEventInterlockedAssertedLvlDelegate(Level1 data);
        public delegate void SetExportedHshkEventInterlockedDeassertDelayDelegate(double data);
        public delegate void SetExportedHshkEventOutputBehaviorDelegate(ExportActions5 data);
        public delegate void SetExportedHshkEventOutputTermDelegate(string data);
        public delegate void SetExportedHshkEventPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedHshkEventPulseWidthDelegate(double data);
        public delegate void SetExportedPauseTrigLvlActiveLvlDelegate(Polarity2 data);
        public delegate void SetExportedPauseTrigOutputTermDelegate(string data);
        public delegate void SetExportedRdyForStartEventLvlActiveLvlDelegate(Polarity2 data);
        public delegate void SetExportedRdyForStartEventOutputTermDelegate(string data);
        /// <summary>
        /// The ready-for-transfer deassert condition is a DeassertCondition enum, and its custom
        /// threshold is a separate uint delegate.
        /// </summary>
        public delegate void SetExportedRdyForXferEventDeassertCondCustomThresholdDelegate(uint data);
        public delegate void SetExportedRdyForXferEventDeassertCondDelegate(DeassertCondition data);
        public delegate void SetExportedRdyForXferEventLvlActiveLvlDelegate(Polarity2 data);
        public delegate void SetExportedRdyForXferEventOutputTermDelegate(string data);
        public delegate void SetExportedRefTrigOutputTermDelegate(string data);
        public delegate void SetExportedRefTrigPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedSampClkDelayOffsetDelegate(double data);
        public delegate void SetExportedSampClkOutputBehaviorDelegate(ExportActions3 data);
        public delegate void SetExportedSampClkOutputTermDelegate(string data);
        public delegate void SetExportedSampClkPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedSampClkTimebaseOutputTermDelegate(string data);
        public delegate void SetExportedStartTrigOutputTermDelegate(string data);
        public delegate void SetExportedStartTrigPulsePolarityDelegate(Polarity2 data);
        public delegate void SetExportedSyncPulseEventOutputTermDelegate(string data);
        public delegate void SetExportedWatchdogExpiredEventOutputTermDelegate(string data);
        /// <summary>
        /// Timescale2 is shared by the first sample clock timescale, the first sample timestamp
        /// timescale and the reference trigger timestamp timescale.
        /// </summary>
        public delegate void SetFirstSampClkTimescaleDelegate(Timescale2 data);
        /// <summary>
        /// First sample clock time is a System.DateTime, the only setting here that needs the
        /// System import.
        /// </summary>
        public delegate void SetFirstSampClkWhenDelegate(DateTime data);
        public delegate void SetFirstSampTimestampEnableDelegate(int data);
        public delegate void SetFirstSampTimestampTimescaleDelegate(Timescale2 data);
        public delegate void SetHshkDelayAfterXferDelegate(double data);
        public delegate void SetHshkSampleInputDataWhenDelegate(SampleInputDataWhen data);
        public delegate void SetHshkStartCondDelegate(HandshakeStartCondition data);
        /// <summary>
        /// Trigger type enums differ by trigger: TriggerType9 for handshake, TriggerType6 for pause
        /// and TriggerType8 for reference, so one enum value cannot be reused across them without a
        /// cast.
        /// </summary>
        public delegate void SetHshkTrigTypeDelegate(TriggerType9 data);
        public delegate void SetImplicitUnderflowBehaviorDelegate(UnderflowBehavior data);
        public delegate void SetInterlockedHshkTrigAssertedLvlDelegate(Level1 data);
        public delegate void SetInterlockedHshkTrigSrcDelegate(string data);
        /// <summary>
        /// Logging settings: the preallocation size and samples per file are ulong, allowing values
        /// past the uint range that the file write size on SetLoggingFileWriteSizeDelegate is
        /// limited to.
        /// </summary>
        public delegate void SetLoggingFilePathDelegate(string data);
        public delegate void SetLoggingFilePreallocationSizeDelegate(ulong data);
        public delegate void SetLoggingFileWriteSizeDelegate(uint data);
        public delegate void SetLoggingModeDelegate(LoggingMode data);
        public delegate void SetLoggingPauseDelegate(int data);
        public delegate void SetLoggingSampsPerFileDelegate(ulong data);
        public delegate void SetLoggingTDMSGroupNameDelegate(string data);
        public delegate void SetLoggingTDMSOperationDelegate(LoggingOperation data);
        public delegate void SetMasterTimebaseRateDelegate(double data);
        public delegate void SetMasterTimebaseSrcDelegate(string data);
        public delegate void SetOnDemandSimultaneousAOEnableDelegate(int data);
        public delegate void SetPauseTrigTypeDelegate(TriggerType6 data);
        /// <summary>
        /// Physical channel name is the only delegate in this task-level stretch that takes a
        /// channel string before the value.
        /// </summary>
        public delegate void SetPhysicalChanNameDelegate(string channel, string data);
        public delegate void SetReadAutoStartDelegate(int data);
        public delegate void SetReadChannelsToReadDelegate(string data);
        /// <summary>
        /// Read offset is a signed int, so negative offsets can be expressed, unlike the uint
        /// counts elsewhere.
        /// </summary>
        public delegate void SetReadOffsetDelegate(int data);
        public delegate void SetReadOverWriteDelegate(OverwriteMode1 data);
        public delegate void SetReadReadAllAvailSampDelegate(int data);
        public delegate void SetReadRelativeToDelegate(ReadRelativeTo data);
        public delegate void SetReadSleepTimeDelegate(double data);
        /// <summary>
        /// Read wait mode uses WaitMode, while the real-time wait for next sample clock uses
        /// WaitMode3 and write recovery uses WaitMode4; all three are separate enum types.
        /// </summary>
        public delegate void SetReadWaitModeDelegate(WaitMode data);
        public delegate void SetRealTimeConvLateErrorsToWarningsDelegate(int data);
        public delegate void SetRealTimeNumOfWarmupItersDelegate(uint data);
        public delegate void SetRealTimeReportMissedSampDelegate(int data);
        public delegate void SetRealTimeWaitForNextSampClkWaitModeDelegate(WaitMode3 data);
        public delegate void SetRealTimeWriteRecoveryModeDelegate(WaitMode4 data);
        public delegate void SetRefClkRateDelegate(double data);
        public delegate void SetRefClkSrcDelegate(string data);
        public delegate void SetRefTrigAutoTrigEnableDelegate(int data);
        public delegate void SetRefTrigDelayDelegate(double data);
        /// <summary>
        /// Reference trigger counts are uint, so neither the maximum number of triggers nor the
        /// pretrigger sample count can be negative, while the delay and both window settings are
        /// doubles.
        /// </summary>
        public delegate void SetRefTrigMaxNumTrigsToDetectDelegate(uint data);
        public delegate void SetRefTrigPretrigSamplesDelegate(uint data);
        public delegate void SetRefTrigRetriggerWinDelegate(double data);
        public delegate void SetRefTrigRetriggerableDelegate(int data);
        public delegate void SetRefTrigTimestampEnableDelegate(int data);
        public delegate void SetRefTrigTimestampTimescaleDelegate(Timescale2 data);
        public delegate void SetRefTrigTrigWinDelegate(double data);
        public delegate void SetRefTrigTypeDelegate(TriggerType8 data);
    }
}
