using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using NationalInstruments.Restricted;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Represents a standard function generator.
    /// </summary>
    /// <remarks>
    /// Basic Function Generators are used to generate common periodic waveforms,
    /// such as sine waves, square waves, triangle waves, or sawtooth waves.
    /// <para/>
    /// To create an instance of this class, use one of the constructors.
    /// <para/>
    /// To change the properties of the signal after constructing it, set its
    /// properties.
    /// <para/>
    /// To generate waveforms, call <see cref="Generate"/>.  If you would like
    /// to generate static waveforms, there are a set of static methods available,
    /// exclusively; generating that particular signal only, with no extra
    /// settings, to check the type.
    /// <para/>
    /// Sine Wave = GenerateSineWave();<para/>
    /// Square Wave = GenerateSquareWave();<para/>
    /// Triangle Wave = GenerateTriangleWave();<para/>
    /// Sawtooth Wave = GenerateSawtoothWave();<para/>
    /// </remarks>
    [DebuggerDisplay("\\{Amplitude={Amplitude} Frequency={Frequency} NumberOfSamples={NumberOfSamples}}")]
    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
    public class BasicFunctionGenerator
    {
        #region Default Values

        const BasicFunctionGeneratorSignal DefaultSignalTypeValue = BasicFunctionGeneratorSignal.Sine;
        const double DefaultFrequencyValue = 10.0;
        const double DefaultAmplitudeValue = 1.0;
        const double DefaultPhaseValue = 0.0;
        const double DefaultOffsetValue = 0.0;
        const double DefaultDutyCycleValue = 50.0;
        const double DefaultSamplingRateValue = 1000.0;
        const int DefaultNumberOfSamplesValue = 1000;

        #endregion

        #region Member Variables

        // The method of data generation for this BasicFunctionGenerator instance.
        BasicFunctionGeneratorSignal m_signalType;

        // Value added to the sample data values.
        double m_offset;

        // Specifies how many cycles per sample length.
        double m_frequency;

        // Vertical value of data samples.
        double m_amplitude;

        // Value of the samples that will generate the signal.
        double m_phase;

        // Starting value of the samples that will generate the signal.
        double m_initialPhase;

        // Duty cycle used in the duty cycle of a square wave.
        double m_dutyCycle;

        // Sample Rate used in the sample rate of the generated data samples.
        double m_samplingRate;

        // Total number of values to be generated.
        int m_numberOfSamples;

        #endregion

        static BasicFunctionGenerator()
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
        }

        /// <summary>
        /// Constructor for BasicFunctionGenerator with default parameters.
        /// </summary>
        /// <remarks>
        /// SignalType = BasicFunctionGeneratorSignal.Sine, Frequency = 10.0, Amplitude = 1.0,
        /// Phase = 0.0, Offset = 0.0, SamplingRate = 1000.0f, NumberOfSamples = 1000,
        /// and DutyCycle = 50.0.
        /// </remarks>
        public BasicFunctionGenerator()
            : this(DefaultSignalTypeValue, DefaultFrequencyValue, DefaultAmplitudeValue, DefaultPhaseValue, DefaultOffsetValue, DefaultSamplingRateValue, DefaultNumberOfSamplesValue, DefaultDutyCycleValue)
        {
        }

        /// <summary>
        /// Constructor for BasicFunctionGenerator with default parameters.
        /// </summary>
        /// <remarks>
        /// Frequency = 10.0; Amplitude = 1.0; Phase = 0.0; Offset = 0.0;
        /// SamplingRate = 1000.0f; NumberOfSamples = 1000; and DutyCycle = 50.0.
        /// </remarks>
        /// <param name="signalType">Specifies the type of signal to generate.</param>
        public BasicFunctionGenerator(BasicFunctionGeneratorSignal signalType)
            : this(signalType, DefaultFrequencyValue, DefaultAmplitudeValue, DefaultPhaseValue, DefaultOffsetValue, DefaultSamplingRateValue, DefaultNumberOfSamplesValue, DefaultDutyCycleValue)
        {
        }

        /// <summary>
        /// Constructor for BasicFunctionGenerator with default parameters.
        /// </summary>
        /// <remarks>
        /// Phase = 0.0; Offset = 0.0; SamplingRate = 1000.0f; NumberOfSamples = 1000;
        /// and DutyCycle = 50.0.
        /// </remarks>
        /// <param name="signalType">Specifies the type of signal to generate.</param>
        /// <param name="frequency">The frequency of the generated signal, in
		/// cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the generated waveform.</param>
        public BasicFunctionGenerator(BasicFunctionGeneratorSignal signalType, double frequency, double amplitude)
            : this(signalType, frequency, amplitude, DefaultPhaseValue, DefaultOffsetValue, DefaultSamplingRateValue, DefaultNumberOfSamplesValue, DefaultDutyCycleValue)
        {
        }
        /// <summary>
        /// Constructor for BasicFunctionGenerator with default parameters.
        /// </summary>
        /// <remarks>
        /// Offset = 0.0; SamplingRate = 1000.0f; NumberOfSamples = 1000;
        /// and DutyCycle = 50.0.
        /// </remarks>
        /// <param name="signalType">Specifies the type of signal to generate.</param>
        /// <param name="frequency">The frequency of the generated signal, in
		/// cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the generated waveform.</param>
        /// <param name="phase">The initial phase of the generated waveform,
        /// in degrees.</param>
        public BasicFunctionGenerator(BasicFunctionGeneratorSignal signalType, double frequency, double amplitude, double phase)
            : this(signalType, frequency, amplitude, phase, DefaultOffsetValue, DefaultSamplingRateValue, DefaultNumberOfSamplesValue, DefaultDutyCycleValue)
        {
        }

        /// <summary>
        /// Constructor for BasicFunctionGenerator with default parameters.
        /// </summary>
        /// <remarks>
        /// DutyCycle = 50.0;
        /// </remarks>
        /// <param name="signalType">Specifies the type of signal to generate.</param>
        /// <param name="frequency">The frequency of the generated signal, in
		/// cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the generated waveform.</param>
        /// <param name="phase">The initial phase of the generated waveform, in
		/// degrees.</param>
        /// <param name="offset">The vertical offset of the generated signal.
        /// </param>
        /// <param name="samplingRate">The sampling rate used for generation of
        /// the waveform.  Used to determine wave resolution and step size.
        /// </param>
        /// <param name="numberOfSamples">The number of samples to generate.
        /// </param>
        public BasicFunctionGenerator(BasicFunctionGeneratorSignal signalType, double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples)
            : this(signalType, frequency, amplitude, phase, offset, samplingRate, numberOfSamples, DefaultDutyCycleValue)
        { }

        /// <summary>
        /// Constructor for BasicFunctionGenerator with no default parameters.
        /// </summary>
        /// <remarks>
        /// Called by the other constructors to fill all of the parameters.
        /// </remarks>
        /// <param name="signalType">Specifies the type of signal to generate.
        /// </param>
        /// <param name="frequency">The frequency of the generated signal, in
        /// cycles per sample.</param>
        /// <param name="amplitude">Amplitude of the generated waveform.</param>
        /// <param name="phase">The initial phase of the generated waveform, in
		/// degrees.</param>
        /// <param name="offset">The vertical offset of the generated signal.
        /// </param>
        /// <param name="samplingRate">The sampling rate used for generation of
        /// the waveform.  Used to determine wave resolution and step size.
        /// </param>
        /// <param name="numberOfSamples">The number of samples to generate.
        /// </param>
        /// <param name="dutyCycle">Duty cycle to use when generating square
        /// waves.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the Frequency value given
        /// is less than zero, or the Sampling Rate is less than or equal to zero,
        /// or the Number of Samples is less than or equal to zero, or the
        /// DutyCycle is not between 0.0 and 100.0.</exception>
        public BasicFunctionGenerator(BasicFunctionGeneratorSignal signalType, double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples, double dutyCycle)
        {
            AnalysisLicenser licenser = new AnalysisLicenser();
            

            // All validations run before any field is assigned, so a rejected argument leaves no
            // partially built instance.
            ValidateFrequency(frequency);
            ValidateDutyCycle(dutyCycle);
            ValidateSamplingRate(samplingRate);
            ValidateNumberOfSamples(numberOfSamples);

            if (!Enum.IsDefined(typeof(BasicFunctionGeneratorSignal), signalType))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("signalType", (int)signalType, typeof(BasicFunctionGeneratorSignal));
            }

            this.m_signalType = signalType;
            this.m_frequency = frequency;
            this.m_amplitude = amplitude;
            this.m_phase = phase;
            // The construction phase is kept so Reset can undo the phase advance that Generate
            // performs through ref m_phase.
            this.m_initialPhase = m_phase;
            this.m_offset = offset;
            this.m_dutyCycle = dutyCycle;
            this.m_samplingRate = samplingRate;
            this.m_numberOfSamples = numberOfSamples;
        }

        #region Public Properties

        /// <summary>
        /// Default constructor for the signal type of an instance of this class.
        /// </summary>
        /// <value>
        /// The default value of signal type.<para>
        /// BasicFunctionGeneratorSignal.Sine</para>
        /// </value>
        public static BasicFunctionGeneratorSignal DefaultSignalType
        {
            get
            {
                return DefaultSignalTypeValue;
            }
        }

        /// <summary>
        /// Default constructor for the frequency values of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of frequency in cycles per sample.<para>
        /// 10.0</para>
        /// </value>
        public static double DefaultFrequency
        {
            get
            {
                return DefaultFrequencyValue;
            }
        }

        /// <summary>
        /// Default constructor for the amplitude of an instance of this class.
        /// </summary>
        /// <value>
        /// The default value of amplitude.<para>
        /// 1.0</para>
        /// </value>
        public static double DefaultAmplitude
        {
            get
            {
                return DefaultAmplitudeValue;
            }
        }

        /// <summary>
        /// Default constructor for phase values of an instance of this class.
        /// </summary>
        /// <value>
        /// The default value of phase in degrees.<para>
        /// 0.0</para>
        /// </value>
        public static double DefaultPhase
        {
            get
            {
                return DefaultPhaseValue;
            }
        }

        /// <summary>
        /// Default constructor for offset values of an instance of this class.
        /// </summary>
        /// <value>
        /// The default value of offset.<para>
        /// 0.0</para>
        /// </value>
        public static double DefaultOffset
        {
            get
            {
                return DefaultOffsetValue;
            }
        }

        /// <summary>
        /// Default constructor for duty cycle values of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of duty cycle in percent.<para>
        /// 50.0</para>
        /// </value>
        public static double DefaultDutyCycle
        {
            get
            {
                return DefaultDutyCycleValue;
            }
        }

        /// <summary>
        /// Default constructor for the number of samples in this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of number of samples.<para>
        /// 1000</para>
        /// </value>
        public static int DefaultNumberOfSamples
        {
            get
            {
                return DefaultNumberOfSamplesValue;
            }
        }

        /// <summary>
        /// Default constructor for the sampling rate of an instance of this
        /// class.
        /// </summary>
        /// <value>
        /// The default value of sampling rate.<para>
        /// 1000.0</para>
        /// </value>
        public static double DefaultSamplingRate
        {
            get
            {
                return DefaultSamplingRateValue;
            }
        }

        // Member properties.
        /// <summary>
        /// Signal type.
        /// </summary>
        public BasicFunctionGeneratorSignal SignalType
        {
            get
            {
                return m_signalType;
            }
            set
            {
                if (!Enum.IsDefined(typeof(BasicFunctionGeneratorSignal), value))
                {
                    throw ExceptionBuilderBase.InvalidEnumArgument("SignalType", (int)value, typeof(BasicFunctionGeneratorSignal));
                }
                m_signalType = value;
            }
        }

        /// <summary>
        /// Frequency of the generated signal.
        /// </summary>
        /// <remarks>
        /// The ratio of this value to the sampling rate defines the number of
        /// cycles per sample.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the
        /// Frequency value is set to less than zero.</exception>
        public double Frequency
        {
            get
            {
                return m_frequency;
            }
            set
            {
                ValidateFrequency(value);
                m_frequency = value;
            }
        }

        /// <summary>
        /// Amplitude of the generated signal.
        /// </summary>
        /// <remarks>
        /// This value, the signal type, and the phase define the vertical value
        /// of the samples.
        /// </remarks>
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
        /// Initial phase of the generated signal.
        /// </summary>
        public double Phase
        {
            // Generate also updates this value, so reading Phase after Generate returns the end
            // phase, not the starting one.
            get
            {
                return m_phase;
            }
            set
            {
                m_phase = value;
                m_initialPhase = value;
            }
        }

        /// <summary>
        /// Offset of the output signal.
        /// </summary>
        /// <remarks>
        /// The offset is added to all of the generated values of the signal.
        /// </remarks>
        public double Offset
        {
            get
            {
                return m_offset;
            }
            set
            {
                m_offset = value;
            }
        }

        /// <summary>
        /// Duty cycle used for a Square Wave signal type.
        /// </summary>
        /// <remarks>
        /// This has no effect on Sine, Triangle, and Sawtooth Waves.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the DutyCycle
        /// value is set to a value that is not between 0.0 and 100.0.</exception>
        public double DutyCycle
        {
            get
            {
                return m_dutyCycle;
            }
            set
            {
                ValidateDutyCycle(value);
                m_dutyCycle = value;
            }
        }

        /// <summary>
        /// Sample rate to be used in generating sample values.
        /// </summary>
        /// <remarks>
        /// This sample rate defines the size of the interval between each value
        /// along the time axis.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the SamplingRate
        /// is set to a value less than or equal to zero.</exception>
        public double SamplingRate
        {
            get
            {
                return m_samplingRate;
            }
            set
            {
                ValidateSamplingRate(value);
                m_samplingRate = value;
            }
        }

        /// <summary>
        /// The total number of samples that will be output as an array of numbers.
        /// </summary>
        /// <remarks>
        /// The Number of Samples must be greater than zero.
        /// </remarks>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the NumberOfSamples
        /// is set to a value less than or equal to zero.</exception>
        public int NumberOfSamples
        {
            get
            {
                return m_numberOfSamples;
            }
            set
            {
                ValidateNumberOfSamples(value);
                m_numberOfSamples = value;
            }
        }
        #endregion

        /// <summary>
        /// Resets the phase of the instance of this class to its initial
        /// value.
        /// </summary>
        /// <returns>
        /// This method returns no value.
        /// </returns>
        public void Reset()
        {
            m_phase = m_initialPhase;
        }

        /// <summary>
        /// Generates a wave representation of the signal data.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public double[] Generate()
        {
            // 1. Generate data in Array with Normalized Frequency
            // 2. Add Offset that is passed in to Array with Normalized Frequency.

            double[] generatedData = new double[NumberOfSamples];
            // normalize the Frequency to eval at on the function
            double normalizedFrequency = Frequency * 1 / SamplingRate;

            // The enum is validated in the constructor and the setter, so every defined value has
            // a case here; an undefined value would leave the array at zeros.
            switch (SignalType)
            {
                case BasicFunctionGeneratorSignal.Sine:
                    // m_phase is passed by ref so successive Generate calls produce a continuous
                    // waveform; call Reset to start again.
                    AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc159( // cycles/sample = cycles/second / samples/second
                        (System.IntPtr)NumberOfSamples,
                        Amplitude,
                        normalizedFrequency,
                        ref m_phase,
                        generatedData));
                    break;

                case BasicFunctionGeneratorSignal.Square:
                    AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc165(
                        (System.IntPtr)NumberOfSamples,
                        Amplitude,
                        normalizedFrequency,
                        ref m_phase,
                        DutyCycle,
                        generatedData));
                    break;

                case BasicFunctionGeneratorSignal.Triangle:
                    AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc179(
                        (System.IntPtr)NumberOfSamples,
                        Amplitude,
                        normalizedFrequency,
                        ref m_phase,
                        generatedData));
                    break;

                case BasicFunctionGeneratorSignal.Sawtooth:
                    AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc151(
                        (System.IntPtr)NumberOfSamples,
                        Amplitude,
                        normalizedFrequency,
                        ref m_phase,
                        generatedData));
                    break;
            }

            // Add the offset
            if (Offset != 0.0)
            {
                for (int i = 0; i < NumberOfSamples; i++)
                {
                    generatedData[i] += m_offset;
                }
            }

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a sine wave 
        /// based on the default values.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSineWave()
        {
            // A local copy of the phase is used so the static helpers never touch instance state;
            // each call starts at phase 0.
            double Phase = DefaultPhase;
            double[] generatedData = new double[DefaultNumberOfSamples];
            
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc159(
                (System.IntPtr)DefaultNumberOfSamples,
                DefaultAmplitude,
                DefaultFrequency / DefaultSamplingRate,
                ref Phase,
                generatedData));

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a sine wave
        /// given the necessary data to do so.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the Frequency
        /// value is less than zero, or the SamplingRate is less than or equal to zero,
        /// or the NumberOfSamples is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSineWave(double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples)
        {
            // These checks repeat ValidateFrequency, ValidateSamplingRate and
            // ValidateNumberOfSamples with the same messages, so both paths reject the same
            // inputs.
            if (frequency < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("frequency", "Frequency is less than zero.");
            }
            if (samplingRate <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("samplingRate", "Sampling rate is less than or equal to zero.");
            }
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamples", "Number of samples is less than or equal to zero.");
            }

            double[] generatedData = new double[numberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc159(
                (System.IntPtr)numberOfSamples,
                amplitude,
                frequency / samplingRate,
                ref phase,
                generatedData));

            if (offset != 0)
            {
                AddOffset(generatedData, numberOfSamples, offset);
            }

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a square wave 
        /// based on the default values.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSquareWave()
        {
            double Phase = DefaultPhase;
            double[] generatedData = new double[DefaultNumberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc165(
                (System.IntPtr)DefaultNumberOfSamples,
                DefaultAmplitude,
                DefaultFrequency / DefaultSamplingRate,
                ref Phase,
                DefaultDutyCycle,
                generatedData));

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a square wave
        /// given the necessary data to do so.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the Frequency
        /// value is less than zero, or the DutyCycle is not between 0.0 and 100.0,
        /// or the SamplingRate is less than or equal to zero, or the NumberOfSamples
        /// is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSquareWave(double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples, double dutyCycle)
        {
            if (frequency < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("frequency", "Frequency is less than zero.");
            }
            if (samplingRate <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("samplingRate", "Sampling rate is less than or equal to zero.");
            }
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamples", "Number of samples is less than or equal to zero.");
            }
            // Both 0 and 100 are accepted; the range is inclusive at each end.
            if (dutyCycle < 0.0 || dutyCycle > 100.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dutyCycle", "Duty cycle is not between 0 and 100.");
            }

            double[] generatedData = new double[numberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc165(
                (System.IntPtr)numberOfSamples,
                amplitude,
                frequency / samplingRate,
                ref phase,
                dutyCycle,
                generatedData));

            if (offset != 0)
            {
                AddOffset(generatedData, numberOfSamples, offset);
            }

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a triangle wave 
        /// based on the default values.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateTriangleWave()
        {
            double Phase = DefaultPhase;
            double[] generatedData = new double[DefaultNumberOfSamples];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc179(
                (System.IntPtr)DefaultNumberOfSamples,
                DefaultAmplitude,
                DefaultFrequency / DefaultSamplingRate,
                ref Phase,
                generatedData));

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a triangle wave
        /// given the necessary data to do so.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the Frequency
        /// value is less than zero, or the SamplingRate is less than or equal to zero,
        /// or the NumberOfSamples is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateTriangleWave(double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples)
        {
            if (frequency < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("frequency", "Frequency is less than zero.");
            }
            if (samplingRate <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("samplingRate", "Sampling rate is less than or equal to zero.");
            }
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamples", "Number of samples is less than or equal to zero.");
            }

            double[] generatedData = new double[numberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc179(
                (System.IntPtr)numberOfSamples,
                amplitude,
                frequency / samplingRate, // normalizes the frequency
                ref phase,
                generatedData));

            if (offset != 0)
            {
                AddOffset(generatedData, numberOfSamples, offset);
            }

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a sawtooth wave 
        /// based on the default values.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSawtoothWave()
        {
            double Phase = DefaultPhase;
            double[] generatedData = new double[DefaultNumberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc151(
                (System.IntPtr)DefaultNumberOfSamples,
                DefaultAmplitude,
                DefaultFrequency / DefaultSamplingRate,
                ref Phase,
                generatedData));

            return generatedData;
        }

        /// <summary>
        /// Generates a wave representation of the signal data for a sawtooth wave
        /// given the necessary data to do so.
        /// </summary>
        /// <returns>An array of doubles containing the representation of the
        /// signal data.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the Frequency
        /// value is less than zero, or the SamplingRate is less than or equal to zero,
        /// or the NumberOfSamples is less than or equal to zero.</exception>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GenerateSawtoothWave(double frequency, double amplitude, double phase, double offset, double samplingRate, int numberOfSamples)
        {
            if (frequency < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("frequency", "Frequency is less than zero.");
            }
            if (samplingRate <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("samplingRate", "Sampling rate is less than or equal to zero.");
            }
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamples", "Number of samples is less than or equal to zero.");
            }

            double[] generatedData = new double[numberOfSamples];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc151(
                (System.IntPtr)numberOfSamples,
                amplitude,
                frequency / samplingRate,
                ref phase,
                generatedData));

            if (offset != 0)
            {
                AddOffset(generatedData, numberOfSamples, offset);
            }

            return generatedData;
        }

        /// <summary>
        /// Print out the ToString representation of the Class.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: SignalType={1}", GetType().Name, SignalType);
        }
    
        /// <summary>
        /// Validates a frequency value.  It must not be less than zero.
        /// </summary>
        static internal void ValidateFrequency(double frequency)
        {
            // NaN is not less than zero, so a NaN frequency passes this check.
            if (frequency < 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("frequency", "Frequency is less than zero.");
            }
        }
       
        /// <summary>
        /// Validates the Duty Cycle.  The duty cycle must be between 0 and 100 inclusive.
        /// </summary>
        static internal void ValidateDutyCycle(double dutyCycle)
        {
            // The range is inclusive, so 0 and 100 pass. NaN compares false on both tests and is
            // not rejected.
            if (dutyCycle < 0.0 || dutyCycle > 100.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("dutyCycle", "Duty cycle is not between 0 and 100.");
            }
        }

        /// <summary>
        /// Validates a sampling rate value. It must be greater than zero.
        /// </summary>
        static internal void ValidateSamplingRate(double samplingRate)
        {
            if (samplingRate <= 0.0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("samplingRate", "Sampling rate is less than or equal to zero.");
            }
        }

        /// <summary>
        /// Validates a number of samples value. It must be greater than zero.
        /// </summary>
        static internal void ValidateNumberOfSamples(int numberOfSamples)
        {
            if (numberOfSamples <= 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("numberOfSamples", "Number of samples is less than or equal to zero.");
            }
        }

        /// <summary>
        /// This method adds a constant offset to the first elements of an array.
        /// </summary>
        /// <param name="bufOut">
        /// The array to modify.
        /// </param>
        /// <param name="numSamples">
        /// The number of elements to modify.
        /// </param>
        /// <param name="add">
        /// The offset to add to each element of the array.
        /// </param>
        /// <returns>
        /// The modified array.
        /// </returns>
        static internal double[] AddOffset(double[] bufOut, int numSamples, double add)
        {
            // Only the first numSamples elements change; numSamples larger than the array length
            // throws IndexOutOfRangeException.
            for (int i = 0; i < numSamples; ++i)
            {
                bufOut[i] += add;
            }
            return bufOut;
        }
    }
}
