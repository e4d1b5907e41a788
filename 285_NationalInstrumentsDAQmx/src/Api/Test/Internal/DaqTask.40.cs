/*
 * Declares void-returning delegate types nested in the internal partial class DaqTask, whose
 * declaration lists IDaqTask. They cover Reset, Save, SendSoftwareTrigger and Set operations. Each
 * type fixes one call signature: no arguments, a channel, deviceNames or lines string, an int
 * attribute, or a channel followed by a data value. This code has no fields, no methods and no
 * logic, so it holds no shared state and requires no call order. Because DaqTask is internal,
 * these public nested types can be reached only inside its assembly, or from assemblies granted
 * internal access, as DaqTask.NameDelegate.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
	internal partial class DaqTask : IDaqTask
	{
        /// <summary>
        /// Per-channel resets run from here through the DO entries, and each takes one string named
        /// channel. The type does not exclude null or empty strings, so any such check has to
        /// happen in the method that a delegate instance wraps.
        /// </summary>
        public delegate void ResetDIUsbXferReqCountDelegate(string channel);
        /// <summary>
        /// This has the same void(string) shape as the delegate above but is a separate type. C#
        /// delegate types are nominal, so an instance of one cannot be assigned to a variable of
        /// the other. A lambda or method group converts to either directly, and an existing
        /// instance can be rewrapped, for example with new
        /// ResetDIUsbXferReqSizeDelegate(existing.Invoke).
        /// </summary>
        public delegate void ResetDIUsbXferReqSizeDelegate(string channel);
        /// <summary>
        /// Because every reset returns void, no status value travels back through the delegate. A
        /// wrapped method can signal failure only by throwing. When several methods are combined
        /// with +=, invocation runs them in order, and an exception stops the methods that follow
        /// it.
        /// </summary>
        public delegate void ResetDODataXferMechDelegate(string channel);
        public delegate void ResetDODataXferReqCondDelegate(string channel);
        public delegate void ResetDOGenerateOnDelegate(string channel);
        public delegate void ResetDOInvertLinesDelegate(string channel);
        public delegate void ResetDOLineStatesDoneStateDelegate(string channel);
        public delegate void ResetDOLineStatesPausedStateDelegate(string channel);
        public delegate void ResetDOLineStatesStartStateDelegate(string channel);
        public delegate void ResetDOLogicFamilyDelegate(string channel);
        public delegate void ResetDOMemMapEnableDelegate(string channel);
        public delegate void ResetDOOutputDriveTypeDelegate(string channel);
        public delegate void ResetDOOvercurrentAutoReenableDelegate(string channel);
        public delegate void ResetDOOvercurrentLimitDelegate(string channel);
        public delegate void ResetDOOvercurrentReenablePeriodDelegate(string channel);
        public delegate void ResetDOTristateDelegate(string channel);
        public delegate void ResetDOUsbXferReqCountDelegate(string channel);
        public delegate void ResetDOUsbXferReqSizeDelegate(string channel);
        public delegate void ResetDOUseOnlyOnBrdMemDelegate(string channel);
        /// <summary>
        /// This is the first reset with no parameters: the delegate carries no channel or device
        /// argument, so the wrapped method alone determines what it acts on.
        /// </summary>
        public delegate void ResetDelayFromSampClkDelayDelegate();
        /// <summary>
        /// This Ex form matches the signature above except for a leading string deviceNames. The
        /// same plain-and-Ex pairing recurs for the delay-units resets just below and for the
        /// AIConv setters further down.
        /// </summary>
        public delegate void ResetDelayFromSampClkDelayExDelegate(string deviceNames);
        public delegate void ResetDelayFromSampClkDelayUnitsDelegate();
        public delegate void ResetDelayFromSampClkDelayUnitsExDelegate(string deviceNames);
        /// <summary>
        /// From here through the digital pattern triggers, every reset is parameterless. These
        /// types differ only by name, and each still needs its own instance, because the conversion
        /// rule between identical-shaped delegate types applies to all of them.
        /// </summary>
        public delegate void ResetDigEdgeAdvTrigDigFltrEnableDelegate();
        public delegate void ResetDigEdgeAdvTrigEdgeDelegate();
        public delegate void ResetDigEdgeAdvTrigSrcDelegate();
        public delegate void ResetDigEdgeArmStartTrigDigFltrEnableDelegate();
        public delegate void ResetDigEdgeArmStartTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetDigEdgeArmStartTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetDigEdgeArmStartTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetDigEdgeArmStartTrigDigSyncEnableDelegate();
        public delegate void ResetDigEdgeArmStartTrigEdgeDelegate();
        public delegate void ResetDigEdgeArmStartTrigSrcDelegate();
        public delegate void ResetDigEdgeRefTrigDigFltrEnableDelegate();
        public delegate void ResetDigEdgeRefTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetDigEdgeRefTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetDigEdgeRefTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetDigEdgeRefTrigDigSyncEnableDelegate();
        public delegate void ResetDigEdgeRefTrigEdgeDelegate();
        public delegate void ResetDigEdgeRefTrigSrcDelegate();
        public delegate void ResetDigEdgeStartTrigDigFltrEnableDelegate();
        public delegate void ResetDigEdgeStartTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetDigEdgeStartTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetDigEdgeStartTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetDigEdgeStartTrigDigSyncEnableDelegate();
        public delegate void ResetDigEdgeStartTrigEdgeDelegate();
        public delegate void ResetDigEdgeStartTrigSrcDelegate();
        public delegate void ResetDigEdgeWatchdogExpirTrigEdgeDelegate();
        public delegate void ResetDigEdgeWatchdogExpirTrigSrcDelegate();
        public delegate void ResetDigLvlPauseTrigDigFltrEnableDelegate();
        public delegate void ResetDigLvlPauseTrigDigFltrMinPulseWidthDelegate();
        public delegate void ResetDigLvlPauseTrigDigFltrTimebaseRateDelegate();
        public delegate void ResetDigLvlPauseTrigDigFltrTimebaseSrcDelegate();
        public delegate void ResetDigLvlPauseTrigDigSyncEnableDelegate();
        public delegate void ResetDigLvlPauseTrigSrcDelegate();
        public delegate void ResetDigLvlPauseTrigWhenDelegate();
        public delegate void ResetDigPatternPauseTrigPatternDelegate();
        public delegate void ResetDigPatternPauseTrigSrcDelegate();
        public delegate void ResetDigPatternPauseTrigWhenDelegate();
        public delegate void ResetDigPatternRefTrigPatternDelegate();
        public delegate void ResetDigPatternRefTrigSrcDelegate();
        public delegate void ResetDigPatternRefTrigWhenDelegate();
        public delegate void ResetDigPatternStartTrigPatternDelegate();
        public delegate void ResetDigPatternStartTrigSrcDelegate();
        public delegate void ResetDigPatternStartTrigWhenDelegate();
        /// <summary>
        /// The exported-signal resets that follow are also parameterless, with one exception: the
        /// attribute-based reset in the middle of the group takes an int.
        /// </summary>
        public delegate void ResetExported10MHzRefClkOutputTermDelegate();
        public delegate void ResetExported20MHzTimebaseOutputTermDelegate();
        public delegate void ResetExportedAIConvClkOutputTermDelegate();
        public delegate void ResetExportedAIHoldCmpltEventOutputTermDelegate();
        public delegate void ResetExportedAIHoldCmpltEventPulsePolarityDelegate();
        public delegate void ResetExportedAdvCmpltEventDelayDelegate();
        public delegate void ResetExportedAdvCmpltEventOutputTermDelegate();
        public delegate void ResetExportedAdvCmpltEventPulsePolarityDelegate();
        public delegate void ResetExportedAdvCmpltEventPulseWidthDelegate();
        public delegate void ResetExportedAdvTrigOutputTermDelegate();
        public delegate void ResetExportedAdvTrigPulseWidthDelegate();
        public delegate void ResetExportedAdvTrigPulseWidthUnitsDelegate();
        public delegate void ResetExportedChangeDetectEventOutputTermDelegate();
        public delegate void ResetExportedChangeDetectEventPulsePolarityDelegate();
        public delegate void ResetExportedCtrOutEventOutputBehaviorDelegate();
        public delegate void ResetExportedCtrOutEventOutputTermDelegate();
        public delegate void ResetExportedCtrOutEventPulsePolarityDelegate();
        public delegate void ResetExportedCtrOutEventToggleIdleStateDelegate();
        public delegate void ResetExportedDataActiveEventLvlActiveLvlDelegate();
        public delegate void ResetExportedDataActiveEventOutputTermDelegate();
        public delegate void ResetExportedDividedSampClkTimebaseOutputTermDelegate();
        public delegate void ResetExportedHshkEventDelayDelegate();
        public delegate void ResetExportedHshkEventInterlockedAssertOnStartDelegate();
        public delegate void ResetExportedHshkEventInterlockedAssertedLvlDelegate();
        public delegate void ResetExportedHshkEventInterlockedDeassertDelayDelegate();
        public delegate void ResetExportedHshkEventOutputBehaviorDelegate();
        public delegate void ResetExportedHshkEventOutputTermDelegate();
        public delegate void ResetExportedHshkEventPulsePolarityDelegate();
        public delegate void ResetExportedHshkEventPulseWidthDelegate();
        public delegate void ResetExportedPauseTrigLvlActiveLvlDelegate();
        public delegate void ResetExportedPauseTrigOutputTermDelegate();
        public delegate void ResetExportedRdyForStartEventLvlActiveLvlDelegate();
        public delegate void ResetExportedRdyForStartEventOutputTermDelegate();
        public delegate void ResetExportedRdyForXferEventDeassertCondCustomThresholdDelegate();
        public delegate void ResetExportedRdyForXferEventDeassertCondDelegate();
        public delegate void ResetExportedRdyForXferEventLvlActiveLvlDelegate();
        public delegate void ResetExportedRdyForXferEventOutputTermDelegate();
        public delegate void ResetExportedRefTrigOutputTermDelegate();
        public delegate void ResetExportedRefTrigPulsePolarityDelegate();
        public delegate void ResetExportedSampClkDelayOffsetDelegate();
        public delegate void ResetExportedSampClkOutputBehaviorDelegate();
        public delegate void ResetExportedSampClkOutputTermDelegate();
        public delegate void ResetExportedSampClkPulsePolarityDelegate();
        public delegate void ResetExportedSampClkTimebaseOutputTermDelegate();
        /// <summary>
        /// This generic form takes an int attribute instead of having one delegate per property.
        /// The parameter is int, not an enum, so the signature admits any integer, including zero
        /// and negatives, and nothing checks at compile time that the value names a real attribute.
        /// The same int shape recurs for the Read, RealTime, SwitchScan, Timing, Trig and Write
        /// attribute resets.
        /// </summary>
        public delegate void ResetExportedSignalAttributeDelegate(int attribute);
        public delegate void ResetExportedStartTrigOutputTermDelegate();
        public delegate void ResetExportedStartTrigPulsePolarityDelegate();
        public delegate void ResetExportedSyncPulseEventOutputTermDelegate();
        public delegate void ResetExportedWatchdogExpiredEventOutputTermDelegate();
        public delegate void ResetFirstSampClkTimescaleDelegate();
        public delegate void ResetFirstSampClkWhenDelegate();
        public delegate void ResetFirstSampTimestampEnableDelegate();
        public delegate void ResetFirstSampTimestampTimescaleDelegate();
        public delegate void ResetHshkDelayAfterXferDelegate();
        public delegate void ResetHshkSampleInputDataWhenDelegate();
        public delegate void ResetHshkStartCondDelegate();
        public delegate void ResetHshkTrigTypeDelegate();
        public delegate void ResetImplicitUnderflowBehaviorDelegate();
        public delegate void ResetInterlockedHshkTrigAssertedLvlDelegate();
        public delegate void ResetInterlockedHshkTrigSrcDelegate();
        /// <summary>
        /// The logging resets take no file path or size argument, so a delegate of these types
        /// cannot say which value to restore. That choice rests wholly with the wrapped method.
        /// </summary>
        public delegate void ResetLoggingFilePathDelegate();
        public delegate void ResetLoggingFilePreallocationSizeDelegate();
        public delegate void ResetLoggingFileWriteSizeDelegate();
        public delegate void ResetLoggingModeDelegate();
        public delegate void ResetLoggingPauseDelegate();
        public delegate void ResetLoggingSampsPerFileDelegate();
        public delegate void ResetLoggingTDMSGroupNameDelegate();
        public delegate void ResetLoggingTDMSOperationDelegate();
        public delegate void ResetMasterTimebaseRateDelegate();
        public delegate void ResetMasterTimebaseSrcDelegate();
        public delegate void ResetOnDemandSimultaneousAOEnableDelegate();
        public delegate void ResetPauseTrigTypeDelegate();
        /// <summary>
        /// This Read-group attribute reset has the same open int contract as the exported-signal
        /// version. The named Read resets that follow are parameterless.
        /// </summary>
        public delegate void ResetReadAttributeDelegate(int attribute);
        public delegate void ResetReadAutoStartDelegate();
        public delegate void ResetReadChannelsToReadDelegate();
        public delegate void ResetReadOffsetDelegate();
        public delegate void ResetReadOverWriteDelegate();
        public delegate void ResetReadReadAllAvailSampDelegate();
        public delegate void ResetReadRelativeToDelegate();
        public delegate void ResetReadSleepTimeDelegate();
        public delegate void ResetReadWaitModeDelegate();
        /// <summary>
        /// This is the RealTime counterpart of the int attribute reset. The named RealTime resets
        /// after it take no arguments.
        /// </summary>
        public delegate void ResetRealTimeAttributeDelegate(int attribute);
        public delegate void ResetRealTimeConvLateErrorsToWarningsDelegate();
        public delegate void ResetRealTimeNumOfWarmupItersDelegate();
        public delegate void ResetRealTimeReportMissedSampDelegate();
        public delegate void ResetRealTimeWaitForNextSampClkWaitModeDelegate();
        public delegate void ResetRealTimeWriteRecoveryModeDelegate();
        public delegate void ResetRefClkRateDelegate();
        public delegate void ResetRefClkSrcDelegate();
        public delegate void ResetRefTrigAutoTrigEnableDelegate();
        public delegate void ResetRefTrigDelayDelegate();
        public delegate void ResetRefTrigMaxNumTrigsToDetectDelegate();
        public delegate void ResetRefTrigPretrigSamplesDelegate();
        public delegate void ResetRefTrigRetriggerWinDelegate();
        public delegate void ResetRefTrigRetriggerableDelegate();
        public delegate void ResetRefTrigTimestampEnableDelegate();
        public delegate void ResetRefTrigTimestampTimescaleDelegate();
        public delegate void ResetRefTrigTrigWinDelegate();
        public delegate void ResetRefTrigTypeDelegate();
        public delegate void ResetSampClkActiveEdgeDelegate();
        public delegate void ResetSampClkDigFltrEnableDelegate();
        public delegate void ResetSampClkDigFltrMinPulseWidthDelegate();
        public delegate void ResetSampClkDigFltrTimebaseRateDelegate();
        public delegate void ResetSampClkDigFltrTimebaseSrcDelegate();
        public delegate void ResetSampClkDigSyncEnableDelegate();
        public delegate void ResetSampClkOverrunBehaviorDelegate();
        public delegate void ResetSampClkRateDelegate();
        public delegate void ResetSampClkSrcDelegate();
        public delegate void ResetSampClkTimebaseActiveEdgeDelegate();
        public delegate void ResetSampClkTimebaseDivDelegate();
        public delegate void ResetSampClkTimebaseMasterTimebaseDivDelegate();
        public delegate void ResetSampClkTimebaseRateDelegate();
        public delegate void ResetSampClkTimebaseSrcDelegate();
        public delegate void ResetSampClkUnderflowBehaviorDelegate();
        public delegate void ResetSampClkWriteWfmUseInitialWfmDTDelegate();
        public delegate void ResetSampQuantSampModeDelegate();
        public delegate void ResetSampQuantSampPerChanDelegate();
        public delegate void ResetSampTimingEngineDelegate();
        public delegate void ResetSampTimingTypeDelegate();
        public delegate void ResetStartTrigDelayDelegate();
        public delegate void ResetStartTrigDelayUnitsDelegate();
        public delegate void ResetStartTrigMaxNumTrigsToDetectDelegate();
        public delegate void ResetStartTrigRetriggerWinDelegate();
        public delegate void ResetStartTrigRetriggerableDelegate();
        public delegate void ResetStartTrigTimescaleDelegate();
        public delegate void ResetStartTrigTimestampEnableDelegate();
        public delegate void ResetStartTrigTimestampTimescaleDelegate();
        public delegate void ResetStartTrigTrigWhenDelegate();
        public delegate void ResetStartTrigTrigWinDelegate();
        public delegate void ResetStartTrigTypeDelegate();
        /// <summary>
        /// This is the SwitchScan attribute reset, again with a bare int. Only two named SwitchScan
        /// resets follow it.
        /// </summary>
        public delegate void ResetSwitchScanAttributeDelegate(int attribute);
        public delegate void ResetSwitchScanBreakModeDelegate();
        public delegate void ResetSwitchScanRepeatModeDelegate();
        public delegate void ResetSyncClkIntervalDelegate();
        public delegate void ResetSyncPulseMinDelayToStartDelegate();
        public delegate void ResetSyncPulseResetDelayDelegate();
        public delegate void ResetSyncPulseSrcDelegate();
        public delegate void ResetSyncPulseTimeTimescaleDelegate();
        public delegate void ResetSyncPulseTimeWhenDelegate();
        public delegate void ResetSyncPulseTypeDelegate();
        /// <summary>
        /// The Timing attribute reset has two forms: this one with only the int, and the Ex form
        /// below with a device list added.
        /// </summary>
        public delegate void ResetTimingAttributeDelegate(int attribute);
        /// <summary>
        /// The Ex form puts deviceNames before attribute. Since one is a string and the other an
        /// int, passing them in swapped order fails to compile, unlike the same-typed parameters of
        /// the Save and calibration-date signatures.
        /// </summary>
        public delegate void ResetTimingAttributeExDelegate(string deviceNames, int attribute);
        public delegate void ResetTrigAttributeDelegate(int attribute);
        public delegate void ResetTriggerSyncTypeDelegate();
        /// <summary>
        /// The watchdog per-line resets take a string named lines instead of channel. Their shape
        /// is void(string), the same as the channel resets, but they remain distinct types, so
        /// instances cannot be exchanged between them.
        /// </summary>
        public delegate void ResetWatchdogAOExpirStateDelegate(string lines);
        public delegate void ResetWatchdogAOOutputTypeDelegate(string lines);
        /// <summary>
        /// This watchdog attribute reset takes lines first and then the int attribute, and it is
        /// the only attribute reset that is scoped by a string.
        /// </summary>
        public delegate void ResetWatchdogAttributeDelegate(string lines, int attribute);
        public delegate void ResetWatchdogCOExpirStateDelegate(string lines);
        public delegate void ResetWatchdogDOExpirStateDelegate(string lines);
        /// <summary>
        /// The remaining watchdog resets take no lines argument. Lines cannot be selected through
        /// these delegate types.
        /// </summary>
        public delegate void ResetWatchdogExpirTrigTrigOnNetworkConnLossDelegate();
        public delegate void ResetWatchdogExpirTrigTypeDelegate();
        public delegate void ResetWatchdogTimeoutDelegate();
        public delegate void ResetWriteAttributeDelegate(int attribute);
        public delegate void ResetWriteOffsetDelegate();
        public delegate void ResetWriteRegenModeDelegate();
        public delegate void ResetWriteRelativeToDelegate();
        public delegate void ResetWriteSleepTimeDelegate();
        public delegate void ResetWriteWaitModeDelegate();
        /// <summary>
        /// Three string parameters come first, followed by a uint options value. Because
        /// channelName, saveAs and author share a type, passing them in the wrong order compiles
        /// and runs without warning, so named arguments at call sites guard against transposition.
        /// Options is uint, which rules out negatives without a cast but admits any bit pattern.
        /// </summary>
        public delegate void SaveGlobalChanDelegate(string channelName, string saveAs, string author, uint options);
        /// <summary>
        /// This has the same contract as the global-channel save, minus channelName, so saveAs
        /// becomes the first string and can be swapped with author just as silently.
        /// </summary>
        public delegate void SaveTaskDelegate(string saveAs, string author, uint options);
        /// <summary>
        /// The only parameter is the SoftwareTrigger enum. A C# enum parameter accepts any value of
        /// its underlying type through a cast, so the signature does not guarantee that a defined
        /// member arrives.
        /// </summary>
        public delegate void SendSoftwareTriggerDelegate(SoftwareTrigger triggerID);
        /// <summary>
        /// Per-channel setters begin here. Each takes channel first and then data, whose type
        /// varies between double, int, uint, string, double[] and generated enums. Like the resets,
        /// they return void, so a value the wrapped method rejects can come back only as an
        /// exception.
        /// </summary>
        public delegate void SetAIACExcitFreqDelegate(string channel, double data);
        /// <summary>
        /// The data parameter is int, not bool, and so are the other Enable and Sync setters below.
        /// The signature alone allows any integer, and nothing at the type level restricts it to
        /// two values.
        /// </summary>
        public delegate void SetAIACExcitSyncEnableDelegate(string channel, int data);
        public delegate void SetAIACExcitWireModeDelegate(string channel, ACExcitWireMode data);
        /// <summary>
        /// With uint data, a negative literal does not convert implicitly. An int variable needs a
        /// cast, and in an unchecked context (int)-1 cast to uint becomes 4294967295, so a sign
        /// error turns into a very large value instead of a compile error.
        /// </summary>
        public delegate void SetAIADCCustomTimingModeDelegate(string channel, uint data);
        public delegate void SetAIADCTimingModeDelegate(string channel, ADCTimingMode data);
        public delegate void SetAIAccel4WireDCVoltageSensitivityDelegate(string channel, double data);
        /// <summary>
        /// This uses AccelSensitivityUnits1, the same enum as the plain sensitivity-units setter
        /// below, so one value fits both. The charge-sensitivity-units setter uses
        /// AccelChargeSensitivityUnits, a different enum, which cannot receive these values without
        /// an explicit cast.
        /// </summary>
        public delegate void SetAIAccel4WireDCVoltageSensitivityUnitsDelegate(string channel, AccelSensitivityUnits1 data);
        public delegate void SetAIAccelChargeSensitivityDelegate(string channel, double data);
        public delegate void SetAIAccelChargeSensitivityUnitsDelegate(string channel, AccelChargeSensitivityUnits data);
        public delegate void SetAIAccelSensitivityDelegate(string channel, double data);
        public delegate void SetAIAccelSensitivityUnitsDelegate(string channel, AccelSensitivityUnits1 data);
        public delegate void SetAIAccelUnitsDelegate(string channel, AccelUnits2 data);
        public delegate void SetAIAcceldBRefDelegate(string channel, double data);
        public delegate void SetAIAttenDelegate(string channel, double data);
        public delegate void SetAIAutoZeroModeDelegate(string channel, AutoZeroType1 data);
        public delegate void SetAIAveragingWinSizeDelegate(string channel, uint data);
        /// <summary>
        /// The coarse and fine pot setters are separate int calls. Nothing in their signatures
        /// orders them or bounds their values.
        /// </summary>
        public delegate void SetAIBridgeBalanceCoarsePotDelegate(string channel, int data);
        public delegate void SetAIBridgeBalanceFinePotDelegate(string channel, int data);
        public delegate void SetAIBridgeCfgDelegate(string channel, BridgeConfiguration1 data);
        public delegate void SetAIBridgeElectricalUnitsDelegate(string channel, BridgeElectricalUnits data);
        public delegate void SetAIBridgeInitialRatioDelegate(string channel, double data);
        public delegate void SetAIBridgeInitialVoltageDelegate(string channel, double data);
        public delegate void SetAIBridgeNomResistanceDelegate(string channel, double data);
        public delegate void SetAIBridgePhysicalUnitsDelegate(string channel, BridgePhysicalUnits data);
        /// <summary>
        /// With double[] data, the delegate passes the array reference itself, and null or
        /// zero-length arrays are not excluded. If the wrapped method keeps the reference, later
        /// writes to the array by the caller are visible to it.
        /// </summary>
        public delegate void SetAIBridgePolyForwardCoeffDelegate(string channel, double[] data);
        public delegate void SetAIBridgePolyReverseCoeffDelegate(string channel, double[] data);
        /// <summary>
        /// ScaleType4 here and ScaleType3 on the channel-calibration scale setter are distinct enum
        /// types with no implicit conversion between them, so a value of one cannot be passed to
        /// the other without a cast.
        /// </summary>
        public delegate void SetAIBridgeScaleTypeDelegate(string channel, ScaleType4 data);
        public delegate void SetAIBridgeShuntCalEnableDelegate(string channel, int data);
        public delegate void SetAIBridgeShuntCalGainAdjustDelegate(string channel, double data);
        public delegate void SetAIBridgeShuntCalSelectDelegate(string channel, ShuntCalSelect data);
        public delegate void SetAIBridgeShuntCalShuntCalAActualResistanceDelegate(string channel, double data);
        public delegate void SetAIBridgeShuntCalShuntCalAResistanceDelegate(string channel, double data);
        public delegate void SetAIBridgeShuntCalShuntCalASrcDelegate(string channel, BridgeShuntCalSource data);
        public delegate void SetAIBridgeShuntCalShuntCalBActualResistanceDelegate(string channel, double data);
        public delegate void SetAIBridgeShuntCalShuntCalBResistanceDelegate(string channel, double data);
        /// <summary>
        /// Table data is split across two setters, one for electrical values and one for physical
        /// values. Nothing in the signatures ties the two array lengths together, so keeping them
        /// equal is a contract the types do not enforce. The same holds for the pre-scaled and
        /// scaled calibration tables and for the verification acquired and reference arrays.
        /// </summary>
        public delegate void SetAIBridgeTableElectricalValsDelegate(string channel, double[] data);
        public delegate void SetAIBridgeTablePhysicalValsDelegate(string channel, double[] data);
        /// <summary>
        /// Two-point linear scaling is set through four separate double calls, one for each
        /// electrical and physical value of the first and second points. Nothing at the type level
        /// requires all four to be set, or the two points to differ.
        /// </summary>
        public delegate void SetAIBridgeTwoPointLinFirstElectricalValDelegate(string channel, double data);
        public delegate void SetAIBridgeTwoPointLinFirstPhysicalValDelegate(string channel, double data);
        public delegate void SetAIBridgeTwoPointLinSecondElectricalValDelegate(string channel, double data);
        public delegate void SetAIBridgeTwoPointLinSecondPhysicalValDelegate(string channel, double data);
        public delegate void SetAIBridgeUnitsDelegate(string channel, BridgeUnits data);
        public delegate void SetAIChanCalApplyCalIfExpDelegate(string channel, int data);
        /// <summary>
        /// The date arrives as five separate uint values for year, month, day, hour and minute,
        /// with no seconds parameter. Since all five share a type, transposed arguments compile.
        /// uint excludes negatives but not out-of-range values, so month 13 or hour 24 passes the
        /// signature unchanged.
        /// </summary>
        public delegate void SetAIChanCalCalDateDelegate(string channelName, uint year, uint month, uint day, uint hour, uint minute);
        public delegate void SetAIChanCalDescDelegate(string channel, string data);
        public delegate void SetAIChanCalEnableCalDelegate(string channel, int data);
        /// <summary>
        /// This has the same five-uint shape as the calibration date above, with the same
        /// transposition and range caveats.
        /// </summary>
        public delegate void SetAIChanCalExpDateDelegate(string channelName, uint year, uint month, uint day, uint hour, uint minute);
        public delegate void SetAIChanCalOperatorNameDelegate(string channel, string data);
        public delegate void SetAIChanCalPolyForwardCoeffDelegate(string channel, double[] data);
        public delegate void SetAIChanCalPolyReverseCoeffDelegate(string channel, double[] data);
        public delegate void SetAIChanCalScaleTypeDelegate(string channel, ScaleType3 data);
        public delegate void SetAIChanCalTablePreScaledValsDelegate(string channel, double[] data);
        public delegate void SetAIChanCalTableScaledValsDelegate(string channel, double[] data);
        public delegate void SetAIChanCalVerifAcqValsDelegate(string channel, double[] data);
        public delegate void SetAIChanCalVerifRefValsDelegate(string channel, double[] data);
        public delegate void SetAIChargeUnitsDelegate(string channel, ChargeUnits data);
        public delegate void SetAIChopEnableDelegate(string channel, int data);
        /// <summary>
        /// These task-level convert-clock setters take no channel, only data. Each is followed by
        /// an Ex form that adds a leading string deviceNames and keeps data last.
        /// </summary>
        public delegate void SetAIConvActiveEdgeDelegate(Edge1 data);
        public delegate void SetAIConvActiveEdgeExDelegate(string deviceNames, Edge1 data);
        public delegate void SetAIConvDigFltrEnableDelegate(int data);
        public delegate void SetAIConvDigFltrEnableExDelegate(string deviceNames, int data);
        public delegate void SetAIConvDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAIConvDigFltrMinPulseWidthExDelegate(string deviceNames, double data);
        public delegate void SetAIConvDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAIConvDigFltrTimebaseRateExDelegate(string deviceNames, double data);
        public delegate void SetAIConvDigFltrTimebaseSrcDelegate(string data);
        /// <summary>
        /// The Ex source setter takes two strings, deviceNames and data, so unlike the numeric Ex
        /// forms, swapping them still compiles.
        /// </summary>
        public delegate void SetAIConvDigFltrTimebaseSrcExDelegate(string deviceNames, string data);
        public delegate void SetAIConvDigSyncEnableDelegate(int data);
        public delegate void SetAIConvDigSyncEnableExDelegate(string deviceNames, int data);
        public delegate void SetAIConvRateDelegate(double data);
        public delegate void SetAIConvRateExDelegate(string deviceNames, double data);
        public delegate void SetAIConvSrcDelegate(string data);
        public delegate void SetAIConvSrcExDelegate(string deviceNames, string data);
        /// <summary>
        /// The timebase divisor is uint, so zero is a legal value of the type. Nothing in this
        /// signature prevents a divide-by-zero value from reaching the wrapped method.
        /// </summary>
        public delegate void SetAIConvTimebaseDivDelegate(uint data);
        public delegate void SetAIConvTimebaseDivExDelegate(string deviceNames, uint data);
        /// <summary>
        /// This source is chosen by the MIOAIConvertTbSrc enum, not by a terminal string like the
        /// convert-source setter. Both variants of the Ex pattern keep the enum as the last
        /// parameter.
        /// </summary>
        public delegate void SetAIConvTimebaseSrcDelegate(MIOAIConvertTbSrc data);
        public delegate void SetAIConvTimebaseSrcExDelegate(string deviceNames, MIOAIConvertTbSrc data);
        public delegate void SetAICouplingDelegate(string channel, Coupling1 data);
        /// <summary>
        /// Both current-unit setters here take CurrentUnits1, so one value is valid for either
        /// call.
        /// </summary>
        public delegate void SetAICurrentACRMSUnitsDelegate(string channel, CurrentUnits1 data);
        public delegate void SetAICurrentShuntLocDelegate(string channel, CurrentShuntResistorLocation1 data);
        public delegate void SetAICurrentShuntResistanceDelegate(string channel, double data);
        public delegate void SetAICurrentUnitsDelegate(string channel, CurrentUnits1 data);
        public delegate void SetAICustomScaleNameDelegate(string channel, string data);
        public delegate void SetAIDCOffsetDelegate(string channel, double data);
        public delegate void SetAIDataXferCustomThresholdDelegate(string channel, uint data);
        public delegate void SetAIDataXferMaxRateDelegate(string channel, double data);
        public delegate void SetAIDataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetAIDataXferReqCondDelegate(string channel, InputDataTransferCondition data);
        public delegate void SetAIDigFltrBandpassCenterFreqDelegate(string channel, double data);
        public delegate void SetAIDigFltrBandpassWidthDelegate(string channel, double data);
        /// <summary>
        /// Filter coefficients are a double[] with the same reference semantics as the other array
        /// setters. The order and length of the coefficients are not fixed by the type.
        /// </summary>
        public delegate void SetAIDigFltrCoeffDelegate(string channel, double[] data);
        public delegate void SetAIDigFltrEnableDelegate(string channel, int data);
        public delegate void SetAIDigFltrHighpassCutoffFreqDelegate(string channel, double data);
        public delegate void SetAIDigFltrLowpassCutoffFreqDelegate(string channel, double data);
        public delegate void SetAIDigFltrNotchCenterFreqDelegate(string channel, double data);
        public delegate void SetAIDigFltrNotchWidthDelegate(string channel, double data);
        public delegate void SetAIDigFltrOrderDelegate(string channel, uint data);
        /// <summary>
        /// FilterResponse here and FilterResponse1 on the filter-response setter further down are
        /// different enums, so values are not interchangeable without a cast.
        /// </summary>
        public delegate void SetAIDigFltrResponseDelegate(string channel, FilterResponse data);
        public delegate void SetAIDigFltrTypeDelegate(string channel, FilterType2 data);
        public delegate void SetAIDitherEnableDelegate(string channel, int data);
        public delegate void SetAIEddyCurrentProxProbeSensitivityDelegate(string channel, double data);
        public delegate void SetAIEddyCurrentProxProbeSensitivityUnitsDelegate(string channel, EddyCurrentProxProbeSensitivityUnits data);
        /// <summary>
        /// LengthUnits2 is shared by the eddy-current probe units and the LVDT units setters, so
        /// one value type serves both.
        /// </summary>
        public delegate void SetAIEddyCurrentProxProbeUnitsDelegate(string channel, LengthUnits2 data);
        public delegate void SetAIEnhancedAliasRejectionEnableDelegate(string channel, int data);
        public delegate void SetAIExcitActualValDelegate(string channel, double data);
        public delegate void SetAIExcitDCorACDelegate(string channel, ExcitationDCorAC data);
        public delegate void SetAIExcitIdleOutputBehaviorDelegate(string channel, ExcitationIdleOutputBehavior data);
        public delegate void SetAIExcitSenseDelegate(string channel, Sense data);
        public delegate void SetAIExcitSrcDelegate(string channel, ExcitationSource data);
        public delegate void SetAIExcitUseForScalingDelegate(string channel, int data);
        public delegate void SetAIExcitUseMultiplexedDelegate(string channel, int data);
        public delegate void SetAIExcitValDelegate(string channel, double data);
        public delegate void SetAIExcitVoltageOrCurrentDelegate(string channel, ExcitationVoltageOrCurrent data);
        public delegate void SetAIFilterDelayAdjustmentDelegate(string channel, double data);
        /// <summary>
        /// DigitalWidthUnits4 is the only enum in this group with a width-unit name. It accompanies
        /// the double delay adjustment on the line above, but the two are set by separate calls.
        /// </summary>
        public delegate void SetAIFilterDelayUnitsDelegate(string channel, DigitalWidthUnits4 data);
        public delegate void SetAIFilterEnableDelegate(string channel, int data);
        public delegate void SetAIFilterFreqDelegate(string channel, double data);
        public delegate void SetAIFilterOrderDelegate(string channel, uint data);
        public delegate void SetAIFilterResponseDelegate(string channel, FilterResponse1 data);
        public delegate void SetAIForceIEPESensorSensitivityDelegate(string channel, double data);
        public delegate void SetAIForceIEPESensorSensitivityUnitsDelegate(string channel, ForceIEPESensorSensitivityUnits data);
        public delegate void SetAIForceReadFromChanDelegate(string channel, int data);
        public delegate void SetAIForceUnitsDelegate(string channel, ForceUnits data);
        public delegate void SetAIFreqHystDelegate(string channel, double data);
        public delegate void SetAIFreqThreshVoltageDelegate(string channel, double data);
        public delegate void SetAIFreqUnitsDelegate(string channel, FrequencyUnits data);
        public delegate void SetAIGainDelegate(string channel, double data);
        public delegate void SetAIImpedanceDelegate(string channel, double data);
        public delegate void SetAIInputLimitsFaultDetectEnableDelegate(string channel, int data);
        /// <summary>
        /// The lower and upper fault limits are set through separate double calls. Nothing at the
        /// type level ensures that lower is less than or equal to upper, or that the two are set
        /// together.
        /// </summary>
        public delegate void SetAIInputLimitsFaultDetectLowerLimitDelegate(string channel, double data);
        public delegate void SetAIInputLimitsFaultDetectUpperLimitDelegate(string channel, double data);
        public delegate void SetAIInputSrcDelegate(string channel, string data);
        public delegate void SetAILVDTSensitivityDelegate(string channel, double data);
        public delegate void SetAILVDTSensitivityUnitsDelegate(string channel, LVDTSensitivityUnits1 data);
        public delegate void SetAILVDTUnitsDelegate(string channel, LengthUnits2 data);
        public delegate void SetAILeadWireResistanceDelegate(string channel, double data);
        /// <summary>
        /// The compressed sample size is uint, so negative sizes cannot be passed implicitly, but
        /// zero and very large values are admitted.
        /// </summary>
        public delegate void SetAILossyLSBRemovalCompressedSampSizeDelegate(string channel, uint data);
        public delegate void SetAILowpassCutoffFreqDelegate(string channel, double data);
        public delegate void SetAILowpassEnableDelegate(string channel, int data);
        /// <summary>
        /// The clock source is picked by the SourceSelection enum. The external divider and
        /// frequency setters that follow take plain uint and double values, independent of this
        /// choice at the type level.
        /// </summary>
        public delegate void SetAILowpassSwitchCapClkSrcDelegate(string channel, SourceSelection data);
        /// <summary>
        /// Both switched-capacitor divisors are uint, so zero is representable. Neither signature
        /// rules it out.
        /// </summary>
        public delegate void SetAILowpassSwitchCapExtClkDivDelegate(string channel, uint data);
        public delegate void SetAILowpassSwitchCapExtClkFreqDelegate(string channel, double data);
        public delegate void SetAILowpassSwitchCapOutClkDivDelegate(string channel, uint data);
        /// <summary>
        /// Max and min are separate double setters with nothing relating them, so a maximum below
        /// the minimum is expressible through these types.
        /// </summary>
        public delegate void SetAIMaxDelegate(string channel, double data);
        public delegate void SetAIMemMapEnableDelegate(string channel, int data);
        public delegate void SetAIMicrophoneSensitivityDelegate(string channel, double data);
        public delegate void SetAIMinDelegate(string channel, double data);
        /// <summary>
        /// The detection setters from here on use the same int data convention as the other
        /// enable-style setters, not bool.
        /// </summary>
        public delegate void SetAIOpenChanDetectEnableDelegate(string channel, int data);
        public delegate void SetAIOpenThrmcplDetectEnableDelegate(string channel, int data);
        public delegate void SetAIOvercurrentDetectEnableDelegate(string channel, int data);
        public delegate void SetAIPowerSupplyFaultDetectEnableDelegate(string channel, int data);
        /// <summary>
        /// The last per-channel setter takes the PressureUnits enum, which, like every enum
        /// parameter here, does not guarantee a defined member after a cast.
        /// </summary>
        public delegate void SetAIPressureUnitsDelegate(string channel, PressureUnits data);
    }
}
