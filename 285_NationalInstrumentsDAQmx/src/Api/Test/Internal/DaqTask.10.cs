/*
 * Lets tests stand in for the analog-output channel attribute calls of IDaqTask by plugging in
 * their own handlers. Each attribute has a delegate type, a public settable property of that type,
 * and an explicit interface method that forwards its arguments to the property when it holds a
 * delegate. When no delegate is set, setters and resets do nothing. Getters first write a fallback
 * into their out parameter, so an unset read yields null for strings and zero for doubles, ints
 * and enums. A test assigns only the properties it cares about and passes the object to the code
 * under test as IDaqTask; channel names pass through untouched.
 */
using System.Security;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
#pragma warning disable CS1591
    internal partial class DaqTask : IDaqTask
    {
        #region Delegates
        /// <summary>
        /// Custom delegate types are needed because the generic Func and Action delegates cannot
        /// declare out parameters. Every getter shape here returns its value through out, matching
        /// the interface method signature. C# therefore requires any lambda assigned to one of them
        /// to assign data before returning.
        /// </summary>
        public delegate void GetAOCustomScaleNameDelegate(string channel, out string data);

        /// <summary>
        /// Setter shapes take the channel name and the new value by value. A test usually captures
        /// both into local variables so it can assert what the code under test wrote.
        /// </summary>
        public delegate void SetAOCustomScaleNameDelegate(string channel, string data);

        /// <summary>
        /// Reset shapes carry only the channel, so a stub can record which channels were asked to
        /// go back to their default.
        /// </summary>
        public delegate void ResetAOCustomScaleNameDelegate(string channel);

        /// <summary>
        /// Output type has a read shape and nothing else. With it a test chooses which
        /// AOOutputChannelType value the caller sees for a given channel.
        /// </summary>
        public delegate void GetAOOutputTypeDelegate(string channel, out AOOutputChannelType data);

        public delegate void GetAOVoltageUnitsDelegate(string channel, out VoltageUnits2 data);

        public delegate void SetAOVoltageUnitsDelegate(string channel, VoltageUnits2 data);

        public delegate void ResetAOVoltageUnitsDelegate(string channel);

        /// <summary>
        /// The current limit travels as a raw double in both directions. No unit conversion happens
        /// here, whatever the units getter reports.
        /// </summary>
        public delegate void GetAOVoltageCurrentLimitDelegate(string channel, out double data);

        public delegate void SetAOVoltageCurrentLimitDelegate(string channel, double data);

        public delegate void ResetAOVoltageCurrentLimitDelegate(string channel);

        public delegate void GetAOCurrentUnitsDelegate(string channel, out CurrentUnits1 data);

        public delegate void SetAOCurrentUnitsDelegate(string channel, CurrentUnits1 data);

        public delegate void ResetAOCurrentUnitsDelegate(string channel);

        /// <summary>
        /// Function-generator attributes use the same get, set and reset triple per attribute. Only
        /// the value type changes: FuncGenType and ModulationType for the enums, double for
        /// frequency, amplitude, offset, duty cycle and FM deviation.
        /// </summary>
        public delegate void GetAOFuncGenTypeDelegate(string channel, out FuncGenType data);

        public delegate void SetAOFuncGenTypeDelegate(string channel, FuncGenType data);

        public delegate void ResetAOFuncGenTypeDelegate(string channel);

        public delegate void GetAOFuncGenFreqDelegate(string channel, out double data);

        public delegate void SetAOFuncGenFreqDelegate(string channel, double data);

        public delegate void ResetAOFuncGenFreqDelegate(string channel);

        public delegate void GetAOFuncGenAmplitudeDelegate(string channel, out double data);

        public delegate void SetAOFuncGenAmplitudeDelegate(string channel, double data);

        public delegate void ResetAOFuncGenAmplitudeDelegate(string channel);

        public delegate void GetAOFuncGenOffsetDelegate(string channel, out double data);

        public delegate void SetAOFuncGenOffsetDelegate(string channel, double data);

        public delegate void ResetAOFuncGenOffsetDelegate(string channel);

        public delegate void GetAOFuncGenSquareDutyCycleDelegate(string channel, out double data);

        public delegate void SetAOFuncGenSquareDutyCycleDelegate(string channel, double data);

        public delegate void ResetAOFuncGenSquareDutyCycleDelegate(string channel);

        public delegate void GetAOFuncGenModulationTypeDelegate(string channel, out ModulationType data);

        public delegate void SetAOFuncGenModulationTypeDelegate(string channel, ModulationType data);

        public delegate void ResetAOFuncGenModulationTypeDelegate(string channel);

        public delegate void GetAOFuncGenFMDeviationDelegate(string channel, out double data);

        public delegate void SetAOFuncGenFMDeviationDelegate(string channel, double data);

        public delegate void ResetAOFuncGenFMDeviationDelegate(string channel);

        public delegate void GetAOOutputImpedanceDelegate(string channel, out double data);

        public delegate void SetAOOutputImpedanceDelegate(string channel, double data);

        public delegate void ResetAOOutputImpedanceDelegate(string channel);

        public delegate void GetAOLoadImpedanceDelegate(string channel, out double data);

        public delegate void SetAOLoadImpedanceDelegate(string channel, double data);

        public delegate void ResetAOLoadImpedanceDelegate(string channel);

        public delegate void GetAOIdleOutputBehaviorDelegate(string channel, out AOIdleOutputBehavior data);

        public delegate void SetAOIdleOutputBehaviorDelegate(string channel, AOIdleOutputBehavior data);

        public delegate void ResetAOIdleOutputBehaviorDelegate(string channel);

        public delegate void GetAOTermCfgDelegate(string channel, out OutputTermCfg data);

        public delegate void SetAOTermCfgDelegate(string channel, OutputTermCfg data);

        public delegate void ResetAOTermCfgDelegate(string channel);

        public delegate void GetAOResolutionUnitsDelegate(string channel, out ResolutionType1 data);

        public delegate void SetAOResolutionUnitsDelegate(string channel, ResolutionType1 data);

        public delegate void ResetAOResolutionUnitsDelegate(string channel);

        /// <summary>
        /// Resolution itself has only a read shape, while its units, ResolutionType1, get the full
        /// triple above.
        /// </summary>
        public delegate void GetAOResolutionDelegate(string channel, out double data);

        public delegate void GetAODACRngHighDelegate(string channel, out double data);

        public delegate void SetAODACRngHighDelegate(string channel, double data);

        public delegate void ResetAODACRngHighDelegate(string channel);

        public delegate void GetAODACRngLowDelegate(string channel, out double data);

        public delegate void SetAODACRngLowDelegate(string channel, double data);

        public delegate void ResetAODACRngLowDelegate(string channel);

        /// <summary>
        /// The ground-connection shapes carry int rather than bool. A stub therefore sees whatever
        /// integer the caller passes, and nothing here restricts it to 0 or 1.
        /// </summary>
        public delegate void GetAODACRefConnToGndDelegate(string channel, out int data);

        public delegate void SetAODACRefConnToGndDelegate(string channel, int data);

        public delegate void ResetAODACRefConnToGndDelegate(string channel);

        public delegate void GetAODACRefAllowConnToGndDelegate(string channel, out int data);

        public delegate void SetAODACRefAllowConnToGndDelegate(string channel, int data);

        public delegate void ResetAODACRefAllowConnToGndDelegate(string channel);

        public delegate void GetAODACRefSrcDelegate(string channel, out SourceSelection data);

        public delegate void SetAODACRefSrcDelegate(string channel, SourceSelection data);

        public delegate void ResetAODACRefSrcDelegate(string channel);

        /// <summary>
        /// External source names travel as string. The matching interface getter falls back to
        /// null, not an empty string, when no delegate is set.
        /// </summary>
        public delegate void GetAODACRefExtSrcDelegate(string channel, out string data);

        public delegate void SetAODACRefExtSrcDelegate(string channel, string data);

        public delegate void ResetAODACRefExtSrcDelegate(string channel);

        public delegate void GetAODACRefValDelegate(string channel, out double data);

        public delegate void SetAODACRefValDelegate(string channel, double data);

        public delegate void ResetAODACRefValDelegate(string channel);

        public delegate void GetAODACOffsetSrcDelegate(string channel, out SourceSelection data);

        public delegate void SetAODACOffsetSrcDelegate(string channel, SourceSelection data);

        public delegate void ResetAODACOffsetSrcDelegate(string channel);

        public delegate void GetAODACOffsetExtSrcDelegate(string channel, out string data);

        public delegate void SetAODACOffsetExtSrcDelegate(string channel, string data);

        public delegate void ResetAODACOffsetExtSrcDelegate(string channel);

        public delegate void GetAODACOffsetValDelegate(string channel, out double data);

        public delegate void SetAODACOffsetValDelegate(string channel, double data);

        public delegate void ResetAODACOffsetValDelegate(string channel);

        public delegate void GetAOReglitchEnableDelegate(string channel, out int data);

        public delegate void SetAOReglitchEnableDelegate(string channel, int data);

        public delegate void ResetAOReglitchEnableDelegate(string channel);

        public delegate void GetAOFilterDelayDelegate(string channel, out double data);

        public delegate void SetAOFilterDelayDelegate(string channel, double data);

        public delegate void ResetAOFilterDelayDelegate(string channel);

        public delegate void GetAOFilterDelayUnitsDelegate(string channel, out DigitalWidthUnits4 data);

        public delegate void SetAOFilterDelayUnitsDelegate(string channel, DigitalWidthUnits4 data);

        public delegate void ResetAOFilterDelayUnitsDelegate(string channel);

        public delegate void GetAOFilterDelayAdjustmentDelegate(string channel, out double data);

        public delegate void SetAOFilterDelayAdjustmentDelegate(string channel, double data);

        public delegate void ResetAOFilterDelayAdjustmentDelegate(string channel);

        /// <summary>
        /// Gain is declared with a getter shape only. It reports through out like every other read.
        /// </summary>
        public delegate void GetAOGainDelegate(string channel, out double data);

        #endregion

        #region Properties
        #region Custom Scale
        /// <summary>
        /// Starts null, so until a test assigns a lambda, the interface method below leaves data at
        /// its fallback. The property is read on each call, so replacing or clearing it between
        /// calls takes effect on the next call.
        /// </summary>
        public GetAOCustomScaleNameDelegate GetAOCustomScaleName { get; set; } = null;

        /// <summary>
        /// Implemented explicitly, so this method is reachable only through an IDaqTask reference.
        /// On a DaqTask reference the same name resolves to the delegate property above. This is
        /// what lets the property and the interface method share one name without a conflict.
        /// </summary>
        void IDaqTask.GetAOCustomScaleName(string channel, out string data)
        {
            // C# requires the out parameter to be definitely assigned on every path, including
            // when no delegate is set, and null is that fallback. When a delegate is set, it must
            // assign data itself, so this null never survives in that case.
            data = null;

            // ?.Invoke skips the call when the property is null. For example, with a stub that
            // sets d to ch plus the text Scale, channel Dev1/ao0 yields Dev1/ao0Scale in data.
            GetAOCustomScaleName?.Invoke(channel, out data);
        }

        public SetAOCustomScaleNameDelegate SetAOCustomScaleName { get; set; } = null;

        void IDaqTask.SetAOCustomScaleName(string channel, string data)
        {
            // Forwards the value unchanged, including null. With no delegate the write is silently
            // dropped, so a test that must verify a write has to assign this property before
            // exercising the code.
            SetAOCustomScaleName?.Invoke(channel, data);
        }

        public ResetAOCustomScaleNameDelegate ResetAOCustomScaleName { get; set; } = null;

        void IDaqTask.ResetAOCustomScaleName(string channel)
        {
            // A reset is only a notification to the stub. No field here holds an attribute value,
            // so nothing is cleared unless the test's own delegate does it.
            ResetAOCustomScaleName?.Invoke(channel);
        }
        #endregion

        #region ConfigOutputType
        public GetAOOutputTypeDelegate GetAOOutputType { get; set; } = null;

        void IDaqTask.GetAOOutputType(string channel, out AOOutputChannelType data)
        {
            // The literal 0 converts implicitly to any enum type. The fallback is therefore the
            // AOOutputChannelType value whose underlying number is zero, whether or not the enum
            // names a member for it.
            data = 0;

            GetAOOutputType?.Invoke(channel, out data);
        }
        #endregion

        #region Voltage
        public GetAOVoltageUnitsDelegate GetAOVoltageUnits { get; set; } = null;

        void IDaqTask.GetAOVoltageUnits(string channel, out VoltageUnits2 data)
        {
            // The zero-valued VoltageUnits2 is the fallback. A test that depends on a particular
            // unit must assign GetAOVoltageUnits rather than rely on this default.
            data = 0;

            GetAOVoltageUnits?.Invoke(channel, out data);
        }

        public SetAOVoltageUnitsDelegate SetAOVoltageUnits { get; set; } = null;

        void IDaqTask.SetAOVoltageUnits(string channel, VoltageUnits2 data)
        {
            // No enum validation occurs here, so a value cast from an arbitrary integer reaches
            // the stub as given.
            SetAOVoltageUnits?.Invoke(channel, data);
        }

        public ResetAOVoltageUnitsDelegate ResetAOVoltageUnits { get; set; } = null;

        void IDaqTask.ResetAOVoltageUnits(string channel)
        {
            ResetAOVoltageUnits?.Invoke(channel);
        }

        public GetAOVoltageCurrentLimitDelegate GetAOVoltageCurrentLimit { get; set; } = null;

        void IDaqTask.GetAOVoltageCurrentLimit(string channel, out double data)
        {
            // When unset, the caller reads 0.0 for the current limit. It cannot tell that apart
            // from a stub that deliberately reports zero.
            data = 0;

            GetAOVoltageCurrentLimit?.Invoke(channel, out data);
        }

        public SetAOVoltageCurrentLimitDelegate SetAOVoltageCurrentLimit { get; set; } = null;

        void IDaqTask.SetAOVoltageCurrentLimit(string channel, double data)
        {
            // Example: with SetAOVoltageCurrentLimit assigned to (ch, v) => seen = v, a call
            // through IDaqTask with 0.02 leaves seen at 0.02, and no other property is touched.
            SetAOVoltageCurrentLimit?.Invoke(channel, data);
        }

        public ResetAOVoltageCurrentLimitDelegate ResetAOVoltageCurrentLimit { get; set; } = null;

        void IDaqTask.ResetAOVoltageCurrentLimit(string channel)
        {
            ResetAOVoltageCurrentLimit?.Invoke(channel);
        }
        #endregion

        #region Current
        public GetAOCurrentUnitsDelegate GetAOCurrentUnits { get; set; } = null;

        void IDaqTask.GetAOCurrentUnits(string channel, out CurrentUnits1 data)
        {
            // As with the voltage units, the fallback is the zero-valued CurrentUnits1.
            data = 0;

            GetAOCurrentUnits?.Invoke(channel, out data);
        }

        public SetAOCurrentUnitsDelegate SetAOCurrentUnits { get; set; } = null;

        void IDaqTask.SetAOCurrentUnits(string channel, CurrentUnits1 data)
        {
            // Each setter is independent of its getter. Writing current units does not change what
            // GetAOCurrentUnits returns unless the test wires both delegates to one shared
            // captured variable.
            SetAOCurrentUnits?.Invoke(channel, data);
        }

        public ResetAOCurrentUnitsDelegate ResetAOCurrentUnits { get; set; } = null;

        void IDaqTask.ResetAOCurrentUnits(string channel)
        {
            ResetAOCurrentUnits?.Invoke(channel);
        }
        #endregion

        #region FuncGenType
        /// <summary>
        /// Function-generator slots are independent too. To simulate a device that remembers
        /// writes, a test backs the get and set delegates with the same captured field.
        /// </summary>
        public GetAOFuncGenTypeDelegate GetAOFuncGenType { get; set; } = null;

        void IDaqTask.GetAOFuncGenType(string channel, out FuncGenType data)
        {
            data = 0;

            // With no stub, the caller sees the zero-valued FuncGenType.
            GetAOFuncGenType?.Invoke(channel, out data);
        }

        public SetAOFuncGenTypeDelegate SetAOFuncGenType { get; set; } = null;

        void IDaqTask.SetAOFuncGenType(string channel, FuncGenType data)
        {
            SetAOFuncGenType?.Invoke(channel, data);
        }

        public ResetAOFuncGenTypeDelegate ResetAOFuncGenType { get; set; } = null;

        void IDaqTask.ResetAOFuncGenType(string channel)
        {
            ResetAOFuncGenType?.Invoke(channel);
        }

        public GetAOFuncGenFreqDelegate GetAOFuncGenFreq { get; set; } = null;

        void IDaqTask.GetAOFuncGenFreq(string channel, out double data)
        {
            data = 0;

            // Example: with GetAOFuncGenFreq assigned to (string ch, out double f) => f = 1000.0,
            // every channel reads 1000.0. The stub decides whether ch matters at all.
            GetAOFuncGenFreq?.Invoke(channel, out data);
        }

        public SetAOFuncGenFreqDelegate SetAOFuncGenFreq { get; set; } = null;

        void IDaqTask.SetAOFuncGenFreq(string channel, double data)
        {
            // The frequency is forwarded as given. A negative or zero frequency is not rejected
            // here, so tests can feed such values to a stub on purpose.
            SetAOFuncGenFreq?.Invoke(channel, data);
        }

        public ResetAOFuncGenFreqDelegate ResetAOFuncGenFreq { get; set; } = null;

        void IDaqTask.ResetAOFuncGenFreq(string channel)
        {
            ResetAOFuncGenFreq?.Invoke(channel);
        }

        public GetAOFuncGenAmplitudeDelegate GetAOFuncGenAmplitude { get; set; } = null;

        void IDaqTask.GetAOFuncGenAmplitude(string channel, out double data)
        {
            data = 0;

            // The amplitude defaults to 0.0 when unset, which a caller may treat as a valid,
            // silent output.
            GetAOFuncGenAmplitude?.Invoke(channel, out data);
        }

        public SetAOFuncGenAmplitudeDelegate SetAOFuncGenAmplitude { get; set; } = null;

        void IDaqTask.SetAOFuncGenAmplitude(string channel, double data)
        {
            SetAOFuncGenAmplitude?.Invoke(channel, data);
        }

        public ResetAOFuncGenAmplitudeDelegate ResetAOFuncGenAmplitude { get; set; } = null;

        void IDaqTask.ResetAOFuncGenAmplitude(string channel)
        {
            ResetAOFuncGenAmplitude?.Invoke(channel);
        }

        public GetAOFuncGenOffsetDelegate GetAOFuncGenOffset { get; set; } = null;

        void IDaqTask.GetAOFuncGenOffset(string channel, out double data)
        {
            data = 0;

            GetAOFuncGenOffset?.Invoke(channel, out data);
        }

        public SetAOFuncGenOffsetDelegate SetAOFuncGenOffset { get; set; } = null;

        void IDaqTask.SetAOFuncGenOffset(string channel, double data)
        {
            // Offset writes and amplitude writes go to separate delegates. A stub that needs both
            // must be assigned to both properties.
            SetAOFuncGenOffset?.Invoke(channel, data);
        }

        public ResetAOFuncGenOffsetDelegate ResetAOFuncGenOffset { get; set; } = null;

        void IDaqTask.ResetAOFuncGenOffset(string channel)
        {
            ResetAOFuncGenOffset?.Invoke(channel);
        }

        public GetAOFuncGenSquareDutyCycleDelegate GetAOFuncGenSquareDutyCycle { get; set; } = null;

        void IDaqTask.GetAOFuncGenSquareDutyCycle(string channel, out double data)
        {
            data = 0;

            // The duty cycle is a raw double. No range is enforced here, so any value, even
            // outside a percentage range, reaches the stub unchanged.
            GetAOFuncGenSquareDutyCycle?.Invoke(channel, out data);
        }

        public SetAOFuncGenSquareDutyCycleDelegate SetAOFuncGenSquareDutyCycle { get; set; } = null;

        void IDaqTask.SetAOFuncGenSquareDutyCycle(string channel, double data)
        {
            SetAOFuncGenSquareDutyCycle?.Invoke(channel, data);
        }

        public ResetAOFuncGenSquareDutyCycleDelegate ResetAOFuncGenSquareDutyCycle { get; set; } = null;

        void IDaqTask.ResetAOFuncGenSquareDutyCycle(string channel)
        {
            ResetAOFuncGenSquareDutyCycle?.Invoke(channel);
        }

        public GetAOFuncGenModulationTypeDelegate GetAOFuncGenModulationType { get; set; } = null;

        void IDaqTask.GetAOFuncGenModulationType(string channel, out ModulationType data)
        {
            data = 0;

            // Falls back to the zero-valued ModulationType when no delegate is set.
            GetAOFuncGenModulationType?.Invoke(channel, out data);
        }

        public SetAOFuncGenModulationTypeDelegate SetAOFuncGenModulationType { get; set; } = null;

        void IDaqTask.SetAOFuncGenModulationType(string channel, ModulationType data)
        {
            SetAOFuncGenModulationType?.Invoke(channel, data);
        }

        public ResetAOFuncGenModulationTypeDelegate ResetAOFuncGenModulationType { get; set; } = null;

        void IDaqTask.ResetAOFuncGenModulationType(string channel)
        {
            ResetAOFuncGenModulationType?.Invoke(channel);
        }

        public GetAOFuncGenFMDeviationDelegate GetAOFuncGenFMDeviation { get; set; } = null;

        void IDaqTask.GetAOFuncGenFMDeviation(string channel, out double data)
        {
            data = 0;

            // FM deviation is read independently of the modulation type, so a stub may report a
            // deviation whatever modulation it claims.
            GetAOFuncGenFMDeviation?.Invoke(channel, out data);
        }

        public SetAOFuncGenFMDeviationDelegate SetAOFuncGenFMDeviation { get; set; } = null;

        void IDaqTask.SetAOFuncGenFMDeviation(string channel, double data)
        {
            SetAOFuncGenFMDeviation?.Invoke(channel, data);
        }

        public ResetAOFuncGenFMDeviationDelegate ResetAOFuncGenFMDeviation { get; set; } = null;

        void IDaqTask.ResetAOFuncGenFMDeviation(string channel)
        {
            ResetAOFuncGenFMDeviation?.Invoke(channel);
        }
        #endregion
        #region OutputImpedance
        public GetAOOutputImpedanceDelegate GetAOOutputImpedance { get; set; } = null;

        void IDaqTask.GetAOOutputImpedance(string channel, out double data)
        {
            // The output impedance reads as 0.0 when unset. It and the load impedance below are
            // separate slots, and setting one never affects the other.
            data = 0;

            GetAOOutputImpedance?.Invoke(channel, out data);
        }

        public SetAOOutputImpedanceDelegate SetAOOutputImpedance { get; set; } = null;

        void IDaqTask.SetAOOutputImpedance(string channel, double data)
        {
            SetAOOutputImpedance?.Invoke(channel, data);
        }

        public ResetAOOutputImpedanceDelegate ResetAOOutputImpedance { get; set; } = null;

        void IDaqTask.ResetAOOutputImpedance(string channel)
        {
            ResetAOOutputImpedance?.Invoke(channel);
        }
        #endregion

        #region LoadImpedance
        public GetAOLoadImpedanceDelegate GetAOLoadImpedance { get; set; } = null;

        void IDaqTask.GetAOLoadImpedance(string channel, out double data)
        {
            data = 0;

            GetAOLoadImpedance?.Invoke(channel, out data);
        }

        public SetAOLoadImpedanceDelegate SetAOLoadImpedance { get; set; } = null;

        void IDaqTask.SetAOLoadImpedance(string channel, double data)
        {
            // Forwarded verbatim. Even a value of 0.0 or infinity reaches the stub without
            // interpretation.
            SetAOLoadImpedance?.Invoke(channel, data);
        }

        public ResetAOLoadImpedanceDelegate ResetAOLoadImpedance { get; set; } = null;

        void IDaqTask.ResetAOLoadImpedance(string channel)
        {
            ResetAOLoadImpedance?.Invoke(channel);
        }
        #endregion

        #region IdleOutputBehavior
        public GetAOIdleOutputBehaviorDelegate GetAOIdleOutputBehavior { get; set; } = null;

        void IDaqTask.GetAOIdleOutputBehavior(string channel, out AOIdleOutputBehavior data)
        {
            // The idle output behavior falls back to the zero-valued AOIdleOutputBehavior.
            data = 0;

            GetAOIdleOutputBehavior?.Invoke(channel, out data);
        }

        public SetAOIdleOutputBehaviorDelegate SetAOIdleOutputBehavior { get; set; } = null;

        void IDaqTask.SetAOIdleOutputBehavior(string channel, AOIdleOutputBehavior data)
        {
            SetAOIdleOutputBehavior?.Invoke(channel, data);
        }

        public ResetAOIdleOutputBehaviorDelegate ResetAOIdleOutputBehavior { get; set; } = null;

        void IDaqTask.ResetAOIdleOutputBehavior(string channel)
        {
            ResetAOIdleOutputBehavior?.Invoke(channel);
        }
        #endregion

        #region TermCfg
        public GetAOTermCfgDelegate GetAOTermCfg { get; set; } = null;

        void IDaqTask.GetAOTermCfg(string channel, out OutputTermCfg data)
        {
            // The terminal configuration falls back to the zero-valued OutputTermCfg.
            data = 0;

            GetAOTermCfg?.Invoke(channel, out data);
        }

        public SetAOTermCfgDelegate SetAOTermCfg { get; set; } = null;

        void IDaqTask.SetAOTermCfg(string channel, OutputTermCfg data)
        {
            SetAOTermCfg?.Invoke(channel, data);
        }

        public ResetAOTermCfgDelegate ResetAOTermCfg { get; set; } = null;

        void IDaqTask.ResetAOTermCfg(string channel)
        {
            ResetAOTermCfg?.Invoke(channel);
        }
        #endregion

        #region Resolution
        public GetAOResolutionUnitsDelegate GetAOResolutionUnits { get; set; } = null;

        void IDaqTask.GetAOResolutionUnits(string channel, out ResolutionType1 data)
        {
            // Resolution units fall back to the zero-valued ResolutionType1.
            data = 0;

            GetAOResolutionUnits?.Invoke(channel, out data);
        }

        public SetAOResolutionUnitsDelegate SetAOResolutionUnits { get; set; } = null;

        void IDaqTask.SetAOResolutionUnits(string channel, ResolutionType1 data)
        {
            SetAOResolutionUnits?.Invoke(channel, data);
        }

        public ResetAOResolutionUnitsDelegate ResetAOResolutionUnits { get; set; } = null;

        void IDaqTask.ResetAOResolutionUnits(string channel)
        {
            ResetAOResolutionUnits?.Invoke(channel);
        }

        public GetAOResolutionDelegate GetAOResolution { get; set; } = null;

        void IDaqTask.GetAOResolution(string channel, out double data)
        {
            data = 0;

            // Resolution reads 0.0 when unset. No computation from the units or the range happens
            // here; the value comes solely from the stub.
            GetAOResolution?.Invoke(channel, out data);
        }
        #endregion

        #region DACRng
        public GetAODACRngHighDelegate GetAODACRngHigh { get; set; } = null;

        void IDaqTask.GetAODACRngHigh(string channel, out double data)
        {
            data = 0;

            // The DAC range ends are separate slots, and nothing checks their order. A stub may
            // report high 5.0 and low 10.0, and the caller receives them exactly so.
            GetAODACRngHigh?.Invoke(channel, out data);
        }

        public SetAODACRngHighDelegate SetAODACRngHigh { get; set; } = null;

        void IDaqTask.SetAODACRngHigh(string channel, double data)
        {
            SetAODACRngHigh?.Invoke(channel, data);
        }

        public ResetAODACRngHighDelegate ResetAODACRngHigh { get; set; } = null;

        void IDaqTask.ResetAODACRngHigh(string channel)
        {
            ResetAODACRngHigh?.Invoke(channel);
        }

        public GetAODACRngLowDelegate GetAODACRngLow { get; set; } = null;

        void IDaqTask.GetAODACRngLow(string channel, out double data)
        {
            data = 0;

            GetAODACRngLow?.Invoke(channel, out data);
        }

        public SetAODACRngLowDelegate SetAODACRngLow { get; set; } = null;

        void IDaqTask.SetAODACRngLow(string channel, double data)
        {
            // Setting the low end does not alter what GetAODACRngHigh reports, and the reverse is
            // also true.
            SetAODACRngLow?.Invoke(channel, data);
        }

        public ResetAODACRngLowDelegate ResetAODACRngLow { get; set; } = null;

        void IDaqTask.ResetAODACRngLow(string channel)
        {
            ResetAODACRngLow?.Invoke(channel);
        }
        #endregion

        #region DACRefSrc
        public GetAODACRefConnToGndDelegate GetAODACRefConnToGnd { get; set; } = null;

        void IDaqTask.GetAODACRefConnToGnd(string channel, out int data)
        {
            // The int flag falls back to 0 when unset. A caller that treats nonzero as true
            // therefore reads false.
            data = 0;

            GetAODACRefConnToGnd?.Invoke(channel, out data);
        }

        public SetAODACRefConnToGndDelegate SetAODACRefConnToGnd { get; set; } = null;

        void IDaqTask.SetAODACRefConnToGnd(string channel, int data)
        {
            // The stub receives the raw int. Passing 2 is forwarded as 2, not normalized to 1.
            SetAODACRefConnToGnd?.Invoke(channel, data);
        }

        public ResetAODACRefConnToGndDelegate ResetAODACRefConnToGnd { get; set; } = null;

        void IDaqTask.ResetAODACRefConnToGnd(string channel)
        {
            ResetAODACRefConnToGnd?.Invoke(channel);
        }

        public GetAODACRefAllowConnToGndDelegate GetAODACRefAllowConnToGnd { get; set; } = null;

        void IDaqTask.GetAODACRefAllowConnToGnd(string channel, out int data)
        {
            data = 0;

            // The permission flag and the connect flag above are independent. A stub may report a
            // connection while disallowing it, and no consistency is enforced here.
            GetAODACRefAllowConnToGnd?.Invoke(channel, out data);
        }

        public SetAODACRefAllowConnToGndDelegate SetAODACRefAllowConnToGnd { get; set; } = null;

        void IDaqTask.SetAODACRefAllowConnToGnd(string channel, int data)
        {
            SetAODACRefAllowConnToGnd?.Invoke(channel, data);
        }

        public ResetAODACRefAllowConnToGndDelegate ResetAODACRefAllowConnToGnd { get; set; } = null;

        void IDaqTask.ResetAODACRefAllowConnToGnd(string channel)
        {
            ResetAODACRefAllowConnToGnd?.Invoke(channel);
        }

        public GetAODACRefSrcDelegate GetAODACRefSrc { get; set; } = null;

        void IDaqTask.GetAODACRefSrc(string channel, out SourceSelection data)
        {
            // The reference source falls back to the zero-valued SourceSelection.
            data = 0;

            GetAODACRefSrc?.Invoke(channel, out data);
        }

        public SetAODACRefSrcDelegate SetAODACRefSrc { get; set; } = null;

        void IDaqTask.SetAODACRefSrc(string channel, SourceSelection data)
        {
            SetAODACRefSrc?.Invoke(channel, data);
        }

        public ResetAODACRefSrcDelegate ResetAODACRefSrc { get; set; } = null;

        void IDaqTask.ResetAODACRefSrc(string channel)
        {
            ResetAODACRefSrc?.Invoke(channel);
        }

        public GetAODACRefExtSrcDelegate GetAODACRefExtSrc { get; set; } = null;

        void IDaqTask.GetAODACRefExtSrc(string channel, out string data)
        {
            // As with the custom scale name, the string fallback is null, so callers that do not
            // check for null will fail on an unset read.
            data = null;

            GetAODACRefExtSrc?.Invoke(channel, out data);
        }

        public SetAODACRefExtSrcDelegate SetAODACRefExtSrc { get; set; } = null;

        void IDaqTask.SetAODACRefExtSrc(string channel, string data)
        {
            SetAODACRefExtSrc?.Invoke(channel, data);
        }

        public ResetAODACRefExtSrcDelegate ResetAODACRefExtSrc { get; set; } = null;

        void IDaqTask.ResetAODACRefExtSrc(string channel)
        {
            ResetAODACRefExtSrc?.Invoke(channel);
        }

        public GetAODACRefValDelegate GetAODACRefVal { get; set; } = null;

        void IDaqTask.GetAODACRefVal(string channel, out double data)
        {
            data = 0;

            // The reference value reads 0.0 when unset, whatever source the source getter reports.
            GetAODACRefVal?.Invoke(channel, out data);
        }

        public SetAODACRefValDelegate SetAODACRefVal { get; set; } = null;

        void IDaqTask.SetAODACRefVal(string channel, double data)
        {
            SetAODACRefVal?.Invoke(channel, data);
        }

        public ResetAODACRefValDelegate ResetAODACRefVal { get; set; } = null;

        void IDaqTask.ResetAODACRefVal(string channel)
        {
            ResetAODACRefVal?.Invoke(channel);
        }
        #endregion

        #region DACOffsetSrc
        public GetAODACOffsetSrcDelegate GetAODACOffsetSrc { get; set; } = null;

        void IDaqTask.GetAODACOffsetSrc(string channel, out SourceSelection data)
        {
            // The offset source falls back to the zero-valued SourceSelection, independent of the
            // reference source slots.
            data = 0;

            GetAODACOffsetSrc?.Invoke(channel, out data);
        }

        public SetAODACOffsetSrcDelegate SetAODACOffsetSrc { get; set; } = null;

        void IDaqTask.SetAODACOffsetSrc(string channel, SourceSelection data)
        {
            SetAODACOffsetSrc?.Invoke(channel, data);
        }

        public ResetAODACOffsetSrcDelegate ResetAODACOffsetSrc { get; set; } = null;

        void IDaqTask.ResetAODACOffsetSrc(string channel)
        {
            ResetAODACOffsetSrc?.Invoke(channel);
        }

        public GetAODACOffsetExtSrcDelegate GetAODACOffsetExtSrc { get; set; } = null;

        void IDaqTask.GetAODACOffsetExtSrc(string channel, out string data)
        {
            // Null is the fallback for the external offset source name when no stub is assigned.
            data = null;

            GetAODACOffsetExtSrc?.Invoke(channel, out data);
        }

        public SetAODACOffsetExtSrcDelegate SetAODACOffsetExtSrc { get; set; } = null;

        void IDaqTask.SetAODACOffsetExtSrc(string channel, string data)
        {
            SetAODACOffsetExtSrc?.Invoke(channel, data);
        }

        public ResetAODACOffsetExtSrcDelegate ResetAODACOffsetExtSrc { get; set; } = null;

        void IDaqTask.ResetAODACOffsetExtSrc(string channel)
        {
            ResetAODACOffsetExtSrc?.Invoke(channel);
        }

        public GetAODACOffsetValDelegate GetAODACOffsetVal { get; set; } = null;

        void IDaqTask.GetAODACOffsetVal(string channel, out double data)
        {
            data = 0;

            GetAODACOffsetVal?.Invoke(channel, out data);
        }

        public SetAODACOffsetValDelegate SetAODACOffsetVal { get; set; } = null;

        void IDaqTask.SetAODACOffsetVal(string channel, double data)
        {
            // Example: with SetAODACOffsetVal assigned to (ch, v) => log.Add(ch), two calls for
            // Dev1/ao0 and Dev1/ao1 leave log holding both names in call order.
            SetAODACOffsetVal?.Invoke(channel, data);
        }

        public ResetAODACOffsetValDelegate ResetAODACOffsetVal { get; set; } = null;

        void IDaqTask.ResetAODACOffsetVal(string channel)
        {
            ResetAODACOffsetVal?.Invoke(channel);
        }
        #endregion

        #region ReglitchEnable
        public GetAOReglitchEnableDelegate GetAOReglitchEnable { get; set; } = null;

        void IDaqTask.GetAOReglitchEnable(string channel, out int data)
        {
            // Reglitch is an int flag that defaults to 0 when unset. The stub sees and returns raw
            // integers.
            data = 0;

            GetAOReglitchEnable?.Invoke(channel, out data);
        }

        public SetAOReglitchEnableDelegate SetAOReglitchEnable { get; set; } = null;

        void IDaqTask.SetAOReglitchEnable(string channel, int data)
        {
            SetAOReglitchEnable?.Invoke(channel, data);
        }

        public ResetAOReglitchEnableDelegate ResetAOReglitchEnable { get; set; } = null;

        void IDaqTask.ResetAOReglitchEnable(string channel)
        {
            ResetAOReglitchEnable?.Invoke(channel);
        }
        #endregion

        #region FilterDelay
        public GetAOFilterDelayDelegate GetAOFilterDelay { get; set; } = null;

        void IDaqTask.GetAOFilterDelay(string channel, out double data)
        {
            data = 0;

            // The filter delay reads 0.0 when unset. It is not scaled by the units reported by
            // GetAOFilterDelayUnits.
            GetAOFilterDelay?.Invoke(channel, out data);
        }

        public SetAOFilterDelayDelegate SetAOFilterDelay { get; set; } = null;

        void IDaqTask.SetAOFilterDelay(string channel, double data)
        {
            SetAOFilterDelay?.Invoke(channel, data);
        }

        public ResetAOFilterDelayDelegate ResetAOFilterDelay { get; set; } = null;

        void IDaqTask.ResetAOFilterDelay(string channel)
        {
            ResetAOFilterDelay?.Invoke(channel);
        }

        public GetAOFilterDelayUnitsDelegate GetAOFilterDelayUnits { get; set; } = null;

        void IDaqTask.GetAOFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            // Filter-delay units fall back to the zero-valued DigitalWidthUnits4.
            data = 0;

            GetAOFilterDelayUnits?.Invoke(channel, out data);
        }

        public SetAOFilterDelayUnitsDelegate SetAOFilterDelayUnits { get; set; } = null;

        void IDaqTask.SetAOFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            SetAOFilterDelayUnits?.Invoke(channel, data);
        }

        public ResetAOFilterDelayUnitsDelegate ResetAOFilterDelayUnits { get; set; } = null;

        void IDaqTask.ResetAOFilterDelayUnits(string channel)
        {
            ResetAOFilterDelayUnits?.Invoke(channel);
        }

        public GetAOFilterDelayAdjustmentDelegate GetAOFilterDelayAdjustment { get; set; } = null;

        void IDaqTask.GetAOFilterDelayAdjustment(string channel, out double data)
        {
            data = 0;

            // The adjustment is a separate slot from the delay itself, so a test can report each
            // without changing the other.
            GetAOFilterDelayAdjustment?.Invoke(channel, out data);
        }

        public SetAOFilterDelayAdjustmentDelegate SetAOFilterDelayAdjustment { get; set; } = null;

        void IDaqTask.SetAOFilterDelayAdjustment(string channel, double data)
        {
            SetAOFilterDelayAdjustment?.Invoke(channel, data);
        }

        public ResetAOFilterDelayAdjustmentDelegate ResetAOFilterDelayAdjustment { get; set; } = null;

        void IDaqTask.ResetAOFilterDelayAdjustment(string channel)
        {
            // Resetting the adjustment does not reset the delay or its units. Each reset reaches
            // only its own delegate.
            ResetAOFilterDelayAdjustment?.Invoke(channel);
        }
        #endregion

        #region Gain
        /// <summary>
        /// Like the others, this is a settable slot that starts null. A test assigns a lambda that
        /// writes the gain for the given channel through its out parameter.
        /// </summary>
        public GetAOGainDelegate GetAOGain { get; set; } = null;
        #endregion
        #endregion
    }
#pragma warning restore CS1591
}
