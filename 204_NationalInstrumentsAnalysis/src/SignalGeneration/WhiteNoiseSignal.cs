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
    /// Represents a signal containing Gaussian noise.
    /// </summary>
    /// <example>
    /// <para>The following example shows how to use the WhiteNoiseSignal class
    /// to generate a stream of signals with Gaussian additive noise values:</para>
    /// <code lang="CS">
    /// <see cref="WhiteNoiseSignal"/> gaussianNoise = new WhiteNoiseSignal(0.1);
    /// for(int k = 0; k &lt; 10; k++)
    /// {
    ///     Console.WriteLine("gaussianNoise[{0}] = {1:F5}", k, gaussianNoise.Generate(1000.0, 128)[0]);
    /// }
    /// </code>
    /// </example>
    /// <remarks>
    /// <para align="left">Amplitude is generally specified to have a value between 0 and 1.
    /// This is a scalar value that controls the amplitude of the signal generated. </para>
    /// </remarks>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Seed={Seed}}")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class WhiteNoiseSignal : ISignal
    {
        /// <summary>
        /// Seed value written after each Generate call. It cannot be confused with a caller's seed,
        /// because the constructors reject negative values.
        /// </summary>
        private const int seedReinitOnExec = -1;
        private const double default_Amplitude = 1.0;
        private int m_seed;
        private int m_InitialSeed;
        private double m_amplitude;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks>
        /// <para>The default is Amplitude=1.0 and an indeterminate seed derived from using the System.Random generator.</para>
        /// </remarks>
        public WhiteNoiseSignal()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            Random rnd = new Random();
            // Random.Next returns a non-negative value, so the drawn seed always meets the
            // constructor rule.
            m_InitialSeed = rnd.Next();
            m_seed = m_InitialSeed;
            m_amplitude = default_Amplitude;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <remarks>
        /// <para>The default is an indeterminate seed derived from using the System.Random generator.</para>
        /// </remarks>
        public WhiteNoiseSignal(double amplitude)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            Random rnd = new Random();
            m_InitialSeed = rnd.Next();
            m_seed = m_InitialSeed;
            m_amplitude = amplitude;
        }
       
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="amplitude">The amplitude of the wave.</param>
        /// <param name="seed">The initial seed for generating noise.</param>
        /// <remarks>
        /// <para align="left">If the seed is specified as zero, the seed is derived from using the System.Random generator with an indeterminate seed.</para>
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="seed"/> is negative.</exception>
        public WhiteNoiseSignal(double amplitude, int seed)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            // Negative seeds are rejected. Zero draws a seed, and a positive seed is stored as
            // given so that its output can be repeated.
            if (seed < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");
            }
            else if (seed == 0)
            {
                Random rnd = new Random();
                m_InitialSeed = rnd.Next();
                m_seed = m_InitialSeed;
            }
            else
            {
                m_seed = seed;
                m_InitialSeed = seed;
            }
            // The amplitude is not range-checked, so any double, including negative values, is
            // accepted.
            m_amplitude = amplitude;
        }

        /// <summary>
        /// Gets the seed used to generate a random signal.
        /// </summary>
        /// <value>The seed.</value>
        public int Seed
        {
            get { return m_seed; }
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
        /// Resets the signal by reinitializing the seed, and thus repeating the series of random numbers
        /// generated during the session.
        /// </summary>
        public void Reset()
        {
            // Restores the initial seed so that the next Generate reproduces the first noise
            // block. The amplitude is unaffected.
            m_seed = m_InitialSeed;
        }

        /// <summary>
        /// Generates a signal with the specified parameters.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <returns>The signal generated with the specified parameters.</returns>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate,
                                    long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            double[] data = new double[numberOfSamples];
            
            // The amplitude scales the Gaussian output, and the current seed is passed in. A
            // failing status is raised by ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc185((IntPtr)(int)numberOfSamples, Amplitude, Seed, data));
            
            // Only the first call after construction or Reset uses the stored seed. Later calls
            // pass -1.
            m_seed = seedReinitOnExec; // Mark the seed as untouched for reinitialization.
            return data;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current instance.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}: Amplitude={1},Seed={2}", GetType().Name, Amplitude, Seed);
        }
    }
}
