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
    /// Represents a Richtmeyer sequence, which is a sequence of uniform random numbers.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
    public class RichtmeyerSequence : ISignal
    {
        /// <summary>
        /// This constant goes unused. The default seed is the square root of 3.
        /// </summary>
        private const double defaultSeed = -1.0;
        private const bool defaultStart = true;
        private double initialSeed;
        private double seed;
        private bool start;

        /// <summary>
        /// Initializes a new instance of the <see cref="RichtmeyerSequence" /> class using the
        /// default value for the seed.
        /// </summary>
        public RichtmeyerSequence()
        {
            new AnalysisLicenser();
            // The square root of 3 is used both when no seed is given and when 0 is passed, so
            // every default instance repeats the same sequence.
            this.initialSeed = Math.Sqrt((double) 3.0);
            this.seed = this.initialSeed;
            this.start = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RichtmeyerSequence" /> class using the
        /// specified value for the seed.
        /// </summary>
        /// <param name="seed">
        /// <para class="body">Specifies the random number generator seed. The seed is a number used to calculate a starting value for the
        /// pseudo-relative random number sequence. If you want to produce different sequences, use a seed value
        /// that changes each time, such as one derived from the system clock.</para>
        /// </param>
        public RichtmeyerSequence(double seed)
        {
            new AnalysisLicenser();
            // No sign check is made here, so negative seeds other than 0 are kept as given.
            if (seed == 0.0)
            {
                this.initialSeed = Math.Sqrt((double) 3.0);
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
        /// <para>A <see cref="!:System.Double" /> that identifies the seed value. The seed is a number used to calculate a starting value for the
        /// pseudo-relative random number sequence.</para>
        /// </value>
        public double Seed
        {
            get
            {
                return this.seed;
            }
        }

        /// <summary>
        /// Resets the pseudo-relative random number generator of this instance to the seed
        /// specified by the <see cref="Seed" /> property.
        /// </summary>
        public void Reset()
        {
            this.seed = this.initialSeed;
            // Restoring the seed and setting start to true make the next call begin again from the
            // initial seed.
            this.start = true;
        }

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
            // The long count is converted straight to IntPtr, without the int cast used in the
            // noise classes.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc413((IntPtr) numberOfSamples, this.Seed, this.start, signal));

            // After the first block the seed becomes -1 and start becomes false, so later calls
            // continue the sequence.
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
        /// <para class="body">RichtmeyerSequence::Seed=<em>object&nbsp;value</em></para>
        /// <para class="body">You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: Seed={1}", new object[] { base.GetType().Name, this.Seed });
        }
    }
}
