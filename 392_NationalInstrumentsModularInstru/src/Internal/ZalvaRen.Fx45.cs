using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    #region Handcoded ZalvaRen.FX45.cs

    #region DCPower Handcoded Native Methods

    /// <summary>
    /// Skips the runtime security stack walk on every native call made through this class.
    /// </summary>
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute]
    internal static class DCPowerHandcodedNativeMethods
    {
        // These constants are used to determine if user code is running in 32-bit mode or 64-bit mode, allowing us to conditionally call either the 32-bit or 64-bit wrappers.
        private static bool Is64BitProcess = System.Environment.Is64BitProcess;
        /// <summary>
        /// Two DLL names are needed because P/Invoke binds by file name, and a process can load
        /// only a native library that matches its bitness.
        /// </summary>
        private const string NativeDll32Bit = "zalvaren_32.dll";
        private const string NativeDll64Bit = "zalvaren_64.dll";

        #region zalvaRen_PerformLCRLoadCompensation

        /// <summary>
        /// This binding is called only when the process is 32-bit, so it takes the 32-bit layout of
        /// the spot structure.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImportAttribute(NativeDll32Bit, EntryPoint = "zalvaRen_PerformLCRLoadCompensation", ExactSpelling = true, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRLoadCompensation32(uint vi, string channelName, int numCompensationSpots, DCPowerLCRLoadCompensationSpot32[] compensationSpots);

        /// <summary>
        /// The 64-bit binding takes the public spot structure unchanged, with no conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImportAttribute(NativeDll64Bit, EntryPoint = "zalvaRen_PerformLCRLoadCompensation", ExactSpelling = true, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRLoadCompensation64(uint vi, string channelName, int numCompensationSpots, DCPowerLCRLoadCompensationSpot[] compensationSpots);

        /// <summary>
        /// <para>Performs load compensation of the load instrument at the specified frequencies. </para>
        /// <para>If possible, add results to the onboard load compensation table to obtain more accurate results when measuring complex impedances. This method performs load compensation whether or not DC-bias is applied.</para>
        /// <para>You must configure output channels before calling this method.</para>
        /// </summary>
        /// <param name="vi">
        /// <para>vi</para>
        /// </param>
        /// <param name="channelName">
        /// <para>channelName</para>
        /// </param>
        /// <param name="numCompensationSpots">
        /// <para>numCompensationSpots</para>
        /// </param>
        /// <param name="compensationSpots">
        /// <para>compensationSpots</para>
        /// </param>
        internal static int PerformLCRLoadCompensation(uint vi, string channelName, int numCompensationSpots, DCPowerLCRLoadCompensationSpot[] compensationSpots)
        {
            // The return value is the native status code; it is passed back to the caller and not
            // checked here.
            int retVal = 0;
            // The process bitness is read once when the class is initialized, so both the DLL and
            // the structure layout follow the running process.
            if (DCPowerHandcodedNativeMethods.Is64BitProcess)
            {
                // The caller's array is marshaled directly; numCompensationSpots is passed as
                // given and is not checked against the array length.
                retVal = zalvaRen_PerformLCRLoadCompensation64(vi, channelName, numCompensationSpots, compensationSpots);
            }
            else
            {
                // Each spot is copied field by field into the 32-bit layout. A null array makes
                // Array.ConvertAll throw ArgumentNullException before any native call, while the
                // 64-bit branch would marshal null. An empty array gives an empty array.
                DCPowerLCRLoadCompensationSpot32[] dcPowerLCRLoadCompensationSpots32 = Array.ConvertAll(compensationSpots,
                delegate(DCPowerLCRLoadCompensationSpot compensationSpot)
                {
                    // Only frequency, reference value type and the two reference values are
                    // carried over, so any other field of the public structure does not reach the
                    // 32-bit driver.
                    return new DCPowerLCRLoadCompensationSpot32(compensationSpot.Frequency, compensationSpot.ReferenceValueType, compensationSpot.ReferenceValueA, compensationSpot.ReferenceValueB);
                });
                // The count is passed through separately from the converted array, so the count
                // and the array length must agree for the driver to read the right number of
                // spots.
                retVal = zalvaRen_PerformLCRLoadCompensation32(vi, channelName, numCompensationSpots, dcPowerLCRLoadCompensationSpots32);
            }
            return retVal;
        }

        #endregion
    }

    #endregion

    #endregion
}

namespace NationalInstruments.ModularInstruments.ZalvaRen.Restricted
{
    #region DCPowerCachedLCRMeasurementResult

    /// <summary>
    /// Specifies measurements from the DC Power SMU.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public struct DCPowerCachedLCRMeasurementResult
    {
        /// <summary>
        /// Specifies the change counters.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public ulong[] ChangeCounter { get; }

        /// <summary>
        /// Specifies the stimulus functions.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public int[] StimulusFunction { get; }

        /// <summary>
        /// Specifies the DC bias sources.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public int[] DCBiasSource { get; }

        /// <summary>
        /// Specifies the effective LCR measurements.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public NILCRMeasurement[] LCRMeasurements { get; }

        /// <summary>
        /// The arrays are stored by reference, not copied, so a caller that changes them afterward
        /// also changes this result and its equality and hash.
        /// </summary>
        internal DCPowerCachedLCRMeasurementResult(ulong[] changeCounter, int[] stimulusFunction, int[] dcBiasSource, NILCRMeasurement[] lcrMeasurements)
        {
            ChangeCounter = changeCounter;
            StimulusFunction = stimulusFunction;
            DCBiasSource = dcBiasSource;
            LCRMeasurements = lcrMeasurements;
        }

        /// <summary>
        /// Compares equality of the specified object.
        /// </summary>
        /// <param name="obj">
        /// Specifies the object for which to compare equality.
        /// </param>
        [global::System.Security.SecuritySafeCritical]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Boxed values of other types and null give false here instead of throwing on the
            // cast.
            if (!(obj is DCPowerCachedLCRMeasurementResult))
            {
                return false;
            }

            // Equality is routed through the == operator, so both Equals overloads and == always
            // agree.
            return (DCPowerCachedLCRMeasurementResult)obj == this;
        }

        /// <summary>
        /// Compares equality of the specified object.
        /// </summary>
        /// <param name="result">
        /// Specifies the object for which to campare equality.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public bool Equals(DCPowerCachedLCRMeasurementResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Implements the == (equality) operator.
        /// </summary>
        /// <param name="result1">
        /// Specifies the first object.
        /// </param>
        /// <param name="result2">
        /// Specifies the second object.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool operator ==(DCPowerCachedLCRMeasurementResult result1, DCPowerCachedLCRMeasurementResult result2)
        {
            // All four arrays are compared element by element through the array utility, so two
            // results built from different arrays with equal contents compare equal.
            return global::NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerArrayUtility.AreEqual(result1.ChangeCounter, result2.ChangeCounter) && global::NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerArrayUtility.AreEqual(result1.StimulusFunction, result2.StimulusFunction) && global::NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerArrayUtility.AreEqual(result1.DCBiasSource, result2.DCBiasSource) && global::NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerArrayUtility.AreEqual(result1.LCRMeasurements, result2.LCRMeasurements);
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// </summary>
        /// <param name="result1">
        /// Specifies the first object.
        /// </param>
        /// <param name="result2">
        /// Specifies the second object.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool operator !=(DCPowerCachedLCRMeasurementResult result1, DCPowerCachedLCRMeasurementResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Returns the hash code for the object.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            // Each array is hashed from its elements, so two results that compare equal under ==
            // have the same hash code.
            return Tuple.Create(GetArrayHashCode(ChangeCounter), GetArrayHashCode(StimulusFunction), GetArrayHashCode(DCBiasSource), GetArrayHashCode(LCRMeasurements)).GetHashCode();
        }

        private static int GetArrayHashCode<T>(T[] array)
        {
            int hash = 0;
            if (array != null)
            {
                foreach (T item in array)
                {
                    hash = unchecked(hash * 31 + (item == null ? 0 : item.GetHashCode()));
                }
            }
            return hash;
        }
    }

    #endregion

    #region DCPowerLiveMeasurementResult

    /// <summary>
    /// Specifies a measurement taken from the DC Power SMU.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public struct DCPowerLiveMeasurementResult
    {
        /// <summary>
        /// The fields are readonly, so a result never changes after it is constructed.
        /// </summary>
        private readonly double _voltageMeasurement;
        private readonly double _currentMeasurement;
        private readonly bool _inCompliance;
        private readonly double _apertureTime;

        internal DCPowerLiveMeasurementResult(double voltageMeasurement, double currentMeasurement, bool inCompliance, double apertureTime)
        {
            _voltageMeasurement = voltageMeasurement;
            _currentMeasurement = currentMeasurement;
            _inCompliance = inCompliance;
            _apertureTime = apertureTime;
        }

        /// <summary>
        /// Returns voltage measurement.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public double VoltageMeasurement
        {
            get
            {
                return _voltageMeasurement;
            }
        }

        /// <summary>
        /// Returns current measurement.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public double CurrentMeasurement
        {
            get
            {
                return _currentMeasurement;
            }
        }

        /// <summary>
        /// Specifies whether it is in compliance.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public bool InCompliance
        {
            get
            {
                return _inCompliance;
            }
        }

        /// <summary>
        /// Specifies aperture time of the measurement.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public double ApertureTime
        {
            get
            {
                return _apertureTime;
            }
        }

        /// <summary>
        /// Compares equality of the specified object.
        /// </summary>
        /// <param name="obj">
        /// Specifies the object for which to compare equality.
        /// </param>
        [global::System.Security.SecuritySafeCritical]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            if (!(obj is DCPowerLiveMeasurementResult))
            {
                return false;
            }
            return (DCPowerLiveMeasurementResult)obj == this;
        }

        /// <summary>
        /// Compares equality of the specified object.
        /// </summary>
        /// <param name="result">
        /// Specifies the object for which to campare equality.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public bool Equals(DCPowerLiveMeasurementResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Implements the == (equality) operator.
        /// </summary>
        /// <param name="result1">
        /// Specifies the first object.
        /// </param>
        /// <param name="result2">
        /// Specifies the second object.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool operator ==(DCPowerLiveMeasurementResult result1, DCPowerLiveMeasurementResult result2)
        {
            // Plain double equality is used, so a NaN reading makes a result unequal even to
            // itself, and 0.0 equals -0.0.
            return result1.CurrentMeasurement == result2.CurrentMeasurement &&
                result1.VoltageMeasurement == result2.VoltageMeasurement &&
                result1.InCompliance == result2.InCompliance &&
                result1.ApertureTime == result2.ApertureTime;
        }

        /// <summary>
        /// Implements the != (inequality) operator.
        /// </summary>
        /// <param name="result1">
        /// Specifies the first object.
        /// </param>
        /// <param name="result2">
        /// Specifies the second object.
        /// </param>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public static bool operator !=(DCPowerLiveMeasurementResult result1, DCPowerLiveMeasurementResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Returns the hash code for the object.
        /// </summary>
        [global::System.Security.SecuritySafeCritical]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            // Tuple hashing uses the same four values that == compares, so equal results produce
            // equal hashes, apart from the NaN and signed-zero cases noted for ==.
            return Tuple.Create(VoltageMeasurement, CurrentMeasurement, InCompliance, ApertureTime).GetHashCode();
        }
    }

    #endregion
}

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    #region NI Non-Generated Enums

    /// <summary>
    /// Specifies the cable length used for performing LCR measurements.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Value zero was intentionally deprecated in favor of one more appropriate name.")]
    public enum DCPowerCableLength
    {
        /// <summary>
        /// 0 meters
        /// </summary>
        ZeroM = 1121,
        /// <summary>
        /// 0.5 meters
        /// </summary>
        NIStandard05M = 1153,
        /// <summary>
        /// 1 meter
        /// </summary>
        NIStandard1M = 1122,
        /// <summary>
        /// 2 meters
        /// </summary>
        NIStandard2M = 1123,
        /// <summary>
        /// 4 meters
        /// </summary>
        NIStandard4M = 1124,
        /// <summary>
        /// Custom LCR measurement cable stored in onboard storage. 
        /// </summary>
        CustomOnboardStorage = 1125,
        /// <summary>
        /// Custom LCR measurement cable as configured.
        /// </summary>
        CustomAsConfigured = 1126,
        ///<summary>
        /// 1 meter triaxial
        ///</summary>
        NIStandardTriaxial1M = 1139,
        ///<summary>
        /// 2 meter triaxial
        ///</summary>
        NIStandardTriaxial2M = 1140,
        ///<summary>
        /// 4 meter triaxial
        ///</summary>
        NIStandardTriaxial4M = 1141,
    }

    /// <summary>
    /// Specifies the condition causing the output function to cut off while the channel is in multiple modes of operation.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "The enum value coorespongs to the underlying C argument.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1727:UsePascalCaseForNamedValues", Justification = "DCPowerOutputCutoffReason_All is used to distinguish between Output Cutoff. Reason - All. Can't use ALL since it a predefined type.")]
    public enum DCPowerOutputCutoffReason
    {
        /// <summary>
        /// Use this value to deselect all boolean flags.
        /// </summary>
        OutputCutoffReasonAll = -1,
        /// <summary>
        /// The Source module detects that the output voltage exceeds the OVLow or OVHigh limit.
        /// </summary>
        OutputCutoffReasonVoltageOutputHigh = 1,
        /// <summary>
        /// The Source module detects that the output voltage does not exceed the OVLow or OVHigh limit.
        /// </summary>
        OutputCutoffReasonVoltageOutputLow = 2,
        /// <summary>
        /// The Measure module detects that the output current of the channel exceeds the Current Measure High Threshold property setting.
        /// </summary>
        OutputCutoffReasonCurrentMeasureHigh = 4,
        /// <summary>
        /// The Measure module detects that the output current of the channel does not exceed the Current Measure High Threshold property setting.
        /// </summary>
        OutputCutoffReasonCurrentMeasureLow = 8,
        /// <summary>
        /// The Source module detects that the output voltage has changed more than the Voltage Change Low Threshold or the Voltage Change High Threshold property settings within a certain number of measurements (as set by the Range Change Measurement Count property setting).
        /// </summary>
        OutputCutoffReasonVoltageChangeHigh = 16,
        /// <summary>
        /// The Source module detects that the output voltage has not changed more than the Voltage Change Low Threshold or the Voltage Change High Threshold property settings within a certain number of measurements (as set by the Range Change Measurement Count property setting).
        /// </summary>
        OutputCutoffReasonVoltageChangeLow = 32,
        /// <summary>
        /// The Source module detects that the output current has changed more than the Current Change Low Threshold or the Current Change High Threshold property settings within a certain number of measurements (as set by the Range Change Measurement Count property setting).
        /// </summary>
        OutputCutoffReasonCurrentChangeHigh = 64,
        /// <summary>
        /// The Source module detects that the output current has not changed more than the Current Change Low Threshold or the Current Change High Threshold property settings within a certain number of measurements (as set by the Range Change Measurement Count property setting).
        /// </summary>
        OutputCutoffReasonCurrentChangeLow = 128,
        /// <summary>
        /// The Source module detects that the magnitude of the sourced current is saturated.
        /// </summary>
        OutputCutoffReasonCurrentSaturated = 512,
        /// <summary>
        /// The Measure module detects that the output voltage exceeds the Voltage Measure Low Threshold or the Voltage Measure High Threshold.
        /// </summary>
        OutputCutoffReasonVoltageMeasureHigh = 1024,
        /// <summary>
        /// The Measure module detects that the output voltage does not exceed the Voltage Measure Low Threshold or the Voltage Measure High Threshold.
        /// </summary>
        OutputCutoffReasonVoltageMeasureLow = 2048,
    }

    /// <summary>
    /// Specifies the power allocation configuration.
    /// </summary>
    public enum DCPowerPowerAllocationMode
    {
        /// <summary>
        /// No power allocation action is performed by the power allocation framework.
        /// </summary>
        Disabled = 1058,
        /// <summary>
        /// The zalvaRen_ConfigurePowerAllocationManual method automatically configures the allocation properties for you.
        /// </summary>
        Automatic = 1059,
        /// <summary>
        /// Use the Configure Power Allocation Limits VI or the zalvaRen_ConfigurePowerAllocationManual method to manually configure power allocation properties including power line frequency, total power, and voltage/current limits.
        /// </summary>
        Manual = 1060,
    }

    /// <summary>
    /// Specifies the Shutdown trigger type.
    /// </summary>
    public enum DCPowerShutdownTriggerType
    {
        /// <summary>
        /// Disables shutdown trigger.
        /// </summary>
        None = 1012,
        /// <summary>
        /// Sets the shutdown trigger to digital edge trigger.
        /// </summary>
        DigitalEdge = 1014,
        /// <summary>
        /// Sets the shutdown trigger to software trigger.
        /// </summary>
        SoftwareEdge = 1015
    }

    /// <summary>
    /// Defines values for the PulseEventOutputBehavior and ToggleEventOutputBehavior properties.
    /// </summary>
    public enum DCPowerEventOutputBehavior
    {
        /// <summary>
        /// ZALVAREN_VAL_PULSE
        /// </summary>
        Pulse = 1147,
        /// <summary>
        /// ZALVAREN_VAL_TOGGLE
        /// </summary>
        Toggle = 1148
    }

    /// <summary>
    /// Defines values for event toggle outputs.
    /// </summary>
    public enum DCPowerEventToggleInitialState
    {
        /// <summary>
        /// ZALVAREN_VAL_LOW
        /// </summary>
        Low = 1149,
        /// <summary>
        /// ZALVAREN_VAL_HIGH
        /// </summary>
        High = 1150
    }

    /// <summary>
    /// Defines values for LCR Measurement Time property.
    /// </summary>
    public enum DCPowerLCRMeasurementTime
    {
        /// <summary>
        /// ZALVAREN_VAL_SHORT
        /// </summary>
        Short = 1071,
        /// <summary>
        /// ZALVAREN_VAL_MEDIUM
        /// </summary>
        Medium = 1072,
        /// <summary>
        /// ZALVAREN_VAL_LONG
        /// </summary>
        Long = 1073,
        /// <summary>
        /// ZALVAREN_VAL_CUSTOM
        /// </summary>
        Custom = 1117,
    }

    /// <summary>
    /// Specifies which LCR compensation data to use.
    /// </summary>
    public enum DCPowerLCROpenShortLoadCompensationDataSource
    {
        /// <summary>
        /// Uses the load compensation data stored in onboard storage.
        /// </summary>
        OnboardStorage = 1074,
        /// <summary>
        /// Uses the load compensation data defined in the LoadCompensationTable property.
        /// </summary>
        AsDefined = 1075,
        /// <summary>
        /// Uses the load compensation data defined as configured.
        /// </summary>
        AsConfigured = 1146,
    }

    /// <summary>
    /// Specifies the LCR compensation types for open and short calibration and/or performance verification.
    /// </summary>
    public enum DCPowerLCRCompensationType
    {
        /// <summary>
        /// Open-circuit compensation with or without cables attached, with some exceptions.
        /// </summary>
        Open = 1130,
        /// <summary>
        /// Short-circuit compensation with or without cables attached, with some exceptions.
        /// </summary>
        Short = 1131,
        /// <summary>
        /// Performance verification only. Verify measurements at a frequency with a given load configuration.
        /// </summary>
        Load = 1132,
        /// <summary>
        /// Open-circuit compensation with a custom cable attached.
        /// </summary>
        OpenCustomCable = 1133,
        /// <summary>
        /// Short-circuit compensation with a custom cable attached.
        /// </summary>
        ShortCustomCable = 1134,
    }

    /// <summary>
    /// Selects the reference value type for load compensation and performance verification.
    /// </summary>
    public enum DCPowerLCRReferenceValueType
    {
        /// <summary>
        /// Reference value type is an impedance. ReferenceValueA is reactance, ReferenceValueB is resistance, and stimulus is frequency.
        /// </summary>
        Impedance = 1076,
        /// <summary>
        /// Reference value type is an ideal capacitance. ReferenceValueA is capacitance, ReferenceValueB is ignored, and stimulus is frequency.
        /// </summary>
        IdealCapacitance = 1077,
        /// <summary>
        /// Reference value type is an ideal inductance. ReferenceValueA is inductance, ReferenceValueB is ignored, and stimulus is frequency.
        /// </summary>
        IdealInductance = 1078,
        /// <summary>
        /// Reference value type is an ideal resistance. ReferenceValueA is resistance, ReferenceValueB is ignored, and stimulus is frequency.
        /// </summary>
        IdealResistance = 1079,
    }

    /// <summary>
    /// Defines values for the LCR Source Delay Mode property.
    /// </summary>
    /// <remarks>
    /// <para>When „Automatic‟ is used, the source delay depends on the “Measurement Time” and is chosen as following:</para>
    /// <para>Short: 50 microseconds</para>
    /// <para> Medium: 120 microseconds</para>
    /// <para> Long: 250 microseconds</para>
    /// <para> Custom: 12 microseconds</para>
    /// </remarks>
    public enum DCPowerLCRSourceDelayMode
    {
        /// <summary>
        /// The LCR Source Delay property is overridden by `SetLCRSourceDelayMode`.
        /// </summary>
        Automatic = 1144,
        /// <summary>
        /// The LCR Source Delay property is used instead of `SetLCRSourceDelayMode`.
        /// </summary>
        Manual = 1145
    }

    /// <summary>
    /// Defines values for the LCR Mode Automatic Level Control property.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Value zero is valid (cannot be changed) for LCRModeAutoLevelControl.")]
    public enum DCPowerLCRAutomaticLevelControl
    {
        /// <summary>
        /// ZALVAREN_VAL_AUTO_LEVEL_CONTROL_OFF
        /// </summary>
        Off = 0,
        /// <summary>
        /// ZALVAREN_VAL_AUTO_LEVEL_CONTROL_ON
        /// </summary>
        On = 1,
    }

    /// <summary>
    /// Defines values for the LCR Stimulus Function property.
    /// </summary>
    public enum DCPowerLCRStimulusFunction
    {
        /// <summary>
        /// ZALVAREN_VAL_AC_VOLTAGE
        /// </summary>
        ACVoltage = 1063,
        /// <summary>
        /// ZALVAREN_VAL_AC_CURRENT
        /// </summary>
        ACCurrent = 1064
    }

    /// <summary>
    /// Defines LCR DC Bias Transient Response values.
    /// </summary>
    public enum DCPowerLCRDCBiasTransientResponse
    {
        /// <summary>
        /// ZALVAREN_VAL_NORMAL
        /// </summary>
        Normal = 1151,

        /// <summary>
        /// ZALVAREN_VAL_CUSTOM
        /// </summary>
        Custom = 1152
    }

    /// <summary>
    /// Specifies the LCR DC Bias Source.
    /// </summary>
    public enum DCPowerLCRDCBiasSource
    {
        /// <summary>
        /// ZALVAREN_VAL_OFF
        /// </summary>
        Off = 1065,
        /// <summary>
        /// ZALVAREN_VAL_VOLTAGE
        /// </summary>
        Voltage = 1066,
        /// <summary>
        /// ZALVAREN_VAL_CURRENT
        /// </summary>
        Current = 1067
    }

    /// <summary>
    /// Defines values for the LCR Impedance Autorange property.
    /// </summary>
    public enum DCPowerLCRImpedanceAutorange
    {
        /// <summary>
        /// ZALVAREN_VAL_AUTO_RANGING_OFF
        /// </summary>
        Off = 1068,
        /// <summary>
        /// ZALVAREN_VAL_AUTO_RANGING_ON - Default Value
        /// </summary>
        On = 1070
    }

    /// <summary>
    /// Defines values for the LCR Impedance Range Source property.
    /// </summary>
    public enum DCPowerLCRImpedanceRangeSource
    {
        /// <summary>
        /// Specifies the LCR impedance range using ConfigureLCRImpedanceRange.
        /// </summary>
        ImpedanceRange = 1142,
        /// <summary>
        /// Specifies the LCR impedance range using LCR load configuration
        /// <para>DC Bias Source determines the physical resistor being used.</para>
        /// <para>DC Bias Source = Voltage: Maximum output current is 0.05A.</para>
        /// <para>DC Bias Source = Off or DC Current: Maximum output current is 0.1A.</para>
        /// </summary>
        LoadConfiguration = 1143
    }

    /// <summary>
    /// Defines values for the isolation state.
    /// </summary>
    public enum DCPowerIsolationState
    {
        /// <summary>
        /// Value is isolated.
        /// </summary>
        Isolated = 1128,

        /// <summary>
        /// Value is NonIsolated.
        /// </summary>
        NonIsolated = 1129
    }

    #endregion

    #region NI Non-Generated Enums

    /// <summary>
    /// Specifies the conduction voltage mode.
    /// </summary>
    public enum DCPowerConductionVoltageMode
    {
        /// <summary>
        /// Selects automatic conduction voltage.
        /// </summary>
        Automatic = 1155,
        /// <summary>
        /// Selects enabled conduction voltage.
        /// </summary>
        Enabled = 1156,
        /// <summary>
        /// Selects disabled conduction voltage.
        /// </summary>
        Disabled = 1157,
    }

    /// <summary>
    /// Specifies instrument mode.
    /// </summary>
    public enum DCPowerInstrumentMode
    {
        /// <summary>
        /// DC Power mode
        /// </summary>
        SMU_PS = 1061,
        /// <summary>
        /// LCR mode
        /// </summary>
        LCR = 1062,
        /// <summary>
        /// E-Load mode
        /// </summary>
        E_LOAD = 1154
    }

    /// <summary>
    /// Specifies the Measure mode.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Attribute value zero is deprecated.")]
    public enum DCPowerMeasurementAutorange
    {
        /// <summary>
        /// Autorange is disabled.
        /// </summary>
        Off = 0,
        /// <summary>
        /// Autorange is enabled.
        /// </summary>
        On = 1,
    }

    /// <summary>
    /// Specifies the LCR measurement autorange behavior
    /// </summary>
    public enum DCPowerMeasurementAutorangeBehavior
    {
        /// <summary>
        /// NI-DCPower Performs autoranging with the normal search pattern.
        /// </summary>
        RangeUpToLimitThenDown = 1107,
        /// <summary>
        /// NI-DCPower Ranges up to the limited range and does not range down for future measurements.
        /// </summary>
        RangeUp = 1108,
        /// <summary>
        /// NI-DCPower Performs autoranging similar to Normal mode, but does not decrease the minimum range as much.
        /// </summary>
        RangeUpAndDown = 1109
    }

    /// <summary>
    /// Specifies the LCR measurement autorange aperture timemode
    /// </summary>
    public enum DCPowerMeasurementAutorangeApertureTimeMode
    {
        /// <summary>
        /// NI-DCPower automatically determines the aperture time.
        /// </summary>
        Auto = 1110,
        /// <summary>
        /// NI-DCPower takes user input from `MeasureRecordLength` and/or `MeasureAperture` to determine aperture time and update `MeasureAperture`. 
        /// </summary>
        Custom = 1111
    }

    /// <summary>
    /// Specifies the LCR measurement autorange threshold behavior
    /// </summary>
    public enum DCPowerMeasurementAutorangeThresholdMode
    {
        /// <summary>
        /// NI-DCPower always drops the range after 4 good measurements.
        /// </summary>
        Normal = 1112,
        /// <summary>
        /// NI-DCPower drops the range after 2 good measurements.
        /// </summary>
        FastStep = 1113,
        /// <summary>
        /// NI-DCPower drops the range after 7 good measurements.
        /// </summary>
        HighHysteresis = 1114,
        /// <summary>
        /// NI-DCPower drops the range after 10 good measurements.
        /// </summary>
        MediumHysteresis = 1115,
        /// <summary>
        /// NI-DCPower no longer drops range.
        /// </summary>
        Hold = 1116
    }

    #endregion
}
