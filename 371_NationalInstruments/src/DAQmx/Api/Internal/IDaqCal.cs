/*
 * Declares the calibration operations an implementer must provide, as one flat set of void members
 * named after device identifiers. Values go in through ordinary parameters, and results come back
 * only through out parameters. Those results include adjustment point values, an expected
 * frequency and a completion flag. Many identifiers have Setup, Get...AdjustPoints and Adjust
 * members side by side, but the interface enforces no order among them. Any sequencing, and any
 * state carried from one call to the next, therefore lives in the implementations and their
 * callers.
 */
using System;

/// <summary>Interface for Calibration </summary>
namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Being internal, the interface is visible only inside its assembly and any friend assemblies,
    /// so a signature change reaches just the implementers and callers built with it. Each member
    /// is implicitly public and abstract, so every implementer must supply all of them, and adding
    /// a member breaks every existing implementer.
    /// </summary>
    internal interface IDaqCal
    {
        /// <summary>
        /// The series-level adjust members share one shape: a single reference voltage in and
        /// nothing returned. An implementation can therefore signal a rejected value only by
        /// throwing or through state outside the call.
        /// </summary>
        void ESeriesCalAdjust(double referenceVoltage);

        void MSeriesCalAdjust(double referenceVoltage);

        void SSeriesCalAdjust(double referenceVoltage);

        void SCBaseboardCalAdjust(double referenceVoltage);

        void AOSeriesCalAdjust(double referenceVoltage);

        void XSeriesCalAdjust(double referenceVoltage);

        /// <summary>
        /// Takes an Action delegate rather than a value. The signature does not say whether or when
        /// the delegate runs, so callers should check the implementation before relying on it
        /// running before return.
        /// </summary>
        void CloseExtCal(Action action);

        /// <summary>
        /// Only sets a temperature. The DSA adjust members that follow take no temperature, so any
        /// use of this value by them would have to come from state the implementer keeps.
        /// </summary>
        void DSASetCalTemp(double temperature);

        void AdjustDSAAICal(double referenceVoltage);

        /// <summary>
        /// Differs from AdjustDSAAICal only by inputsShorted, which is typed int rather than bool.
        /// The implementation, not the type, decides which values are accepted.
        /// </summary>
        void AdjustDSAAICalEx(double referenceVoltage, int inputsShorted);

        /// <summary>
        /// The parameter order is coupling, gain, referenceVoltage, which puts the reference
        /// voltage last, unlike the two members above. Gain and referenceVoltage are both double,
        /// so a swapped positional call still compiles.
        /// </summary>
        void AdjustDSAAICalWithGainAndCoupling(Coupling1 coupling, double gain, double referenceVoltage);

        /// <summary>
        /// Takes requested and actual values for a low point and a high point, plus a gain setting.
        /// Five of the six parameters are double, so named arguments guard against silently swapped
        /// values.
        /// </summary>
        void AdjustDSAAOCal(
            uint channel,
            double requestedLowVoltage,
            double actualLowVoltage,
            double requestedHighVoltage,
            double actualHighVoltage,
            double gainSetting);

        /// <summary>
        /// Takes a single channelName, where most device members take channelNames.
        /// </summary>
        void Adjust4610Cal(string channelName, double gain, double offset);

        void AdjustDSATimebaseCal(double referenceFrequency);

        /// <summary>
        /// calComplete is an out int rather than a bool. C# requires every implementation to assign
        /// it before any normal return.
        /// </summary>
        void AdjustDSAAOTimebaseCal(double measuredFrequency, out int calComplete);

        /// <summary>
        /// Takes no inputs and hands back expectedFrequency. Nothing in the interface ties that
        /// value to the measuredFrequency passed to AdjustDSAAOTimebaseCal, so the caller is the
        /// only link between them.
        /// </summary>
        void SetupDSAAOTimebaseCal(out double expectedFrequency);

        /// <summary>
        /// Arrays come back through out double[]. C# requires the parameter to be assigned but
        /// allows null or empty, so callers should not index adjustmentPoints without checking its
        /// length.
        /// </summary>
        void Get4463AdjustPoints(
            CalibrationTerminalConfig terminalConfig,
            double gain,
            out double[] adjustmentPoints);

        void Adjust4463Cal(string channelNames, double referenceVoltage);

        /// <summary>
        /// Repeats the terminalConfig and gain parameters of Get4463AdjustPoints. The interface
        /// does not check that a caller passes the same values to both.
        /// </summary>
        void Setup4463Cal(
            string channelNames,
            CalibrationTerminalConfig terminalConfig,
            double gain,
            double outputVoltage);

        /// <summary>
        /// CalibrationMode2 and the CalibrationMode1 used by Setup4339Cal are separate types, so
        /// values of one cannot be passed where the other is expected without a cast.
        /// </summary>
        void Setup4480Cal(string channelNames, CalibrationMode2 calMode);

        void AdjustTIOTimebaseCal(double referenceFrequency);

        /// <summary>
        /// trackHoldEnabled is an int, not a bool, and it sits between two doubles, lowPassFreq and
        /// inputVal.
        /// </summary>
        void Adjust4204Cal(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal);

        void Adjust4220Cal(string channelNames, double gain, double inputVal);

        void Adjust4224Cal(string channelNames, double gain, double inputVal);

        void Adjust4225Cal(string channelNames, double gain, double inputVal);

        void Setup433xCal(string channelNames, double excitationVoltage);

        /// <summary>
        /// Takes no channel names, unlike Setup433xCal, so any channel choice it acts on must come
        /// from the implementer.
        /// </summary>
        void Adjust433xCal(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation);

        /// <summary>
        /// Lists rangeMax before rangeMin, the reverse of Setup4302Cal and the other range members.
        /// Both are double, so copying argument order from a neighbouring call compiles but swaps
        /// the range.
        /// </summary>
        void Setup4339Cal(
            string channelNames,
            CalibrationMode1 calMode,
            double rangeMax,
            double rangeMin,
            double excitationVoltage);

        void Adjust4339Cal(double refVoltage);

        /// <summary>
        /// Takes no inputs, unlike Get4302CalAdjustPoints and its neighbours after it, which also
        /// take no inputs but follow Setup members that do take a range.
        /// </summary>
        void Get4339CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust4300Cal(double refVoltage);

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
        /// This is the only adjust member that takes an array of reference values, refVals, rather
        /// than a single double.
        /// </summary>
        void Adjust4357Cal(string channelNames, double[] refVals);

        /// <summary>
        /// CalibrationOutputChannelType appears here and in Get4322CalAdjustPoints. The interface
        /// leaves matching the two values to the caller.
        /// </summary>
        void Setup4322Cal(string channelNames, CalibrationOutputChannelType outputType, double outputVal);

        void Adjust4322Cal(string channelNames, double refVal);

        void Get4322CalAdjustPoints(CalibrationOutputChannelType outputType, out double[] adjustmentPoints);

        /// <summary>
        /// The connection is passed as a free-form string, so the type system does not check its
        /// contents.
        /// </summary>
        void ConnectSCExpressCalAccChans(string channelNames, string connection);

        /// <summary>
        /// Takes no channel names, so it cannot target a subset of the channels given to
        /// ConnectSCExpressCalAccChans.
        /// </summary>
        void DisconnectSCExpressCalAccChans();

        void SetSCExpressCalAccBridgeOutput(double voltsPerVolt);

        void FieldDAQSetCalTemp(double temperature);

        /// <summary>
        /// Returns one double through out and takes a uint bufferSize after it. Every Get member
        /// from 11601 through 11634 shares this shape, unlike the array-returning Get members
        /// elsewhere.
        /// </summary>
        void Get11601CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11601Cal(string channelNames, double value);

        void Get11603CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11603Cal(string channelNames, double value);

        /// <summary>
        /// Takes a range but no channel names, unlike Setup4302Cal and the other range setups.
        /// </summary>
        void Setup11605Cal(double rangeMin, double rangeMax);

        void Get11605CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11605Cal(string channelNames, double value);

        void Get11613CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11613Cal(string channelNames, double value);

        void Get11614CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11614Cal(string channelNames, double value);

        void Setup11634Cal(double rangeMin, double rangeMax);

        void Get11634CalAdjustPoints(out double adjustmentPoints, uint bufferSize);

        void Adjust11634Cal(string channelNames, double value);

        /// <summary>
        /// bridgeConfig is a plain int here, whereas Setup9219Cal takes the BridgeConfiguration1
        /// enum.
        /// </summary>
        void Setup11637Cal(string channelNames, int bridgeConfig, double voltageExcitation);

        /// <summary>
        /// Takes four doubles and no channel names, so positional calls need care to keep the
        /// reading and the as-found errors in order.
        /// </summary>
        void Adjust11637Cal(double value, double actualReading, double asFoundGainError, double asFoundOffsetError);

        void Get9201CalAdjustPoints(out double[] adjustmentPoints);

        /// <summary>
        /// Declared among the 9201 members, but it takes only a temperature and names no device.
        /// </summary>
        void CSeriesSetCalTemp(double temperature);

        void Adjust9201Cal(string channelNames, double value);

        void Get9202CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9202Cal(string channelNames, double value);

        /// <summary>
        /// The range passed here is passed again to Adjust9203GainCal and Adjust9203OffsetCal. Each
        /// call takes it separately, so the caller keeps them consistent.
        /// </summary>
        void Get9203CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9203GainCal(string channelNames, double rangeMin, double rangeMax, double value);

        /// <summary>
        /// The offset adjust takes no value, only channels and a range, in contrast to the gain
        /// adjust above.
        /// </summary>
        void Adjust9203OffsetCal(string channelNames, double rangeMin, double rangeMax);

        void Adjust9205Cal(double value);

        void Adjust9206Cal(double value);

        /// <summary>
        /// Takes channelNames, unlike most Get members, which take only the out array.
        /// </summary>
        void Get9207CalAdjustPoints(string channelNames, out double[] adjustmentPoints);

        void Adjust9207GainCal(string channelNames, double value);

        void Adjust9207OffsetCal(string channelNames);

        void Get9208CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9208GainCal(string channelNames, double value);

        void Adjust9208OffsetCal(string channelNames);

        void Get9209CalAdjustPoints(out double[] adjustmentPoints);

        /// <summary>
        /// This is the only gain adjust that also takes a terminal configuration, InputTermCfg2.
        /// </summary>
        void Adjust9209GainCal(string channelNames, InputTermCfg2 terminalConfig, double value);

        void Adjust9209OffsetCal(string channelNames);

        void Adjust9210Cal(string channelNames, double value);

        void Adjust9211Cal(string channelNames, double value);

        void Get9212CalAdjustPoints(string channelNames, out double[] adjustmentPoints);

        void Adjust9212Cal(string channelNames, double value);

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
        /// measType selects the measurement kind at setup. Adjust9218Cal takes no measurement type,
        /// so any effect it has on the adjustment would come from implementer state.
        /// </summary>
        void Setup9218Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType);

        void Get9218CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9218Cal(string channelNames, double value);

        /// <summary>
        /// Extends the shape of Setup9218Cal with a BridgeConfiguration1 value after measType.
        /// </summary>
        void Setup9219Cal(
            string channelNames,
            double rangeMin,
            double rangeMax,
            AIMeasurementType measType,
            BridgeConfiguration1 bridgeConfig);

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

        /// <summary>
        /// Splits gain and offset into separate members. As with the other split pairs, the offset
        /// member takes no value.
        /// </summary>
        void Adjust9234GainCal(string channelNames, double value);

        void Adjust9234OffsetCal(string channelNames);

        void Get9238CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9238Cal(string channelNames, double value);

        void Get9239CalAdjustPoints(out double[] adjustmentPoints);

        void Adjust9239Cal(string channelNames, double value);

        void Get9242CalAdjustPoints(out double[] adjustmentPoints);

        /// <summary>
        /// Member order inside an interface carries no meaning, so Get9242CalAdjustPoints being
        /// declared before Setup9242Cal implies no call order.
        /// </summary>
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
        /// These Get members return int[] rather than double[]. The matching Setup members take an
        /// int and the Adjust members take a double, so the types change between steps.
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
        /// The AI variants take a range in both Get and Adjust, like the 9203 and 9213 members.
        /// </summary>
        void Get9628AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9628AICal(string channelNames, double rangeMin, double rangeMax, double value);

        void Get9629AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9629AICal(string channelNames, double rangeMin, double rangeMax, double value);

        void Get9638AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints);

        void Adjust9638AICal(string channelNames, double rangeMin, double rangeMax, double value);

        /// <summary>
        /// The AO variants follow the int[] Get, int Setup and double Adjust shape of the 926x
        /// members.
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

        /// <summary>
        /// Coupling2 is a separate type from the Coupling1 used by
        /// AdjustDSAAICalWithGainAndCoupling. Here coupling is the first parameter, but in
        /// Adjust9775Cal it is the last.
        /// </summary>
        void Get9775CalAdjustPoints(Coupling2 coupling, out double[] adjustmentPoints);

        void Adjust9775Cal(string channelNames, double value, Coupling2 coupling);

        /// <summary>
        /// Setup takes a channel and gain, while the matching Adjust takes only refVoltage and
        /// measOutput. The channel therefore travels between the two calls only through implementer
        /// state.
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
        /// dacValue is a uint, the only unsigned input among the Setup members besides the channel
        /// index of AdjustDSAAOCal.
        /// </summary>
        void Setup1124Cal(string channelName, SCXI1124Range range, uint dacValue);

        /// <summary>
        /// Takes only the measured output, with no reference voltage, unlike the other Adjust
        /// members in this block.
        /// </summary>
        void Adjust1124Cal(double measOutput);

        void Setup1125Cal(string channelName, double gain);

        void Adjust1125Cal(double refVoltage, double measOutput);

        /// <summary>
        /// Takes a frequency limit instead of a gain, and Adjust1126Cal takes a reference frequency
        /// rather than a reference voltage.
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
        /// Unlike Adjust1503Cal, this member names its own channel and takes a measured current.
        /// </summary>
        void Adjust1503CurrentCal(string channelName, double measCurrent);

        void Setup1520Cal(string channelName, double gain);

        void Adjust1520Cal(double refVoltage, double measOutput);

        void Setup1521Cal(string channelName);

        void Adjust1521Cal(double refVoltage, double measOutput);

        void Setup153xCal(string channelName, double gain);

        void Adjust153xCal(double refVoltage, double measOutput);

        /// <summary>
        /// Takes both an excitation voltage and an excitation frequency. Both are double, so their
        /// order matters in positional calls.
        /// </summary>
        void Setup1540Cal(string channelName, double excitationVoltage, double excitationFreq);

        /// <summary>
        /// Adds an InputCalSource to the usual refVoltage and measOutput pair, making it the only
        /// Adjust member in this block with an enum parameter.
        /// </summary>
        void Adjust1540Cal(double refVoltage, double measOutput, InputCalSource inputCalSource);
    }
}
