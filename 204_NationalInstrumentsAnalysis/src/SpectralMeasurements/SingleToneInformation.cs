using System;
using System.Collections;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
    /// <summary>
    /// Holds the single tone found near an expected frequency in a real signal. Detection runs in
    /// the constructor; the waveforms and spectra are computed on first request and kept.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public sealed class SingleToneInformation
    {
        /// <summary>
        /// Both statics are set in the static constructor. Nothing shown here reads either of them.
        /// </summary>
        static Hashtable cache;
		static double sqrtOf2;
        /// <summary>
        /// Holds the approximate frequency and the search width in percent. It is passed by
        /// reference to every native call on this path.
        /// </summary>
        DoublePair windowStruct;
        double amplitude; // Amplitude of the signal
        double frequency; // Frequency of the signal
        double sampFreq = 0;
        double phase; // Phase of the signal
        /// <summary>
        /// About half the signal length. For 11 samples it is (11 + 1) / 2 = 6, and this size is
        /// used for every spectrum array.
        /// </summary>
        int numberOfSamples; // Length of the spectrum

        double[] signal; // The input signal
        double[] inputData; // The entire input signal
        double[] inputSpectrum;
        double[] detectedData; // The signal that is detected
        double[] detectedSpectrum;
        double[] residualData;
        double[] residualSpectrum;

        double inputTimePeriod;
        double inputStartFrequency;
        double inputFrequencyResolution;

        double detectedTimePeriod;
        double detectedStartFrequency;
        double detectedFrequencyResolution;

        double residualTimePeriod;
        double residualStartFrequency;
        double residualFrequencyResolution;

        // These booleans are maintained such tht computation internal to the class are only performed when they are needed.
        bool computedInputData = false;
        bool computedDetectedData = false;
        bool computedResidualData = false;

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		static SingleToneInformation()
		{
            // Runs once per type, before any instance is created.
            var l = new NationalInstruments.Restricted.AnalysisLicenser ();
			cache = new Hashtable(10);
            sqrtOf2 = System.Math.Sqrt(2);
        }

        /// <summary>
        /// Initializes a new instance of the SingleToneInformation class.
        /// </summary>
        /// <param name="signal">
        /// The input signal as an array of type double.
        /// </param>
        /// <param name="samplingFrequency">
        /// The sampling frequency in hertz.
        /// </param>
        /// <param name="approximateFrequency">
        /// Approximate frequency of the input signal, for example, the expected frequency.
        /// </param>
        /// <param name="searchWidthInPercent">
        /// The width (in percentage) around the <c>approximateFrequency</c> to search for the actual signal.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public SingleToneInformation(double[] signal, double samplingFrequency, double approximateFrequency, double searchWidthInPercent)
        {
            // Initialize repeats this null check, so this one only decides which throw is reached
            // first.
            var l = new NationalInstruments.Restricted.AnalysisLicenser ();
			if (signal == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}

			Initialize(signal, samplingFrequency, approximateFrequency, searchWidthInPercent);
		}

        /// <summary>
        /// Initializes a new instance of the SingleToneInformation class.
        /// </summary>
        /// <param name="signal">
        /// The input signal as an array of type double.
        /// </param>
        /// <param name="samplingFrequency">
        /// The sampling frequency in hertz.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public SingleToneInformation(double[] signal, double samplingFrequency)
            : this(signal, samplingFrequency, samplingFrequency, 0)
		{  }

        /// <summary>
        /// Gets the amplitude of the signal.
        /// </summary>
        /// <returns>
        /// The amplitude of the signal as an object of type double.
        /// </returns>
        public double Amplitude
        {
			get
			{
				return amplitude;
			}
        }

        /// <summary>
        /// Gets the frequency of the signal.
        /// </summary>
        /// <returns>
        /// The frequency of the signal as an object of type double, in Hertz.
        /// </returns>
        public double Frequency
        {
			get
			{
				return frequency;
			}
        }

        /// <summary>
        /// Gets the phase of the signal.
        /// </summary>
        /// <returns>
        /// The phase of the signal as an object of type double.
        /// </returns>
        public double Phase
        {
			get
			{
				return this.phase;
			}
        }

        /// <summary>
        /// Gets an array containing the entire signal in time/space domain.
        /// </summary>
        /// <returns>
        /// An array containing the entire signal.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignal()
        {
			// Writes the period into its own cache field, which CreateInputSignal has already set
			// to the same value.
			return GetInputSignal(out inputTimePeriod);
        }

        /// <summary>
        /// Gets an array containing the entire signal in time/space domain.
        /// </summary>
        /// <param name="timePeriod">
        /// The time period for which the returned signal is valid.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignal(out double timePeriod)
        {
			// Passes the cache fields as their own out targets; once the data is cached, this
			// leaves them unchanged.
			CreateInputSignal(out inputData, out timePeriod, out inputSpectrum, out inputStartFrequency, out inputFrequencyResolution);

			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			double[] resultArray = new double[inputData.Length];
			// Returns a copy, so a caller's edits cannot alter the cached input waveform.
			inputData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the input signal and its spectrum once and returns the stored results.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void CreateInputSignal(out double[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
			// The input, detected and residual paths each call the native routine once, the first
			// time they are requested.
			if(!computedInputData)
			{
				inputData = new double[signal.Length];
				// The spectrum has about half as many elements as the signal has samples, as the
				// numberOfSamples field sets.
				inputSpectrum = new double[numberOfSamples];

				// Call the core analysis routine with the signal,frequency and resolution
				// along with it's length
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc378(signal,
                                    (IntPtr)signal.Length,
                                    this.SignalTimeIncrement,
                                    ref windowStruct,
                                    SignalComponentKind.ToneInput,
                                    out frequency,
                                    out amplitude,
                                    out phase,
                                    inputData,
                                    out inputTimePeriod,
                                    inputSpectrum,
                                    out inputStartFrequency,
                                    out inputFrequencyResolution));

				// Set only after validation succeeds, so a failed call is attempted again on the
				// next request.
				computedInputData = true;
			}

			data = this.inputData;
			timePeriod = this.inputTimePeriod;
			spectrum = this.inputSpectrum;
			startFrequency = this.inputStartFrequency;
			frequencyResolution = this.inputFrequencyResolution;
		}

        /// <summary>
        /// Gets an array with a length of half the number of samples in the original signal containing the 
        /// spectrum of the input signal.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignalSpectrum()
        {
			return GetInputSignalSpectrum(out inputStartFrequency, out inputFrequencyResolution);
		}
		
		/// <summary>
		/// Gets an array with a length of half the number of samples in the original signal containing the 
		/// spectrum of the input signal.
		/// </summary>
		/// <param name="startFrequency">
		/// The first frequency in the spectrum of the input signal.
		/// </param>
		/// <param name="frequencyResolution">
		/// The increment between successive frequencies.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public double[] GetInputSignalSpectrum(out double startFrequency, out double frequencyResolution)
		{
			// Only the start frequency and resolution go to the caller; the other out arguments
			// are written back into the cache.
			CreateInputSignal(out inputData, out inputTimePeriod, out inputSpectrum, out startFrequency, out frequencyResolution);

			// Create a local array and copy the computed spectrum into this array.
			// The local array is returned.
			double[] resultArray = new double[inputSpectrum.Length];
			inputSpectrum.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Gets an array containing the waveform corresponding to the detected tone
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignal()
        {
			return GetDetectedSignal(out detectedTimePeriod);
        }

        /// <summary>
        /// Gets an array containing the waveform corresponding to the detected tone
        /// </summary>
        /// <param name="timePeriod">
        /// The time period for which the returned signal is valid.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignal(out double timePeriod)
        {
			CreateDetectedSignal(out detectedData, out timePeriod, out detectedSpectrum, out detectedStartFrequency, out detectedFrequencyResolution);

			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			double[] resultArray = new double[detectedData.Length];
			detectedData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the detected signal and its spectrum once and returns the stored results.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void CreateDetectedSignal(out double[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
			// Has its own flag, separate from the input data. The component kind passed to the
			// native call selects the detected tone.
			if (!computedDetectedData)
			{
				// Initialize the objects that need initializing
				detectedData = new double[signal.Length];
				detectedSpectrum = new double[numberOfSamples];

				// Call the core analysis routine with the signal,frequency and resolution
				// along with it's length
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc378(signal,
                                    (IntPtr)signal.Length,
                                    this.SignalTimeIncrement,
                                    ref windowStruct,
                                    SignalComponentKind.ToneOutput,
                                    out frequency,
                                    out amplitude,
                                    out phase,
                                    detectedData,
                                    out detectedTimePeriod,
                                    detectedSpectrum,
                                    out detectedStartFrequency,
                                    out detectedFrequencyResolution));

				computedDetectedData = true;
			}

			data = this.detectedData;
			timePeriod = this.detectedTimePeriod;
			spectrum = this.detectedSpectrum;
			startFrequency = this.detectedStartFrequency;
			frequencyResolution = this.detectedFrequencyResolution;
		}

        /// <summary>
        /// Gets an array containing the spectrum of the detected signal.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignalSpectrum()
        {
			return GetDetectedSignalSpectrum(out detectedStartFrequency, out detectedFrequencyResolution);
		}
		
		/// <summary>
		/// Gets an array containing the spectrum of the detected signal.
		/// </summary>
		/// <param name="startFrequency">
		/// The first frequency in the spectrum of the detected signal.
		/// </param>
		/// <param name="frequencyResolution">
		/// The increment between successive frequencies.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public double[] GetDetectedSignalSpectrum(out double startFrequency, out double frequencyResolution)
		{
			CreateDetectedSignal(out detectedData, out detectedTimePeriod, out detectedSpectrum, out startFrequency, out frequencyResolution);

			//  Crete a local array and copy the computed spectrum into the array.
			//  The local array is then returned.
			double[] resultArray = new double[detectedSpectrum.Length];
			detectedSpectrum.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Gets an array containing the residual signal, the difference between the input signal and 
        /// the detected signal.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignal()
        {
			return GetResidualSignal(out residualTimePeriod);
		}

        /// <summary>
        /// Gets an array containing the residual signal, the difference between the input signal and 
        /// the detected signal.
        /// </summary>
        /// <param name="timePeriod">
        /// The time period for which the returned signal is valid.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignal(out double timePeriod)
        {
			CreateResidualSignal(out residualData, out timePeriod, out residualSpectrum, out residualStartFrequency, out residualFrequencyResolution);
            
			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			double[] resultArray = new double[residualData.Length];
			residualData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the residual signal and its spectrum once and returns the stored results.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void CreateResidualSignal(out double[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
            // The residual is requested from the native routine directly, not computed from the
            // cached input and detected arrays.
            if (!computedResidualData)
            {
                // Initialize the objects that need initializing
				residualData = new double[signal.Length];
				residualSpectrum = new double[numberOfSamples];

				// Call the core analysis routine with the signal,frequency and resolution
				// along with it's length
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc378(signal,
                                    (IntPtr)signal.Length,
                                    this.SignalTimeIncrement,
                                    ref windowStruct,
                                    SignalComponentKind.ToneResidual,
                                    out frequency,
                                    out amplitude,
                                    out phase,
                                    residualData,
                                    out residualTimePeriod,
                                    residualSpectrum,
                                    out residualStartFrequency,
                                    out residualFrequencyResolution));

				computedResidualData = true;
            }

			data = this.residualData;
			timePeriod = this.residualTimePeriod;
			spectrum = this.residualSpectrum;
			startFrequency = this.residualStartFrequency;
			frequencyResolution = this.residualFrequencyResolution;
        }

        /// <summary>
        /// Gets an array containing the spectrum of the residual signal
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignalSpectrum()
        {
			return GetResidualSignalSpectrum(out residualStartFrequency, out residualFrequencyResolution);
		}
		
		/// <summary>
		/// Gets an array containing the spectrum of the residual signal
		/// </summary>
		/// <param name="startFrequency">
		/// The first frequency in the spectrum of the residual signal.
		/// </param>
		/// <param name="frequencyResolution">
		/// The increment between successive frequencies.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public double[] GetResidualSignalSpectrum(out double startFrequency, out double frequencyResolution)
		{
			CreateResidualSignal(out residualData, out residualTimePeriod, out residualSpectrum, out startFrequency, out frequencyResolution);

			//  Crete a local array and copy the computed spectrum into the array.
			//  The local array is then returned.
			double[] resultArray = new double[residualSpectrum.Length];
			residualSpectrum.CopyTo(resultArray, 0);

			return resultArray;
        }
        
		/// <summary>
		/// Gets the frequency difference in hertz between the successive samples in the spectrum of the input 
		/// signal.
		/// </summary>
		/// <returns>
		/// The frequency increment as a value of type double in hertz.
		/// </returns>
		/// <remarks>
		/// If the input signal contains N samples and the sampling frequency is f, 
		/// the increment is f/N.
		/// </remarks>
		public double SpectrumFrequencyIncrement
		{
			get
			{
				// Example: 1000 Hz and 250 samples give 4 Hz. This uses the full signal length,
				// not the halved spectrum length.
				return sampFreq / signal.Length;
			}
		}

		/// <summary>
		/// Gets the time difference between successive samples in the original time domain input signal.
		/// </summary>
		/// <returns>
		/// The sampling interval as an object of type double, in seconds.
		/// </returns>
		/// <remarks>
		/// The sampling interval is the reciprocal of the sampling frequency.
		/// </remarks>
		public double SignalTimeIncrement
		{
			get
			{
				// Initialize guarantees a positive sampling frequency, so this is finite. Example:
				// 500 Hz gives 0.002 s.
				return 1 / sampFreq;
			}
		}

		/// <summary>
		/// Validates the arguments, stores the search window and runs detection of a single tone.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		void Initialize(double[] signal, double samplingFrequency, double approximateFrequency, double searchWidthInPercent)
		{
			if (signal == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}

			// Fewer than 6 samples are rejected. A 5-sample array throws here; a 6-sample array
			// passes.
			if (signal.Length < 6)
			{
				throw ExceptionBuilderBase.ArgumentOutOfRange("signal", "The input signal needs a minimum of 6 samples for a meaningful computation.");
			}

			// The sampling frequency must be positive, because SignalTimeIncrement divides by it.
			if (samplingFrequency <= 0.0)
			{
				throw ExceptionBuilder.ArgumentLEZero("samplingFrequency");
			}
			
			// Rounds up for odd lengths: 10 samples give 5 and 11 samples give 6.
			numberOfSamples = (signal.Length + 1) / 2;
			this.signal = new double[signal.Length];
			signal.CopyTo(this.signal, 0);
            //  Load the approximate frequency and the search width
            //  that control the search area
            windowStruct = new DoublePair(approximateFrequency, searchWidthInPercent);
			// Must be assigned before the native call below, because SignalTimeIncrement reads it.
			// Setting it afterwards would pass an infinite time increment.
			this.sampFreq = samplingFrequency;

			// Call the core analysis routine with the signal,frequency and resolution
			// along with it's length
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc377(this.signal,
                                    (IntPtr)this.signal.Length,
                                    this.SignalTimeIncrement,
                                    ref windowStruct,
                                    out this.frequency,
                                    out this.amplitude,
                                    out this.phase));

        }
    }
}
