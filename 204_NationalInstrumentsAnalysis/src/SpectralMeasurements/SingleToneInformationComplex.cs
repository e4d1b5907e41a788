using System;
using System.Security.Permissions;
using System.Collections;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
namespace NationalInstruments.Analysis.SpectralMeasurements {

	/// <summary>Provides single tone information for a complex signal by using interpolated DFT (IpDFT) method.</summary>
	[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
	public sealed class SingleToneInformationComplex {
		/// <summary>
		/// The static constructor creates an AnalysisLicenser once, before any member of this type
		/// is first used. The instance constructor also creates one.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		static SingleToneInformationComplex() { AnalysisLicenser createLicenseVariable = new AnalysisLicenser(); 
			resultsToDefaultValue = new Hashtable(10);
			sqrt2 = System.Math.Sqrt(2); }
		/// <summary>Computes the frequency, amplitude, and phase of a complex signal by using interpolated DFT (IpDFT) method.</summary>
		/// <param name="signal">An array of complex representing the signal.</param>
		/// <param name="samplingFrequency">The sampling rate in Hertz.</param>
		/// <param name="approximateFrequency">An approximate value of the tone.</param>
		/// <param name="searchWidthInPercent">The percentage of the frequency resolution of the FFT used to search for the maximum peak in the signal spectrum.</param>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public SingleToneInformationComplex(ComplexDouble[] signal, double samplingFrequency, double approximateFrequency, double searchWidthInPercent) { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			if( signal == null ) {
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}
			
			// Initialize copies the signal and runs the tone estimate at once, so Frequency,
			// Amplitude and Phase are ready when the constructor returns. The component signals
			// and spectra are left for the Get methods to compute on demand.
			Initialize(signal, samplingFrequency, approximateFrequency, searchWidthInPercent);
		}

		/// <summary>Computes the frequency, amplitude, and phase of a complex signal by using interpolated DFT (IpDFT) method.</summary>
		/// <param name="signal">An array of complex representing the signal.</param>
		/// <param name="samplingFrequency">The sampling rate in Hertz.</param>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public SingleToneInformationComplex(ComplexDouble[] signal, double samplingFrequency) : this( signal, samplingFrequency, samplingFrequency, 0.0 ) {}
				
		 /// <summary>Returns the amplitude of the tone.</summary>
		public double Amplitude { get { return amplitude; }}
		/// <summary>Returns the frequency of the tone.</summary>
		public double Frequency { get { return frequency; }}
		/// <summary>Returns the phase of the tone.</summary>
		public double Phase { get { return phase; }}

		/// <summary>Returns the input signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetInputSignal() {
			
			double timePeriod;
			return GetInputSignal(out timePeriod);
			
		}

		/// <summary>Returns the input signal and the signal duration.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetInputSignal(out double timePeriod) {
			// The private overload fills and caches the fields. A copy is returned so that a
			// caller writing to the result cannot change the cached input signal or what later
			// calls return.
			GetInputSignal(out inputSignal, out timePeriod, out inputSignalSpectrum, out startFrequencyFFTinput, out frequencyResolutionFFTinput);
			ComplexDouble[] arrayToReturn = new ComplexDouble[inputSignal.Length];
			inputSignal.CopyTo( arrayToReturn, 0 );
			return arrayToReturn;
		}
		/// <summary>Computes the input signal, FFT spectrum, and time period.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		private void GetInputSignal(out ComplexDouble[] signalOut, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution) {
			// The input component is computed by the native routine at most once per instance.
			// Later calls reuse the cached arrays and scalars.
			if ( !inputSignalResultsComputed ) {
				this.inputSignal = new ComplexDouble[ signal.Length ];
				// Both buffers are filled by the native routine. The time signal gets one entry
				// per sample, and the spectrum gets numOfFFTpoints entries, which Initialize set
				// to the same length.
				inputSignalSpectrum = new double[ numOfFFTpoints ];
				// Besides the component arrays, this call writes frequency, amplitude and phase
				// again. The properties therefore hold whatever the most recent computation
				// produced.
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc382(signal, (IntPtr)signal.Length, SignalTimeIncrement, ref ttSingleComplex, SignalComponentKind.Input, out frequency, out amplitude, out phase, this.inputSignal, out timeOfInputSignal, inputSignalSpectrum, out startFrequencyFFTinput, out frequencyResolutionFFTinput));
				inputSignalResultsComputed = true;
			}
			signalOut = this.inputSignal;
			timePeriod = timeOfInputSignal;
			spectrum = inputSignalSpectrum;
			startFrequency = startFrequencyFFTinput;
			frequencyResolution = frequencyResolutionFFTinput;
		}
		
		/// <summary>Returns the FFT spectrum of the input signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetInputSignalSpectrum() {
			
			double startFrequency,frequencyResolution;
			return GetInputSignalSpectrum(out startFrequency, out frequencyResolution);
			
		}

		/// <summary>Returns the FFT spectrum of the input signal with the start frequency and the frequency resolution.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetInputSignalSpectrum(out double startFrequency, out double frequencyResolution) {
			GetInputSignal(out inputSignal, out timeOfInputSignal, out inputSignalSpectrum, out startFrequency, out frequencyResolution);
			 double[] arrayToReturn = new double[inputSignalSpectrum.Length];
			 inputSignalSpectrum.CopyTo( arrayToReturn, 0 );
			 return arrayToReturn;
		}
				
		/// <summary>Returns the detected signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetDetectedSignal() {
			
			double timePeriod;
			return GetDetectedSignal(out timePeriod);
			
		}

		/// <summary>Returns the detected signal with the signal duration.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetDetectedSignal(out double timePeriod) {
			GetDetectedSignal(out detectedSignal, out timePeriod, out detectedSignalSpectrum, out startFrequencyFFTdetected, out frequencyResolutionFFTdetected); 
			ComplexDouble[] arrayToReturn = new ComplexDouble[detectedSignal.Length];
			detectedSignal.CopyTo( arrayToReturn, 0 );
			return arrayToReturn;
		}		
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		private void GetDetectedSignal(out ComplexDouble[] signalOut, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution) {
			// This uses the same caching as the input component, keyed on
			// detectedSignalResultsComputed. The native call differs only in
			// SignalComponentKind.Detected.
			if ( !detectedSignalResultsComputed ) {
				this.detectedSignal = new ComplexDouble[ signal.Length ];	
				detectedSignalSpectrum = new double[ numOfFFTpoints ];
				
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc382(signal, (IntPtr)signal.Length, SignalTimeIncrement, ref ttSingleComplex, SignalComponentKind.Detected, out frequency, out amplitude, out phase, this.detectedSignal, out timeOfDetectedSignal, detectedSignalSpectrum, out startFrequencyFFTdetected, out frequencyResolutionFFTdetected));
				detectedSignalResultsComputed = true;
			} 
			signalOut = this.detectedSignal;
			timePeriod = timeOfDetectedSignal;
			spectrum = detectedSignalSpectrum;
			startFrequency = startFrequencyFFTdetected;
			frequencyResolution = frequencyResolutionFFTdetected;
		}

		/// <summary>Returns the FFT spectrum of the detected signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetDetectedSignalSpectrum() {
			
			double startFrequency,frequencyResolution;
			return GetDetectedSignalSpectrum(out startFrequency, out frequencyResolution);
			
		}

		/// <summary>Returns the FFT spectrum of the detected signal with the start frequency and the frequency resolution.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetDetectedSignalSpectrum(out double startFrequency, out double frequencyResolution) {
				GetDetectedSignal(out detectedSignal, out timeOfDetectedSignal, out detectedSignalSpectrum, out startFrequency, out frequencyResolution);
				double[] arrayToReturn = new double[detectedSignalSpectrum.Length];
				detectedSignalSpectrum.CopyTo( arrayToReturn, 0 );
				return arrayToReturn;
		}

		/// <summary>Returns the residual signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetResidualSignal() {
			
			double timePeriod;
			return GetResidualSignal(out timePeriod);
			
		}

		/// <summary>Returns the residual signal with the signal duration.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public ComplexDouble[] GetResidualSignal(out double timePeriod) {
				
				GetResidualSignal(out residualSignal, out timePeriod, out residualSignalSpectrum, out startFrequencyFFTresidual, out frequencyResolutionFFTresidual);
				ComplexDouble[] arrayToReturn = new ComplexDouble[residualSignal.Length];
				residualSignal.CopyTo( arrayToReturn, 0);
				return arrayToReturn;
		}
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		private void GetResidualSignal(out ComplexDouble[] signalOut, out double timePeriod, out double[] spectrum, out double startFrequency, out double frequencyResolution) {
			// This uses the same caching as the input component, keyed on
			// residualSignalResultsComputed. The native call differs only in
			// SignalComponentKind.Residual.
			if ( !residualSignalResultsComputed ) {
				this.residualSignal = new ComplexDouble[ signal.Length ];
				residualSignalSpectrum = new double[ numOfFFTpoints ];
				AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc382(signal, (IntPtr)signal.Length, SignalTimeIncrement, ref ttSingleComplex, SignalComponentKind.Residual, out frequency, out amplitude, out phase, this.residualSignal, out timeOfResidualSignal, residualSignalSpectrum, out startFrequencyFFTresidual, out frequencyResolutionFFTresidual));
				residualSignalResultsComputed = true;
			}
			signalOut = this.residualSignal;
			timePeriod = timeOfResidualSignal;
			spectrum = residualSignalSpectrum;
			startFrequency = startFrequencyFFTresidual;
			frequencyResolution = frequencyResolutionFFTresidual;
		}

		/// <summary>Returns the FFT spectrum of the residual signal.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetResidualSignalSpectrum() {
			
			double startFrequency,frequencyResolution;
			return GetResidualSignalSpectrum(out startFrequency, out frequencyResolution);
			
		}

		/// <summary>Returns the FFT spectrum of the residual signal with the start frequency and the frequency resolution.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public double[] GetResidualSignalSpectrum(out double startFrequency, out double frequencyResolution) {
				GetResidualSignal(out residualSignal, out timeOfResidualSignal, out residualSignalSpectrum, out startFrequency, out frequencyResolution);
				double[] arrayToReturn = new double[residualSignalSpectrum.Length];
				residualSignalSpectrum.CopyTo( arrayToReturn, 0);
				return arrayToReturn;
		}
				
		/// <summary>Returns the frequency increment in the FFT for the input signal.</summary>
		public double SpectrumFrequencyIncrement {
			// This is the bin spacing of an FFT as long as the signal. For example, 1000 Hz over
			// 500 samples gives 2 Hz.
			get { return samplingFrequency/signal.Length;}
		}
		
		/// <summary>Returns the input signal time increment.</summary>
		public double SignalTimeIncrement {
			// This is the sample spacing in seconds; for example, 1000 Hz gives 0.001 s.
			// Initialize rejects samplingFrequency <= 0, so the value is finite and positive once
			// an instance exists.
			get { return 1.0/samplingFrequency; }
		}
		/// <summary>Computes the frequency, amplitude, and phase of a complex signal by using interpolated DFT (IpDFT) method.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		private void Initialize(ComplexDouble[] inputSignal, double samplingFrequency, double searchFrequency, double searchWidth) {
			if( inputSignal == null ) {
				throw ExceptionBuilderBase.ArgumentNull("signal");
			}
			// Fewer than 6 samples is rejected before any native call is made.
			if (inputSignal.Length < 6) {
				throw ExceptionBuilderBase.ArgumentOutOfRange("signal", "The input signal needs a minimum of 6 samples for a meaningful computation.");
			}
			if (samplingFrequency <= 0.0) {
				throw ExceptionBuilder.ArgumentLEZero("samplingFrequency");
			}
			
			// numOfFFTpoints equals the signal length, so every spectrum buffer later has one
			// entry per sample.
			numOfFFTpoints = inputSignal.Length;
			// A private copy is kept because the component arrays are computed later from
			// this.signal. Changes made to the caller's array after construction do not affect
			// them.
			this.signal = new ComplexDouble[ inputSignal.Length ];
			inputSignal.CopyTo( this.signal, 0 );
			
			// The search frequency and width are stored as one pair. The same pair is passed by
			// reference to this native call and to every later component computation.
			ttSingleComplex = new DoublePair(searchFrequency, searchWidth);
			// This must be stored before the native call below, which reads it through
			// SignalTimeIncrement.
			this.samplingFrequency = samplingFrequency;
			
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc381(this.signal, (IntPtr)this.signal.Length, this.SignalTimeIncrement, ref ttSingleComplex, out this.frequency, out this.amplitude, out this.phase));
		}
		
		static Hashtable resultsToDefaultValue;
		static double sqrt2;
		
		double amplitude;
		double frequency;
		double samplingFrequency;
		double phase;
		int numOfFFTpoints;
		ComplexDouble[] signal;

		ComplexDouble[] inputSignal;
		ComplexDouble[] detectedSignal;
		ComplexDouble[] residualSignal;
		double[] inputSignalSpectrum;
		double[] detectedSignalSpectrum;
		double[] residualSignalSpectrum;
		double timeOfInputSignal;
		double timeOfDetectedSignal;
		double timeOfResidualSignal;
		double startFrequencyFFTinput;
		double startFrequencyFFTdetected;
		double startFrequencyFFTresidual;
		double frequencyResolutionFFTinput;
		double frequencyResolutionFFTdetected;
		double frequencyResolutionFFTresidual;
		
		bool inputSignalResultsComputed;
		bool detectedSignalResultsComputed;
		bool residualSignalResultsComputed;
		
		DoublePair ttSingleComplex;
	}
}
