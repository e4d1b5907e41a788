/*
 * Declares the calibration operations one object exposes, grouped by the numeric codes in member
 * names. Most families share a shape shown in the signatures: a Get…AdjustPoints method returns an
 * array of points through an out parameter, an optional Setup… method takes channel names with a
 * point, range or mode, and an Adjust… method takes a reference or measured value. Nothing in the
 * interface enforces an order among Setup, Get and Adjust calls. Several parameters use enums from
 * Constants.cs, such as Coupling1 and Coupling2.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;

    /// <summary>
    /// Every member returns void, so results reach the caller only through out parameters, which
    /// each implementation must assign before returning normally.
    /// </summary>
    internal interface IDaqCal
    {
        /// <summary>
        /// The seven methods through Adjust64xxCal take only a reference voltage and no channel
        /// names.
        /// </summary>
        void ESeriesCalAdjust(double referenceVoltage);

        void MSeriesCalAdjust(double referenceVoltage);

        void SSeriesCalAdjust(double referenceVoltage);

        void SCBaseboardCalAdjust(double referenceVoltage);

        void AOSeriesCalAdjust(double referenceVoltage);

        void XSeriesCalAdjust(double referenceVoltage);

        void Adjust64xxCal(double referenceVoltage);

        void CloseExtCal(Action action);

        /// <summary>
        /// One of three temperature setters, with FieldDAQSetCalTemp and CSeriesSetCalTemp, each
        /// taking a single double and no channel argument.
        /// </summary>
        void DSASetCalTemp(double temperature);

        void AdjustDSAAICal(double referenceVoltage);

        /// <summary>
        /// inputsShorted is an int, not a bool, as is trackHoldEnabled in Adjust4204Cal, so any int
        /// value compiles.
        /// </summary>
        void AdjustDSAAICalEx(double referenceVoltage, int inputsShorted);

        /// <summary>
        /// Takes Coupling1, which includes Ground, while Adjust9775Cal and Get9775CalAdjustPoints
        /// accept only Coupling2 (AC or DC).
        /// </summary>
        void AdjustDSAAICalWithGainAndCoupling(Coupling1 coupling, double gain, double referenceVoltage);

        /// <summary>
        /// Picks its channel by a uint index rather than a channel-name string, and takes two
        /// requested/actual voltage pairs, low then high, plus a gain setting.
        /// </summary>
        void AdjustDSAAOCal(uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting);

        void Adjust4610Cal(string channelName, double gain, double offset);

        void AdjustDSATimebaseCal(double referenceFrequency);

        /// <summary>
        /// calComplete comes back as an int, not a bool; SetupDSAAOTimebaseCal returns the expected
        /// frequency, while this method takes the measured one as input.
        /// </summary>
        void AdjustDSAAOTimebaseCal(double measuredFrequency, out int calComplete);

        void SetupDSAAOTimebaseCal(out double expectedFrequency);

        /// <summary>
        /// Takes the same terminal configuration and gain parameters that Setup4463Cal accepts.
        /// </summary>
        void Get4463AdjustPoints(CalibrationTerminalConfig terminalConfig, double gain, out double[] adjustmentPoints);

        void Adjust4463Cal(string channelNames, double referenceVoltage);

        void Setup4463Cal(string channelNames, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage);

        /// <summary>
        /// Takes CalibrationMode2, while Setup4339Cal takes CalibrationMode1; the two are distinct
        /// enum types and need a cast to convert.
        /// </summary>
        void Setup4480Cal(string channelNames, CalibrationMode2 calMode);

        void AdjustTIOTimebaseCal(double referenceFrequency);

        void Adjust4204Cal(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal);

        void Adjust4220Cal(string channelNames, double gain, double inputVal);

        void Adjust4224Cal(string channelNames, double gain, double inputVal);

        void Adjust4225Cal(string channelNames, double gain, double inputVal);

        void Setup433xCal(string channelNames, double excitationVoltage);

        /// <summary>
        /// Takes no channel names, unlike Setup433xCal, and adds a shunt element location to the
        /// reference voltage and excitation.
        /// </summary>
        void Adjust433xCal(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation);

        /// <summary>
        /// Takes rangeMax before rangeMin, the reverse of Setup4302Cal through Setup4305Cal, so
        /// positional arguments copied from those calls would be swapped.
        /// </summary>
        void Setup4339Cal(string channelNames, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage);

        void Adjust4339Cal(double refVoltage);

        void Get4339CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4300Cal(double refVoltage);

        /// <summary>
        /// The 4302, 4303, 4304 and 4305 families share one shape: Setup with channels and a
        /// min-then-max range, Get with only an out array, and Adjust with a reference voltage.
        /// </summary>
        void Setup4302Cal(string channelNames, double rangeMin, double rangeMax);

        void Get4302CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4302Cal(double refVoltage);

        void Setup4303Cal(string channelNames, double rangeMin, double rangeMax);

        void Get4303CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4303Cal(double refVoltage);

        void Setup4304Cal(string channelNames, double rangeMin, double rangeMax);

        void Get4304CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4304Cal(double refVoltage);

        void Setup4305Cal(string channelNames, double rangeMin, double rangeMax);

        void Get4305CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4305Cal(double refVoltage);

        void Adjust4309Cal(double refVoltage);

        void Adjust4310Cal(double refVoltage);

        void Adjust4353Cal(string channelNames, double refVal);

        /// <summary>
        /// Takes an array of reference values, where Adjust4353Cal takes a single one.
        /// </summary>
        void Adjust4357Cal(string channelNames, double[] refVals);

        /// <summary>
        /// Setup4322Cal and Get4322CalAdjustPoints both take a CalibrationOutputChannelType, while
        /// Adjust4322Cal does not.
        /// </summary>
        void Setup4322Cal(string channelNames, CalibrationOutputChannelType outputType, double outputVal);

        void Adjust4322Cal(string channelNames, double refVal);

        void Get4322CalAdjustPoints(CalibrationOutputChannelType outputType, out double[] adjustmentPoints);

        void ConnectSCExpressCalAccChans(string channelNames, string connection);

        /// <summary>
        /// Takes no arguments, unlike ConnectSCExpressCalAccChans, which names both channels and a
        /// connection.
        /// </summary>
        void DisconnectSCExpressCalAccChans();

        void SetSCExpressCalAccBridgeOutput(double voltsPerVolt);

        void FieldDAQSetCalTemp(double temperature);

        void Get11601CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11601Cal(string channelNames, double value);

        void Get11603CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11603Cal(string channelNames, double value);

        /// <summary>
        /// Setup11605Cal and Setup11634Cal take a range with no channel names; their Adjust methods
        /// take the channel names.
        /// </summary>
        void Setup11605Cal(double rangeMin, double rangeMax);

        void Get11605CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11605Cal(string channelNames, double value);

        void Get11613CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11613Cal(string channelNames, double value);

        void Get11614CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11614Cal(string channelNames, double value);

        void Setup11634Cal(double rangeMin, double rangeMax);

        void Get11634CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust11634Cal(string channelNames, double value);

        void Setup11637Cal(string channelNames, BridgeConfiguration2 bridgeConfig, double voltageExcitation);

        /// <summary>
        /// One of two Adjust methods with out parameters, the other being AdjustDSAAOTimebaseCal;
        /// this one returns the actual reading plus the as-found gain and offset errors.
        /// </summary>
        void Adjust11637Cal(double value, out double actualReading, out double asFoundGainError, out double asFoundOffsetError);

        void Get9201CalAdjustPoints(out double[] adjustmentPoints);

        void CSeriesSetCalTemp(double temperature);

        void Adjust9201Cal(string channelNames, double value);

        void Get9202CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9202Cal(string channelNames, double value);

        /// <summary>
        /// The returned points depend on the range passed in, and Adjust9203GainCal takes the same
        /// rangeMin and rangeMax.
        /// </summary>
        void Get9203CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9203GainCal(string channelNames, double rangeMin, double rangeMax, double value);

        /// <summary>
        /// Offset adjustment takes no reference value. The same gain/offset split appears for 9207,
        /// 9208, 9209 and 9234, whose OffsetCal methods take only channel names.
        /// </summary>
        void Adjust9203OffsetCal(string channelNames, double rangeMin, double rangeMax);

        void Adjust9204Cal(double value);

        void Adjust9205Cal(double value);

        void Adjust9206Cal(double value);

        /// <summary>
        /// Unlike most Get methods, this one takes channel names, as do Get9212CalAdjustPoints and
        /// Get9214CalAdjustPoints.
        /// </summary>
        void Get9207CalAdjustPoints(string channelNames, out double[] adjustmentPoints);

        void Adjust9207GainCal(string channelNames, double value);

        void Adjust9207OffsetCal(string channelNames);

        void Get9208CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9208GainCal(string channelNames, double value);

        void Adjust9208OffsetCal(string channelNames);

        void Get9209CalAdjustPoints(out double[] adjustmentPoints);

        /// <summary>
        /// Adds an InputTermCfg2 argument that the other GainCal methods do not have.
        /// </summary>
        void Adjust9209GainCal(string channelNames, InputTermCfg2 terminalConfig, double value);

        void Adjust9209OffsetCal(string channelNames);

        void Adjust9210Cal(string channelNames, double value);

        void Adjust9211Cal(string channelNames, double value);

        void Get9212CalAdjustPoints(string channelNames, out double[] adjustmentPoints);

        void Adjust9212Cal(string channelNames, double value);

        /// <summary>
        /// Follows the 9203 range pattern, but Adjust9213Cal combines gain and offset into one
        /// call.
        /// </summary>
        void Get9213CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9213Cal(string channelNames, double rangeMin, double rangeMax, double value);

        void Get9214CalAdjustPoints(string channelNames, out double[] adjustmentPoints);

        void Adjust9214Cal(string channelNames, double value);

        void Get9215CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9215Cal(string channelNames, double value);

        void Get9216CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9216Cal(string channelNames, double value);

        void Get9217CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9217Cal(string channelNames, double value);

        /// <summary>
        /// Takes a range and an AIMeasurementType; Setup9219Cal adds a BridgeConfiguration1, while
        /// Setup11637Cal takes BridgeConfiguration2, a different enum type.
        /// </summary>
        void Setup9218Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType);

        void Get9218CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9218Cal(string channelNames, double value);

        void Setup9219Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig);

        void Get9219CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9219Cal(string channelNames, double value);

        void Get9220CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9220Cal(string channelNames, double value);

        void Get9221CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9221Cal(string channelNames, double value);

        void Get9222CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9222Cal(string channelNames, double value);

        void Get9223CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9223Cal(string channelNames, double value);

        void Get9224CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9224Cal(string channelNames, double value);

        void Get9225CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9225Cal(string channelNames, double value);

        void Get9226CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9226Cal(string channelNames, double value);

        void Get9227CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9227Cal(string channelNames, double value);

        void Get9228CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9228Cal(string channelNames, double value);

        void Get9229CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9229Cal(string channelNames, double value);

        void Get9230CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9230Cal(string channelNames, double value);

        void Get9231CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9231Cal(string channelNames, double value);

        void Get9232CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9232Cal(string channelNames, double value);

        void Get9234CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9234GainCal(string channelNames, double value);

        void Adjust9234OffsetCal(string channelNames);

        void Get9238CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9238Cal(string channelNames, double value);

        void Get9239CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9239Cal(string channelNames, double value);

        void Get9242CalAdjustPoints(out double[] adjustmentPoints);

        void Setup9242Cal(string channelNames, double value);

        void Adjust9242Cal(string channelNames, double value);

        void Get9244CalAdjustPoints(out double[] adjustmentPoints);

        void Setup9244Cal(string channelNames, double value);

        void Adjust9244Cal(string channelNames, double value);

        void Get9246CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9246Cal(string channelNames, double value);

        void Get9247CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9247Cal(string channelNames, double value);

        void Get9250CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9250Cal(string channelNames, double value);

        void Get9251CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9251Cal(string channelNames, double value);

        void Get9252CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9252Cal(string channelNames, double value);

        void Get9253CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9253Cal(string channelNames, double value);

        /// <summary>
        /// Points come back as int[], the same element type that Setup9260Cal accepts, while
        /// Adjust9260Cal takes a double. The 9262, 9263, 9264, 9265, 9266 and 9269 families repeat
        /// this shape.
        /// </summary>
        void Get9260CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9260Cal(string channelNames, int value);

        void Adjust9260Cal(string channelNames, double value);

        void Get9262CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9262Cal(string channelNames, int value);

        void Adjust9262Cal(string channelNames, double value);

        void Get9263CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9263Cal(string channelNames, int value);

        void Adjust9263Cal(string channelNames, double value);

        void Get9264CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9264Cal(string channelNames, int value);

        void Adjust9264Cal(string channelNames, double value);

        void Get9265CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9265Cal(string channelNames, int value);

        void Adjust9265Cal(string channelNames, double value);

        void Get9266CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9266Cal(string channelNames, int value);

        void Adjust9266Cal(string channelNames, double value);

        void Get9269CalAdjustPoints(out int[] adjustmentPoints);

        void Setup9269Cal(string channelNames, int value);

        void Adjust9269Cal(string channelNames, double value);

        /// <summary>
        /// The 9628, 9629 and 9638 AI methods take a range on both Get and Adjust, like 9203, with
        /// no gain/offset split.
        /// </summary>
        void Get9628AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9628AICal(string channelNames, double rangeMin, double rangeMax, double value);

        void Get9629AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9629AICal(string channelNames, double rangeMin, double rangeMax, double value);

        void Get9638AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9638AICal(string channelNames, double rangeMin, double rangeMax, double value);

        /// <summary>
        /// The AO counterparts use the int[] points and int Setup value pattern of the 9260 family.
        /// </summary>
        void Get9628AOCalAdjustPoints(out int[] adjustmentPoints);

        void Setup9628AOCal(string channelNames, int value);

        void Adjust9628AOCal(string channelNames, double value);

        void Get9629AOCalAdjustPoints(out int[] adjustmentPoints);

        void Setup9629AOCal(string channelNames, int value);

        void Adjust9629AOCal(string channelNames, double value);

        void Get9638AOCalAdjustPoints(out int[] adjustmentPoints);

        void Setup9638AOCal(string channelNames, int value);

        void Adjust9638AOCal(string channelNames, double value);

        void Get9775CalAdjustPoints(Coupling2 coupling, out double[] adjustmentPoints);

        void Adjust9775Cal(string channelNames, double value, Coupling2 coupling);

        /// <summary>
        /// Also follows the int[] points, int Setup value and double Adjust value pattern.
        /// </summary>
        void Get15110CalAdjustPoints(out int[] adjustmentPoints);

        void Setup15110Cal(string channelNames, int value);

        void Adjust15110Cal(string channelNames, double value);

        /// <summary>
        /// Takes only a value and no channel names or setup counterpart.
        /// </summary>
        void Adjust15100Cal(double value);

        /// <summary>
        /// All three 15200 methods take a PowerCalibrationType, and Setup15200Cal takes one double
        /// point, the element type of the array returned here.
        /// </summary>
        void Get15200CalAdjustPoints(PowerCalibrationType powerCalibrationType, out double[] adjustmentPoints);

        void Setup15200Cal(string channelNames, double adjustmentPoint, PowerCalibrationType powerCalibrationType);

        void Adjust15200Cal(string channelNames, double referenceValue, PowerCalibrationType powerCalibrationType);

        /// <summary>
        /// The SCXI-style Setup methods take a single channelName, sometimes with a gain, and their
        /// Adjust methods take a reference voltage and a measured output without naming a channel.
        /// </summary>
        void Setup1102Cal(string channelName, double gain);

        void Adjust1102Cal(double refVoltage, double measOutput);

        void Setup1104Cal(string channelName);

        void Adjust1104Cal(double refVoltage, double measOutput);

        void Setup1112Cal(string channelName);

        void Adjust1112Cal(double refVoltage, double measOutput);

        void Setup1122Cal(string channelName, double gain);

        void Adjust1122Cal(double refVoltage, double measOutput);

        /// <summary>
        /// Takes an SCXI1124Range and a raw uint dacValue, while Adjust1124Cal takes only the
        /// measured output, with no reference voltage.
        /// </summary>
        void Setup1124Cal(string channelName, SCXI1124Range range, uint dacValue);

        void Adjust1124Cal(double measOutput);

        void Setup1125Cal(string channelName, double gain);

        void Adjust1125Cal(double refVoltage, double measOutput);

        /// <summary>
        /// Takes an upper frequency limit, and Adjust1126Cal pairs a reference frequency, not a
        /// voltage, with the measured output.
        /// </summary>
        void Setup1126Cal(string channelName, double upperFreqLimit);

        void Adjust1126Cal(double refFreq, double measOutput);

        void Setup1141Cal(string channelName, double gain);

        void Adjust1141Cal(double refVoltage, double measOutput);

        void Setup1142Cal(string channelName, double gain);

        void Adjust1142Cal(double refVoltage, double measOutput);

        void Setup1143Cal(string channelName, double gain);

        void Adjust1143Cal(double refVoltage, double measOutput);

        void Setup1502Cal(string channelName, double gain);

        void Adjust1502Cal(double refVoltage, double measOutput);

        void Setup1503Cal(string channelName, double gain);

        void Adjust1503Cal(double refVoltage, double measOutput);

        /// <summary>
        /// Names its channel directly and takes a measured current, unlike Adjust1503Cal, which
        /// names no channel.
        /// </summary>
        void Adjust1503CurrentCal(string channelName, double measCurrent);

        void Setup1520Cal(string channelName, double gain);

        void Adjust1520Cal(double refVoltage, double measOutput);

        void Setup1521Cal(string channelName);

        void Adjust1521Cal(double refVoltage, double measOutput);

        void Setup153xCal(string channelName, double gain);

        void Adjust153xCal(double refVoltage, double measOutput);

        /// <summary>
        /// Setup takes both excitation voltage and frequency, and Adjust1540Cal adds an
        /// InputCalSource after the reference voltage and measured output.
        /// </summary>
        void Setup1540Cal(string channelName, double excitationVoltage, double excitationFreq);

        void Adjust1540Cal(double refVoltage, double measOutput, InputCalSource inputCalSource);

    }
}
