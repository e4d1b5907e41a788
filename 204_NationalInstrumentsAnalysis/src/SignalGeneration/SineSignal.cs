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
    /// Represents a sine signal.
    /// </summary>
    /// <example>
    /// <para>The following example shows how to use the SineSignal class
    /// to generate a stream of sine values:</para>
    /// <code lang="CS">
    /// <see cref="SineSignal"/> sineWave = new SineSignal(1000.0, 1.0, 0.0);
    /// for (int k = 0; k &lt; 1024; k++)
    /// {
    ///    Console.WriteLine("SineWave[{0}] = {1:F5}", k, sineWave.Generate(10000.0, 1024)[k]);
    /// }
    /// </code>
    /// </example>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Frequency={Frequency}}")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class SineSignal : ISignal
    {
        /// <summary>
        /// 125/16 = 7.8125 Hz, which is exactly one cycle across the 128 default samples at the
        /// 1000 S/s default rate.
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
        public SineSignal()
            : this(default_Frequency, default_Amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the sine.</param>
        /// <remarks>The default is Amplitude=1.0, and Phase=0.0.</remarks>
        public SineSignal(double frequency)
            : this(frequency, default_Amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the sine.</param>
        /// <param name="amplitude">The amplitude of the sine.</param>
        /// <remarks>The default is Phase=0.0.</remarks>
        public SineSignal(double frequency,
                            double amplitude)
            : this(frequency, amplitude, default_Phase)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="frequency">The frequency of the sine.</param>
        /// <param name="amplitude">The amplitude of the sine.</param>
        /// <param name="phase">The phase in degrees for the first value in the generated sine.</param>
        /// <remarks>
        /// <para>Use constructor without arguments to use the default values</para>
        ///    <para align="left">Frequency = 7.8125</para>
        ///    <para align="left">Amplitude = 1</para>
        ///    <para align="left">Phase = 0</para>
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="frequency"/> is negative.</exception>
        public SineSignal(double frequency, double amplitude, double phase)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            // Frequency is checked before any field is set, so a rejected frequency leaves no
            // partial object.
            SignalArgumentChecks.ValidateFrequency(frequency);
            m_frequency = frequency;
            m_amplitude = amplitude;
            m_phase = phase;
            // The starting phase is kept separately so that Reset can restore it after Generate
            // has moved m_phase forward.
            m_initialphase = phase;
        }

        /// <summary>
        /// Returns the default frequency, which is 7.8125Hz.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// frequency parameter in the <see cref="SineSignal"/> constructors.</remarks>
        public static double DefaultFrequency
        {
            get { return default_Frequency; }
        }

        /// <summary>
        /// Returns the default amplitude, which is 1.0.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// amplitude parameter in the <see cref="SineSignal"/> constructors.</remarks>
        public static double DefaultAmplitude
        {
            get { return default_Amplitude; }
        }

        /// <summary>
        /// Returns the default phase, which is 0.0
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// phase parameter in the <see cref="SineSignal"/> constructors.</remarks>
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
            // Reset restores only the phase. Frequency and amplitude keep their current values.
            m_phase = m_initialphase;
        }

        /// <summary>
        /// Generates a sine signal with the specified parameters.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <returns>The sine signal generated by the specified parameters.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate,
                                    long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            double[] data = new double[numberOfSamples];

            // Frequency is expressed in cycles per sample. For example, 1000 Hz at 10000 S/s gives
            // 0.1, which is ten samples per cycle.
            double normFrequency = Frequency / samplingRate;

            // The phase is passed by reference and updated by the native routine, so the next call
            // starts where this one stopped. A failing status is raised through
            // ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc159(
                (IntPtr)(int)numberOfSamples, Amplitude, normFrequency, ref m_phase, data));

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
