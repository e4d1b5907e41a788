using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
    /// <summary>
    /// Holds the tones found in a complex signal. Detection runs once in the constructor; the
    /// input, detected and residual waveforms and their spectra are computed on first request and
    /// kept.
    /// </summary>
    public sealed class MultipleToneInformationComplex
    {
        /// <summary>
        /// The frequencies, amplitudes and phases arrays are sized to the maximum tone count, so
        /// only the first DetectedToneCount entries hold results.
        /// </summary>
        double[] frequencies; // Array to hold the detected frequencies
        double[] amplitudes; // Array to hold the detected amplitudes
        double[] phases; // Array to hold the detected phases
        ToneSortingOrder order; // Order in which the detected tones are sorted.
        int numberOfSamples; // Number of samples in the input signal
        int numberOfTones; // Maximum number of detectable tones
        /// <summary>
        /// Written by the detection call in Initialize, and written again by every later native
        /// call that rebuilds a waveform.
        /// </summary>
        int numberOfDetectedTones; // Actual number of tones that were detected.
        /// <summary>
        /// A private copy of the caller's array, so later changes to that array do not alter the
        /// cached results.
        /// </summary>
        ComplexDouble[] signal; // The input signal
        ComplexDouble[] inputData; // The entire input signal
        ComplexDouble[] detectedData; // The sum of all the detected tones over the entire time-period of the signal
        ComplexDouble[] residualData;
        double[] inputSpectrum;
        double[] detectedSpectrum;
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

        double sampFreq = 0;
        double intThreshold = 0.0;

        // These booleans are maintained such tht computation internal to the class are only performed when they are needed.
        bool computedInputData = false;
        bool computedDetectedData = false;
        bool computedResidualData = false;

        /// <summary>
        /// Initializes a new instance of the MultipleToneInformationComplex class.
        /// </summary>
        /// <param name="signal">
        /// An array of type ComplexDouble containing the input signal.
        /// </param>
        /// <param name="samplingFrequency">
        /// The sampling frequency in hertz.
        /// </param>
        /// <param name="threshold">
        /// Threshold amplitude  value below which the peaks in the spectrum of the signal are to be discarded.
        /// </param>
        /// <param name="maximumToneCount">
        /// The number of peaks to be detected. Any peaks detected above this count is automatically discarded.
        /// </param>
        /// <param name="sortingOrder">
        /// A member of the ToneSortingOrder enumeration that specifies in which order the detected tones have 
        /// to arranged.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public MultipleToneInformationComplex(ComplexDouble[] signal, double samplingFrequency, double threshold, int maximumToneCount, ToneSortingOrder sortingOrder)
        {
			// Created before any argument check, so the licenser runs even when the arguments are
			// rejected.
			var l = new NationalInstruments.Restricted.AnalysisLicenser ();
			if (signal == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}
            
            // Initialize checks signal for null again, so this check only decides which of the two
            // throws is reached first.
            Initialize(signal, samplingFrequency, threshold, maximumToneCount, sortingOrder);
        }

		/// <summary>
		/// Initializes a new instance of the MultipleToneInformationComplex class.
		/// </summary>
		/// <param name="signal">
		/// An array of type ComplexDouble containing the input signal.
		/// </param>
		/// <param name="samplingFrequency">
		/// The sampling frequency in hertz.
		/// </param>
		/// <param name="threshold">
		/// Threshold amplitude  value below which the peaks in the spectrum of the signal are to be discarded.
		/// </param>
		/// <param name="maximumToneCount">
		/// The number of peaks to be detected. Any peaks detected above this count is automatically discarded.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public MultipleToneInformationComplex(ComplexDouble[] signal, double samplingFrequency, double threshold, int maximumToneCount)
			: this(signal, samplingFrequency, threshold, maximumToneCount, ToneSortingOrder.IncreasingFrequency)
		{  }

        /// <summary>
		/// Gets an array of amplitudes of the detected tones.
		/// </summary>
		/// <returns>
		/// An array of type double containing the amplitudes of the detected tones.
		/// </returns>
		public double[] GetAmplitudes() 
		{
			//
			//  The returned array has to have the same number of elements as the
			//  number of detected tones.
			//

			double[] amplitudes = new double[this.DetectedToneCount];
			// The loop copies only the detected entries. With 3 tones found and a maximum of 8,
			// the result has 3 elements and the 5 unused slots are dropped.
			for (int i = 0; i < amplitudes.Length; i++) 
			{
				amplitudes[i] = this.amplitudes[i];
			}

			//  All done.
			return amplitudes;
		}
        
        /// <summary>
        /// Gets an array of frequencies of the detected tones.
        /// </summary>
        /// <returns>
        /// An array of type double containing the frequencies of the detected tones.
        /// </returns>
        public double[] GetFrequencies()
        {
			//
			//  The returned array has to have the same number of elements as the
			//  number of detected tones.
			//
            
			double[] frequencies = new double[this.DetectedToneCount];
			for (int i = 0; i < frequencies.Length; i++) 
			{
				frequencies[i] = this.frequencies[i];
			}

			//  All done.
			return frequencies;
        }

        /// <summary>
        /// Gets an array of phases of the detected tones.
        /// </summary>
        /// <returns>
        /// An array of type double containing the phases of the detected tones.
        /// </returns>
        public double[] GetPhases()
        {
			//
			//  The returned array has to have the same number of elements as the
			//  number of detected tones.
			//
            
			double[] phases = new double[this.DetectedToneCount];
			for (int i = 0; i < phases.Length; i++) 
			{
				phases[i] = this.phases[i];
			}

			//  All done.
			return phases;
		}

		/// <summary>
		/// Gets an array containing the complete input signal.
		/// </summary>
		/// <returns>
		/// The complete input signal as an array of type ComplexDouble.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public ComplexDouble[] GetInputSignal() 
		{
			// The period is written to the cached field as well. CreateInputSignal has already
			// stored the same value there, so nothing changes.
			return GetInputSignal(out inputTimePeriod);
        }

        /// <summary>
		/// Gets an array containing the complete input signal.
		/// </summary>
		/// <param name="timePeriod">
		/// The time period for which the returned signal is valid.
		/// </param>
		/// <returns>
		/// The complete input signal as an array of type ComplexDouble.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public ComplexDouble[] GetInputSignal(out double timePeriod) 
        {
			// Passes the cache fields themselves as out arguments. After the first call this hands
			// them their own values, so the cache stays unchanged.
			CreateInputSignal(out inputData, out timePeriod, out inputSpectrum, out inputStartFrequency, out inputFrequencyResolution);

			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			ComplexDouble[] resultArray = new ComplexDouble[inputData.Length];
			// Returns a copy, so a caller that edits the result cannot corrupt the cached waveform
			// that later calls return.
			inputData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the input signal and its spectrum once and returns the stored results.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void CreateInputSignal(out ComplexDouble[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
			// The input, detected and residual paths each make their own native call. The first
			// request of each kind pays for a full computation.
			if (!computedInputData)
			{
				inputData = new ComplexDouble[signal.Length];
				// The spectrum gets one element per sample of the complex signal, unlike the real
				// single-tone case, which uses about half that number.
				inputSpectrum = new double[numberOfSamples];

				// This call also writes the tone count and the frequency, amplitude and phase
				// arrays again, so they reflect the most recent native call.
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc384(signal,
                            (IntPtr)signal.Length,
                            this.SignalTimeIncrement,
                            order,
                            SignalComponentKind.ToneInput,
                            intThreshold,
                            numberOfTones,
                            out numberOfDetectedTones,
                            frequencies,
                            amplitudes,
                            phases,
                            inputData,
                            out inputTimePeriod,
                            inputSpectrum,
                            out inputStartFrequency,
                            out inputFrequencyResolution));

				// Set only after validation succeeds. If validation throws, the flag stays false
				// and the next request retries the computation.
				computedInputData = true;
			}

			data = this.inputData;
			timePeriod = this.inputTimePeriod;
			spectrum = this.inputSpectrum;
			startFrequency = this.inputStartFrequency;
			frequencyResolution = this.inputFrequencyResolution;
        }

        /// <summary>
        /// Gets the spectrum of the input signal.
        /// </summary>
        /// <returns>
        /// An array of type double containing the spectrum of the input signal.
        /// </returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignalSpectrum()
        {
			// Routes the start frequency and resolution into the fields they already come from, so
			// the cache keeps its values.
			return GetInputSignalSpectrum(out inputStartFrequency, out inputFrequencyResolution);
		}
		
		/// <summary>
		/// Gets the spectrum of the input signal.
		/// </summary>
		/// <param name="startFrequency">
		/// The first frequency in the spectrum of the input signal.
		/// </param>
		/// <param name="frequencyResolution">
		/// The increment between successive frequencies, i.e., the resolution between 
		/// successive frequencies.
		/// </param>
		/// <returns>
		/// An array of type double containing the spectrum of the input signal.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public double[] GetInputSignalSpectrum(out double startFrequency, out double frequencyResolution)
		{
			// The caller's out arguments receive the cached start frequency and resolution. The
			// time period and arrays go back into their own fields.
			CreateInputSignal(out inputData, out inputTimePeriod, out inputSpectrum, out startFrequency, out frequencyResolution);

			// Create a local array and copy the computed spectrum into this array.
			// The local array is returned.
			double[] resultArray = new double[inputSpectrum.Length];
			// Returns a copy for the same reason as the waveform getters: the cached spectrum must
			// not be shared with callers.
			inputSpectrum.CopyTo(resultArray, 0);

			return resultArray; 
        }

        /// <summary>
        /// Gets an array containing the waveform corresponding to all the detected tones
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] GetDetectedSignal()
        {
			return GetDetectedSignal(out detectedTimePeriod);
        }

        /// <summary>
        /// Gets an array containing the waveform corresponding to all the detected tones
        /// </summary>
        /// <param name="timePeriod">
        /// The time period for which the returned signal is valid.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] GetDetectedSignal(out double timePeriod)
        {
			// Uses the same caching pattern as the input signal, with its own flag and fields.
			CreateDetectedSignal(out detectedData, out timePeriod, out detectedSpectrum, out detectedStartFrequency, out detectedFrequencyResolution);
            
			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			ComplexDouble[] resultArray = new ComplexDouble[detectedData.Length];
			detectedData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the detected signal and its spectrum once and returns the stored results.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void CreateDetectedSignal(out ComplexDouble[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
			// Computed separately from the input and residual data. The component kind passed to
			// the native call is what selects the detected waveform.
			if (!computedDetectedData)
			{
				detectedData = new ComplexDouble[signal.Length];
				detectedSpectrum = new double[numberOfSamples];

				// The tone count and the tone arrays are overwritten here as a side effect,
				// exactly as on the input path.
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc384(signal,
                            (IntPtr)signal.Length,
                            this.SignalTimeIncrement,
                            order,
                            SignalComponentKind.ToneOutput,
                            intThreshold,
                            numberOfTones,
                            out numberOfDetectedTones,
                            frequencies,
                            amplitudes,
                            phases,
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
        /// Gets the spectrum of the signal that comprises all the detected tones.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignalSpectrum()
        {
			return GetDetectedSignalSpectrum(out detectedStartFrequency, out detectedFrequencyResolution);
		}
		
		/// <summary>
		/// Gets the spectrum of the signal that comprises all the detected tones.
		/// </summary>
		/// <param name="startFrequency">
		/// The first frequency in the spectrum of the detected signal.
		/// </param>
		/// <param name="frequencyResolution">
		/// The increment between successive frequencies, i.e., the resolution between 
		/// successive frequencies.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public double[] GetDetectedSignalSpectrum(out double startFrequency, out double frequencyResolution)
		{
			// Fills only the caller's start frequency and resolution; the other out arguments
			// write back into their own cache fields.
			CreateDetectedSignal(out detectedData, out detectedTimePeriod, out detectedSpectrum, out startFrequency, out frequencyResolution);

			//  Crete a local array and copy the computed spectrum into the array.
			//  The local array is then returned.
			double[] resultArray = new double[detectedSpectrum.Length];
			detectedSpectrum.CopyTo(resultArray, 0);

			return resultArray;
        }

		/// <summary>
        /// Gets an array containing the residual signal, the difference between the input signal and 
        /// the signal comprising of all the detected tones.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] GetResidualSignal()
        {
			return GetResidualSignal(out residualTimePeriod);
		}

        /// <summary>
        /// Gets an array containing the residual signal, the difference between the input signal and 
        /// the signal comprising of all the detected tones.
        /// </summary>
        /// <param name="timePeriod">
        /// The time period for which the returned signal is valid.
        /// </param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] GetResidualSignal(out double timePeriod)
        {
			// Follows the same caching pattern as the input and detected signals, with its own
			// flag and fields.
			CreateResidualSignal(out residualData, out timePeriod, out residualSpectrum, out residualStartFrequency, out residualFrequencyResolution);
            
			//  Crete a local array and copy the computed array into it.
			//  The local array is then returned.
			ComplexDouble[] resultArray = new ComplexDouble[residualData.Length];
			residualData.CopyTo(resultArray, 0);

			return resultArray;
        }

        /// <summary>
        /// Computes the residual signal and its spectrum once and returns the stored results.
        /// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		void CreateResidualSignal(out ComplexDouble[] data, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution)
        {
            // The residual is requested from the native routine directly. It is not formed by
            // subtracting the cached detected signal from the input.
            if (!computedResidualData)
            {
                // Initialize the objects that need initializing
				residualData = new ComplexDouble[signal.Length];
				// The residual spectrum has one element per sample, like the other spectra of the
				// complex signal.
				residualSpectrum = new double[numberOfSamples];

				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc384(signal,
                            (IntPtr)signal.Length,
                            this.SignalTimeIncrement,
                            order,
                            SignalComponentKind.ToneResidual,
                            intThreshold,
                            numberOfTones,
                            out numberOfDetectedTones,
                            frequencies,
                            amplitudes,
                            phases,
                            residualData,
                            out residualTimePeriod,
                            residualSpectrum,
                            out residualStartFrequency,
                            out residualFrequencyResolution));

				// Once this is set, repeated calls return the stored residual without calling the
				// native routine again.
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
				// Example: a sampling frequency of 1000 Hz with 500 samples gives an increment of
				// 2 Hz.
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
				// Initialize rejects a sampling frequency of zero or less, so this value is always
				// finite and positive. Example: 1000 Hz gives 0.001 s.
				return 1 / sampFreq;
			}
		}

		/// <summary>
		/// Gets the number of tones that were detected in the spectrum of the signal.
		/// </summary>
		public int DetectedToneCount
		{
			get
			{
				// Reflects the last native call made, either detection in Initialize or a later
				// waveform rebuild.
				return numberOfDetectedTones;
			}
		}

		/// <summary>
		/// Validates the arguments, copies the input and runs tone detection. Every getter depends
		/// on the state this method leaves behind.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		void Initialize(ComplexDouble[] signal, 
			double samplingFrequency, 
			double threshold, 
			int maximumToneCount, 
			ToneSortingOrder sortingOrder)
		{
			// Repeats the constructor's null check so this method stays safe if it is reached
			// another way.
			if (signal == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}

			//  Check the length of the inputSpectrum signal.. it has to have a minimum of 6 samples
			//  to be a viable input signal.
			if (signal.Length < 6)
			{
				// Fewer than 6 samples are rejected. A 5-sample array throws here; a 6-sample
				// array passes.
				throw ExceptionBuilderBase.ArgumentOutOfRange("signal", "The input signal needs a minimum of 6 samples for a meaningful computation.");
			}

			if (samplingFrequency <= 0.0)
			{
				// The sampling frequency must be positive, because SignalTimeIncrement divides by
				// it.
				throw ExceptionBuilder.ArgumentLEZero("samplingFrequency");
			}
			
			if (maximumToneCount <= 0)
			{
				// Rejects zero as well as negative values, because zero would leave no room to
				// store any tone.
				throw ExceptionBuilder.ArgumentLTZero("maximumToneCount");
            }

            // Rejects values cast to ToneSortingOrder that are not named members, before they
            // reach the native routine.
            if (!Enum.IsDefined(typeof(ToneSortingOrder), sortingOrder))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("sortingOrder", (int)sortingOrder, typeof(ToneSortingOrder));
            }

			//  Store a copy of the members.
			this.signal = new ComplexDouble[signal.Length];
            // The signal is copied before any native call, so every computation sees the same
            // samples.
            signal.CopyTo(this.signal, 0);
			numberOfSamples = signal.Length;
			this.sampFreq = samplingFrequency;
			// The threshold is not range-checked and is passed to every native call unchanged.
			this.intThreshold = threshold;
			this.order = sortingOrder;
			numberOfTones = maximumToneCount;

			//  Process the inputSpectrum signal
			//  Detect the tones in the signal.
			frequencies = new double[numberOfTones];
			// All three arrays need room for the maximum tone count, because the native routine
			// fills them up to that size.
			amplitudes = new double[numberOfTones];
			phases = new double[numberOfTones];
            
			// The native routine fills at most the maximum tone count and reports how many tones
			// it actually found. A failing result is turned into an exception by the validation
			// call.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc383(this.signal,
                (IntPtr)this.signal.Length,
                this.SignalTimeIncrement,
                order,
                intThreshold,
                numberOfTones,
                out numberOfDetectedTones,
                frequencies,
                amplitudes,
                phases));
        }
	}
}
