/*
 * Declares the delegate types nested in this part of DaqTask, and every one of them returns void.
 * Some create a channel: they take a physical channel, a name to assign, a minVal/maxVal pair, a
 * units enum and settings for that kind of channel. Others disable triggers or export a signal.
 * The rest read one property and hand the value back through out parameters instead of a return
 * value. Most getters take a channel string first; a run of conversion getters either takes
 * nothing (task level) or, in the Ex forms, takes a deviceNames string ahead of the out parameter.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        #region Delegate Declarations

        /// <summary>
        /// The creation delegates share one parameter order: physical channel, name to assign,
        /// minVal, maxVal, units, then settings for the channel type, with customScaleName last
        /// when present. Here the voltage excitation group is source, value and frequency. A
        /// wire-mode argument follows, and its parameter name is the same as its enum type, which
        /// C# allows.
        /// </summary>
        public delegate void CreateTEDSAIPosLVDTChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

        /// <summary>
        /// Has the same parameter list as the LVDT delegate, except that units is AngleUnits1
        /// instead of LengthUnits2. They are still separate delegate types, so an instance of one
        /// cannot be assigned to a variable of the other. One lambda could still be converted to
        /// either type.
        /// </summary>
        public delegate void CreateTEDSAIPosRVDTChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

        /// <summary>
        /// Drops the frequency and wire-mode arguments, so voltage excitation is only a source and
        /// a value before customScaleName. The torque-bridge delegate below has the same order.
        /// </summary>
        public delegate void CreateTEDSAIPressureBridgeChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

        /// <summary>
        /// Takes current excitation instead of voltage and has no customScaleName, so the list ends
        /// with currentExcitVal. resistanceConfig sits between units and the excitation pair.
        /// </summary>
        public delegate void CreateTEDSAIRTDChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

        /// <summary>
        /// Keeps the RTD delegate's order and adds a trailing customScaleName. Its units parameter
        /// is TEDSUnits rather than a measurement-specific enum.
        /// </summary>
        public delegate void CreateTEDSAIResistanceChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        /// <summary>
        /// Adds two doubles, initialBridgeVoltage and leadWireResistance, after the voltage
        /// excitation pair. The four doubles after the excitation source are positional and share
        /// one type, so a call that swaps two of them still compiles.
        /// </summary>
        public delegate void CreateTEDSAIStrainGageChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, string customScaleName);

        /// <summary>
        /// Ends with cjcSource, cjcVal and cjcChannel, and has no customScaleName. Its trailing
        /// string names a channel, while in most other creation delegates the trailing string names
        /// a scale, so positional callers must keep that last string in its place.
        /// </summary>
        public delegate void CreateTEDSAIThrmcplChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel);

        /// <summary>
        /// Matches the RTD delegate above parameter for parameter. Because the types are distinct,
        /// a field typed for one cannot hold an instance of the other without wrapping it.
        /// </summary>
        public delegate void CreateTEDSAIThrmstrChanIexDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

        /// <summary>
        /// The voltage counterpart of the Iex delegate: voltageExcitSource and voltageExcitVal
        /// replace the current pair, and an extra double r1 comes last.
        /// </summary>
        public delegate void CreateTEDSAIThrmstrChanVexDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1);

        /// <summary>
        /// Has the same shape as the pressure-bridge delegate; only the units type differs,
        /// TorqueUnits instead of PressureUnits.
        /// </summary>
        public delegate void CreateTEDSAITorqueBridgeChanDelegate(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

        /// <summary>
        /// Here, and in the WithExcit variant below, terminalConfig comes third, ahead of minVal
        /// and maxVal, so the min/max pair sits one position later than in the other creation
        /// delegates. It has no excitation arguments.
        /// </summary>
        public delegate void CreateTEDSAIVoltageChanDelegate(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName);

        /// <summary>
        /// Keeps the same first five parameters as the plain voltage delegate and inserts a voltage
        /// excitation source and value before customScaleName, which stays last in both.
        /// </summary>
        public delegate void CreateTEDSAIVoltageChanWithExcitDelegate(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

        /// <summary>
        /// Takes and returns nothing, so a bound method can act only through state it captures or
        /// owns. The next two trigger delegates share this empty signature but remain separate
        /// types.
        /// </summary>
        public delegate void DisableAdvTrigDelegate();

        public delegate void DisableRefTrigDelegate();

        public delegate void DisableStartTrigDelegate();

        /// <summary>
        /// Takes an ExportSignal enum value and a terminal string, with no out parameter. It is the
        /// last delegate in this part that is not a getter.
        /// </summary>
        public delegate void ExportSignalDelegate(ExportSignal signalID, string outputTerminal);

        /// <summary>
        /// The getters start here. The value comes back through an out parameter, so a method or
        /// lambda bound to this type must assign data on every path that returns normally, or it
        /// will not compile. For example, (string ch, out double data) =&gt; data = 1000.0 matches
        /// this type.
        /// </summary>
        public delegate void GetAIACExcitFreqDelegate(string channel, out double data);

        /// <summary>
        /// Properties that are switched on or off are typed int rather than bool in these getters,
        /// so any conversion to bool is left to the code that invokes the delegate.
        /// </summary>
        public delegate void GetAIACExcitSyncEnableDelegate(string channel, out int data);

        public delegate void GetAIACExcitWireModeDelegate(string channel, out ACExcitWireMode data);

        /// <summary>
        /// Counts, sizes and divisors are typed uint, so the signature itself cannot carry a
        /// negative value.
        /// </summary>
        public delegate void GetAIADCCustomTimingModeDelegate(string channel, out uint data);

        public delegate void GetAIADCTimingModeDelegate(string channel, out ADCTimingMode data);

        /// <summary>
        /// A property's value and its units come from separate getters, so reading a sensitivity
        /// together with its units takes two delegate calls.
        /// </summary>
        public delegate void GetAIAccel4WireDCVoltageSensitivityDelegate(string channel, out double data);

        public delegate void GetAIAccel4WireDCVoltageSensitivityUnitsDelegate(string channel, out AccelSensitivityUnits1 data);

        public delegate void GetAIAccelChargeSensitivityDelegate(string channel, out double data);

        public delegate void GetAIAccelChargeSensitivityUnitsDelegate(string channel, out AccelChargeSensitivityUnits data);

        public delegate void GetAIAccelSensitivityDelegate(string channel, out double data);

        public delegate void GetAIAccelSensitivityUnitsDelegate(string channel, out AccelSensitivityUnits1 data);

        public delegate void GetAIAccelUnitsDelegate(string channel, out AccelUnits2 data);

        public delegate void GetAIAcceldBRefDelegate(string channel, out double data);

        public delegate void GetAIAttenDelegate(string channel, out double data);

        public delegate void GetAIAutoZeroModeDelegate(string channel, out AutoZeroType1 data);

        public delegate void GetAIAveragingWinSizeDelegate(string channel, out uint data);

        public delegate void GetAIBridgeBalanceCoarsePotDelegate(string channel, out int data);

        public delegate void GetAIBridgeBalanceFinePotDelegate(string channel, out int data);

        public delegate void GetAIBridgeCfgDelegate(string channel, out BridgeConfiguration1 data);

        public delegate void GetAIBridgeElectricalUnitsDelegate(string channel, out BridgeElectricalUnits data);

        public delegate void GetAIBridgeInitialRatioDelegate(string channel, out double data);

        public delegate void GetAIBridgeInitialVoltageDelegate(string channel, out double data);

        public delegate void GetAIBridgeNomResistanceDelegate(string channel, out double data);

        public delegate void GetAIBridgePhysicalUnitsDelegate(string channel, out BridgePhysicalUnits data);

        /// <summary>
        /// Coefficient lists come back as out double[]. The signature fixes no length, so the
        /// number of coefficients is the length of whatever array the bound method assigns, and the
        /// language also lets it assign null.
        /// </summary>
        public delegate void GetAIBridgePolyForwardCoeffDelegate(string channel, out double[] data);

        /// <summary>
        /// Has the same shape as the forward-coefficient getter. Nothing in the two signatures ties
        /// the arrays to equal lengths.
        /// </summary>
        public delegate void GetAIBridgePolyReverseCoeffDelegate(string channel, out double[] data);

        public delegate void GetAIBridgeScaleTypeDelegate(string channel, out ScaleType4 data);

        public delegate void GetAIBridgeShuntCalEnableDelegate(string channel, out int data);

        public delegate void GetAIBridgeShuntCalGainAdjustDelegate(string channel, out double data);

        public delegate void GetAIBridgeShuntCalSelectDelegate(string channel, out ShuntCalSelect data);

        public delegate void GetAIBridgeShuntCalShuntCalAActualResistanceDelegate(string channel, out double data);

        public delegate void GetAIBridgeShuntCalShuntCalAResistanceDelegate(string channel, out double data);

        public delegate void GetAIBridgeShuntCalShuntCalASrcDelegate(string channel, out BridgeShuntCalSource data);

        public delegate void GetAIBridgeShuntCalShuntCalBActualResistanceDelegate(string channel, out double data);

        public delegate void GetAIBridgeShuntCalShuntCalBResistanceDelegate(string channel, out double data);

        /// <summary>
        /// Table values come from two separate array getters, electrical here and physical next.
        /// Nothing in the signatures links the two arrays, so pairing entries by index is up to the
        /// caller.
        /// </summary>
        public delegate void GetAIBridgeTableElectricalValsDelegate(string channel, out double[] data);

        public delegate void GetAIBridgeTablePhysicalValsDelegate(string channel, out double[] data);

        /// <summary>
        /// The two-point values are four scalar getters rather than one array: first and second
        /// electrical, and first and second physical, each returning one double.
        /// </summary>
        public delegate void GetAIBridgeTwoPointLinFirstElectricalValDelegate(string channel, out double data);

        public delegate void GetAIBridgeTwoPointLinFirstPhysicalValDelegate(string channel, out double data);

        public delegate void GetAIBridgeTwoPointLinSecondElectricalValDelegate(string channel, out double data);

        public delegate void GetAIBridgeTwoPointLinSecondPhysicalValDelegate(string channel, out double data);

        public delegate void GetAIBridgeUnitsDelegate(string channel, out BridgeUnits data);

        public delegate void GetAIChanCalApplyCalIfExpDelegate(string channel, out int data);

        /// <summary>
        /// Takes channelName rather than channel and returns a date as five separate uint out
        /// parameters, year through minute, with no seconds. A bound method must assign all five
        /// before it returns.
        /// </summary>
        public delegate void GetAIChanCalCalDateDelegate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute);

        /// <summary>
        /// Text properties use out string, so the bound method decides what string, or null,
        /// reaches the caller.
        /// </summary>
        public delegate void GetAIChanCalDescDelegate(string channel, out string data);

        public delegate void GetAIChanCalEnableCalDelegate(string channel, out int data);

        /// <summary>
        /// Has the same five-part date shape as the calibration-date getter, but it is a distinct
        /// delegate type.
        /// </summary>
        public delegate void GetAIChanCalExpDateDelegate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute);

        public delegate void GetAIChanCalHasValidCalInfoDelegate(string channel, out int data);

        public delegate void GetAIChanCalOperatorNameDelegate(string channel, out string data);

        public delegate void GetAIChanCalPolyForwardCoeffDelegate(string channel, out double[] data);

        public delegate void GetAIChanCalPolyReverseCoeffDelegate(string channel, out double[] data);

        public delegate void GetAIChanCalScaleTypeDelegate(string channel, out ScaleType3 data);

        public delegate void GetAIChanCalTablePreScaledValsDelegate(string channel, out double[] data);

        public delegate void GetAIChanCalTableScaledValsDelegate(string channel, out double[] data);

        public delegate void GetAIChanCalVerifAcqValsDelegate(string channel, out double[] data);

        public delegate void GetAIChanCalVerifRefValsDelegate(string channel, out double[] data);

        public delegate void GetAIChargeUnitsDelegate(string channel, out ChargeUnits data);

        public delegate void GetAIChopEnableDelegate(string channel, out int data);

        /// <summary>
        /// This is the first getter without a channel argument, so it reads a value not tied to any
        /// channel. From here through the conversion timebase getters, each property has a plain
        /// form and an Ex form.
        /// </summary>
        public delegate void GetAIConvActiveEdgeDelegate(out Edge1 data);

        /// <summary>
        /// In the Ex form, deviceNames comes first and the out parameter keeps the type of the
        /// plain form, which is Edge1 here.
        /// </summary>
        public delegate void GetAIConvActiveEdgeExDelegate(string deviceNames, out Edge1 data);

        public delegate void GetAIConvDigFltrEnableDelegate(out int data);

        public delegate void GetAIConvDigFltrEnableExDelegate(string deviceNames, out int data);

        public delegate void GetAIConvDigFltrMinPulseWidthDelegate(out double data);

        public delegate void GetAIConvDigFltrMinPulseWidthExDelegate(string deviceNames, out double data);

        public delegate void GetAIConvDigFltrTimebaseRateDelegate(out double data);

        public delegate void GetAIConvDigFltrTimebaseRateExDelegate(string deviceNames, out double data);

        public delegate void GetAIConvDigFltrTimebaseSrcDelegate(out string data);

        public delegate void GetAIConvDigFltrTimebaseSrcExDelegate(string deviceNames, out string data);

        public delegate void GetAIConvDigSyncEnableDelegate(out int data);

        public delegate void GetAIConvDigSyncEnableExDelegate(string deviceNames, out int data);

        public delegate void GetAIConvMaxRateDelegate(out double data);

        public delegate void GetAIConvMaxRateExDelegate(string deviceNames, out double data);

        public delegate void GetAIConvRateDelegate(out double data);

        public delegate void GetAIConvRateExDelegate(string deviceNames, out double data);

        public delegate void GetAIConvSrcDelegate(out string data);

        public delegate void GetAIConvSrcExDelegate(string deviceNames, out string data);

        public delegate void GetAIConvTimebaseDivDelegate(out uint data);

        public delegate void GetAIConvTimebaseDivExDelegate(string deviceNames, out uint data);

        /// <summary>
        /// The last plain/Ex pair, with the MIOAIConvertTbSrc enum as its out type in both forms.
        /// </summary>
        public delegate void GetAIConvTimebaseSrcDelegate(out MIOAIConvertTbSrc data);

        public delegate void GetAIConvTimebaseSrcExDelegate(string deviceNames, out MIOAIConvertTbSrc data);

        /// <summary>
        /// Getters keyed by a channel string resume here, and every delegate from here to the end
        /// of the region takes channel first.
        /// </summary>
        public delegate void GetAICouplingDelegate(string channel, out Coupling1 data);

        public delegate void GetAICurrentACRMSUnitsDelegate(string channel, out CurrentUnits1 data);

        public delegate void GetAICurrentShuntLocDelegate(string channel, out CurrentShuntResistorLocation1 data);

        public delegate void GetAICurrentShuntResistanceDelegate(string channel, out double data);

        public delegate void GetAICurrentUnitsDelegate(string channel, out CurrentUnits1 data);

        public delegate void GetAICustomScaleNameDelegate(string channel, out string data);

        public delegate void GetAIDCOffsetDelegate(string channel, out double data);

        public delegate void GetAIDataXferCustomThresholdDelegate(string channel, out uint data);

        public delegate void GetAIDataXferMaxRateDelegate(string channel, out double data);

        public delegate void GetAIDataXferMechDelegate(string channel, out DataTransferMechanism data);

        public delegate void GetAIDataXferReqCondDelegate(string channel, out InputDataTransferCondition data);

        /// <summary>
        /// Uses the same out double[] shape as the coefficient getters above, and the AO
        /// device-scaling getter further down is declared the same way.
        /// </summary>
        public delegate void GetAIDevScalingCoeffDelegate(string channel, out double[] data);

        public delegate void GetAIDigFltrBandpassCenterFreqDelegate(string channel, out double data);

        public delegate void GetAIDigFltrBandpassWidthDelegate(string channel, out double data);

        public delegate void GetAIDigFltrCoeffDelegate(string channel, out double[] data);

        public delegate void GetAIDigFltrEnableDelegate(string channel, out int data);

        public delegate void GetAIDigFltrHighpassCutoffFreqDelegate(string channel, out double data);

        public delegate void GetAIDigFltrLowpassCutoffFreqDelegate(string channel, out double data);

        public delegate void GetAIDigFltrNotchCenterFreqDelegate(string channel, out double data);

        public delegate void GetAIDigFltrNotchWidthDelegate(string channel, out double data);

        public delegate void GetAIDigFltrOrderDelegate(string channel, out uint data);

        /// <summary>
        /// Its out type is FilterResponse, while the later GetAIFilterResponseDelegate uses
        /// FilterResponse1. Because those are different enums, a lambda written for one will not
        /// convert to the other.
        /// </summary>
        public delegate void GetAIDigFltrResponseDelegate(string channel, out FilterResponse data);

        public delegate void GetAIDigFltrTypeDelegate(string channel, out FilterType2 data);

        public delegate void GetAIDitherEnableDelegate(string channel, out int data);

        public delegate void GetAIEddyCurrentProxProbeSensitivityDelegate(string channel, out double data);

        public delegate void GetAIEddyCurrentProxProbeSensitivityUnitsDelegate(string channel, out EddyCurrentProxProbeSensitivityUnits data);

        public delegate void GetAIEddyCurrentProxProbeUnitsDelegate(string channel, out LengthUnits2 data);

        public delegate void GetAIEnhancedAliasRejectionEnableDelegate(string channel, out int data);

        public delegate void GetAIExcitActualValDelegate(string channel, out double data);

        public delegate void GetAIExcitDCorACDelegate(string channel, out ExcitationDCorAC data);

        public delegate void GetAIExcitIdleOutputBehaviorDelegate(string channel, out ExcitationIdleOutputBehavior data);

        public delegate void GetAIExcitSenseDelegate(string channel, out Sense data);

        public delegate void GetAIExcitSrcDelegate(string channel, out ExcitationSource data);

        public delegate void GetAIExcitUseForScalingDelegate(string channel, out int data);

        public delegate void GetAIExcitUseMultiplexedDelegate(string channel, out int data);

        public delegate void GetAIExcitValDelegate(string channel, out double data);

        public delegate void GetAIExcitVoltageOrCurrentDelegate(string channel, out ExcitationVoltageOrCurrent data);

        public delegate void GetAIFilterDelayAdjustmentDelegate(string channel, out double data);

        public delegate void GetAIFilterDelayDelegate(string channel, out double data);

        /// <summary>
        /// The DigitalWidthUnits4 out type also appears in the AO filter-delay-units getter, so one
        /// method with this signature could be bound to either delegate type.
        /// </summary>
        public delegate void GetAIFilterDelayUnitsDelegate(string channel, out DigitalWidthUnits4 data);

        public delegate void GetAIFilterEnableDelegate(string channel, out int data);

        public delegate void GetAIFilterFreqDelegate(string channel, out double data);

        public delegate void GetAIFilterOrderDelegate(string channel, out uint data);

        public delegate void GetAIFilterResponseDelegate(string channel, out FilterResponse1 data);

        public delegate void GetAIForceIEPESensorSensitivityDelegate(string channel, out double data);

        public delegate void GetAIForceIEPESensorSensitivityUnitsDelegate(string channel, out ForceIEPESensorSensitivityUnits data);

        public delegate void GetAIForceReadFromChanDelegate(string channel, out int data);

        public delegate void GetAIForceUnitsDelegate(string channel, out ForceUnits data);

        public delegate void GetAIFreqHystDelegate(string channel, out double data);

        public delegate void GetAIFreqThreshVoltageDelegate(string channel, out double data);

        public delegate void GetAIFreqUnitsDelegate(string channel, out FrequencyUnits data);

        public delegate void GetAIGainDelegate(string channel, out double data);

        public delegate void GetAIImpedanceDelegate(string channel, out double data);

        public delegate void GetAIInputLimitsFaultDetectEnableDelegate(string channel, out int data);

        public delegate void GetAIInputLimitsFaultDetectLowerLimitDelegate(string channel, out double data);

        public delegate void GetAIInputLimitsFaultDetectUpperLimitDelegate(string channel, out double data);

        /// <summary>
        /// The input source comes back as a string rather than an enum.
        /// </summary>
        public delegate void GetAIInputSrcDelegate(string channel, out string data);

        public delegate void GetAIIsTEDSDelegate(string channel, out int data);

        public delegate void GetAILVDTSensitivityDelegate(string channel, out double data);

        public delegate void GetAILVDTSensitivityUnitsDelegate(string channel, out LVDTSensitivityUnits1 data);

        public delegate void GetAILVDTUnitsDelegate(string channel, out LengthUnits2 data);

        public delegate void GetAILeadWireResistanceDelegate(string channel, out double data);

        public delegate void GetAILossyLSBRemovalCompressedSampSizeDelegate(string channel, out uint data);

        public delegate void GetAILowpassCutoffFreqDelegate(string channel, out double data);

        public delegate void GetAILowpassEnableDelegate(string channel, out int data);

        /// <summary>
        /// SourceSelection is also the out type of the AO DAC offset and reference source getters
        /// below.
        /// </summary>
        public delegate void GetAILowpassSwitchCapClkSrcDelegate(string channel, out SourceSelection data);

        public delegate void GetAILowpassSwitchCapExtClkDivDelegate(string channel, out uint data);

        public delegate void GetAILowpassSwitchCapExtClkFreqDelegate(string channel, out double data);

        public delegate void GetAILowpassSwitchCapOutClkDivDelegate(string channel, out uint data);

        /// <summary>
        /// Max and Min are separate getters, with Min declared further down, and RngHigh and RngLow
        /// are a second such pair; each call reads one double.
        /// </summary>
        public delegate void GetAIMaxDelegate(string channel, out double data);

        public delegate void GetAIMeasTypeDelegate(string channel, out AIMeasurementType data);

        public delegate void GetAIMemMapEnableDelegate(string channel, out int data);

        public delegate void GetAIMicrophoneSensitivityDelegate(string channel, out double data);

        public delegate void GetAIMinDelegate(string channel, out double data);

        public delegate void GetAIOpenChanDetectEnableDelegate(string channel, out int data);

        public delegate void GetAIOpenThrmcplDetectEnableDelegate(string channel, out int data);

        public delegate void GetAIOvercurrentDetectEnableDelegate(string channel, out int data);

        public delegate void GetAIPowerSupplyFaultDetectEnableDelegate(string channel, out int data);

        public delegate void GetAIPressureUnitsDelegate(string channel, out PressureUnits data);

        public delegate void GetAIProbeAttenDelegate(string channel, out double data);

        public delegate void GetAIRTDADelegate(string channel, out double data);

        public delegate void GetAIRTDBDelegate(string channel, out double data);

        public delegate void GetAIRTDCDelegate(string channel, out double data);

        public delegate void GetAIRTDR0Delegate(string channel, out double data);

        /// <summary>
        /// A, B, C and R0 above are each a separate double getter, and the type itself comes back
        /// as an RTDType1 enum.
        /// </summary>
        public delegate void GetAIRTDTypeDelegate(string channel, out RTDType1 data);

        public delegate void GetAIRVDTSensitivityDelegate(string channel, out double data);

        public delegate void GetAIRVDTSensitivityUnitsDelegate(string channel, out RVDTSensitivityUnits1 data);

        public delegate void GetAIRVDTUnitsDelegate(string channel, out AngleUnits1 data);

        public delegate void GetAIRawDataCompressionTypeDelegate(string channel, out RawDataCompressionType data);

        public delegate void GetAIRawSampJustificationDelegate(string channel, out DataJustification1 data);

        public delegate void GetAIRawSampSizeDelegate(string channel, out uint data);

        public delegate void GetAIRemoveFilterDelayDelegate(string channel, out int data);

        public delegate void GetAIResistanceCfgDelegate(string channel, out ResistanceConfiguration data);

        public delegate void GetAIResistanceUnitsDelegate(string channel, out ResistanceUnits1 data);

        public delegate void GetAIResolutionDelegate(string channel, out double data);

        public delegate void GetAIResolutionUnitsDelegate(string channel, out ResolutionType1 data);

        public delegate void GetAIRngHighDelegate(string channel, out double data);

        public delegate void GetAIRngLowDelegate(string channel, out double data);

        public delegate void GetAIRosetteStrainGageOrientationDelegate(string channel, out double data);

        public delegate void GetAIRosetteStrainGageRosetteMeasTypeDelegate(string channel, out StrainGageRosetteMeasurementType data);

        public delegate void GetAIRosetteStrainGageRosetteTypeDelegate(string channel, out StrainGageRosetteType data);

        /// <summary>
        /// Returns its value as one string rather than an array, so any splitting into parts
        /// happens outside these signatures.
        /// </summary>
        public delegate void GetAIRosetteStrainGageStrainChansDelegate(string channel, out string data);

        public delegate void GetAISampAndHoldEnableDelegate(string channel, out int data);

        public delegate void GetAISensorPowerCfgDelegate(string channel, out SensorPowerCfg data);

        public delegate void GetAISensorPowerTypeDelegate(string channel, out SensorPowerType data);

        public delegate void GetAISensorPowerVoltageDelegate(string channel, out double data);

        public delegate void GetAISoundPressureMaxSoundPressureLvlDelegate(string channel, out double data);

        public delegate void GetAISoundPressureUnitsDelegate(string channel, out SoundPressureUnits1 data);

        public delegate void GetAISoundPressuredBRefDelegate(string channel, out double data);

        public delegate void GetAIStrainGageCfgDelegate(string channel, out StrainGageBridgeType1 data);

        public delegate void GetAIStrainGageForceReadFromChanDelegate(string channel, out int data);

        public delegate void GetAIStrainGageGageFactorDelegate(string channel, out double data);

        public delegate void GetAIStrainGagePoissonRatioDelegate(string channel, out double data);

        public delegate void GetAIStrainUnitsDelegate(string channel, out StrainUnits1 data);

        /// <summary>
        /// Returns TEDS units as a string, while the creation delegates take a TEDSUnits enum for
        /// units, so moving a value between the two needs an explicit conversion.
        /// </summary>
        public delegate void GetAITEDSUnitsDelegate(string channel, out string data);

        /// <summary>
        /// Uses TemperatureUnits1, while the RTD and other creation delegates above take
        /// TemperatureUnits. These are distinct enums, so values don't convert implicitly between
        /// them.
        /// </summary>
        public delegate void GetAITempUnitsDelegate(string channel, out TemperatureUnits1 data);

        public delegate void GetAITermCfgDelegate(string channel, out InputTermCfg data);

        public delegate void GetAIThrmcplCJCChanDelegate(string channel, out string data);

        public delegate void GetAIThrmcplCJCSrcDelegate(string channel, out CJCSource1 data);

        public delegate void GetAIThrmcplCJCValDelegate(string channel, out double data);

        public delegate void GetAIThrmcplLeadOffsetVoltageDelegate(string channel, out double data);

        public delegate void GetAIThrmcplScaleTypeDelegate(string channel, out ScaleType2 data);

        public delegate void GetAIThrmcplTypeDelegate(string channel, out ThermocoupleType1 data);

        public delegate void GetAIThrmstrADelegate(string channel, out double data);

        public delegate void GetAIThrmstrBDelegate(string channel, out double data);

        public delegate void GetAIThrmstrCDelegate(string channel, out double data);

        public delegate void GetAIThrmstrR1Delegate(string channel, out double data);

        public delegate void GetAITorqueUnitsDelegate(string channel, out TorqueUnits data);

        public delegate void GetAIUsbXferReqCountDelegate(string channel, out uint data);

        public delegate void GetAIUsbXferReqSizeDelegate(string channel, out uint data);

        public delegate void GetAIVelocityIEPESensorSensitivityDelegate(string channel, out double data);

        public delegate void GetAIVelocityIEPESensorSensitivityUnitsDelegate(string channel, out VelocityIEPESensorSensitivityUnits data);

        public delegate void GetAIVelocityIEPESensordBRefDelegate(string channel, out double data);

        public delegate void GetAIVelocityUnitsDelegate(string channel, out VelocityUnits data);

        /// <summary>
        /// The AC RMS and plain voltage units getters both use VoltageUnits1. Likewise, both AI
        /// current units getters and the AO current units getter use CurrentUnits1.
        /// </summary>
        public delegate void GetAIVoltageACRMSUnitsDelegate(string channel, out VoltageUnits1 data);

        public delegate void GetAIVoltageUnitsDelegate(string channel, out VoltageUnits1 data);

        public delegate void GetAIVoltagedBRefDelegate(string channel, out double data);

        /// <summary>
        /// The output-channel getters start here and keep the channel-keyed out shape of the input
        /// getters.
        /// </summary>
        public delegate void GetAOCurrentUnitsDelegate(string channel, out CurrentUnits1 data);

        public delegate void GetAOCustomScaleNameDelegate(string channel, out string data);

        public delegate void GetAODACOffsetExtSrcDelegate(string channel, out string data);

        /// <summary>
        /// Shares SourceSelection with the lowpass clock-source getter and the DAC reference-source
        /// getter.
        /// </summary>
        public delegate void GetAODACOffsetSrcDelegate(string channel, out SourceSelection data);

        public delegate void GetAODACOffsetValDelegate(string channel, out double data);

        public delegate void GetAODACRefAllowConnToGndDelegate(string channel, out int data);

        public delegate void GetAODACRefConnToGndDelegate(string channel, out int data);

        public delegate void GetAODACRefExtSrcDelegate(string channel, out string data);

        public delegate void GetAODACRefSrcDelegate(string channel, out SourceSelection data);

        public delegate void GetAODACRefValDelegate(string channel, out double data);

        public delegate void GetAODACRngHighDelegate(string channel, out double data);

        public delegate void GetAODACRngLowDelegate(string channel, out double data);

        /// <summary>
        /// The transfer mechanism shares DataTransferMechanism with the AI getter, but the next
        /// delegate's request condition uses OutputDataTransferCondition where the AI one uses
        /// InputDataTransferCondition.
        /// </summary>
        public delegate void GetAODataXferMechDelegate(string channel, out DataTransferMechanism data);

        public delegate void GetAODataXferReqCondDelegate(string channel, out OutputDataTransferCondition data);

        /// <summary>
        /// The output counterpart of the AI device-scaling getter, with the same out double[] shape
        /// and no fixed length.
        /// </summary>
        public delegate void GetAODevScalingCoeffDelegate(string channel, out double[] data);

        public delegate void GetAOEnhancedImageRejectionEnableDelegate(string channel, out int data);

        public delegate void GetAOFilterDelayAdjustmentDelegate(string channel, out double data);

        public delegate void GetAOFilterDelayDelegate(string channel, out double data);

        public delegate void GetAOFilterDelayUnitsDelegate(string channel, out DigitalWidthUnits4 data);

        public delegate void GetAOFuncGenAmplitudeDelegate(string channel, out double data);

        public delegate void GetAOFuncGenFMDeviationDelegate(string channel, out double data);

        public delegate void GetAOFuncGenFreqDelegate(string channel, out double data);

        public delegate void GetAOFuncGenModulationTypeDelegate(string channel, out ModulationType data);

        public delegate void GetAOFuncGenOffsetDelegate(string channel, out double data);

        public delegate void GetAOFuncGenSquareDutyCycleDelegate(string channel, out double data);

        public delegate void GetAOFuncGenTypeDelegate(string channel, out FuncGenType data);

        public delegate void GetAOGainDelegate(string channel, out double data);

        public delegate void GetAOIdleOutputBehaviorDelegate(string channel, out AOIdleOutputBehavior data);

        public delegate void GetAOLoadImpedanceDelegate(string channel, out double data);

        public delegate void GetAOMaxDelegate(string channel, out double data);

        public delegate void GetAOMemMapEnableDelegate(string channel, out int data);

        public delegate void GetAOMinDelegate(string channel, out double data);

        public delegate void GetAOOutputImpedanceDelegate(string channel, out double data);

        public delegate void GetAOOutputTypeDelegate(string channel, out AOOutputChannelType data);

        public delegate void GetAOReglitchEnableDelegate(string channel, out int data);

        public delegate void GetAOResolutionDelegate(string channel, out double data);

        /// <summary>
        /// The last delegate in the region. It shares ResolutionType1 with the AI resolution-units
        /// getter, so one method with this signature could be bound to both delegate types.
        /// </summary>
        public delegate void GetAOResolutionUnitsDelegate(string channel, out ResolutionType1 data);

        #endregion Delegate Declarations
    }
}
