/*
 * Declares a set of void-returning delegate types nested inside DaqTask, each named for one
 * attribute. They differ only in their parameters: some take nothing, most take a single string
 * channel, one takes a channel plus an int attribute and one takes only an int attribute. The
 * types hold no state and need no call order. They do nothing until a method or lambda with a
 * matching signature is bound to an instance and that instance is invoked.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    /// <summary>
    /// Represents the DAQmx task.
    /// </summary>
    internal partial class DaqTask : IDaqTask
    {
        #region Trigger Attributes
        #region Analog Edge
        /// <summary>
        /// Every delegate in this group takes no arguments. A binding such as
        /// `ResetAnlgEdgeRefTrigLvlDelegate d = () =&gt; { };` compiles, but a lambda that expects
        /// a channel string does not. Because each declaration is a separate type, two of these
        /// with identical empty signatures still cannot be assigned to one another without
        /// wrapping, for example `new ResetAnlgEdgeRefTrigHystDelegate(d.Invoke)`.
        /// </summary>
        public delegate void ResetAnlgEdgeRefTrigCouplingDelegate();
        public delegate void ResetAnlgEdgeRefTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgEdgeRefTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgEdgeRefTrigHystDelegate();
        public delegate void ResetAnlgEdgeRefTrigLvlDelegate();
        public delegate void ResetAnlgEdgeRefTrigSlopeDelegate();
        public delegate void ResetAnlgEdgeRefTrigSrcDelegate();

        /// <summary>
        /// This list mirrors the ten Ref entries above name for name, with Start in place of Ref,
        /// and keeps the same parameterless signature. A change to the signature of one list is
        /// therefore not reflected in the other unless it is made in both.
        /// </summary>
        public delegate void ResetAnlgEdgeStartTrigCouplingDelegate();
        public delegate void ResetAnlgEdgeStartTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgEdgeStartTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgEdgeStartTrigHystDelegate();
        public delegate void ResetAnlgEdgeStartTrigLvlDelegate();
        public delegate void ResetAnlgEdgeStartTrigSlopeDelegate();
        public delegate void ResetAnlgEdgeStartTrigSrcDelegate();
        #endregion
        #region Analog Level

        /// <summary>
        /// These ten Pause delegates end in When and Lvl and have no Slope entry, unlike the edge
        /// lists above. Each still takes no arguments, so any caller binding them needs no channel
        /// value.
        /// </summary>
        public delegate void ResetAnlgLvlPauseTrigCouplingDelegate();
        public delegate void ResetAnlgLvlPauseTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgLvlPauseTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgLvlPauseTrigHystDelegate();
        public delegate void ResetAnlgLvlPauseTrigLvlDelegate();
        public delegate void ResetAnlgLvlPauseTrigSrcDelegate();
        public delegate void ResetAnlgLvlPauseTrigWhenDelegate();
        #endregion
        #region Analog Multi Edge

        /// <summary>
        /// The multi-edge names use plural forms (Couplings, Hysts, Lvls, Slopes, Srcs) and the
        /// list has five entries rather than ten. The signature remains parameterless, so nothing
        /// in the delegate type says how many values a reset would cover.
        /// </summary>
        public delegate void ResetAnlgMultiEdgeRefTrigCouplingsDelegate();
        public delegate void ResetAnlgMultiEdgeRefTrigHystsDelegate();
        public delegate void ResetAnlgMultiEdgeRefTrigLvlsDelegate();
        public delegate void ResetAnlgMultiEdgeRefTrigSlopesDelegate();
        public delegate void ResetAnlgMultiEdgeRefTrigSrcsDelegate();

        /// <summary>
        /// These are the Start counterparts of the five multi-edge Ref delegates just above, in the
        /// same order. They are also parameterless.
        /// </summary>
        public delegate void ResetAnlgMultiEdgeStartTrigCouplingsDelegate();
        public delegate void ResetAnlgMultiEdgeStartTrigHystsDelegate();
        public delegate void ResetAnlgMultiEdgeStartTrigLvlsDelegate();
        public delegate void ResetAnlgMultiEdgeStartTrigSlopesDelegate();
        public delegate void ResetAnlgMultiEdgeStartTrigSrcsDelegate();
        #endregion
        #region Analog Window

        /// <summary>
        /// The window group is the only trigger group here with Btm and Top entries, giving ten
        /// delegates per trigger kind. Every one of them takes no arguments.
        /// </summary>
        public delegate void ResetAnlgWinPauseTrigBtmDelegate();
        public delegate void ResetAnlgWinPauseTrigCouplingDelegate();
        public delegate void ResetAnlgWinPauseTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgWinPauseTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgWinPauseTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgWinPauseTrigSrcDelegate();
        public delegate void ResetAnlgWinPauseTrigTopDelegate();
        public delegate void ResetAnlgWinPauseTrigWhenDelegate();

        /// <summary>
        /// These are the same ten window names as the Pause list, with Ref in place of Pause, and
        /// the same empty parameter list.
        /// </summary>
        public delegate void ResetAnlgWinRefTrigBtmDelegate();
        public delegate void ResetAnlgWinRefTrigCouplingDelegate();
        public delegate void ResetAnlgWinRefTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgWinRefTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgWinRefTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgWinRefTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgWinRefTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgWinRefTrigSrcDelegate();
        public delegate void ResetAnlgWinRefTrigTopDelegate();
        public delegate void ResetAnlgWinRefTrigWhenDelegate();

        /// <summary>
        /// This third window list uses Start and completes the Pause, Ref and Start triple. The
        /// three lists are declared in matching order, which makes a missing entry easy to spot
        /// when comparing them.
        /// </summary>
        public delegate void ResetAnlgWinStartTrigBtmDelegate();
        public delegate void ResetAnlgWinStartTrigCouplingDelegate();
        public delegate void ResetAnlgWinStartTrigDigFltrEnableDelegate();
        public delegate void ResetAnlgWinStartTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetAnlgWinStartTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetAnlgWinStartTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetAnlgWinStartTrigDigSyncEnableDelegate();
        public delegate void ResetAnlgWinStartTrigSrcDelegate();
        public delegate void ResetAnlgWinStartTrigTopDelegate();
        public delegate void ResetAnlgWinStartTrigWhenDelegate();
        #endregion
        #region Arm Start

        /// <summary>
        /// These five Arm Start delegates close the trigger section and, like everything before
        /// them, take no parameters. Invoking an instance simply runs the bound method with nothing
        /// passed in.
        /// </summary>
        public delegate void ResetArmStartTrigTimescaleDelegate();
        public delegate void ResetArmStartTrigTimestampEnableDelegate();
        public delegate void ResetArmStartTrigTimestampTimescaleDelegate();
        public delegate void ResetArmStartTrigTrigWhenDelegate();
        public delegate void ResetArmStartTrigTypeDelegate();
        #endregion
        #endregion

        #region Ao Attributs

        #region Generic Channel Interface
        /// <summary>
        /// From here the AO delegates each take one string named channel. The delegate type passes
        /// whatever string the caller supplies, including null or an empty string, straight to the
        /// bound method without checking it. For example, `ResetAOGainDelegate r = ch =&gt; seen =
        /// ch; r("ao0");` leaves seen equal to "ao0".
        /// </summary>
        public delegate void ResetAODACRefConnToGndDelegate(string channel);
        public delegate void ResetAODACRefExtSrcDelegate(string channel);
        public delegate void ResetAODACRefSrcDelegate(string channel);
        public delegate void ResetAODACRefValDelegate(string channel);
        public delegate void ResetAODACRngHighDelegate(string channel);
        public delegate void ResetAODACRngLowDelegate(string channel);
        public delegate void ResetAODataXferMechDelegate(string channel);
        public delegate void ResetAODataXferReqCondDelegate(string channel);
        public delegate void ResetAOEnhancedImageRejectionEnableDelegate(string channel);
        public delegate void ResetAOFilterDelayAdjustmentDelegate(string channel);
        public delegate void ResetAOFilterDelayDelegate(string channel);
        public delegate void ResetAOFilterDelayUnitsDelegate(string channel);
        public delegate void ResetAOFuncGenAmplitudeDelegate(string channel);
        public delegate void ResetAOFuncGenFMDeviationDelegate(string channel);
        public delegate void ResetAOFuncGenFreqDelegate(string channel);
        public delegate void ResetAOFuncGenModulationTypeDelegate(string channel);
        public delegate void ResetAOFuncGenOffsetDelegate(string channel);
        public delegate void ResetAOFuncGenSquareDutyCycleDelegate(string channel);
        public delegate void ResetAOFuncGenTypeDelegate(string channel);
        /// <summary>
        /// Gain, Max and Min sit in the alphabetical run of this list rather than together. The
        /// list is ordered by name, not by any relationship between the attributes.
        /// </summary>
        public delegate void ResetAOGainDelegate(string channel);
        public delegate void ResetAOIdleOutputBehaviorDelegate(string channel);
        public delegate void ResetAOLoadImpedanceDelegate(string channel);
        public delegate void ResetAOMaxDelegate(string channel);
        public delegate void ResetAOMemMapEnableDelegate(string channel);
        public delegate void ResetAOMinDelegate(string channel);
        public delegate void ResetAOOutputImpedanceDelegate(string channel);
        public delegate void ResetAOReglitchEnableDelegate(string channel);
        public delegate void ResetAOResolutionUnitsDelegate(string channel);
        public delegate void ResetAOTermCfgDelegate(string channel);
        /// <summary>
        /// The two UsbXferReq entries share the single-channel signature with the rest of the AO
        /// list. Names with the same suffix appear again under CI and CO, but each is a distinct
        /// nested type.
        /// </summary>
        public delegate void ResetAOUsbXferReqCountDelegate(string channel);
        public delegate void ResetAOUsbXferReqSizeDelegate(string channel);
        public delegate void ResetAOUseOnlyOnBrdMemDelegate(string channel);
        public delegate void ResetAOVoltageCurrentLimitDelegate(string channel);
        public delegate void ResetAOVoltageUnitsDelegate(string channel);
        #endregion

        #region Buf

        /// <summary>
        /// Although these three Buf delegates sit inside the AO region, they take no channel
        /// argument. The region therefore groups them by name, not by signature, and a caller must
        /// not pass a channel to them.
        /// </summary>
        public delegate void ResetBufInputBufSizeDelegate();
        public delegate void ResetBufOutputBufSizeDelegate();
        public delegate void ResetBufOutputOnbrdBufSizeDelegate();
        #endregion
        #endregion

        #region Ci Attributes

        #region Ang Encoder
        /// <summary>
        /// Every counter-input delegate from here to the end of the CI region takes exactly one
        /// string channel. Only the attribute named in the type differs.
        /// </summary>
        public delegate void ResetCIAngEncoderInitialAngleDelegate(string channel);
        public delegate void ResetCIAngEncoderPulsesPerRevDelegate(string channel);
        public delegate void ResetCIAngEncoderUnitsDelegate(string channel);

        #endregion
        #region Count Edges
        /// <summary>
        /// The single ActiveEdge entry comes first, ahead of the CountDir and CountReset sub-lists,
        /// and keeps the same channel parameter as them.
        /// </summary>
        public delegate void ResetCICountEdgesActiveEdgeDelegate(string channel);

        /// <summary>
        /// The CountDir sub-list follows a DigFltr, DigSync, LogicLvlBehavior, TermCfg naming
        /// pattern that repeats for many inputs in this file. Each member takes one channel string.
        /// </summary>
        public delegate void ResetCICountEdgesCountDirDigFltrEnableDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirDigSyncEnableDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCICountEdgesCountDirTermCfgDelegate(string channel);

        /// <summary>
        /// The CountReset sub-list adds ActiveEdge, Enable, ResetCount and Term entries to the
        /// filter pattern, giving eleven delegates. All of them share the single-channel signature.
        /// </summary>
        public delegate void ResetCICountEdgesCountResetActiveEdgeDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetDigFltrEnableDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetDigSyncEnableDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetEnableDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetLogicLvlBehaviorDelegate(string channel);
        /// <summary>
        /// The repeated word in CountResetResetCount is part of the declared type name. It must be
        /// spelled exactly so wherever the type is referenced.
        /// </summary>
        public delegate void ResetCICountEdgesCountResetResetCountDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetTermCfgDelegate(string channel);
        public delegate void ResetCICountEdgesCountResetTermDelegate(string channel);

        /// <summary>
        /// These five filter delegates carry no sub-input word between CountEdges and DigFltr. They
        /// are separate types from the CountDir and CountReset filter delegates despite the
        /// matching suffixes.
        /// </summary>
        public delegate void ResetCICountEdgesDigFltrEnableDelegate(string channel);
        public delegate void ResetCICountEdgesDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCICountEdgesDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCICountEdgesDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCICountEdgesDigSyncEnableDelegate(string channel);

        public delegate void ResetCICountEdgesDirDelegate(string channel);
        public delegate void ResetCICountEdgesDirTermDelegate(string channel);

        /// <summary>
        /// The Gate sub-list is the largest filter-style group under Count Edges, with nine
        /// entries. Each takes one channel.
        /// </summary>
        public delegate void ResetCICountEdgesGateDigFltrEnableDelegate(string channel);
        public delegate void ResetCICountEdgesGateDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCICountEdgesGateDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCICountEdgesGateDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCICountEdgesGateEnableDelegate(string channel);
        public delegate void ResetCICountEdgesGateLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCICountEdgesGateTermCfgDelegate(string channel);
        public delegate void ResetCICountEdgesGateTermDelegate(string channel);
        public delegate void ResetCICountEdgesGateWhenDelegate(string channel);

        /// <summary>
        /// InitialCnt, LogicLvlBehavior and the two Term entries are declared singly with blank
        /// lines between them. They use the same channel signature as the sub-lists above.
        /// </summary>
        public delegate void ResetCICountEdgesInitialCntDelegate(string channel);

        public delegate void ResetCICountEdgesLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCICountEdgesTermCfgDelegate(string channel);
        public delegate void ResetCICountEdgesTermDelegate(string channel);
        #endregion
        #region Ctr Tmbase
        /// <summary>
        /// The counter-input timebase list has nine entries. It is repeated under the CO region as
        /// a parallel list of distinct types with the same suffixes.
        /// </summary>
        public delegate void ResetCICtrTimebaseActiveEdgeDelegate(string channel);
        public delegate void ResetCICtrTimebaseDigFltrEnableDelegate(string channel);
        public delegate void ResetCICtrTimebaseDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCICtrTimebaseDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCICtrTimebaseDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCICtrTimebaseDigSyncEnableDelegate(string channel);
        public delegate void ResetCICtrTimebaseMasterTimebaseDivDelegate(string channel);
        public delegate void ResetCICtrTimebaseRateDelegate(string channel);
        public delegate void ResetCICtrTimebaseSrcDelegate(string channel);
        #endregion
        #region Custom Scale
        /// <summary>
        /// CustomScaleName stands alone in its region and takes the channel string like its
        /// neighbours.
        /// </summary>
        public delegate void ResetCICustomScaleNameDelegate(string channel);

        #endregion
        #region Data Xfer
        /// <summary>
        /// The Data Xfer region also holds DupCountPrevent and the whole DutyCycle list. Its
        /// contents are grouped by declaration position rather than by the region title.
        /// </summary>
        public delegate void ResetCIDataXferMechDelegate(string channel);
        public delegate void ResetCIDataXferReqCondDelegate(string channel);
        public delegate void ResetCIDupCountPreventDelegate(string channel);

        /// <summary>
        /// DutyCycle has filter entries but no DigSyncEnable entry, unlike the encoder inputs
        /// below. Each declared member takes a channel.
        /// </summary>
        public delegate void ResetCIDutyCycleDigFltrEnableDelegate(string channel);
        public delegate void ResetCIDutyCycleDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIDutyCycleDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIDutyCycleDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIDutyCycleLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIDutyCycleStartingEdgeDelegate(string channel);
        public delegate void ResetCIDutyCycleTermCfgDelegate(string channel);

        public delegate void ResetCIDutyCycleTermDelegate(string channel);
        #endregion
        #region Encoder A Input
        /// <summary>
        /// Encoder A and Encoder B declare identical suffix lists of eight delegates each. They are
        /// still separate types and cannot be converted to one another.
        /// </summary>
        public delegate void ResetCIEncoderAInputDigFltrEnableDelegate(string channel);
        public delegate void ResetCIEncoderAInputDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIEncoderAInputDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIEncoderAInputDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIEncoderAInputDigSyncEnableDelegate(string channel);

        public delegate void ResetCIEncoderAInputLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIEncoderAInputTermCfgDelegate(string channel);
        public delegate void ResetCIEncoderAInputTermDelegate(string channel);
        #endregion
        #region Encoder B Input
        /// <summary>
        /// These are the B-input counterparts of the A list above, in the same order and with the
        /// same channel parameter.
        /// </summary>
        public delegate void ResetCIEncoderBInputDigFltrEnableDelegate(string channel);
        public delegate void ResetCIEncoderBInputDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIEncoderBInputDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIEncoderBInputDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIEncoderBInputDigSyncEnableDelegate(string channel);

        public delegate void ResetCIEncoderBInputLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIEncoderBInputTermCfgDelegate(string channel);
        public delegate void ResetCIEncoderBInputTermDelegate(string channel);
        #endregion
        #region Encoder Decoding Type
        /// <summary>
        /// DecodingType is the only delegate in its region. A second DecodingType type appears
        /// later with a Velocity prefix.
        /// </summary>
        public delegate void ResetCIEncoderDecodingTypeDelegate(string channel);
        #endregion
        #region Encoder Z
        /// <summary>
        /// Encoder Z starts with three Index entries, then repeats the eight-entry input filter
        /// pattern used for A and B.
        /// </summary>
        public delegate void ResetCIEncoderZIndexEnableDelegate(string channel);
        public delegate void ResetCIEncoderZIndexPhaseDelegate(string channel);
        public delegate void ResetCIEncoderZIndexValDelegate(string channel);

        public delegate void ResetCIEncoderZInputDigFltrEnableDelegate(string channel);
        public delegate void ResetCIEncoderZInputDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIEncoderZInputDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIEncoderZInputDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIEncoderZInputDigSyncEnableDelegate(string channel);

        public delegate void ResetCIEncoderZInputLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIEncoderZInputTermCfgDelegate(string channel);
        public delegate void ResetCIEncoderZInputTermDelegate(string channel);

        #endregion
        #region Frequency Input 
        /// <summary>
        /// The frequency list mixes filter entries with Div, EnableAveraging, MeasMeth, MeasTime,
        /// StartingEdge, Term and Units. Every one takes one channel string.
        /// </summary>
        public delegate void ResetCIFreqDigFltrEnableDelegate(string channel);
        public delegate void ResetCIFreqDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIFreqDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIFreqDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIFreqDigSyncEnableDelegate(string channel);

        public delegate void ResetCIFreqDivDelegate(string channel);
        public delegate void ResetCIFreqEnableAveragingDelegate(string channel);
        public delegate void ResetCIFreqLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCIFreqMeasMethDelegate(string channel);
        public delegate void ResetCIFreqMeasTimeDelegate(string channel);
        public delegate void ResetCIFreqStartingEdgeDelegate(string channel);
        public delegate void ResetCIFreqTermCfgDelegate(string channel);

        public delegate void ResetCIFreqTermDelegate(string channel);

        public delegate void ResetCIFreqUnitsDelegate(string channel);
        #endregion
        #region GPS Time Sync

        /// <summary>
        /// These two GPS delegates follow the same single-channel signature as the rest of the CI
        /// region.
        /// </summary>
        public delegate void ResetCIGPSSyncMethodDelegate(string channel);
        public delegate void ResetCIGPSSyncSrcDelegate(string channel);
        #endregion
        #region Lin Encoder
        /// <summary>
        /// The linear encoder list parallels the angular list at the top of the CI region with
        /// DistPerPulse in place of PulsesPerRev. Its three entries each take a channel.
        /// </summary>
        public delegate void ResetCILinEncoderDistPerPulseDelegate(string channel);
        public delegate void ResetCILinEncoderInitialPosDelegate(string channel);
        public delegate void ResetCILinEncoderUnitsDelegate(string channel);

        #endregion
        #region Common
        /// <summary>
        /// Max, MaxMeasPeriod, MemMapEnable and Min form the Common region for counter input, each
        /// taking one channel.
        /// </summary>
        public delegate void ResetCIMaxDelegate(string channel);
        public delegate void ResetCIMaxMeasPeriodDelegate(string channel);
        public delegate void ResetCIMemMapEnableDelegate(string channel);
        public delegate void ResetCIMinDelegate(string channel);

        #endregion
        #region Period Input
        /// <summary>
        /// Period repeats the frequency list entry for entry, with Period in place of Freq, in one
        /// unbroken block.
        /// </summary>
        public delegate void ResetCIPeriodDigFltrEnableDelegate(string channel);
        public delegate void ResetCIPeriodDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIPeriodDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIPeriodDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIPeriodDigSyncEnableDelegate(string channel);
        public delegate void ResetCIPeriodDivDelegate(string channel);
        public delegate void ResetCIPeriodEnableAveragingDelegate(string channel);
        public delegate void ResetCIPeriodLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIPeriodMeasMethDelegate(string channel);
        public delegate void ResetCIPeriodMeasTimeDelegate(string channel);
        public delegate void ResetCIPeriodStartingEdgeDelegate(string channel);
        public delegate void ResetCIPeriodTermCfgDelegate(string channel);

        public delegate void ResetCIPeriodTermDelegate(string channel);

        public delegate void ResetCIPeriodUnitsDelegate(string channel);
        #endregion
        #region Prescaler

        /// <summary>
        /// Prescaler is declared once for CI here and once more for CO below, as two unrelated
        /// types.
        /// </summary>
        public delegate void ResetCIPrescalerDelegate(string channel);
        #endregion
        #region Pulse Frequency
        /// <summary>
        /// The Pulse Frequency, Pulse Ticks, Pulse Time and Pulse Width lists share a
        /// filter-plus-edge pattern. Pulse Frequency and Pulse Ticks use StartEdge, while Pulse
        /// Width uses StartingEdge, and the names must be matched exactly when referenced.
        /// </summary>
        public delegate void ResetCIPulseFreqDigFltrEnableDelegate(string channel);
        public delegate void ResetCIPulseFreqDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIPulseFreqDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIPulseFreqDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIPulseFreqDigSyncEnableDelegate(string channel);
        public delegate void ResetCIPulseFreqLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCIPulseFreqStartEdgeDelegate(string channel);
        public delegate void ResetCIPulseFreqTermCfgDelegate(string channel);

        public delegate void ResetCIPulseFreqTermDelegate(string channel);

        public delegate void ResetCIPulseFreqUnitsDelegate(string channel);
        #endregion
        #region Pulse Ticks
        /// <summary>
        /// Pulse Ticks has no Units entry, unlike the Pulse Frequency, Pulse Time and Pulse Width
        /// lists. It takes a channel like them.
        /// </summary>
        public delegate void ResetCIPulseTicksDigFltrEnableDelegate(string channel);
        public delegate void ResetCIPulseTicksDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIPulseTicksDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIPulseTicksDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIPulseTicksDigSyncEnableDelegate(string channel);
        public delegate void ResetCIPulseTicksLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCIPulseTicksStartEdgeDelegate(string channel);
        public delegate void ResetCIPulseTicksTermCfgDelegate(string channel);

        public delegate void ResetCIPulseTicksTermDelegate(string channel);
        #endregion
        #region Pulse Time
        /// <summary>
        /// Pulse Time uses StartEdge like Pulse Frequency and ends with a Units entry. All nine
        /// declarations take one channel.
        /// </summary>
        public delegate void ResetCIPulseTimeDigFltrEnableDelegate(string channel);
        public delegate void ResetCIPulseTimeDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIPulseTimeDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIPulseTimeDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIPulseTimeDigSyncEnableDelegate(string channel);
        public delegate void ResetCIPulseTimeLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCIPulseTimeStartEdgeDelegate(string channel);
        public delegate void ResetCIPulseTimeTermCfgDelegate(string channel);

        public delegate void ResetCIPulseTimeTermDelegate(string channel);

        public delegate void ResetCIPulseTimeUnitsDelegate(string channel);
        #endregion
        #region Pulse Width
        /// <summary>
        /// Pulse Width uses the StartingEdge spelling, matching Semi Period below rather than the
        /// three preceding pulse lists.
        /// </summary>
        public delegate void ResetCIPulseWidthDigFltrEnableDelegate(string channel);
        public delegate void ResetCIPulseWidthDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIPulseWidthDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIPulseWidthDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIPulseWidthDigSyncEnableDelegate(string channel);
        public delegate void ResetCIPulseWidthLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCIPulseWidthStartingEdgeDelegate(string channel);
        public delegate void ResetCIPulseWidthTermCfgDelegate(string channel);

        public delegate void ResetCIPulseWidthTermDelegate(string channel);

        public delegate void ResetCIPulseWidthUnitsDelegate(string channel);
        #endregion
        #region Samp Clk

        /// <summary>
        /// The two sample clock overrun delegates take a channel, like the other CI entries.
        /// </summary>
        public delegate void ResetCISampClkOverrunBehaviorDelegate(string channel);
        public delegate void ResetCISampClkOverrunSentinelValDelegate(string channel);
        #endregion
        #region Semi Period
        /// <summary>
        /// Semi Period repeats the Pulse Width pattern, with StartingEdge and a final Units entry.
        /// </summary>
        public delegate void ResetCISemiPeriodDigFltrEnableDelegate(string channel);
        public delegate void ResetCISemiPeriodDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCISemiPeriodDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCISemiPeriodDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCISemiPeriodDigSyncEnableDelegate(string channel);
        public delegate void ResetCISemiPeriodLogicLvlBehaviorDelegate(string channel);

        public delegate void ResetCISemiPeriodStartingEdgeDelegate(string channel);
        public delegate void ResetCISemiPeriodTermCfgDelegate(string channel);

        public delegate void ResetCISemiPeriodTermDelegate(string channel);

        public delegate void ResetCISemiPeriodUnitsDelegate(string channel);
        #endregion
        #region Thresh Voltage
        /// <summary>
        /// ThreshVoltage is the only member of its region and uses the single-channel signature.
        /// </summary>
        public delegate void ResetCIThreshVoltageDelegate(string channel);
        #endregion
        #region Timestamp
        /// <summary>
        /// The two Timestamp entries each take one channel string.
        /// </summary>
        public delegate void ResetCITimestampInitialSecondsDelegate(string channel);
        public delegate void ResetCITimestampUnitsDelegate(string channel);
        #endregion
        #region Two Edge Sep

        /// <summary>
        /// The First and Second edge-separation lists are parallel. Each list has its own Edge
        /// entry in addition to the filter, logic level and terminal entries.
        /// </summary>
        public delegate void ResetCITwoEdgeSepFirstDigFltrEnableDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstDigSyncEnableDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstEdgeDelegate(string channel);

        public delegate void ResetCITwoEdgeSepFirstLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCITwoEdgeSepFirstTermCfgDelegate(string channel);

        public delegate void ResetCITwoEdgeSepFirstTermDelegate(string channel);

        /// <summary>
        /// These are the Second counterparts of the First list, in the same order, followed by a
        /// single shared Units delegate.
        /// </summary>
        public delegate void ResetCITwoEdgeSepSecondDigFltrEnableDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondDigSyncEnableDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondEdgeDelegate(string channel);

        public delegate void ResetCITwoEdgeSepSecondLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCITwoEdgeSepSecondTermCfgDelegate(string channel);

        public delegate void ResetCITwoEdgeSepSecondTermDelegate(string channel);

        public delegate void ResetCITwoEdgeSepUnitsDelegate(string channel);
        #endregion
        #region USB
        /// <summary>
        /// The CI USB pair repeats the AO UsbXferReq names with a CI prefix. They are separate
        /// types.
        /// </summary>
        public delegate void ResetCIUsbXferReqCountDelegate(string channel);
        public delegate void ResetCIUsbXferReqSizeDelegate(string channel);

        #endregion
        #region Velocity Ang Encoder
        /// <summary>
        /// The velocity region prefixes names with Velocity, so these types are distinct from the
        /// plain encoder delegates above. The velocity input lists have no DigSyncEnable entry.
        /// </summary>
        public delegate void ResetCIVelocityAngEncoderPulsesPerRevDelegate(string channel);
        public delegate void ResetCIVelocityAngEncoderUnitsDelegate(string channel);

        public delegate void ResetCIVelocityDivDelegate(string channel);

        /// <summary>
        /// The velocity A and B input lists have seven entries each, one fewer than the plain
        /// encoder input lists, because DigSyncEnable is absent.
        /// </summary>
        public delegate void ResetCIVelocityEncoderAInputDigFltrEnableDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputTermCfgDelegate(string channel);
        public delegate void ResetCIVelocityEncoderAInputTermDelegate(string channel);

        public delegate void ResetCIVelocityEncoderBInputDigFltrEnableDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputLogicLvlBehaviorDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputTermCfgDelegate(string channel);
        public delegate void ResetCIVelocityEncoderBInputTermDelegate(string channel);

        public delegate void ResetCIVelocityEncoderDecodingTypeDelegate(string channel);
        #endregion
        #region Velocity Lin Encoder
        /// <summary>
        /// The linear velocity entries and MeasTime close the CI region. Each still takes exactly
        /// one channel.
        /// </summary>
        public delegate void ResetCIVelocityLinEncoderDistPerPulseDelegate(string channel);
        public delegate void ResetCIVelocityLinEncoderUnitsDelegate(string channel);

        public delegate void ResetCIVelocityMeasTimeDelegate(string channel);
        #endregion

        #endregion
        #region Co Attributes

        #region Common
        /// <summary>
        /// Counter-output delegates follow the same single-channel signature as the counter-input
        /// ones.
        /// </summary>
        public delegate void ResetCOAutoIncrCntDelegate(string channel);

        public delegate void ResetCOConstrainedGenModeDelegate(string channel);
        #endregion
        #region Ctr Tmbase
        /// <summary>
        /// This CO timebase list matches the CI timebase list suffix for suffix but declares new
        /// types with a CO prefix.
        /// </summary>
        public delegate void ResetCOCtrTimebaseActiveEdgeDelegate(string channel);
        public delegate void ResetCOCtrTimebaseDigFltrEnableDelegate(string channel);
        public delegate void ResetCOCtrTimebaseDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetCOCtrTimebaseDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetCOCtrTimebaseDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetCOCtrTimebaseDigSyncEnableDelegate(string channel);
        public delegate void ResetCOCtrTimebaseMasterTimebaseDivDelegate(string channel);
        public delegate void ResetCOCtrTimebaseRateDelegate(string channel);
        public delegate void ResetCOCtrTimebaseSrcDelegate(string channel);
        #endregion
        #region Data Xfer
        /// <summary>
        /// EnableInitialDelayOnRetrigger shares the Data Xfer region with the two transfer entries
        /// and also takes a channel.
        /// </summary>
        public delegate void ResetCODataXferMechDelegate(string channel);
        public delegate void ResetCODataXferReqCondDelegate(string channel);

        public delegate void ResetCOEnableInitialDelayOnRetriggerDelegate(string channel);
        #endregion
        #region Mem Map
        /// <summary>
        /// MemMapEnable and Prescaler each get their own single-entry region under CO.
        /// </summary>
        public delegate void ResetCOMemMapEnableDelegate(string channel);
        #endregion
        #region Prescaler
        public delegate void ResetCOPrescalerDelegate(string channel);
        #endregion
        #region Pulse 
        /// <summary>
        /// The pulse output list covers frequency, ticks and time variants, with InitialDelay
        /// entries for each. Every one of the fourteen takes one channel.
        /// </summary>
        public delegate void ResetCOPulseDutyCycDelegate(string channel);

        public delegate void ResetCOPulseFreqDelegate(string channel);
        public delegate void ResetCOPulseFreqInitialDelayDelegate(string channel);
        public delegate void ResetCOPulseFreqUnitsDelegate(string channel);

        public delegate void ResetCOPulseHighTicksDelegate(string channel);
        public delegate void ResetCOPulseHighTimeDelegate(string channel);

        public delegate void ResetCOPulseIdleStateDelegate(string channel);

        public delegate void ResetCOPulseLowTicksDelegate(string channel);
        public delegate void ResetCOPulseLowTimeDelegate(string channel);

        public delegate void ResetCOPulseTermDelegate(string channel);

        public delegate void ResetCOPulseTicksInitialDelayDelegate(string channel);

        public delegate void ResetCOPulseTimeInitialDelayDelegate(string channel);
        public delegate void ResetCOPulseTimeUnitsDelegate(string channel);
        #endregion
        #region USB
        /// <summary>
        /// These CO USB delegates mirror the AO and CI pairs of the same suffix.
        /// </summary>
        public delegate void ResetCOUsbXferReqCountDelegate(string channel);
        public delegate void ResetCOUsbXferReqSizeDelegate(string channel);
        #endregion
        #region Use Only brd Men
        /// <summary>
        /// UseOnlyOnBrdMem for CO matches the AO entry of the same suffix in signature but is a
        /// different type.
        /// </summary>
        public delegate void ResetCOUseOnlyOnBrdMemDelegate(string channel);
        #endregion

        #endregion

        #region Dev Attributes

        #region Chan Attributes
        /// <summary>
        /// Unlike the named delegates, this one takes the attribute as an int alongside the
        /// channel. One delegate type therefore serves any attribute number the caller passes, and
        /// the type itself does no range check on that number, so negative or unknown values reach
        /// the bound method unchanged.
        /// </summary>
        public delegate void ResetChanAttributeDelegate(string channel, int attribute);
        #region Generic Channel Interface
        /// <summary>
        /// ChanDescr takes only a channel, so it fixes the attribute in its name instead of taking
        /// an int as the delegate above does.
        /// </summary>
        public delegate void ResetChanDescrDelegate(string channel);
        #region Syncoverlap

        public delegate void ResetChanSyncUnlockBehaviorDelegate(string channel);
        #endregion

        #endregion

        #endregion

        #region Chart Event
        #region ChangeDetect

        /// <summary>
        /// The three ChangeDetect delegates take no arguments, so they differ in signature from the
        /// per-channel DI delegates further down despite similar names such as Tristate.
        /// </summary>
        public delegate void ResetChangeDetectDIFallingEdgePhysicalChansDelegate();

        public delegate void ResetChangeDetectDIRisingEdgePhysicalChansDelegate();

        public delegate void ResetChangeDetectDITristateDelegate();
        #endregion

        #endregion

        #region Other Attributes
        #region Buffer Attributes

        /// <summary>
        /// This type takes an attribute number but no channel. A bound method receives just the
        /// int, and nothing in the delegate constrains its range.
        /// </summary>
        public delegate void ResetBufferAttributeDelegate(int attribute);
        #endregion

        #region General
        #region Generic Channel Interface
        /// <summary>
        /// AdvTrigType is parameterless, like the trigger delegates at the top of the file.
        /// </summary>
        public delegate void ResetAdvTrigTypeDelegate();
        #endregion

        #endregion

        #endregion

        #region Di Attributes
        #region Generic Channel Interface
        /// <summary>
        /// The DI delegates take one channel string each and are listed alphabetically. The list
        /// ends with DITristate, whose name differs only by the DI prefix from the parameterless
        /// ChangeDetectDITristate type above.
        /// </summary>
        public delegate void ResetDIAcquireOnDelegate(string channel);
        public delegate void ResetDIDataXferMechDelegate(string channel);
        public delegate void ResetDIDataXferReqCondDelegate(string channel);
        public delegate void ResetDIDigFltrEnableBusModeDelegate(string channel);
        public delegate void ResetDIDigFltrEnableDelegate(string channel);
        public delegate void ResetDIDigFltrMinPulseWidthDelegate(string channel);
        public delegate void ResetDIDigFltrTimebaseRateDelegate(string channel);
        public delegate void ResetDIDigFltrTimebaseSrcDelegate(string channel);
        public delegate void ResetDIDigSyncEnableDelegate(string channel);
        public delegate void ResetDIInvertLinesDelegate(string channel);
        public delegate void ResetDILogicFamilyDelegate(string channel);
        public delegate void ResetDIMemMapEnableDelegate(string channel);
        /// <summary>
        /// Unlike ResetChangeDetectDITristateDelegate, this type requires a channel argument, so a
        /// lambda written for one will not compile for the other.
        /// </summary>
        public delegate void ResetDITristateDelegate(string channel);
        #endregion

        #endregion
        #endregion
    }
}
