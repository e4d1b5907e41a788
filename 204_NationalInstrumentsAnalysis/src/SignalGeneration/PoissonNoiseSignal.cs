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
    /// Represents a quasi-random generated Poisson noise signal.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public class PoissonNoiseSignal : ISignal
    {
        /// <summary>
        /// This constant goes unused. The constructors store a random or caller-given seed instead.
        /// </summary>
        private const int defaultSeed = -1;
        private const double defaultMean = 1.0;
        private const bool defaultStart = true;
        private int initialSeed;
        private int seed;
        private double mean;
        private bool start;

        /// <overloads>Initializes a new instance of the <see cref="PoissonNoiseSignal" /> class.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="PoissonNoiseSignal" /> class using the
        /// default value of 1 for the initial mean value and a random value (which is based on the
        /// default system clock) for the seed.
        /// </summary>
        public PoissonNoiseSignal()
        {
            new AnalysisLicenser();
            Random rand = new Random();
            // Random.Next can return 0, and this constructor passes such a value on without
            // replacing it.
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.mean = 1.0;
            this.start = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PoissonNoiseSignal" /> class using the
        /// specified value for the initial mean value and a random value (which is based on the
        /// default system clock) for the seed.
        /// </summary>
        /// <param name="mean">
        /// <para class="body">Specifies the initial mean.</para>
        /// </param>
        public PoissonNoiseSignal(double mean)
        {
            new AnalysisLicenser();
            Random rand = new Random();
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.mean = mean;
            this.start = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PoissonNoiseSignal" /> class using the
        /// specified values for the initial mean value and seed.
        /// </summary>
        /// <param name="mean"><para class="body">Specifies the initial mean.</para></param>
        /// <param name="seed">
        /// <para class="body">Specifies the random number generator seed. The seed is a number used to calculate a
        /// starting value for the pseudo-relative random number sequence.</para>
        /// </param>
        public PoissonNoiseSignal(double mean, int seed)
        {
            new AnalysisLicenser();
            // Negative seeds are rejected because -1 marks continuation after the first Generate.
            if (seed < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");
            }
            // A seed of 0 is replaced by a random seed, which Reset later restores.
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
            this.mean = mean;
            this.start = true;
        }

        /// <summary>
        /// Gets or sets the initial mean for the noise signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that Specifies the initial mean.</para>
        /// </value>
        public double Mean
        {
            get
            {
                return this.mean;
            }
            set
            {
                // Any mean is accepted here. Validation of the value is left to the native call,
                // which reports through ValidateAnalysisResult.
                this.mean = value;
            }
        }

        /// <summary>
        /// Gets the default mean for the noise signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that Specifies the default mean.</para>
        /// </value>
        public static double DefaultMean
        {
            get
            {
                return 1.0;
            }
        }

        /// <summary>
        /// Gets the seed value of this instance.
        /// </summary>
        /// <value>
        /// <para>An <see cref="!:System.Int32" /> that identifies the seed value. The seed is a number used
        /// to calculate a starting value for the pseudo-relative random number sequence.</para>
        /// </value>
        public int Seed
        {
            get
            {
                return this.seed;
            }
        }

        /// <summary>
        /// Resets the pseudo-random number generator of this instance to the seed value specified by
        /// <see cref="Seed" />.
        /// </summary>
        public void Reset()
        {
            this.seed = this.initialSeed;
            // Resetting both the seed and start makes the next Generate begin the sequence again.
            this.start = true;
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
            // The start flag is passed along with the seed, so the first block initializes the
            // native state and later blocks continue it.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc389((IntPtr) ((int) numberOfSamples), this.Mean, this.Seed, this.start, signal));

            // Seed reads -1 and start is false from here until Reset is called.
            this.seed = -1;
            this.start = false;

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
        /// <para class="body">PoissonNoiseSignal::Mean=<em>object&nbsp;value</em>, <em>Seed</em></para>
        /// <para class="body">You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: Mean={1},Seed={2}", new object[] { base.GetType().Name, this.Mean, this.Seed });
        }
    }
}
