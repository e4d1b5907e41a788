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
    /// Represents a sawtooth signal.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode), DebuggerDisplay(@"\{Amplitude={Amplitude} Frequency={Frequency}}")]
    public class SawtoothSignal : ISignal
    {
        /// <summary>
        /// The default frequency is 7.8125 Hz.
        /// </summary>
        private const double defaultFrequency = 7.8125;
        private const double defaultAmplitude = 1.0;
        private const double defaultPhase = 0.0;
        private double frequency;
        private double amplitude;
        private double phase;
        private double initialPhase;

        /// <overloads>Initializes a new instance of the <see cref="SawtoothSignal" /> class.</overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="SawtoothSignal" /> class using the
        /// default frequency, amplitude, and phase.
        /// </summary>
        public SawtoothSignal()
            : this(defaultFrequency, defaultAmplitude, defaultPhase)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SawtoothSignal" /> class using the
        /// specified frequency value, but uses the default amplitude and phase values.
        /// </summary>
        /// <param name="frequency"><para>Specifies the frequency, in Hertz.</para></param>
        public SawtoothSignal(double frequency)
            : this(frequency, defaultAmplitude, defaultPhase)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SawtoothSignal" /> class using the
        /// specified frequency and amplitude values, but uses the default phase value.
        /// </summary>
        /// <param name="frequency"><para>Specifies the frequency, in Hertz.</para></param>
        /// <param name="amplitude"><para>Specifies the amplitude.</para></param>
        public SawtoothSignal(double frequency, double amplitude)
            : this(frequency, amplitude, defaultPhase)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SawtoothSignal" /> class using the
        /// specified values for the frequency, amplitude, and initial phase.
        /// </summary>
        /// <param name="frequency"><para>Specifies the frequency, in Hertz.</para></param>
        /// <param name="amplitude"><para>Specifies the amplitude.</para></param>
        /// <param name="phase">
        /// <para>Specifies the initial phase, in radians, of the sawtooth signal.</para>
        /// </param>
        public SawtoothSignal(double frequency, double amplitude, double phase)
        {
            new AnalysisLicenser();

            // The frequency is validated once here and again in the setter, so it cannot bypass
            // the check by either path.
            SignalArgumentChecks.ValidateFrequency(frequency);
            this.frequency = frequency;
            this.amplitude = amplitude;
            this.phase = phase;
            // A copy of the starting phase is kept because Generate advances this.phase. Reset
            // goes back to this copy, which a later Phase assignment replaces.
            this.initialPhase = this.phase;
        }

        /// <summary>
        /// Gets the default frequency of the sawtooth signal.
        /// </summary>
        /// <value>A <see cref="!:System.Double" /> that specifies the default frequency.</value>
        public static double DefaultFrequency
        {
            get
            {
                return defaultFrequency;
            }
        }

        /// <summary>
        /// Gets the default amplitude of the sawtooth signal.
        /// </summary>
        /// <value>A <see cref="!:System.Double" /> that specifies the default amplitude.</value>
        public static double DefaultAmplitude
        {
            get
            {
                return defaultAmplitude;
            }
        }

        /// <summary>
        /// Gets the default initial phase, in radians, of the sawtooth signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that specifies the default phase.</para>
        /// </value>
        public static double DefaultPhase
        {
            get
            {
                return defaultPhase;
            }
        }

        /// <summary>
        /// Gets or sets the frequency of the sawtooth signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that specifies the frequency.</para>
        /// </value>
        public double Frequency
        {
            get
            {
                return this.frequency;
            }
            set
            {
                SignalArgumentChecks.ValidateFrequency(value);
                this.frequency = value;
            }
        }

        /// <summary>
        /// Gets or sets the amplitude of the sawtooth signal.
        /// </summary>
        /// <value><para>A <see cref="!:System.Double" /> that specifies the amplitude.</para></value>
        public double Amplitude
        {
            get
            {
                return this.amplitude;
            }
            set
            {
                this.amplitude = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial phase, in radians, of the sawtooth signal.
        /// </summary>
        /// <value>
        /// <para>A <see cref="!:System.Double" /> that specifies the initial phase.</para>
        /// </value>
        public double Phase
        {
            get
            {
                return this.phase;
            }
            set
            {
                // Setting the phase changes both the current phase and initialPhase, so Reset
                // returns to the new value.
                this.phase = value;
                this.initialPhase = value;
            }
        }

        /// <summary>
        /// Resets the phase of the generated sawtooth wave to the value specified in
        /// <see cref="Phase" />.
        /// </summary>
        public void Reset()
        {
            this.phase = this.initialPhase;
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
            // Normalizing to cycles per sample lets the native routine ignore the rate. For
            // example, 7.8125 Hz at 1000 S/s gives 0.0078125.
            double normalizedFrequency = Frequency / samplingRate;
            // The phase is passed by ref, so the native routine writes back the phase after the
            // last sample. The next block then continues without a discontinuity.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc151((IntPtr)((int)numberOfSamples), Amplitude, normalizedFrequency, ref this.phase, signal));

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
        /// <para>SawtoothSignal::Frequency=<em>object&nbsp;value</em>, <em>Amplitude</em></para>
        /// <para>You might find this property helpful when debugging your application.</para>
        /// </remarks>
        public override string ToString()
        {
            // The phase is left out of the string, so two instances with different phases print
            // identically.
            return string.Format(CultureInfo.InvariantCulture, "{0}: Frequency={1},Amplitude={2}", new object[] { base.GetType().Name, this.Frequency, this.Amplitude });
        }
    }
}
