namespace NationalInstruments.Analysis.SignalGeneration
{
    using NationalInstruments;
    using NationalInstruments.Analysis;
    using NationalInstruments.Analysis.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.Globalization;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// Represents a quasi-random generated periodic signal.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public class PeriodicNoiseSignal : ISignal
    {
        /// <summary>
        /// This constant goes unused. The constructors draw a random seed instead.
        /// </summary>
        private const int defaultSeed = -1;
        private const double defaultSpectralAmplitude = 1.0;
        private int initialSeed;
        private int seed;
        private double spectralAmplitude;

        /// <overloads>Initializes a new instance of the <see cref="T:PeriodicNoiseSignal" /> class.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="T:PeriodicNoiseSignal" /> class
        /// using the default value of 1 for the initial spectral amplitude and a random value (which
        /// is based on the default system clock) for the seed.
        /// </summary>
        public PeriodicNoiseSignal()
        {
            new AnalysisLicenser();
            Random rand = new Random();
            // Random.Next can yield 0, and that value would reach the native call unchanged here.
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.spectralAmplitude = 1.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PeriodicNoiseSignal" /> class
        /// using the specified value for the initial spectral amplitude and a random value (which is
        /// based on the default system clock) for the seed.
        /// </summary>
        /// <param name="spectralAmplitude">
        /// <para>Specifies the initial spectral amplitude.</para>
        /// </param>
        public PeriodicNoiseSignal(double spectralAmplitude)
        {
            new AnalysisLicenser();
            Random rand = new Random();
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.spectralAmplitude = spectralAmplitude;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:PeriodicNoiseSignal" /> class
        /// using the specified values for the initial spectral amplitude and seed.
        /// </summary>
        /// <param name="spectralAmplitude"><para>Specifies the initial spectral amplitude.</para></param>
        /// <param name="seed">
        /// <para>Specifies the random number generator seed. The seed is a number used to calculate a
        /// starting value for the pseudo-relative random number sequence.</para>
        /// </param>
        public PeriodicNoiseSignal(double spectralAmplitude, int seed)
        {
            new AnalysisLicenser();
            // Negative seeds are refused because -1 is the internal "continue" marker set by
            // Generate.
            if (seed < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");
            }
            // Passing 0 asks for a random seed, which is then remembered for Reset.
            if (seed == 0)
            {
                Random rand = new Random();
                this.initialSeed = rand.Next();
                this.seed = this.initialSeed;
            }
            else
            {
                this.seed = seed;
                this.initialSeed = seed;
            }
            this.spectralAmplitude = spectralAmplitude;
        }

        /// <summary>
        /// Gets the seed value of the pseudo-relative random number generator.
        /// </summary>
        /// <value>
        /// <para>An <see cref="!:System.Int32" /> that identifies the seed value. The seed is a number
        /// used to calculate a starting value for the pseudo-relative random number sequence.</para>
        /// </value>
        public int Seed
        {
            get
            {
                return this.seed;
            }
        }

        /// <summary>
        /// Gets or sets the initial spectral amplitude for the periodic signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that specifies the initial spectral amplitude.</para>
        /// </value>
        /// <remarks>
        /// <para class="body">The spectral amplitude value of a pseudo-relative random number sequence is
        /// initially set up by the constructor and used by the <see cref="Generate(double, long)" /> method.</para>
        /// </remarks>
        public double SpectralAmplitude
        {
            get
            {
                return this.spectralAmplitude;
            }
            set
            {
                // Any value is accepted without validation, and it takes effect from the next
                // Generate call.
                this.spectralAmplitude = value;
            }
        }

        /// <summary>
        /// Gets the default spectral amplitude for the periodic signal.
        /// </summary>
        /// <value>A <see cref="!:System.Double" /> that specifies the default spectral amplitude.</value>
        public static double DefaultSpectralAmplitude
        {
            get
            {
                return 1.0;
            }
        }

        /// <summary>
        /// Resets the pseudo-relative random number generator of this instance to the seed value
        /// specified by <see cref="Seed" />.
        /// </summary>
        public void Reset()
        {
            // Only the seed is restored, since this class has no start flag. Passing the initial
            // seed again is what restarts the sequence.
            this.seed = this.initialSeed;
        }

        /// <overloads>Generates the signal.</overloads>
        /// <summary>
        /// Generates the signal with the specified sampling rate and number of samples.
        /// </summary>
        /// <param name="samplingRate"><para class="body">Specifies the sampling rate, in samples per second.</para></param>
        /// <param name="numberOfSamples">
        /// <para class="body">Specifies the number of samples to generate.</para>
        /// </param>
        /// <returns>
        /// A Double[] that contains the generated signal.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);

            double[] signal = new double[numberOfSamples];
            // Generate works from the current SpectralAmplitude, so changing it between blocks
            // changes later output while the seed continues.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc387((IntPtr) ((int) numberOfSamples), this.SpectralAmplitude, this.Seed, signal));
            // The -1 stored here makes the following calls continue the native sequence instead of
            // reseeding.
            this.seed = -1;

            return signal;
        }

        /// <summary>
        /// Returns a <see cref="!:System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="!:System.String" /> that represents this instance.
        /// </returns>
        /// <remarks>
        /// <para class="body">This property returns a string describing the current state of the
        /// object instance.</para>
        /// <para class="body">For example: </para>
        /// <para class="body">PeriodicNoiseSignal::SpectralAmplitude=<em>object&nbsp;value</em>, <em>Seed</em></para>
        /// <para class="body">You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: SpectralAmplitude={1},Seed={2}", new object[] { base.GetType().Name, this.SpectralAmplitude, this.Seed }); 
        }
    }
}
