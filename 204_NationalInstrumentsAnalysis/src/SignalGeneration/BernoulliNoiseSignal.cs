using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a Bernoulli noise signal generator.
    /// </summary>
    /// <remarks>
    /// Bernoulli noise signal is a sequence of independent Bernoulli
    /// trials, each with success probability p and failure probability q = 1− p. The Bernoulli noise
    /// signal takes the value 0 for a failed trial and the value 1 for a successful trial. The
    /// output of the Bernoulli noise signal represents the number of successes.
    /// <para/>
    /// To create an instance of this class, use one of the constructors.
    /// <para/>
    /// To change the onesProbability value after constructing it, 
    /// set its properties.
    /// <para/>
    /// To generate data, call <see cref="Generate"/>.
    /// <para/>
    /// NOTE: State is maintained with each call to generate.  To generate samples
    /// that are independent with the previous calls, use a new noise signal.
    /// </remarks>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class BernoulliNoiseSignal 
    {
        private const int DefaultSeed = -1;
        private const double DefaultOnesProbabilityValue = 0.5;
        private const bool FirstTrial = true;

        private int m_initialSeed;
        private int m_seed;
        private double m_onesProbability;

        private bool m_firstTrial;

        /// <summary>
        /// Constructor for a BernoulliNoiseSignal with default parameters.
        /// </summary>
        /// <remarks>
        /// OnesProbability = 0.50, Seed = -1 results in a unique sequence used for
        /// generation every time our constructor is called.  Using this constructor
        /// will result in Bernoulli Noise Signal generation that is extremely
        /// difficult to recreate since the used seed isn't known.
        /// </remarks>
        public BernoulliNoiseSignal()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            Random random = new Random();
            // Random.Next returns a non-negative value, so the seed stored here is never -1 unless
            // Generate has already run.
            m_seed = random.Next();
            m_initialSeed = m_seed;
            m_onesProbability = DefaultOnesProbabilityValue;
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Constructor for a BernoulliNoiseSignal with specified success probability.
        /// </summary>
        /// <remarks>
        /// Seed = -1 results in a unique sequence used for
        /// generation every time our constructor is called.  Using this constructor
        /// will result in Bernoulli Noise Signal generation that is extremely
        /// difficult to recreate since the used seed isn't known.
        /// </remarks>
        /// <param name="onesProbability">The probability to use when performing the Bernoulli Noise Signal
        /// trials - values near 1 will generate outputs that mostly have ones.</param>
        public BernoulliNoiseSignal(double onesProbability)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            Random random = new Random();
            m_seed = random.Next();
            m_initialSeed = m_seed;
            m_onesProbability = onesProbability;
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Constructor for a non-default BernoulliNoiseSignal.
        /// </summary>
        /// <remarks>
        /// Non-default constructor to be called either by constructors or as a helper for properties.
        /// </remarks>
        /// <param name="onesProbability">The probability to use when performing the Bernoulli Noise Signal
        /// trials - values near 1 will generate outputs that mostly have ones.</param>
        /// <param name="seed">The seed value to use for producing the Bernoulli Noise Sequence.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for
        /// seed supplied is less than zero.</exception>
        public BernoulliNoiseSignal(double onesProbability, int seed)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            

            // A negative seed is rejected because -1 is reserved to mean "continue the existing
            // sequence" once Generate has run.
            if (seed < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");

            // Zero is treated as a request for a random seed rather than used as a literal value.
            if (seed == 0)
            {
                Random rand = new Random();
                m_seed = rand.Next();
                m_initialSeed = m_seed;
            }
            else
            {
                m_seed = seed;
                m_initialSeed = seed;
            }

            m_onesProbability = onesProbability;
            m_firstTrial = FirstTrial;
        }


        #region public properties

        /// <summary>
        /// Gets and sets OnesProbability of a BernoulliNoiseSignal.
        /// </summary>
        /// <value>
        /// The OnesProbability value of the BernoulliNoiseSignal.
        /// </value>
        /// <remarks>
        /// Does no validation.
        /// </remarks>
        public double OnesProbability
        {
            get
            {
                return m_onesProbability;
            }
            set
            {
                m_onesProbability = value;
            }
        }

        /// <summary>
        /// Default value for OnesProbability.
        /// </summary>
        public static double DefaultOnesProbability
        {
            get
            {
                return DefaultOnesProbabilityValue;
            }
        }

        /// <summary>
        /// Gets the Seed of the noise generator.
        /// </summary>
        /// <value>
        /// The Seed of the BernoulliNoiseSignal.
        /// </value>
        public int Seed
        {
            // After the first Generate this returns -1, not the seed that was used; the original
            // value is kept only in m_initialSeed.
            get
            {
                return m_seed;
            }
        }

        #endregion

        /// <summary>
        /// Resets the generator so further calls to Generate() will yield the same results
        /// as the initial call to Generate() after construction.
        /// </summary>
        /// <remarks>
        /// Set the member variables seed to the initial seed and firstTrial to true.
        /// </remarks>
        /// <returns>
        /// This method returns no value.
        /// </returns>
        public void Reset()
        {
            m_seed = m_initialSeed;
            // Restoring both the seed and the first-trial flag makes the next Generate reseed and
            // repeat the first sequence.
            m_firstTrial = FirstTrial;
        }

       
        /// <summary>
        /// Generates a noise signal from random numbers.
        /// </summary>
        /// <param name="numberOfSamples">The number of samples to generate.</param>
        /// <returns>Returns an int[] array of random numbers.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for NumberOfSamples
        /// supplied is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public int[] Generate(long numberOfSamples)
        {
            SignalArgumentChecks.ValidateNumberOfSamples(numberOfSamples);

            int[] generatedData = new int[numberOfSamples]; 

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc414(
                                 (System.IntPtr)(int)numberOfSamples,
                                 OnesProbability,
                                 Seed,
                                 m_firstTrial,
                                 generatedData));

            // Setting -1 together with firstTrial = false marks later calls as continuations, so
            // Seed reads -1 until Reset.
            m_seed = -1;
            m_firstTrial = false;

            return generatedData;
        }

        /// <summary>
        /// Print out the ToString representation of the Class.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: OnesProbability={1},Seed={2}", GetType().Name, OnesProbability, Seed);
        }
    }

}
