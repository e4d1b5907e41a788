namespace NationalInstruments.Analysis.SignalGeneration
{
    using NationalInstruments;
    using NationalInstruments.Analysis;
    using NationalInstruments.Analysis.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// Represents a standard Gaussian noise signal.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode), DebuggerDisplay(@"\{Seed={Seed} StandardDeviation={StandardDeviation}}")]
    public class GaussianNoiseSignal : ISignal
    {
        private const double defaultStdDev = 1.0;
        private int initialSeed;
        private int seed;
        private double stdDev;

        /// <overloads>Initializes a new instance of the <see cref="T:GaussianNoiseSignal" /> class.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GaussianNoiseSignal" /> class using the
        /// default value of 1 for the standard deviation and a random value (which is based on the
        /// default system clock) for the seed.
        /// </summary>
        public GaussianNoiseSignal()
        {
            // Constructing the licenser comes first, so a licensing failure stops construction
            // before any field is set.
            new AnalysisLicenser();
            Random rand = new Random();
            // Random.Next returns a value from 0 up to Int32.MaxValue minus one. A zero seed would
            // therefore reach the native call here, whereas the seeded constructor always replaces
            // 0 with a random value.
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.stdDev = 1.0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GaussianNoiseSignal" /> class using the
        /// specified value for the standard deviation and uses a random value (which is based on the
        /// default system clock) for the seed.
        /// </summary>
        /// <param name="standardDeviation">
        /// <para>Specifies the standard deviation.</para>
        /// </param>
        public GaussianNoiseSignal(double standardDeviation)
        {
            new AnalysisLicenser();
            Random rand = new Random();
            this.initialSeed = rand.Next();
            this.seed = this.initialSeed;
            this.stdDev = standardDeviation;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:GaussianNoiseSignal" /> class using the
        /// specified values for the standard deviation and seed.
        /// </summary>
        /// <param name="standardDeviation"><para>Specifies the standard deviation.</para></param>
        /// <param name="seed">
        /// <para>Specifies the random number generator seed. The seed is a number used to calculate
        /// a starting value for the pseudo-random number sequence.</para>
        /// </param>
        public GaussianNoiseSignal(double standardDeviation, int seed)
        {
            new AnalysisLicenser();
            // Negative seeds are rejected because -1 is the value Generate stores after the first
            // call to mean "continue the sequence", so a caller must not be able to pass it in.
            if (seed < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");
            }
            // A seed of 0 means "pick one for me", so it is replaced with a random non-negative
            // value. Reset then returns to that chosen value, not to 0.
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
            this.stdDev = standardDeviation;
        }

        /// <summary>
        /// Gets the standard deviation.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that Specifies the standard deviation.</para>
        /// </value>
        public double StandardDeviation
        {
            get
            {
                return this.stdDev;
            }
        }

        /// <summary>
        /// Gets the seed value of this instance.
        /// </summary>
        /// <value>
        /// <para>An <see cref="!:System.Int32" /> that identifies the seed value. The seed is a
        /// number used to calculate a starting value for the next pseudo-random number
        /// in the sequence.</para>
        /// </value>
        /// <remarks>
        //	<para class="body">The seed is a number used to calculate a starting value for the pseudo-random number
        //  sequence. If you want to produce different sequences, use a seed value that changes
        //  each time, such as one derived from the system clock.</para>
        /// </remarks>
        public int Seed
        {
            get
            {
                return this.seed;
            }
        }

        /// <summary>
        /// Resets the pseudo-random number generator of this instance to the seed specified by
        /// <see cref="Seed" />.
        /// </summary>
        public void Reset()
        {
            // This restores the first seed, so the next Generate repeats the sequence from the
            // start. Between Reset and Generate, Seed reports the initial seed again instead of
            // -1.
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

            // Validation runs before the allocation, so a bad count throws here rather than
            // failing inside the array allocation or the native call.
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);

            double[] signal = new double[numberOfSamples];
            // The count is cast through int before IntPtr, so a count above Int32.MaxValue would
            // wrap. The native routine fills the managed array in place.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc84((IntPtr) ((int) numberOfSamples), this.StandardDeviation, this.Seed, signal));
            // After the first block, -1 is passed on every later call so the native generator
            // continues its sequence instead of reseeding. Seed therefore reads -1 until Reset is
            // called.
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
        /// <para>This property returns a string describing the current state of the
        /// object instance.</para>
        /// <para>For example: </para>
        /// <para>GaussianNoiseSignal::StandardDeviation=<em>object&nbsp;value</em>, <em>Seed</em></para>
        /// <para>You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            // InvariantCulture keeps the decimal separator fixed whatever the thread culture is.
            // Seed prints as -1 once Generate has run.
            return string.Format(CultureInfo.InvariantCulture, "{0}: StandardDeviation={1},Seed={2}", new object[] { base.GetType().Name, this.StandardDeviation, this.Seed });
        }
    }
}
