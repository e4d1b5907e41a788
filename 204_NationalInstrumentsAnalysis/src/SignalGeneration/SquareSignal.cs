using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a square wave signal.
    /// </summary>
    /// <example>
    /// <para>The following example shows how to use the SquareSignal class
    /// to generate a stream of square wave values:</para>
    /// <code lang="CS">
    /// <see cref="SquareSignal"/> squareWave = new SquareSignal(1250.0, 1.0, 0.0, 70.0);
    /// for (int k = 0; k &lt; 1024; k++)
    /// {
    ///    Console.WriteLine("SquareWave[{0}] = {1:F5}", k, squareWave.Generate(10000.0, 1024)[k]);
    /// }
    /// </code>
    /// </example>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Frequency={Frequency}}")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class SquareSignal : ISignal
    {
        /// <summary>
        /// 125/16 = 7.8125 Hz, which is one cycle over 128 samples at 1000 S/s.
        /// </summary>
        const double default_Frequency = 125.0 / 16.0; // 7.8125
        const double default_Amplitude = 1.0;
        const double default_Phase = 0.0;
        const double default_DutyCycle = 50.0;
        double m_frequency;
        double m_Amplitude;
        double m_Phase;
        double m_dutyCycle;
        double m_InitialPhase;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>The default is Frequency=7.8125 Hz, Amplitude=1.0, Phase=0.0, and Duty Cycle=50.0.</remarks>
        public SquareSignal()
            : this(default_Frequency, default_Amplitude, default_Phase, default_DutyCycle)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <remarks>The default is Amplitude=1.0, Phase=0.0, and Duty Cycle=50.0.</remarks>
        public SquareSignal(double frequency)
            : this(frequency, default_Amplitude, default_Phase, default_DutyCycle)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <remarks>The default is Phase=0.0, and Duty Cycle=50.0.</remarks>
        public SquareSignal(double frequency,
                            double amplitude)
            : this(frequency, amplitude, default_Phase, default_DutyCycle)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <param name="phase">The phase in degrees for the first value in the generated wave.</param>
        /// <remarks>The default is Duty Cycle=50.0</remarks>
        public SquareSignal(double frequency,
                            double amplitude,
                            double phase)
            : this(frequency, amplitude, phase, default_DutyCycle)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <param name="phase">The phase in degrees for the first value in the generated wave.</param>
        /// <param name="dutyCycle"> The duty cycle in Percent.
        /// For a Square wave this is the fraction of time when the wave's value is one.
        /// For a Triangle wave this is the fraction of time between a minimum and a maximum
        /// value during which the wave increases.</param>
        public SquareSignal(double frequency,
                            double amplitude,
                            double phase,
                            double dutyCycle)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateFrequency(frequency);
            // The duty cycle is a percentage and is checked along with the frequency before any
            // field is stored.
            SignalArgumentChecks.ValidateDutyCycle(dutyCycle);
            m_frequency = frequency;
            m_Amplitude = amplitude;
            m_Phase = phase;
            m_dutyCycle = dutyCycle;
            // The starting phase is saved so that Reset can undo the phase advance made by each
            // Generate call.
            m_InitialPhase = m_Phase;
        }

        /// <summary>
        /// Returns the default frequency, which is 7.8125Hz.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// frequency parameter in the <see cref="SquareSignal"/> constructors.</remarks>
        public static double DefaultFrequency
        {
            get { return default_Frequency; }
        }

        /// <summary>
        /// Returns the default amplitude, which is 1.0.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// amplitude parameter in the <see cref="SquareSignal"/> constructors.</remarks>
        public static double DefaultAmplitude
        {
            get { return default_Amplitude; }
        }

        /// <summary>
        /// Returns the default phase, which is 0.0
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// phase parameter in the <see cref="SquareSignal"/> constructors.</remarks>
        public static double DefaultPhase
        {
            get { return default_Phase; }
        }

        /// <summary>
        /// Returns the default duty cycle, which is 50.0%
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// dutyCycle parameter in the <see cref="SquareSignal"/> constructors.</remarks>
        public static double DefaultDutyCycle
        {
            get { return default_DutyCycle; }
        }

        /// <summary>
        /// Gets or sets the frequency in Hertz.
        /// </summary>
        /// <value>The frequency.</value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para>The value being assigned is negative.</para></exception>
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

        /// <summary>
        /// Gets or sets the amplitude.
        /// </summary>
        /// <value>The amplitude.</value>
        public double Amplitude
        {
            get
            {
                return m_Amplitude;
            }
            set
            {
                m_Amplitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the phase.
        /// </summary>
        /// <value>The phase.</value>
        public double Phase
        {
            get
            {
                return m_Phase;
            }
            set
            {
                m_Phase = value;
            }
        }

        /// <summary>
        /// Gets or sets the duty cycle.
        /// </summary>
        /// <value>The duty cycle.</value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para>The value being assigned is outside the range 0%-100%.</para></exception>
        public double DutyCycle
        {
            get
            {
                return m_dutyCycle;
            }
            set
            {
                // The setter applies the same duty-cycle rule as the constructor, so no instance
                // can hold a rejected value.
                SignalArgumentChecks.ValidateDutyCycle(value);
                m_dutyCycle = value;
            }
        }

        /// <summary>
        /// Resets the signal.
        /// </summary>
        public void Reset()
        {
            // Only the phase returns to its start value. The duty cycle, frequency and amplitude
            // stay as currently set.
            m_Phase = m_InitialPhase;
        }

        /// <summary>
        /// Generates a square signal with the specified parameters.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <returns>The square signal generated by the specified parameters.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate,
                                    long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            double[] data = new double[numberOfSamples];


            // Cycles per sample. For example, 1250 Hz at 10000 S/s gives 0.125, which is eight
            // samples per period.
            double normFrequency = Frequency / samplingRate;

            // The phase is read and written back by the native routine so that consecutive blocks
            // join without a jump. The duty cycle is passed as a percentage.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc165((IntPtr)(int)numberOfSamples, Amplitude, normFrequency, ref m_Phase, DutyCycle, data));

            return data;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current instance.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}: Frequency={1},Amplitude={2}", GetType().Name, Frequency, Amplitude);
        }
    }
}
