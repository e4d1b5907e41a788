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
    /// Represents a Halton sequence, which is a sequence of uniform random numbers.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public class HaltonSequence : ISignal
    {
        /// <summary>
        /// A seed of 3 is used both as the default and when the caller passes 0.
        /// </summary>
        private const int defaultSeed = 3;
        private const bool defaultStart = true;
        private int initialSeed;
        private int seed;
        private bool start;

        /// <summary>
        /// Initializes a new instance of the <see cref="HaltonSequence" /> class using the default
        /// value for the seed.
        /// </summary>
        public HaltonSequence()
        {
            new AnalysisLicenser();
            // This class does not draw a random seed, so every default instance produces the same
            // sequence.
            this.initialSeed = 3;
            this.seed = this.initialSeed;
            this.start = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HaltonSequence" /> class using the specified
        /// value for the seed.
        /// </summary>
        /// <param name="seed">
        /// <para class="body">Specifies the random number generator seed. The seed is a number used to calculate a starting value for the
        /// pseudo-relative random number sequence. If you want to produce different sequences, use a seed value
        /// that changes each time, such as one derived from the system clock.</para>
        /// </param>
        public HaltonSequence(int seed)
        {
            new AnalysisLicenser();
            // A negative seed is refused because -1 is the value stored after generation to mean
            // "continue".
            if (seed < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");
            }
            if (seed == 0)
            {
                this.initialSeed = 3;
                this.seed = this.initialSeed;
            }
            else
            {
                this.seed = seed;
                this.initialSeed = seed;
            }
            this.start = true;
        }

        /// <summary>
        /// Gets the seed value of this instance.
        /// </summary>
        /// <value>
        /// <para>An <see cref="!:System.Int32" /> that identifies the seed value. The seed is a number used to
        /// calculate a starting value for the pseudo-relative random number sequence.</para>
        /// </value>
        public int Seed
        {
            get
            {
                return this.seed;
            }
        }

        /// <summary>
        /// Resets the pseudo-relative random number generator of this instance to the seed value
        /// specified by <see cref="Seed" />.
        /// </summary>
        public void Reset()
        {
            this.seed = this.initialSeed;
            // Setting start back to true together with the seed makes the next native call begin a
            // new sequence. Restoring only the seed would not do that.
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
            // Unlike the noise classes, the long count goes straight to IntPtr without an int
            // cast. The start flag tells the native routine whether to begin a new sequence or
            // continue.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc412((IntPtr) numberOfSamples, this.Seed, this.start, signal));

            // Both the seed and start change after every call. Later blocks continue the sequence
            // until Reset is called, and Seed reads -1 meanwhile.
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
        /// <para class="body">HaltonSequence::Seed=<em>object&nbsp;value</em></para>
        /// <para class="body">You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            // Seed shows -1 here after any Generate that has not been followed by a Reset.
            return string.Format(CultureInfo.InvariantCulture, "{0}: Seed={1}", new object[] { base.GetType().Name, this.Seed });
        }
    }
}
