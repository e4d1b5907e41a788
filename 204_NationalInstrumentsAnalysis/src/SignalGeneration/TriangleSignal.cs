using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a triangle wave signal.
    /// </summary>
    /// <example>
    /// <para>The following example shows how to use the TriangleSignal class
    /// to generate a stream of triangle wave values:</para>
    /// <code lang="CS">
    /// <see cref="TriangleSignal"/> triangleWave = new TriangleSignal(800.0, 1.0, 45.0);
    /// for (int k = 0; k &lt; 1024; k++)
    /// {
    ///    Console.WriteLine("TriangleWave[{0}] = {1:F5}", k, triangleWave.Generate(10000.0, 1024)[k]);
    /// }
    /// </code>
    /// </example>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Frequency={Frequency}}")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class TriangleSignal : ISignal
    {
        /// <summary>
        /// 125/16 = 7.8125 Hz, which is one cycle over 128 samples at 1000 S/s.
        /// </summary>
        const double default_Frequency = 125.0 / 16.0; // 7.8125
        const double default_Amplitude = 1.0;
        const double default_Phase = 0.0;
        double m_frequency;
        double m_amplitude;
        double m_phase;
        double m_initialphase;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>The default is Frequency=7.8125 Hz, Amplitude=1.0, and Phase=0.0.</remarks>
        public TriangleSignal()
            : this(default_Frequency, default_Amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <remarks>The default is Amplitude=1.0, and Phase=0.0.</remarks>
        public TriangleSignal(double frequency)
            : this(frequency, default_Amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <remarks>The default is Phase=0.0.</remarks>
        public TriangleSignal(double frequency,
                            double amplitude)
            : this(frequency, amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the wave.</param>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <param name="phase">The phase in degrees for the first value in the generated wave.</param>
        /// <remarks>
        /// <para>Use constructor without arguments to use the default values</para>
        ///    <para align="left">Frequency = 7.8125</para>
        ///    <para align="left">Amplitude = 1</para>
        ///    <para align="left">Phase = 0</para>
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="frequency"/> is negative.</exception>
        public TriangleSignal(double frequency, double amplitude, double phase)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateFrequency(frequency);
            m_frequency = frequency;
            m_amplitude = amplitude;
            m_phase = phase;
            // The start phase is stored separately so that Reset can repeat the first generated
            // block.
            m_initialphase = m_phase;
        }

        /// <summary>
        /// Returns the default frequency, which is 7.8125Hz.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// frequency parameter in the <see cref="TriangleSignal"/> constructors.</remarks>
        public static double DefaultFrequency
        {
            get { return default_Frequency; }
        }

        /// <summary>
        /// Returns the default amplitude, which is 1.0.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// amplitude parameter in the <see cref="TriangleSignal"/> constructors.</remarks>
        public static double DefaultAmplitude
        {
            get { return default_Amplitude; }
        }

        /// <summary>
        /// Returns the default phase, which is 0.0
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// phase parameter in the <see cref="TriangleSignal"/> constructors.</remarks>
        public static double DefaultPhase
        {
            get { return default_Phase; }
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
                return m_amplitude;
            }
            set
            {
                m_amplitude = value;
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
                return m_phase;
            }
            set
            {
                m_phase = value;
            }
        }

        /// <summary>
        /// Resets the signal.
        /// </summary>
        public void Reset()
        {
            // Only the phase is restored. Frequency and amplitude keep their current values.
            m_phase = m_initialphase;
        }

        /// <summary>
        /// Generates a triangle signal with the specified parameters.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <returns>The triangle signal generated by the specified parameters.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate,
                                    long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            double[] data = new double[numberOfSamples];

            // Cycles per sample. For example, 800 Hz at 10000 S/s gives 0.08.
            double normFrequency = Frequency / samplingRate;

            // The phase is updated in place by the native routine, so repeated calls continue the
            // waveform.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc179((IntPtr)(int)numberOfSamples, Amplitude, normFrequency, ref m_phase, data));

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
