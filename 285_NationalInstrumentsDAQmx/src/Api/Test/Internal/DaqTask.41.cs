/*
 * Declares, in one part of the partial DaqTask class, a long set of void delegate types, each
 * giving the shape of a setter that returns nothing. The analog input, analog output and counter
 * input setters take a channel name first and then the value, while the trigger, arm-start and
 * buffer setters take only the value and so apply to the task as a whole. No fields, methods or
 * calls appear here, so these types only fix the signatures that other members of DaqTask, or code
 * handing them setters, must match. Each delegate is its own type, so two with the same parameter
 * list cannot be assigned to each other without wrapping one in a new delegate.
 */
using System;
using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        #region Delegates


        /// <summary>
        /// Every delegate from here through the analog output block takes a channel string before
        /// the value. The signature puts no limits on that string, so a null, empty or unknown
        /// channel name reaches whatever method a caller binds, and any check on it is that
        /// method's job.
        /// </summary>
        public delegate void SetAIProbeAttenDelegate(string channel, double data);
        public delegate void SetAIRTDADelegate(string channel, double data);
        public delegate void SetAIRTDBDelegate(string channel, double data);
        /// <summary>
        /// The three double-valued RTD coefficient setters (A, B and C) are separate delegate
        /// types. Nothing in these declarations groups them, so a caller can update one coefficient
        /// without the others, and the bound target sees each value on its own.
        /// </summary>
        public delegate void SetAIRTDCDelegate(string channel, double data);
        public delegate void SetAIRTDR0Delegate(string channel, double data);
        /// <summary>
        /// The parameter is an enum, and C# does not check enum ranges on conversion. A caller can
        /// therefore cast any integer of the enum's underlying type to RTDType1 and pass it, so a
        /// target that depends on declared members must check the value itself.
        /// </summary>
        public delegate void SetAIRTDTypeDelegate(string channel, RTDType1 data);
        public delegate void SetAIRVDTSensitivityDelegate(string channel, double data);
        public delegate void SetAIRVDTSensitivityUnitsDelegate(string channel, RVDTSensitivityUnits1 data);
        public delegate void SetAIRVDTUnitsDelegate(string channel, AngleUnits1 data);
        public delegate void SetAIRawDataCompressionTypeDelegate(string channel, RawDataCompressionType data);
        /// <summary>
        /// This setter takes an int, not a bool. The signature accepts every int, including
        /// negative values and values above 1, so the bound method alone decides which values it
        /// accepts and how it treats the rest.
        /// </summary>
        public delegate void SetAIRemoveFilterDelayDelegate(string channel, int data);
        public delegate void SetAIResistanceCfgDelegate(string channel, ResistanceConfiguration data);
        public delegate void SetAIResistanceUnitsDelegate(string channel, ResistanceUnits1 data);
        /// <summary>
        /// The high and low range setters are independent delegates with plain double values.
        /// Nothing here ties one to the other, so a caller may set a high below the current low, or
        /// pass NaN or infinity, and any ordering or finiteness rule must be enforced by the
        /// target.
        /// </summary>
        public delegate void SetAIRngHighDelegate(string channel, double data);
        public delegate void SetAIRngLowDelegate(string channel, double data);
        public delegate void SetAIRosetteStrainGageOrientationDelegate(string channel, double data);
        /// <summary>
        /// The rosette measurement type uses its own enum, while the orientation just above is a
        /// bare double. Only the enum-typed value is limited by the compiler to one type, and even
        /// then any integer can be cast into it.
        /// </summary>
        public delegate void SetAIRosetteStrainGageRosetteMeasTypeDelegate(string channel, StrainGageRosetteMeasurementType data);
        /// <summary>
        /// The sample-and-hold setter follows the same int convention as the other settings in this
        /// file that are declared with int. Code that binds a bool-based method has to adapt it,
        /// for example with a lambda that maps the int to a bool.
        /// </summary>
        public delegate void SetAISampAndHoldEnableDelegate(string channel, int data);
        /// <summary>
        /// Sensor power is split into three setters, configuration, type and voltage, each with its
        /// own parameter type. A caller that changes the voltage does not pass the type or
        /// configuration with it, so their combination is checked, if at all, by the target.
        /// </summary>
        public delegate void SetAISensorPowerCfgDelegate(string channel, SensorPowerCfg data);
        public delegate void SetAISensorPowerTypeDelegate(string channel, SensorPowerType data);
        public delegate void SetAISensorPowerVoltageDelegate(string channel, double data);
        public delegate void SetAISoundPressureMaxSoundPressureLvlDelegate(string channel, double data);
        public delegate void SetAISoundPressureUnitsDelegate(string channel, SoundPressureUnits1 data);
        /// <summary>
        /// The dB reference setter takes a bare double with no unit in the signature, the same as
        /// the other dBRef setters for velocity and voltage further down.
        /// </summary>
        public delegate void SetAISoundPressuredBRefDelegate(string channel, double data);
        /// <summary>
        /// The strain gage configuration takes StrainGageBridgeType1, while the gage factor and
        /// Poisson ratio that follow are doubles. A zero or negative factor or ratio can be passed
        /// because a double allows it.
        /// </summary>
        public delegate void SetAIStrainGageCfgDelegate(string channel, StrainGageBridgeType1 data);
        public delegate void SetAIStrainGageForceReadFromChanDelegate(string channel, int data);
        public delegate void SetAIStrainGageGageFactorDelegate(string channel, double data);
        public delegate void SetAIStrainGagePoissonRatioDelegate(string channel, double data);
        /// <summary>
        /// The units setters for strain, temperature, torque, velocity and voltage each take a
        /// distinct enum type. A value of one units enum cannot be passed to another's setter
        /// without an explicit cast, which keeps, for example, temperature units out of a strain
        /// setter at compile time.
        /// </summary>
        public delegate void SetAIStrainUnitsDelegate(string channel, StrainUnits1 data);
        public delegate void SetAITempUnitsDelegate(string channel, TemperatureUnits1 data);
        /// <summary>
        /// The analog input terminal configuration uses InputTermCfg, while the counter terminal
        /// setters further down use InputTermCfg2. These are different types, so a value for one
        /// cannot go to the other's setter without a cast.
        /// </summary>
        public delegate void SetAITermCfgDelegate(string channel, InputTermCfg data);
        public delegate void SetAIThrmcplCJCValDelegate(string channel, double data);
        public delegate void SetAIThrmcplLeadOffsetVoltageDelegate(string channel, double data);
        public delegate void SetAIThrmcplScaleTypeDelegate(string channel, ScaleType2 data);
        public delegate void SetAIThrmcplTypeDelegate(string channel, ThermocoupleType1 data);
        /// <summary>
        /// The thermistor A, B and C setters repeat the three-coefficient pattern of the RTD
        /// setters above, and R1 is a separate double. Each coefficient is set through its own
        /// delegate type.
        /// </summary>
        public delegate void SetAIThrmstrADelegate(string channel, double data);
        public delegate void SetAIThrmstrBDelegate(string channel, double data);
        public delegate void SetAIThrmstrCDelegate(string channel, double data);
        public delegate void SetAIThrmstrR1Delegate(string channel, double data);
        public delegate void SetAITorqueUnitsDelegate(string channel, TorqueUnits data);
        /// <summary>
        /// USB transfer request count and size are uint. A negative value cannot be passed
        /// directly, but a cast from int in an unchecked context wraps around, so (uint)-1 arrives
        /// as 4294967295. Zero can also be represented and passed.
        /// </summary>
        public delegate void SetAIUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetAIUsbXferReqSizeDelegate(string channel, uint data);
        public delegate void SetAIVelocityIEPESensorSensitivityDelegate(string channel, double data);
        public delegate void SetAIVelocityIEPESensorSensitivityUnitsDelegate(string channel, VelocityIEPESensorSensitivityUnits data);
        public delegate void SetAIVelocityIEPESensordBRefDelegate(string channel, double data);
        public delegate void SetAIVelocityUnitsDelegate(string channel, VelocityUnits data);
        /// <summary>
        /// The AC RMS voltage units and the plain voltage units setters share VoltageUnits1. The
        /// analog output voltage units setter below takes VoltageUnits2 instead, so an input unit
        /// value needs a cast to reach the output setter.
        /// </summary>
        public delegate void SetAIVoltageACRMSUnitsDelegate(string channel, VoltageUnits1 data);
        public delegate void SetAIVoltageUnitsDelegate(string channel, VoltageUnits1 data);
        public delegate void SetAIVoltagedBRefDelegate(string channel, double data);
        /// <summary>
        /// The analog output block starts here and still takes a channel string first. Its current
        /// units use CurrentUnits1, a type separate from every units enum in the analog input
        /// block.
        /// </summary>
        public delegate void SetAOCurrentUnitsDelegate(string channel, CurrentUnits1 data);
        /// <summary>
        /// The custom scale name is passed as a string, so the signature allows null and empty
        /// names. Whether the name must match an existing scale is up to the bound target.
        /// </summary>
        public delegate void SetAOCustomScaleNameDelegate(string channel, string data);
        public delegate void SetAODACOffsetExtSrcDelegate(string channel, string data);
        /// <summary>
        /// Offset source selection uses SourceSelection, and the external offset source name just
        /// above is a separate string setter. Choosing a source and naming an external one are two
        /// independent calls with no set order between them.
        /// </summary>
        public delegate void SetAODACOffsetSrcDelegate(string channel, SourceSelection data);
        public delegate void SetAODACOffsetValDelegate(string channel, double data);
        public delegate void SetAODACRefAllowConnToGndDelegate(string channel, int data);
        public delegate void SetAODACRefConnToGndDelegate(string channel, int data);
        public delegate void SetAODACRefExtSrcDelegate(string channel, string data);
        /// <summary>
        /// The reference source setters repeat the offset pattern: a SourceSelection value, a
        /// separate external source string and a double value, each with its own delegate type.
        /// </summary>
        public delegate void SetAODACRefSrcDelegate(string channel, SourceSelection data);
        public delegate void SetAODACRefValDelegate(string channel, double data);
        /// <summary>
        /// The AO DAC range high and low setters, like the analog input range setters, are
        /// unrelated doubles. Nothing in these types keeps high above low.
        /// </summary>
        public delegate void SetAODACRngHighDelegate(string channel, double data);
        public delegate void SetAODACRngLowDelegate(string channel, double data);
        /// <summary>
        /// The data transfer mechanism uses DataTransferMechanism, which the counter input transfer
        /// setter below also uses. The request condition types differ, though:
        /// OutputDataTransferCondition here and InputDataTransferCondition for counters.
        /// </summary>
        public delegate void SetAODataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetAODataXferReqCondDelegate(string channel, OutputDataTransferCondition data);
        public delegate void SetAOEnhancedImageRejectionEnableDelegate(string channel, int data);
        public delegate void SetAOFilterDelayAdjustmentDelegate(string channel, double data);
        public delegate void SetAOFilterDelayDelegate(string channel, double data);
        /// <summary>
        /// Filter delay units take DigitalWidthUnits4, while the delay and its adjustment are plain
        /// doubles. The delay value and its units are set through separate calls and are not
        /// checked against each other here.
        /// </summary>
        public delegate void SetAOFilterDelayUnitsDelegate(string channel, DigitalWidthUnits4 data);
        public delegate void SetAOFuncGenAmplitudeDelegate(string channel, double data);
        public delegate void SetAOFuncGenFMDeviationDelegate(string channel, double data);
        public delegate void SetAOFuncGenFreqDelegate(string channel, double data);
        /// <summary>
        /// The function generator settings are spread over seven delegates: amplitude, FM
        /// deviation, frequency, modulation type, offset, square duty cycle and type. Each takes
        /// one value, so a caller can change the frequency while leaving the modulation type as it
        /// was.
        /// </summary>
        public delegate void SetAOFuncGenModulationTypeDelegate(string channel, ModulationType data);
        public delegate void SetAOFuncGenOffsetDelegate(string channel, double data);
        /// <summary>
        /// The square duty cycle is a bare double. The signature does not say whether it is a
        /// fraction or a percentage and does not bound it, so values below zero or above 100 can be
        /// passed.
        /// </summary>
        public delegate void SetAOFuncGenSquareDutyCycleDelegate(string channel, double data);
        public delegate void SetAOFuncGenTypeDelegate(string channel, FuncGenType data);
        public delegate void SetAOGainDelegate(string channel, double data);
        public delegate void SetAOIdleOutputBehaviorDelegate(string channel, AOIdleOutputBehavior data);
        public delegate void SetAOLoadImpedanceDelegate(string channel, double data);
        /// <summary>
        /// The AO maximum and minimum setters are separate doubles, the same shape as the other
        /// high and low pairs in this file, with no ordering tied to them here.
        /// </summary>
        public delegate void SetAOMaxDelegate(string channel, double data);
        public delegate void SetAOMemMapEnableDelegate(string channel, int data);
        public delegate void SetAOMinDelegate(string channel, double data);
        public delegate void SetAOOutputImpedanceDelegate(string channel, double data);
        public delegate void SetAOReglitchEnableDelegate(string channel, int data);
        /// <summary>
        /// Resolution units take ResolutionType1, and terminal configuration takes OutputTermCfg,
        /// which is separate from both input terminal enums.
        /// </summary>
        public delegate void SetAOResolutionUnitsDelegate(string channel, ResolutionType1 data);
        public delegate void SetAOTermCfgDelegate(string channel, OutputTermCfg data);
        public delegate void SetAOUsbXferReqCountDelegate(string channel, uint data);
        public delegate void SetAOUsbXferReqSizeDelegate(string channel, uint data);
        /// <summary>
        /// The on-board memory setter keeps the int convention. Its int is unrelated to the uint
        /// buffer sizes declared further down.
        /// </summary>
        public delegate void SetAOUseOnlyOnBrdMemDelegate(string channel, int data);
        public delegate void SetAOVoltageCurrentLimitDelegate(string channel, double data);
        public delegate void SetAOVoltageUnitsDelegate(string channel, VoltageUnits2 data);
        /// <summary>
        /// From here to the buffer setters, delegates take no channel parameter. Each one sets a
        /// single value for the task, so a target cannot tell which channel a trigger setting was
        /// meant for.
        /// </summary>
        public delegate void SetAdvTrigTypeDelegate(TriggerType5 data);
        public delegate void SetAnlgEdgeRefTrigCouplingDelegate(Coupling2 data);
        /// <summary>
        /// Most triggers below have a digital filter group of five setters: enable (int), minimum
        /// pulse width (double), timebase rate (double), timebase source (string) and sync enable
        /// (int). The group for analog edge reference triggers is the first.
        /// </summary>
        public delegate void SetAnlgEdgeRefTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgEdgeRefTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgEdgeRefTrigHystDelegate(double data);
        public delegate void SetAnlgEdgeRefTrigLvlDelegate(double data);
        public delegate void SetAnlgEdgeRefTrigSlopeDelegate(Slope1 data);
        /// <summary>
        /// The trigger source is one string. An empty or null source can be passed, and whether it
        /// names a valid terminal is decided by the target.
        /// </summary>
        public delegate void SetAnlgEdgeRefTrigSrcDelegate(string data);
        public delegate void SetAnlgEdgeStartTrigCouplingDelegate(Coupling2 data);
        public delegate void SetAnlgEdgeStartTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgEdgeStartTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgEdgeStartTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgEdgeStartTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgEdgeStartTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgEdgeStartTrigHystDelegate(double data);
        public delegate void SetAnlgEdgeStartTrigLvlDelegate(double data);
        public delegate void SetAnlgEdgeStartTrigSlopeDelegate(Slope1 data);
        public delegate void SetAnlgEdgeStartTrigSrcDelegate(string data);
        /// <summary>
        /// The analog level pause trigger has no slope setter. Instead it ends with a When setter
        /// that takes ActiveLevel.
        /// </summary>
        public delegate void SetAnlgLvlPauseTrigCouplingDelegate(Coupling2 data);
        public delegate void SetAnlgLvlPauseTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgLvlPauseTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgLvlPauseTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgLvlPauseTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgLvlPauseTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgLvlPauseTrigHystDelegate(double data);
        public delegate void SetAnlgLvlPauseTrigLvlDelegate(double data);
        public delegate void SetAnlgLvlPauseTrigSrcDelegate(string data);
        public delegate void SetAnlgLvlPauseTrigWhenDelegate(ActiveLevel data);
        /// <summary>
        /// The multi-edge reference trigger settings take arrays of couplings, hysteresis values,
        /// levels and slopes. C# passes arrays by reference, so a target that keeps the array sees
        /// any later change the caller makes to its elements.
        /// </summary>
        public delegate void SetAnlgMultiEdgeRefTrigCouplingsDelegate(Coupling2[] data);
        public delegate void SetAnlgMultiEdgeRefTrigHystsDelegate(double[] data);
        public delegate void SetAnlgMultiEdgeRefTrigLvlsDelegate(double[] data);
        public delegate void SetAnlgMultiEdgeRefTrigSlopesDelegate(Slope1[] data);
        /// <summary>
        /// The multi-edge sources come as one string, while their couplings, hysteresis values,
        /// levels and slopes come as arrays. Nothing in these types ties the array lengths to the
        /// number of sources, and null or empty arrays fit the signatures.
        /// </summary>
        public delegate void SetAnlgMultiEdgeRefTrigSrcsDelegate(string data);
        public delegate void SetAnlgMultiEdgeStartTrigCouplingsDelegate(Coupling2[] data);
        public delegate void SetAnlgMultiEdgeStartTrigHystsDelegate(double[] data);
        public delegate void SetAnlgMultiEdgeStartTrigLvlsDelegate(double[] data);
        public delegate void SetAnlgMultiEdgeStartTrigSlopesDelegate(Slope1[] data);
        /// <summary>
        /// The multi-edge start trigger setters mirror the reference set: four array-valued setters
        /// and one string of sources, with the same lack of any length check between them.
        /// </summary>
        public delegate void SetAnlgMultiEdgeStartTrigSrcsDelegate(string data);
        /// <summary>
        /// Window triggers set a bottom and a top through separate double delegates. A caller may
        /// set the bottom above the top, and any check that the window is valid rests with the
        /// target.
        /// </summary>
        public delegate void SetAnlgWinPauseTrigBtmDelegate(double data);
        public delegate void SetAnlgWinPauseTrigCouplingDelegate(Coupling2 data);
        public delegate void SetAnlgWinPauseTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgWinPauseTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgWinPauseTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgWinPauseTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgWinPauseTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgWinPauseTrigSrcDelegate(string data);
        public delegate void SetAnlgWinPauseTrigTopDelegate(double data);
        /// <summary>
        /// The pause window condition uses WindowTriggerCondition2, while the reference and start
        /// window conditions use WindowTriggerCondition1. A reference or start condition value
        /// therefore cannot be passed here without a cast.
        /// </summary>
        public delegate void SetAnlgWinPauseTrigWhenDelegate(WindowTriggerCondition2 data);
        public delegate void SetAnlgWinRefTrigBtmDelegate(double data);
        public delegate void SetAnlgWinRefTrigCouplingDelegate(Coupling2 data);
        public delegate void SetAnlgWinRefTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgWinRefTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgWinRefTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgWinRefTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgWinRefTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgWinRefTrigSrcDelegate(string data);
        public delegate void SetAnlgWinRefTrigTopDelegate(double data);
        /// <summary>
        /// The reference window trigger ends with the WindowTriggerCondition1 form, shared with the
        /// start window trigger that follows.
        /// </summary>
        public delegate void SetAnlgWinRefTrigWhenDelegate(WindowTriggerCondition1 data);
        public delegate void SetAnlgWinStartTrigBtmDelegate(double data);
        public delegate void SetAnlgWinStartTrigCouplingDelegate(Coupling2 data);
        public delegate void SetAnlgWinStartTrigDigFltrEnableDelegate(int data);
        public delegate void SetAnlgWinStartTrigDigFltrMinPulseWidthDelegate(double data);
        public delegate void SetAnlgWinStartTrigDigFltrTimebaseRateDelegate(double data);
        public delegate void SetAnlgWinStartTrigDigFltrTimebaseSrcDelegate(string data);
        public delegate void SetAnlgWinStartTrigDigSyncEnableDelegate(int data);
        public delegate void SetAnlgWinStartTrigSrcDelegate(string data);
        public delegate void SetAnlgWinStartTrigTopDelegate(double data);
        public delegate void SetAnlgWinStartTrigWhenDelegate(WindowTriggerCondition1 data);
        /// <summary>
        /// The arm start timescale and timestamp timescale setters both take Timescale2 but are
        /// distinct delegate types. Setting one does not set the other.
        /// </summary>
        public delegate void SetArmStartTrigTimescaleDelegate(Timescale2 data);
        public delegate void SetArmStartTrigTimestampEnableDelegate(int data);
        public delegate void SetArmStartTrigTimestampTimescaleDelegate(Timescale2 data);
        /// <summary>
        /// The arm start time is a DateTime value, which the target receives as a copy. Its Kind
        /// (Utc, Local or Unspecified) travels with it, so the target has to decide how to read an
        /// Unspecified time.
        /// </summary>
        public delegate void SetArmStartTrigTrigWhenDelegate(DateTime data);
        /// <summary>
        /// The arm start trigger type uses TriggerType4, while the advanced trigger type at the top
        /// of the trigger block uses TriggerType5.
        /// </summary>
        public delegate void SetArmStartTrigTypeDelegate(TriggerType4 data);
        /// <summary>
        /// The input, output and on-board output buffer sizes are uint and task-wide. Zero can be
        /// passed, and whether zero is accepted is up to the target.
        /// </summary>
        public delegate void SetBufInputBufSizeDelegate(uint data);
        public delegate void SetBufOutputBufSizeDelegate(uint data);
        public delegate void SetBufOutputOnbrdBufSizeDelegate(uint data);
        /// <summary>
        /// The counter input block goes back to per-channel setters with the channel string first.
        /// The angular encoder pulse count is a uint, so negative counts cannot be passed without a
        /// cast, but zero can.
        /// </summary>
        public delegate void SetCIAngEncoderInitialAngleDelegate(string channel, double data);
        public delegate void SetCIAngEncoderPulsesPerRevDelegate(string channel, uint data);
        public delegate void SetCIAngEncoderUnitsDelegate(string channel, AngleUnits2 data);
        public delegate void SetCICountEdgesActiveEdgeDelegate(string channel, Edge1 data);
        /// <summary>
        /// Counter inputs repeat the digital filter group, usually followed by a logic level
        /// behavior setter of type LogicLvlBehavior and a terminal configuration setter of type
        /// InputTermCfg2.
        /// </summary>
        public delegate void SetCICountEdgesCountDirDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesCountDirDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCICountEdgesCountDirDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICountEdgesCountDirDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICountEdgesCountDirDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesCountDirLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCICountEdgesCountDirTermCfgDelegate(string channel, InputTermCfg2 data);
        /// <summary>
        /// The count reset settings cover an active edge, a filter group, an enable, logic level
        /// behavior, a uint reset count, terminal configuration and a terminal string. Each is a
        /// separate call, so the reset count can be set while the reset is disabled.
        /// </summary>
        public delegate void SetCICountEdgesCountResetActiveEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCICountEdgesCountResetDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesCountResetDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCICountEdgesCountResetDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICountEdgesCountResetDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICountEdgesCountResetDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesCountResetEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesCountResetLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        /// <summary>
        /// The reset count is uint and so cannot be negative. The initial count setter below uses
        /// the same type, so both count values share one range, from 0 to 4294967295.
        /// </summary>
        public delegate void SetCICountEdgesCountResetResetCountDelegate(string channel, uint data);
        public delegate void SetCICountEdgesCountResetTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCICountEdgesCountResetTermDelegate(string channel, string data);
        public delegate void SetCICountEdgesDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCICountEdgesDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICountEdgesDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICountEdgesDigSyncEnableDelegate(string channel, int data);
        /// <summary>
        /// The count direction takes CountDirection1, and the direction terminal is a separate
        /// string setter below it.
        /// </summary>
        public delegate void SetCICountEdgesDirDelegate(string channel, CountDirection1 data);
        public delegate void SetCICountEdgesDirTermDelegate(string channel, string data);
        public delegate void SetCICountEdgesGateDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesGateDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCICountEdgesGateDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICountEdgesGateDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICountEdgesGateEnableDelegate(string channel, int data);
        public delegate void SetCICountEdgesGateLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCICountEdgesGateTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCICountEdgesGateTermDelegate(string channel, string data);
        /// <summary>
        /// The gate When setter takes Level1, unlike the pause trigger When setters, which use
        /// ActiveLevel and WindowTriggerCondition2.
        /// </summary>
        public delegate void SetCICountEdgesGateWhenDelegate(string channel, Level1 data);
        public delegate void SetCICountEdgesInitialCntDelegate(string channel, uint data);
        public delegate void SetCICountEdgesLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCICountEdgesTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCICountEdgesTermDelegate(string channel, string data);
        public delegate void SetCICtrTimebaseActiveEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCICtrTimebaseDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCICtrTimebaseDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCICtrTimebaseDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICtrTimebaseDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICtrTimebaseDigSyncEnableDelegate(string channel, int data);
        /// <summary>
        /// The master timebase divisor is a uint. Zero fits the type, and the signature does not
        /// prevent it, so the bound method alone decides whether a divisor of zero is rejected.
        /// </summary>
        public delegate void SetCICtrTimebaseMasterTimebaseDivDelegate(string channel, uint data);
        /// <summary>
        /// The counter timebase rate is a double and the source is a string, set by separate
        /// delegates. The rate and the source are not checked against each other here.
        /// </summary>
        public delegate void SetCICtrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCICtrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCICustomScaleNameDelegate(string channel, string data);
        public delegate void SetCIDataXferMechDelegate(string channel, DataTransferMechanism data);
        public delegate void SetCIDataXferReqCondDelegate(string channel, InputDataTransferCondition data);
        public delegate void SetCIDupCountPreventDelegate(string channel, int data);
        /// <summary>
        /// The duty cycle filter group has enable, minimum pulse width, timebase rate and timebase
        /// source setters, but no DigSyncEnable setter, unlike the encoder, frequency and period
        /// groups around it.
        /// </summary>
        public delegate void SetCIDutyCycleDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIDutyCycleDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIDutyCycleDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIDutyCycleDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIDutyCycleLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIDutyCycleStartingEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIDutyCycleTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIDutyCycleTermDelegate(string channel, string data);
        /// <summary>
        /// The encoder A, B and Z inputs each repeat the same eight-setter layout: filter enable,
        /// minimum pulse width, timebase rate, timebase source, sync enable, logic level behavior,
        /// terminal configuration and terminal.
        /// </summary>
        public delegate void SetCIEncoderAInputDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderAInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIEncoderAInputDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIEncoderAInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIEncoderAInputDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderAInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIEncoderAInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIEncoderAInputTermDelegate(string channel, string data);
        public delegate void SetCIEncoderBInputDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderBInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIEncoderBInputDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIEncoderBInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIEncoderBInputDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderBInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIEncoderBInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIEncoderBInputTermDelegate(string channel, string data);
        /// <summary>
        /// The decoding type uses EncoderType2. The Z index enable, phase (EncoderZIndexPhase1) and
        /// value are separate setters, so the index value can be changed while the index is
        /// disabled.
        /// </summary>
        public delegate void SetCIEncoderDecodingTypeDelegate(string channel, EncoderType2 data);
        public delegate void SetCIEncoderZIndexEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderZIndexPhaseDelegate(string channel, EncoderZIndexPhase1 data);
        public delegate void SetCIEncoderZIndexValDelegate(string channel, double data);
        public delegate void SetCIEncoderZInputDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderZInputDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIEncoderZInputDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIEncoderZInputDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIEncoderZInputDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIEncoderZInputLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIEncoderZInputTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIEncoderZInputTermDelegate(string channel, string data);
        public delegate void SetCIFreqDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIFreqDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIFreqDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIFreqDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIFreqDigSyncEnableDelegate(string channel, int data);
        /// <summary>
        /// The frequency divisor is a uint, the same as the period divisor and the prescaler below.
        /// Zero can be passed to each of them.
        /// </summary>
        public delegate void SetCIFreqDivDelegate(string channel, uint data);
        public delegate void SetCIFreqEnableAveragingDelegate(string channel, int data);
        public delegate void SetCIFreqLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        /// <summary>
        /// The frequency and period measurement method setters both take CounterFrequencyMethod but
        /// are distinct delegate types, one for each measurement.
        /// </summary>
        public delegate void SetCIFreqMeasMethDelegate(string channel, CounterFrequencyMethod data);
        public delegate void SetCIFreqMeasTimeDelegate(string channel, double data);
        public delegate void SetCIFreqStartingEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIFreqTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIFreqTermDelegate(string channel, string data);
        /// <summary>
        /// Frequency units take FrequencyUnits3, while the period units setter below takes
        /// TimeUnits3, so a units value for one measurement cannot go to the other's setter without
        /// a cast.
        /// </summary>
        public delegate void SetCIFreqUnitsDelegate(string channel, FrequencyUnits3 data);
        /// <summary>
        /// The GPS sync method takes GpsSignalType1, and the sync source is a separate string
        /// setter.
        /// </summary>
        public delegate void SetCIGPSSyncMethodDelegate(string channel, GpsSignalType1 data);
        public delegate void SetCIGPSSyncSrcDelegate(string channel, string data);
        /// <summary>
        /// The linear encoder distance per pulse and initial position are unbounded doubles. A zero
        /// or negative distance per pulse fits the signature.
        /// </summary>
        public delegate void SetCILinEncoderDistPerPulseDelegate(string channel, double data);
        public delegate void SetCILinEncoderInitialPosDelegate(string channel, double data);
        public delegate void SetCILinEncoderUnitsDelegate(string channel, LengthUnits3 data);
        /// <summary>
        /// The CI maximum and minimum setters are separate doubles with no ordering linked to them
        /// here. The maximum measurement period is also a separate double.
        /// </summary>
        public delegate void SetCIMaxDelegate(string channel, double data);
        public delegate void SetCIMaxMeasPeriodDelegate(string channel, double data);
        public delegate void SetCIMemMapEnableDelegate(string channel, int data);
        public delegate void SetCIMinDelegate(string channel, double data);
        public delegate void SetCIPeriodDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIPeriodDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIPeriodDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIPeriodDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIPeriodDigSyncEnableDelegate(string channel, int data);
        public delegate void SetCIPeriodDivDelegate(string channel, uint data);
        /// <summary>
        /// The averaging enable keeps the int convention, and the measurement time just below is an
        /// unbounded double.
        /// </summary>
        public delegate void SetCIPeriodEnableAveragingDelegate(string channel, int data);
        public delegate void SetCIPeriodLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        public delegate void SetCIPeriodMeasMethDelegate(string channel, CounterFrequencyMethod data);
        public delegate void SetCIPeriodMeasTimeDelegate(string channel, double data);
        public delegate void SetCIPeriodStartingEdgeDelegate(string channel, Edge1 data);
        public delegate void SetCIPeriodTermCfgDelegate(string channel, InputTermCfg2 data);
        public delegate void SetCIPeriodTermDelegate(string channel, string data);
        public delegate void SetCIPeriodUnitsDelegate(string channel, TimeUnits3 data);
        /// <summary>
        /// The prescaler is a uint, so only non-negative whole values fit. Zero and any
        /// cast-wrapped value can still reach the target.
        /// </summary>
        public delegate void SetCIPrescalerDelegate(string channel, uint data);
        public delegate void SetCIPulseFreqDigFltrEnableDelegate(string channel, int data);
        public delegate void SetCIPulseFreqDigFltrMinPulseWidthDelegate(string channel, double data);
        public delegate void SetCIPulseFreqDigFltrTimebaseRateDelegate(string channel, double data);
        public delegate void SetCIPulseFreqDigFltrTimebaseSrcDelegate(string channel, string data);
        public delegate void SetCIPulseFreqDigSyncEnableDelegate(string channel, int data);
        /// <summary>
        /// The pulse frequency group ends with its logic level behavior setter, taking
        /// LogicLvlBehavior like the other counter input groups.
        /// </summary>
        public delegate void SetCIPulseFreqLogicLvlBehaviorDelegate(string channel, LogicLvlBehavior data);
        #endregion

    }
}
