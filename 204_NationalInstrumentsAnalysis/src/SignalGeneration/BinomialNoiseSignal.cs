using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a binomial noise signal.
    /// </summary>
    /// <remarks>
    /// The binomial noise signal x[n] is the sum of a fixed number of Bernoulli noise signals.
    /// Each Bernoulli noise signal has the same probability p, where
    /// 0 ≤ p ≤ 1. Therefore, the value of x[n] is an integer from 0 to trials (the number of
    /// Bernoulli noise signals that are added together). The distribution of the binomial noise
    /// signal is known as the binomial distribution.
    /// <para/>
    /// To create an instance of this class, use one of the constructors.
    /// <para/>
    /// To change the trials and trialProbability after constructing
    /// it, set its properties.
    /// <para/>
    /// To generate data, call <see cref="Generate"/>
    /// </remarks>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class BinomialNoiseSignal 
    {
        private const int DefaultSeed = -1;
        private const int DefaultTrialsValue = 1;
        private const double DefaultTrialProbabilityValue = 0.5;        
        private const bool FirstTrial = true;

        private int m_initialSeed;
        private int m_seed;
        private int m_trials;
        private double m_trialProbability;

        private bool m_firstTrial;

        /// <summary>
        /// Constructor for a BinomialNoiseSignal with default parameters.
        /// </summary>
        /// <remarks>
        /// This constructor is equivalent to calling a Bernoulli Noise Trial with an OnesProbability = 0.50.  A single
        /// trial is done to generate an integer that will either be 0 or 1 with probability of 0.50.  Since the seed
        /// is chosen randomly, each constructor call will produce a different sequence.<para/>
        /// Trials = 1, TrialProbability = 0.50, Seed = -1 results in a unique sequence used for generation every
        /// time the constructor is called.  If a sequence is produced using this constructor, its generation is 
        /// very difficult to recreate since the used seed isn't known.
        /// </remarks>
        public BinomialNoiseSignal()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            // it will perform one trial and return either a zero or a one - analogous to a coin flip.
            Random random = new Random();
            m_seed = random.Next();
            m_initialSeed = m_seed;
            // This uses the literal 1 rather than DefaultTrialsValue; both are 1 at present, so
            // they must be changed together.
            m_trials = 1;
            m_trialProbability = DefaultTrialProbabilityValue;
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Constructor for a BinomialNoiseSignal with specified trials and success probability.
        /// </summary>
        /// <param name="trials">The number of bernoulli noise signals to generate and combine.</param>
        /// <param name="trialProbability">The success probability of each bernoulli noise signal trial.</param>
        /// <remarks>
        /// Seed = -1 results in a unique sequence used for generation every
        /// time the constructor is called.  If a sequence is produced using this constructor, its generation 
        /// is very difficult to recreate since the used seed isn't known.
        /// </remarks>
        public BinomialNoiseSignal(int trials, double trialProbability)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            Random random = new Random();
            m_seed = random.Next();
            m_initialSeed = m_seed;
            // Trials and probability are not validated in this constructor or in their setters;
            // checking them is left to the native call.
            m_trials = trials;
            m_trialProbability = trialProbability;
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Constructor for an arbitrary BinomialNoiseSignal.
        /// </summary>
        /// <remarks>
        /// Non-default constructor to be called either by constructors or as a helper for properties.
        /// </remarks>
        /// <param name="trials">The number of consecutive bernoulli noise signal trials to generate and combine.</param>
        /// <param name="trialProbability">The trial success probability to use when performing the
        /// bernoulli noise signal trials</param>
        /// <param name="seed">The seed value to use for producing the Binomial Noise Sequence.  Note that,
        /// since the sequence is based off a random number generator, the seed is used as an index for
        /// continuing in a particular random number sequence.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for
        /// seed supplied is less than zero.</exception>
        public BinomialNoiseSignal(int trials, double trialProbability, int seed)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            

            if (seed < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");

            // A seed of zero means "pick one at random", the same rule used by the other noise
            // generators.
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

            m_trials = trials;
            m_trialProbability = trialProbability;
            m_firstTrial = FirstTrial;
        }

        #region public properties

        /// <summary>
        /// Gets and sets Trials member variable in the BinomialNoiseSignal.
        /// </summary>
        /// <value>
        /// The value of Trials of the BinomialNoiseSignal.
        /// </value>
        /// <remarks>
        /// Does no validation.
        /// </remarks>
        public int Trials
        {
            get
            {
                return m_trials;
            }
            set
            {
                m_trials = value;
            }
        }
        /// <summary>
        /// Gets the default value of Trials.
        /// </summary>
        /// <value>
        /// The default value of Trials of the BinomialNoiseSignal.
        /// </value>
        /// <remarks>
        /// This is equal to one.
        /// </remarks>
        public static int DefaultTrials
        {
            get
            {
                return DefaultTrialsValue;
            }
        }

        /// <summary>
        /// Gets and sets the TrialProbability member variable in the BinomialNoiseSignal.
        /// </summary>
        /// <value>
        /// The value of TrialProbability of the BinomialNoiseSignal.
        /// </value>
        /// <remarks>
        /// Does no validation.
        /// </remarks>
        public double TrialProbability
        {
            get
            {
                return m_trialProbability;
            }
            set
            {
                m_trialProbability = value;
            }
        }

        /// <summary>
        /// Default value for TrialProbability.
        /// </summary>
        public static double DefaultTrialProbability
        {
            get
            {
                return DefaultTrialProbabilityValue;
            }
        }

        /// <summary>
        /// Gets the Seed of the noise generator.
        /// </summary>
        /// <value>
        /// The Seed of the BinomialNoiseSignal.
        /// </value>
        public int Seed
        {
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
        /// Set the member variable seed to the initial seed and firstTrial to true.
        /// </remarks>
        /// <returns>
        /// This method returns no value.
        /// </returns>
        public void Reset()
        {
            m_seed = m_initialSeed;
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Generates a noise signal from random numbers.
        /// </summary>
        /// <param name="numberOfSamples">The number of samples to generate.</param>
        /// <returns>Returns an integer array where each value is the number of successful
        /// trials for that sample.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for NumberOfSamples
        /// supplied is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public int[] Generate(long numberOfSamples)
        {
            SignalArgumentChecks.ValidateNumberOfSamples(numberOfSamples);

            int[] generatedData = new int[numberOfSamples]; 

            // The arguments are count, trials, probability, seed and the first-trial flag. The
            // seed takes effect only while m_firstTrial is true.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc390(
                                 (System.IntPtr)(int)numberOfSamples,
                                 Trials,
                                 TrialProbability,
                                 Seed,
                                 m_firstTrial,
                                 generatedData));

            // After a call the generator keeps its state; only Reset or a new instance gives back
            // the first sequence.
            m_seed = -1;
            m_firstTrial = false;

            return generatedData;
        }

        /// <summary>
        /// Print out the ToString representation of the Class.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: Trials={1},TrialProbability={2},Seed={3}", GetType().Name, Trials, TrialProbability, Seed);
        }
    }

}
