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
    /// The SignalGenerator class contains a SignalCollection, which it uses to generate a number of pre-defined analysis signals.
    /// </summary>
    /// <example>
    /// <para>The following example shows how to use the SignalGenerator class
    /// to generate a stream of random noise:</para>
    /// <code lang="CS" title="Signal Generator" source="..\Analysis.NET\src\SignalGeneration\SignalGeneratorExampleS.cs" region="SignalGeneratorExample"/>
    /// </example>
   [DebuggerDisplay("\\{NumberOfSamples={NumberOfSamples} SamplingRate={SamplingRate}}")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class SignalGenerator
    {
        private const double default_samplingRate = 1000.0;
        private const double default_DCoffset = 0.0;
        private const long default_numberOfSamples = 128;
        private double m_samplingRate;
        private long m_numberOfSamples;
        private double m_DCoffset;
        private ISignal m_Signal;
        /// <summary>
        /// The signals summed by Generate. The constructors that take a collection keep a reference
        /// to the caller's instance, so later changes made through either reference affect each
        /// other.
        /// </summary>
        private SignalCollection m_signalcollection;

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
       public SignalGenerator()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            m_samplingRate = default_samplingRate;
            m_numberOfSamples = default_numberOfSamples;
            m_DCoffset = default_DCoffset;
            m_signalcollection = new SignalCollection();
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            // Both limits are checked before any field is set, so a rejected argument leaves no
            // half-built generator.
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate,
                                                            numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = default_DCoffset;
            m_signalcollection = new SignalCollection();
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <param name="dcOffset">The DC offset.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples,
                                double dcOffset)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate,
                                                            numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = dcOffset;
            m_signalcollection = new SignalCollection();
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <param name="signal">A signal to be added to the collection.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples,
                                ISignal signal)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate,
                                                            numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = default_DCoffset;
            m_Signal = signal;
            m_signalcollection = new SignalCollection();
            // The single signal becomes the first and only element of a fresh collection, and the
            // same instance is also kept in m_Signal.
            m_signalcollection.Add(m_Signal);
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <param name="signals">The signals to be added to the collection.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples,
                                SignalCollection signals)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = default_DCoffset;
            // No copy is made. The caller's collection itself becomes the generator's collection.
            m_signalcollection = signals;
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <param name="dcOffset">The DC offset.</param>
        /// <param name="signal">A signal object to be added to the collection.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples,
                                double dcOffset,
                                ISignal signal)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate,
                                                            numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = dcOffset;
            m_Signal = signal;
            m_signalcollection = new SignalCollection();
            m_signalcollection.Add(m_Signal);
        }

        /// <summary>
        /// SignalGenerator constructor.
        /// </summary>
        /// <param name="samplingRate">The sampling rate in samples per second.</param>
        /// <param name="numberOfSamples">The number of samples to be generated.</param>
        /// <param name="dcOffset">The DC offset.</param>
        /// <param name="signals">The signals to be added to the collection.</param>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="samplingRate"/> is zero or negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="numberOfSamples"/> is zero or negative.</exception>
        public SignalGenerator(double samplingRate,
                                long numberOfSamples,
                                double dcOffset,
                                SignalCollection signals)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            SignalArgumentChecks.ValidateSampleCountAndRate(samplingRate, numberOfSamples);
            m_samplingRate = samplingRate;
            m_numberOfSamples = numberOfSamples;
            m_DCoffset = dcOffset;
            m_signalcollection = signals;
        }

        /// <summary>
        /// Returns the default sampling rate, which is 1000 samples/sec.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// <paramref name="samplingRate"/> parameter in the
        /// Signal Generator constructors.</remarks>
        public static double DefaultSamplingRate
        {
            get { return default_samplingRate; }
        }

        /// <summary>
        /// Returns the default number of samples to be generated, which is 128 samples.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// <paramref name="numberOfSamples"/> parameter in the
        /// Signal Generator constructors.</remarks>
        public static long DefaultNumberOfSamples
        {
            get { return default_numberOfSamples; }
        }

        /// <summary>
        /// Returns the default DC offset, which is 0.0.
        /// </summary>
        /// <remarks>You can use this value as the initial value for the
        /// <paramref name="dcOffset"/> parameter in the
        /// Signal Generator constructors.</remarks>
        public static double DefaultDCOffset
        {
            get { return default_DCoffset; }
        }

        /// <summary>
        /// Gets or sets the sampling rate in samples per second.
        /// </summary>
        /// <value>The sampling rate. The default is <see cref="DefaultSamplingRate"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para>The value being assigned is less than or equal to zero.</para></exception>
        public double SamplingRate
        {
            get
            {
                return m_samplingRate;
            }
            set
            {
                // Validation runs before assignment, so a rejected rate keeps the previous value.
                SignalArgumentChecks.ValidateSamplingRate(value);
                m_samplingRate = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of samples to be generated.
        /// </summary>
        /// <value>The number of samples. The default is <see cref="DefaultNumberOfSamples"/>.</value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <para>The value being assigned is less than or equal to zero.</para></exception>
        public long NumberOfSamples
        {
            get
            {
                return m_numberOfSamples;
            }
            set
            {
                // Validation runs before assignment, so a rejected count keeps the previous value.
                SignalArgumentChecks.ValidateNumberOfSamples(value);
                m_numberOfSamples = value;
            }
        }

        /// <summary>
        /// Gets or sets the DC offset.
        /// </summary>
        /// <value>The DC offset. The default is <see cref="DefaultDCOffset"/>.</value>
        public double DCOffset
        {
            get
            {
                return m_DCoffset;
            }
            set
            {
                m_DCoffset = value;
            }
        }

        /// <summary>
        /// Gets the SignalCollection.
        /// </summary>
        /// <value>The SignalCollection. The default is an empty <see cref="SignalCollection"/>.</value>
        public SignalCollection Signals
        {
            get
            {
                return m_signalcollection;
            }
        }

       /// <summary>
       /// Resets the signals contained in the collection, if needed, so that calls to
       /// <see cref="Generate"/> return the same samples as the initial call.
       /// </summary>
        public void Reset()
        {
            // Resetting an empty collection is treated as an invalid operation rather than a
            // no-op.
            if (m_signalcollection.Count <= 0)
            {
                throw ExceptionBuilderBase.InvalidOperation();
            }

            // Every signal restores its own start state, so the next Generate repeats the first
            // output of each signal.
            foreach (ISignal sig in m_signalcollection)
            {
                sig.Reset();
            }
        }

        /// <summary>
        /// Generates a stream of signals as defined by the signal generator object.
        /// </summary>
        /// <returns>The signal generated by the specified parameters.</returns>
        public double[] Generate()
        {
            // The array length follows NumberOfSamples at the time of the call. Every signal is
            // asked for the same count, so the per-index sums line up.
            double[] returndata = new double[NumberOfSamples];

            // DC offset preset
            for (int i = 0; i < NumberOfSamples; i++)
            {
                // Every sample starts at the offset before any signal is added. With no signals,
                // the result is a constant array of the DC offset.
                returndata[i] = m_DCoffset;
            }

            foreach (ISignal sig in m_signalcollection)
            {
                double[] outdata = new double[NumberOfSamples];
                // Each call moves that signal's phase or seed forward, so successive Generate
                // calls continue the signals instead of restarting them.
                outdata = sig.Generate(SamplingRate, NumberOfSamples);
                for (int j = 0; j < NumberOfSamples; j++)
                {
                    // Signals are summed sample by sample. For example, an offset of 0.5 plus a
                    // sine of amplitude 1 gives values between -0.5 and 1.5.
                    returndata[j] += outdata[j];
                }
            }

            return returndata;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current instance.
        /// </summary>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}", GetType().Name);
        }
    }
}
