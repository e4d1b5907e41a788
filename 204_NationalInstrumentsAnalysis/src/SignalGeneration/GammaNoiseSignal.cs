using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a gamma noise signal generator.
    /// </summary>
    /// <remarks>
    /// Gamma noise signals are used to generate n-th order gamma random noise.
    /// <para/>
    /// To create an instance of this class, use one of the constructors.
    /// <para/>
    /// To change the order after construction, set the property as needed.
    /// <para/>
    /// To generate signal data, call <see cref="Generate"/>.
    /// <para/>
    /// NOTE: 
    /// State is maintained with each call to generate.  To generate samples
    /// that are independent with the previous calls, use a new noise signal.
    /// </remarks>
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class GammaNoiseSignal : ISignal
    {
        #region Default Values

        private const int DefaultSeed = -1;            
        private const int DefaultOrderValue = 1;
        private const bool FirstTrial = true;

        #endregion

        #region Member Variables

        int m_initialSeed;
        int m_seed;
        int m_order;

        bool m_firstTrial;

        #endregion

        #region Public Constructors and Destructor

        /// <summary>
        /// Constructor for GammaNoiseSignal with default parameters.
        /// </summary>
        /// <remarks>
        /// Order = 1, Seed = -1 results in a unique sequence used for generation every time this 
        /// constructor is called.  Using this constructor will result in a Gamma Noise Signal
        /// generation that is extremely hard to recreate since the seed isn't known.
        /// </remarks>
        public GammaNoiseSignal()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            Random random = new Random();
            // Random.Next never returns a negative value, so the sentinel -1 is not confused with
            // a real seed.
            m_seed = random.Next();
            m_initialSeed = m_seed;
            m_order = DefaultOrderValue;
            m_firstTrial = FirstTrial;


        }

        /// <summary>
        /// Constructor for GammaNoiseSignal with default parameters except the order.  (Seed is still
        /// randomly generated).
        /// </summary>
        /// <remarks>
        /// Seed = -1 results in a unique sequence used for generation every time our constructor is called.
        /// Using this constructor will result in a Gamma Noise Signal generation that is extremely hard to 
        /// recreate since the seed isn't known.
        /// </remarks>
        /// <param name="order">Order of the Gamma Noise Signal.</param>
        public GammaNoiseSignal(int order)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            
            // generate a random seed - will give different results each time this constructor is called
            Random random = new Random();
            m_seed = random.Next();
            m_initialSeed = m_seed;
            // Order is not validated; values the native routine rejects surface as a failed result
            // in Generate.
            m_order = order;
            m_firstTrial = FirstTrial;


        }

        /// <summary>
        /// Constructor for a custom GammaNoiseSignal.
        /// </summary>
        /// <remarks>
        /// Non-default constructor to be called either by constructors or as a helper for properties.
        /// </remarks>
        /// <param name="order">Order of the Gamma Noise Signal.</param>
        /// <param name="seed">Seed used for producing the Gamma Noise Sequence.  Since this
        /// noise signal is based on the random number generator, the seed acts as an index into
        /// the pseudorandom sequence produced by the random number generator.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for
        /// seed supplied is less than zero.</exception>
        public GammaNoiseSignal(int order, int seed)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            

            if (seed < 0)
                throw ExceptionBuilderBase.ArgumentOutOfRange("seed");

            // As in the other noise classes, zero selects a random seed and a negative seed
            // throws.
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

            m_order = order;
            m_firstTrial = FirstTrial;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets and sets the Order of the GammaNoiseSignal.
        /// </summary>
        /// <value>
        /// The Order of the GammaNoiseSignal.
        /// </value>
        public int Order
        {
            get
            {
                return m_order;
            }
            set
            {
                m_order = value;
            }
        }

        /// <summary>
        /// Default value for the Order of the GammaNoiseSignal.
        /// </summary>
        public static int DefaultOrder
        {
            get
            {
                return DefaultOrderValue;
            }
        }


        /// <summary>
        /// Gets the Seed of the noise generator.
        /// </summary>
        /// <value>
        /// The Seed of the GammaNoiseSignal.
        /// </value>
        public int Seed
        {
            get
            {
                return m_seed;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the generator so further calls to Generate() will yield the same
        /// results as the initial call to Generate() after the constructor.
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
            m_firstTrial = FirstTrial;
        }

        /// <summary>
        /// Generates a noise signal from random numbers.
        /// </summary>
        /// <param name="samplingRate">Sampling rate. (has no effect)</param>
        /// <param name="numberOfSamples">The number of samples to generate.</param>
        /// <returns>An array of the generated noise samples.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the value for NumberOfSamples
        /// supplied is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate(double samplingRate, long numberOfSamples)
        {
            // samplingRate is validated to match the ISignal contract, but it is not passed to the
            // native generator and has no effect on the output.
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);

            double[] generatedData = new double[numberOfSamples]; 

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc388(
                                 (System.IntPtr)(int)numberOfSamples,
                                 Order,
                                 Seed,
                                 m_firstTrial,
                                 generatedData));

            // Until Reset, the Seed property and ToString report -1.
            m_seed = -1;
            m_firstTrial = false;

            return generatedData;
        }
        
        /// <summary>
        /// Print out the ToString representation of the Class.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: Order={1},Seed={2}", GetType().Name, Order, Seed);
        }
        #endregion
    }


}
