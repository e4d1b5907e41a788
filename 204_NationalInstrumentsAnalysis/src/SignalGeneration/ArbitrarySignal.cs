using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a generator of an arbitrary signal.
    /// </summary>
    /// <remarks>
    /// Arbitrary signals can be used to generate any periodic waveform. By using
    /// an Arbitrary Signal, the user has full control over the method of
    /// signal generation and can pass in any wavetable to use.
    /// <para/>
    /// To create an instance of this class, use one of the constructors.
    /// <para/>
    /// To change the properties of the signal after creating it, set its properties.
    /// <para/>
    /// To generate waveforms, call <see cref="Generate"/>.
    /// </remarks>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Frequency={Frequency}}")]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class ArbitrarySignal : ISignal
    {
        #region Default Values

        /// <summary>
        /// Frequency is given in the same units as samplingRate; Generate divides the two to get
        /// cycles per sample.
        /// </summary>
        const double DefaultFrequencyValue = 7.8125;
        const double DefaultAmplitudeValue = 1.0;
        const double DefaultPhaseValue = 0.0;
        const InterpolationType DefaultInterpolationTypeValue = InterpolationType.None;

        #endregion

        #region Member Variables

        double m_frequency;
        double m_amplitude;
        double[] m_waveTable;

        double m_phase;
        double m_initialPhase;

        InterpolationType m_interpolationType;

        #endregion

        #region Public Constructors and Destructor

        /// <summary>
        /// Constructor for ArbitrarySignal with default parameters.
        /// </summary>
        /// <remarks>
        /// Amplitude = 1.0, Frequency = 7.8125, Phase = 0.0, InterpolationType = InterpolationType.None
        /// </remarks>
        /// <param name="waveTable">Wavetable used for signal generation.</param>
        public ArbitrarySignal(double[] waveTable)
            : this(waveTable, DefaultFrequencyValue, DefaultAmplitudeValue, DefaultPhaseValue, DefaultInterpolationTypeValue)
        {
        }

        /// <summary>
        /// Constructor for ArbitrarySignal with default parameters.
        /// </summary>
        /// <remarks>
        /// Amplitude = 1.0, Phase = 0.0, InterpolationType = InterpolationType.None
        /// </remarks>
        /// <param name="waveTable">Wavetable to be used for signal generation.</param>
        /// <param name="frequency">Frequency of the Arbitrary Signal, in cycles per sample.</param>
        public ArbitrarySignal(double[] waveTable, double frequency)
            : this(waveTable, frequency, DefaultAmplitudeValue, DefaultPhaseValue, DefaultInterpolationTypeValue)
        {
        }

        /// <summary>
        /// Constructor for ArbitrarySignal with default parameters.
        /// </summary>
        /// <remarks>
        /// Amplitude = 1.0, Phase = 0.0, InterpolationType = InterpolationType.None
        /// </remarks>
        /// <param name="waveTable">Wavetable used for signal generation.</param>
        /// <param name="frequency">Frequency of the Arbitrary Signal, in cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the Arbitrary Signal.</param>
        public ArbitrarySignal(double[] waveTable, double frequency, double amplitude)
            : this(waveTable, frequency, amplitude, DefaultPhaseValue, DefaultInterpolationTypeValue)
        {
        }

        /// <summary>
        /// Constructor for ArbitrarySignal with default parameters.
        /// </summary>
        /// <remarks>
        /// InterpolationType = InterpolationType.None
        /// </remarks>
        /// <param name="waveTable">Wavetable used for signal generation.</param>
        /// <param name="frequency">Frequency of the Arbitrary Signal, in cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the Arbitrary Signal.</param>
        /// <param name="phase">Initial phase of the Arbitrary Signal, in degrees</param>
        public ArbitrarySignal(double[] waveTable, double frequency, double amplitude, double phase)
            : this(waveTable, frequency, amplitude, phase, DefaultInterpolationTypeValue)
        {
        }

        /// <summary>
        /// Constructor for ArbitrarySignal with no default parameters.
        /// </summary>
        /// <param name="waveTable">Wavetable used for signal generation.</param>
        /// <param name="frequency">Frequency of the Arbitrary Signal, in cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the Arbitrary Signal.</param>
        /// <param name="phase">Initial phase of the Arbitrary Signal, in degrees</param>
        /// <param name="interpolation">InterpolationType of the ArbitrarySignal.  This allows the user to specify how to interpolate between wavetable points.</param>
        public ArbitrarySignal(double[] waveTable, double frequency, double amplitude, double phase, InterpolationType interpolation)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            

            // Only frequency and the interpolation enum are validated. A null or empty wave table
            // is accepted here and fails later in Generate.
            SignalArgumentChecks.ValidateFrequency(frequency);
            if (!Enum.IsDefined(typeof(InterpolationType), interpolation))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("interpolation", (int)interpolation, typeof(InterpolationType));
            }

            // The caller's array is stored by reference, so changes the caller makes to it
            // afterwards show up in later Generate calls.
            m_waveTable = waveTable;

            m_frequency = frequency;
            m_amplitude = amplitude;
            m_phase = phase;
            // The starting phase is remembered separately because Generate advances m_phase
            // through ref; Reset restores it from here.
            m_initialPhase = m_phase;
            m_interpolationType = interpolation;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Default constructor for the frequency values of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of frequency in cycles per sample.<para>
        /// 7.8125</para>
        /// </value>
        public static double DefaultFrequency
        {
            get
            {
                return DefaultFrequencyValue;
            }
        }

        /// <summary>
        /// Default constructor for the amplitude values of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of amplitude.<para>
        /// 1.0</para>
        /// </value>
        public static double DefaultAmplitude
        {
            get
            {
                return DefaultAmplitudeValue;
            }
        }

        /// <summary>
        /// Default constructor for phase values of an instance of this class.
        /// </summary>
        /// <value>
        /// The default value of phase in degrees.<para>
        /// 0.0</para>
        /// </value>
        public static double DefaultPhase
        {
            get
            {
                return DefaultPhaseValue;
            }
        }

        /// <summary>
        /// Default constructor for interpolation values of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of interpolation.<para>
        /// None</para>
        /// </value>
        public static InterpolationType DefaultInterpolationType
        {
            get
            {
                return DefaultInterpolationTypeValue;
            }
        }

        public double Frequency
        {
            get
            {
                return m_frequency;
            }
            set
            {
                SignalArgumentChecks.ValidateFrequency(value);
                m_frequency = value;
            }
        }

        public double Amplitude
        {
            get
            {
                return m_amplitude;
            }
            set
            {
                m_amplitude = value;
            }
        }

        /// <summary>
        /// Setting Phase does not change m_initialPhase, so Reset returns to the phase given at
        /// construction, not the one last set.
        /// </summary>
        public double Phase
        {
            get
            {
                return m_phase;
            }
            set
            {
                m_phase = value;
            }
        }

        public InterpolationType InterpolationType
        {
            get
            {
                return m_interpolationType;
            }
            set
            {
                if (!Enum.IsDefined(typeof(InterpolationType), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("interpolation", (int)value, typeof(InterpolationType));
                }
                m_interpolationType = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the phase of the ArbitrarySignal to its initial phase.
        /// </summary>
        /// <returns>
        /// This method returns no value.
        /// </returns>
        public void Reset()
        {
            m_phase = m_initialPhase;
        }

        /// <summary>
        /// Generates a wave representation of the signal data.
        /// </summary>
        /// <param name="samplingRate">The sampling rate for the generation of the
		/// signal.</param>
        /// <param name="numberOfSamples">The number of samples to generate.</param>
        /// <returns>An array containing the representation of the signal data.
        /// </returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);

            // The allocation uses long, but the native call below casts the count to int; counts
            // above int.MaxValue are truncated in that cast.
            double[] generatedData = new double[numberOfSamples];
            // Example: Frequency 10 at samplingRate 1000 gives 0.01 cycles per sample, so 100
            // samples make one period.
            double normalizedFrequency = m_frequency / samplingRate;

            // m_phase is passed by ref so the native routine can store the end phase; the next
            // call then continues the waveform without a jump.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc9(
                                    (System.IntPtr)(int)numberOfSamples,
                                    this.Amplitude,
                                    normalizedFrequency,
                                    ref this.m_phase,
                                    this.GetWaveTable(),
                                    (System.IntPtr)this.GetWaveTable().Length,
                                    (int)this.InterpolationType,
                                    generatedData));

            return generatedData;
        }

        public double[] GetWaveTable()
        {
            return m_waveTable;
        }

        public void SetWaveTable(double[] waveTable)
        {
            m_waveTable = waveTable;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}", GetType().Name);
        }
        #endregion
    }
}
