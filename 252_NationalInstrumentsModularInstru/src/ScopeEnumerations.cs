using System.Linq;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// The status of the current acquisition.
    /// </summary>
    public enum ScopeAcquisitionStatus
    {
        /// <summary>
        /// The acquisition is complete.
        /// </summary>
        Complete = 1,

        /// <summary>
        /// The acquisition is in progress.
        /// </summary>
        InProgress = 0,

        /// <summary>
        /// The state of the acquisition is unknown.
        /// </summary>
        Unknown = -1
    } 


    /// <summary>
    /// The type of the acquisition.
    /// </summary>
    public enum ScopeAcquisitionType
    {
        /// <summary>
        /// This is a normal acquisition.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// This is a Flexible Resolution acquisition, which allows you to choose a sample rate lower than
        /// the maximum supported by the device.
        /// </summary>
        FlexibleResolution = 1001,

        /// <summary>
        /// This is a digital downconverted (DDC) acquisition.
        /// </summary>
        Ddc = 1002
    } 


    /// <summary>
    /// Additional measurement to perform on the results of the scalar measurement specified by the Timing Scalar Measurement, Voltage Scalar Measurement, Energy Scalar Measurement, or Power Scalar Measurement attribute.
    /// </summary>
    public enum ScopeArrayMeasurementType
    {
        /// <summary>
        /// Do not perform an additional result-array operation.
        /// </summary>
        NoMeasurement = 4000,

        /// <summary>
        /// Perform an amplitude histogram measurement on the results of the measurement specified by the voltage (or power) scalar measurement attribute.
        /// </summary>
        LastAcquisitionHistogram = 4001,

        /// <summary>
        /// Perform an FFT on the results of the measurement specified by the timing scalar measurement attribute. Return the phase of the power spectrum.
        /// </summary>
        FftPhaseSpectrum = 4002,

        /// <summary>
        /// Perform an FFT on the results of the measurement specified by the timing scalar measurement attribute. Return the voltage RMS of the power spectrum.
        /// </summary>
        FftAmplitudeSpectrumVoltsRms = 4003,

        /// <summary>
        /// Perform an amplitude histogram measurement on multiple acquisitions.
        /// </summary>
        MultipleAcquisitionVoltageHistogram = 4004,

        /// <summary>
        /// Perform an time interval or frequency histogram measurement on multiple acquisitions.
        /// </summary>
        MultipleAcquisitionTimeHistogram = 4005,

        /// <summary>
        /// Integrate the results of the scalar voltage (or power) measurement.
        /// </summary>
        ArrayIntegral = 4006,

        /// <summary>
        /// Calculate the derivative of the result array.  This measurement uses the standard derivative kernel [-1 0 1]/2.
        /// </summary>
        Derivative = 4007,

        /// <summary>
        /// Calculate the inverse of the result array.
        /// </summary>
        Inverse = 4008,

        /// <summary>
        /// Apply a Hanning window to the result array.
        /// </summary>
        HanningWindow = 4009,

        /// <summary>
        /// Apply a flat-top window to the result array
        /// </summary>
        FlatTopWindow = 4010,

        /// <summary>
        /// Use polynomialinterpolation to find the intersections of the first derivative of the polynomial with the line (Slope * x + intercept) in order to calculate the extrema of the polynomial.
        /// </summary>
        PolynomialInterpolation = 4011,

        /// <summary>
        /// Perform point-by-point multiplication of the results of the scalar waveform measurements.
        /// </summary>
        MultiplyChannels = 4012,

        /// <summary>
        /// Perform point-by-point addition of the results of the scalar waveform measurements.
        /// </summary>
        AddChannels = 4013,

        /// <summary>
        /// Perform point-by-point subtraction of the results of the scalar waveform measurements.
        /// </summary>
        SubtractChannels = 4014,

        /// <summary>
        /// Perform point-by-point division of the results of the scalar waveform measurements.
        /// </summary>
        DivideChannels = 4015,

        /// <summary>
        /// Perform an averaging on multiple acquisitions.
        /// </summary>
        MultipleAcquisitionAverage = 4016,

        /// <summary>
        /// Apply a Butterworth filter to the result array.
        /// </summary>
        ButterworthFilter = 4017,

        /// <summary>
        /// Apply a Chebyshev filter to the result array. 
        /// </summary>
        ChebyshevFilter = 4018,

        /// <summary>
        /// Perform an FFT on the results of the measurement specified by the timing scalar measurement attribute.  Return the amplitude spectrum in dB.
        /// </summary>
        FftAmplitudeSpectrumDB = 4019,

        /// <summary>
        /// Apply a Hamming window to the result array.
        /// </summary>
        HammingWindow = 4020,

        /// <summary>
        /// Apply a window's FIR filter to the result array.
        /// </summary>
        WindowedFirFilter = 4021,

        /// <summary>
        /// Apply a Bessel filter to the result array.
        /// </summary>
        BesselFilter = 4022,

        /// <summary>
        /// Apply a triangle window to the result array.
        /// </summary>
        TriangleWindow = 4023,

        /// <summary>
        /// Apply a Blackman window to the result array.
        /// </summary>
        BlackmanWindow = 4024,

        /// <summary>
        /// Calculate the Vertical Offset of the each record.
        /// </summary>
        ArrayOffset = 4025,

        /// <summary>
        /// Calculate the Vertical Gain of each record.
        /// </summary>
        ArrayGain = 4026
    } 


    /// <summary>
    /// Controls the cable sense mode for those devices which support dynamic changes to their vertical range. Please see the specific device help file for more information.
    /// </summary>
    public enum ScopeCableSenseMode
    {
        /// <summary>
        /// Cable sense capabilities are disabled. This is the default behavior.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Cable sense mode dynamically determines what current range is optimal for your probe and potentially re-tunes your device to accomodate it.
        /// </summary>
        OnDemand = 1
    }


    /// <summary>
    /// Specifies whether a channel is a single-ended or differential channel.
    /// </summary>
    public enum ScopeChannelTerminalConfiguration
    {
        /// <summary>
        /// The channel is a single-ended channel.
        /// </summary>
        SingleEnded = 0,

        /// <summary>
        /// The channel is an unbalanced differential channel.
        /// </summary>
        UnbalancedDifferential = 1,

        /// <summary>
        /// The channel is a differential channel.
        /// </summary>
        Differential = 2
    } 


    /// <summary>
    /// Specifies whether to acquire real or complex data.  The NI 5620, NI 5621, NI 5640R, NI 5641R,
    /// NI 5644R, and NI 5645R do not support complex data acquisitions.
    /// </summary>
    public enum ScopeDdcDataProcessingMode
    {
        /// <summary>
        /// The data is in the form of a waveform, with a single element for each sample.
        /// </summary>
        Real = 0,

        /// <summary>
        /// The data is in units of complex pairs, with the first value being the real part and the second
        /// value being the imaginary part.
        /// </summary>
        Complex = 1
    }


    /// <summary>
    /// Fetch position to use when you specify an offset.
    /// </summary>
    public enum ScopeFetchRelativeTo
    {
        /// <summary>
        /// Specifies to fetch from a relative offset from the start of a record.
        /// </summary>
        Start = 482,

        /// <summary>
        /// Specifies to fetch from a relative offset from the trigger.
        /// </summary>
        Trigger = 483,

        /// <summary>
        /// Specifies to fetch from a relative offset from the pretrigger sample.
        /// </summary>
        Pretrigger = 477,

        /// <summary>
        /// Specifies to fetch from a relative offset from the current position in the dataset.
        /// </summary>
        Now = 481,

        /// <summary>
        /// Specifies to fetch from a relative offset from the read pointer position.
        /// </summary>
        ReadPointer = 388,
    } 


    /// <summary>
    ///  The type of filter to use when measuring the output of a Flex FIR Anti-Aliasing filter.
    /// </summary>
    public enum ScopeFlexFirAntiAliasFilterType
    {
        /// <summary>
        /// No windowing and 48 taps.
        /// </summary>
        Tap48Standard = 0,

        /// <summary>
        /// Hanning windowing and 48 taps.
        /// </summary>
        Tap48Hanning = 1,

        /// <summary>
        /// Hanning windowing and 16 taps.
        /// </summary>
        Tap16Hanning = 2,

        /// <summary>
        /// Hanning windowing and 8 taps.
        /// </summary>
        Tap8Hanning = 3
    }


    /// <summary>
    /// Specifies the condition of the glitch for the Glitch trigger mode.
    /// </summary>
    public enum ScopeGlitchTriggerCondition
    {
        /// <summary>
        /// Specifies that the Glitch condition is met when a glitch is less than the specified amount of time.
        /// </summary>
        LessThan = 1,

        /// <summary>
        /// Specifies that the Glitch condition is met when a glitch is greater than the specified amount of time.
        /// </summary>
        GreaterThan = 2
    } 


    /// <summary>
    /// The type of the measurement filter.
    /// </summary>
    public enum ScopeMeasurementFilterType
    {
        /// <summary>
        /// Measures the low pass output of the filter.
        /// </summary>
        LowPass = 0,

        /// <summary>
        /// Measures the high pass output of the filter.
        /// </summary>
        HighPass = 1,

        /// <summary>
        /// Measures the bandpass output of the filter.
        /// </summary>
        BandPass = 2,

        /// <summary>
        /// Measures the bandstop output of the filter.
        /// </summary>
        BandStop = 3
    }


    /// <summary>
    /// This is the window used in the single window FIR filter.
    /// </summary>
    public enum ScopeMeasurementFirFilterWindow
    {
        /// <summary>
        /// This option will not do any rolling off of the values in intermediate waveform and as a result
        /// the FIR filter output might have Gibbs phenomenon. The number of taps in the filter is controlled by 
        /// the Measurement Number of FIR Filter Taps parameter.
        /// </summary>
        None = 0,

        /// <summary>
        /// This option applies a Hanning window to the intermediate waveform before calculating the FIR filter.
        /// </summary>
        HanningWindow = 409,

        /// <summary>
        /// This option applies a Flat-Top window to the intermediate waveform before calculating the FIR filter.
        /// </summary>
        FlatTopWindow = 410,

        /// <summary>
        /// This option applies a Hamming window to the intermediate waveform before calculating the FIR filter.
        /// </summary>
        HammingWindow = 420,

        /// <summary>
        /// This option applies a Triangle window to the intermediate waveform before calculating the FIR filter.
        /// </summary>
        TriangleWindow = 423,

        /// <summary>
        /// This option applies a Blackman window to the intermediate waveform before calculating the FIR filter.
        /// </summary>
        BlackmanWindow = 424
    }


    /// <summary>
    /// This is the method using to determine the upper and lower reference points used when calculating x percent measurements.
    /// </summary>
    public enum ScopeMeasurementPercentageMethod
    {
        /// <summary>
        /// The upper and lower reference points are calculated using the percentage of the difference between the Low Reference and High Reference attributes.  This option is useful for measuring shoot through current in MOSFETs.
        /// </summary>
        LowHigh = 0,

        /// <summary>
        /// The upper and lower reference points are calculated using the percentage of the difference between the minimum and maxmimum of the waveform.
        /// </summary>
        MinMax = 1,

        /// <summary>
        /// The upper and lower reference points are computed using the respective percentages of the waveform's top and base level voltages, which are themselves computed using a histogram.  This option is useful in measuring duty cycles and widths.
        /// </summary>
        BaseTop = 2
    } 


    /// <summary>
    /// Specifies whether to use percentage or volts as the reference level unit for the measurements.
    /// </summary>
    public enum ScopeMeasurementReferenceLevelUnits
    {
        /// <summary>
        /// All reference levels are specified in Volts.
        /// </summary>
        Voltage = 0,

        /// <summary>
        /// All reference levels are specified in Percentages.
        /// </summary>
        Percentage = 1
    }


    /// <summary>
    /// Controls whether an error is returned for an overflow during FetchWaveform or FetchDoubleWaveform.
    /// </summary>
    public enum ScopeOverflowErrorReportingMode
    {
        /// <summary>
        /// An error will be returned in the event of an overflow.
        /// </summary>
        Error = 0,

        /// <summary>
        /// A warning will be returned in the event of an overflow.
        /// </summary>
        Warning = 1,

        /// <summary>
        /// No message will be returned in the event of an overflow.
        /// </summary>
        Disabled = 2
    }


    /// <summary>
    /// Specifies the type of reference trigger detector to use for reference triggers.
    /// The reference trigger detector is the location where the Reference Trigger Source is measured by the Reference Trigger Engine.
    /// The NI 5102, NI 5110, NI 5112, NI 5113, and NI 5122 only support Reference Trigger Detector Location Analog Detection Circuit.
    /// The NI 5114, NI 5122, NI 5124, NI 5620, NI 5621, NI 5622, NI 5640R, NI 5641R, NI 5642R, NI 5645R, NI 5642S, NI 5644R, NI 5644RF, NI 5601, NI 5609, NI 5902, and NI 5911 support Reference Trigger Detector Location DDC Output.
    /// Please see the specific hardware help file for more information.
    /// </summary>
    public enum ScopeReferenceTriggerDetectorLocation
    {
        /// <summary>
        /// Specifies to use the analog detection circuit of the device as the reference trigger detector.
        /// </summary>
        AnalogDetectionCircuit = 0,

        /// <summary>
        /// Specifies to use the digital downconverted data of the device as the reference trigger detector.
        /// </summary>
        DdcOutput = 1
    }


    /// <summary>
    /// Indicates the Repetitive InfiniType (RIS) method.
    /// </summary>
    public enum ScopeRisMethod
    {
        /// <summary>
        /// RIS using an exact number of Averages.
        /// </summary>
        ExactNumberOfAverages = 1,

        /// <summary>
        /// RIS using a minimum number of Averages.
        /// </summary>
        MinimumNumberOfAverages = 2,

        /// <summary>
        /// RIS with an incomplete record.
        /// </summary>
        Incomplete = 3,

        /// <summary>
        /// RIS using a limited bin width.
        /// </summary>
        LimitedBinWidth = 5
    }


    /// <summary>
    /// Specifies whether an acquired runt waveform is positive or negative.
    /// </summary>
    public enum ScopeRuntTriggerCondition
    {
        /// <summary>
        /// Specifies that the runt condition is met if the pulse does not cross a preset threshold voltage
        /// the second time before crossing it the first time.
        /// </summary>
        None = 0,

        /// <summary>
        /// Specifies that a runt trigger occurs if the pulse does not cross a preset threshold voltage the
        /// second time before crossing the first time.
        /// </summary>
        Within = 1,

        /// <summary>
        /// Specifies that a runt trigger occurs if the pulse does not cross the first threshold voltage the
        /// second time before crossing another threshold the first time.
        /// </summary>
        Outside = 2
    } 


    /// <summary>
    /// Determines what noise rejection and acquisition mode for the digitizer. This has no bearing on ADE Channels.
    /// </summary>
    public enum ScopeSampleMode
    {
        /// <summary>
        /// Selects Realtime acquisition mode.
        /// </summary>
        Realtime = 0,

        /// <summary>
        /// Selects Equivalent Time acquisition mode.
        /// </summary>
        EquivalentTime = 1
    }


    /// <summary>
    /// The type of the scalar measurement.
    /// </summary>
    public enum ScopeScalarMeasurementType
    {
        /// <summary>
        /// The time from Low Ref crossing to High Ref crossing of the rising edge.
        /// </summary>
        RiseTime = 0,

        /// <summary>
        /// The time from High Ref crossing to Low Ref crossing of the falling edge.
        /// </summary>
        FallTime = 1,

        /// <summary>
        /// The frequency of the waveform computed from edge to edge.
        /// </summary>
        Frequency = 2,

        /// <summary>
        /// The time from one Mid Ref crossing to the next Mid Ref crossing.
        /// </summary>
        Period = 3,

        /// <summary>
        /// The RMS of the waveform, also known as the root mean square.
        /// </summary>
        VoltageRms = 4,

        /// <summary>
        /// The voltage difference between the maximum and minimum values.
        /// </summary>
        VoltagePeakToPeak = 5,

        /// <summary>
        /// The maximum voltage.
        /// </summary>
        VoltageMax = 6,

        /// <summary>
        /// The minimum voltage.
        /// </summary>
        VoltageMin = 7,

        /// <summary>
        /// A value used by many measurements to compute upper thresholds.
        /// </summary>
        VoltageHigh = 8,

        /// <summary>
        /// A value used by many measurements to compute lower thresholds.
        /// </summary>
        VoltageLow = 9,

        /// <summary>
        /// The arithmetic mean of all the points in the waveform.
        /// </summary>
        VoltageAverage = 10,

        /// <summary>
        /// The time the wave spends below the Mid Ref point.
        /// </summary>
        WidthNegative = 11,

        /// <summary>
        /// The time the wave spends above the Mid Ref point.
        /// </summary>
        WidthPositive = 12,

        /// <summary>
        /// A ratio of the negative width to the period.
        /// </summary>
        DutyCycleNegative = 13,

        /// <summary>
        /// A ratio of the positive width to the period.
        /// </summary>
        DutyCyclePositive = 14,

        /// <summary>
        /// A ratio of the mid-point of max/min to the upper-lower of the signal.
        /// </summary>
        VoltageAmplitude = 15,

        /// <summary>
        /// The RMS of (multiple) cycle(s).
        /// </summary>
        VoltageCycleRms = 16,

        /// <summary>
        /// The arithmetic mean of all points in (multiple) cycle(s).
        /// </summary>
        VoltageCycleAverage = 17,

        /// <summary>
        /// Measures the excursion in volts between the waveform and its top above its top archetype.
        /// </summary>
        Overshoot = 18,

        /// <summary>
        /// Measures the excursion in volts between the waveform and its top below its base archetype.
        /// </summary>
        Preshoot = 19,

        /// <summary>
        /// The Low Reference. Low Reference being a value used by many measurements to compute lower thresholds.
        /// </summary>
        LowReferenceVolts = 1000,

        /// <summary>
        /// The Mid Reference. Mid Reference being used in compting many measurements.
        /// </summary>
        MidReferenceVolts = 1001,

        /// <summary>
        /// The High Reference. High Reference being a value used by many measurements to compute upper thresholds.
        /// </summary>
        HighReferenceVolts = 1002,

        /// <summary>
        /// Returns the ideal integral of the waveform record.
        /// </summary>
        Area = 1003,

        /// <summary>
        /// Returns the ideal integral of one cycle of the waveform containing the Reference Trigger.
        /// </summary>
        CycleArea = 1004,

        /// <summary>
        /// Returns the ideal integral of the wave record.
        /// </summary>
        Integral = 1005,

        /// <summary>
        /// A computed estimate of the waveform's baseline.
        /// </summary>
        VoltageBase = 1006,

        /// <summary>
        /// A computed estimate of the waveform's upper level.
        /// </summary>
        VoltageTop = 1007,

        /// <summary>
        /// The frequency of the strongest non-DC signal of a spectrum.
        /// </summary>
        FftFrequency = 1008,

        /// <summary>
        /// The amplitude of the strongest non-DC signal of a spectrum.
        /// </summary>
        FftAmplitude = 1009,

        /// <summary>
        /// The slew rate computed from the Low Ref to the High Ref of the rising edge.
        /// </summary>
        RiseSlewRate = 1010,

        /// <summary>
        /// The slew rate computed from the High Ref to the Low Ref of the falling edge.
        /// </summary>
        FallSlewRate = 1011,

        /// <summary>
        /// Returns the RMS of a waveform with the DC component removed.
        /// </summary>
        ACEstimate = 1012,

        /// <summary>
        /// Returns the amplitude of the DC component of a waveform.
        /// </summary>
        DCEstimate = 1013,

        /// <summary>
        /// Returns the time between the reference trigger point and the first Mid Ref crossing.
        /// </summary>
        TimeDelay = 1014,

        /// <summary>
        /// Computes the average period over the entire wavrform record.
        /// </summary>
        AveragePeriod = 1015,

        /// <summary>
        /// Computes the average frequency over the entire waveform record.
        /// </summary>
        AverageFrequency = 1016,

        /// <summary>
        /// The voltage between the waveform Base and Top.
        /// </summary>
        VoltageBaseToTop = 1017,

        /// <summary>
        /// Returns the timedelay between the reference trigger point and the first Mid Ref crossing of the falling edge.
        /// </summary>
        PhaseDelay = 1018,

        /// <summary>
        /// Timing mean histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMean = 3000,

        /// <summary>
        /// Timing standard deviation histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramStandardDeviation = 3001,

        /// <summary>
        /// Timing peak to peak peak histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramPeakToPeak = 3002,

        /// <summary>
        /// Timing median histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMedian = 3003,

        /// <summary>
        /// Timing hits histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramHits = 3004,

        /// <summary>
        /// Timing maximum histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMax = 3005,

        /// <summary>
        /// Timing minimum histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMin = 3006,

        /// <summary>
        /// Timing mean + standard deviation histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMeanPlusStandardDeviation = 3007,

        /// <summary>
        /// Timing mean + 2 standard deviations histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMeanPlus2StandardDeviation = 3008,

        /// <summary>
        /// Timing mean + 3 standard deviations histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramMeanPlus3StandardDeviation = 3009,

        /// <summary>
        /// Timing mode histogram measurrement on multiple acquisitons.
        /// </summary>
        TimeHistogramMode = 3010,

        /// <summary>
        /// Timing new hits histogram measurement on multiple acquisitions.
        /// </summary>
        TimeHistogramNewHits = 3011,

        /// <summary>
        /// Voltage mean histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMean = 2000,

        /// <summary>
        /// Voltage standard deviation histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramStandardDeviation = 2001,

        /// <summary>
        /// Voltage peak to peak histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramPeakToPeak = 2002,

        /// <summary>
        /// Voltage median histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMedian = 2003,

        /// <summary>
        /// Voltage hits histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramHits = 2004,

        /// <summary>
        /// Voltage maximum histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMax = 2005,

        /// <summary>
        /// Voltage minimum histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMin = 2006,

        /// <summary>
        /// Voltage mean + standard deviation histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMeanPlusStandardDeviation = 2007,

        /// <summary>
        /// Voltage mean + 2 standard deviations histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMeanPlus2StandardDeviation = 2008,

        /// <summary>
        /// Voltage mean + 3 standard deviations histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMeanPlus3StandardDeviation = 2009,

        /// <summary>
        /// Voltage mode histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramMode = 2010,

        /// <summary>
        /// Voltage new hits histogram measurement on multiple acquisitions.
        /// </summary>
        VoltageHistogramNewHits = 2011
    } 


    /// <summary>
    /// This will select the type of self-calibration operation to perform.
    /// </summary>
    public enum ScopeSelfCalibrationOption
    {
        /// <summary>
        /// Perform a normal self-calibration.
        /// </summary>
        NormalSelfCalibration = 0,

        /// <summary>
        /// Restores the previously saved external calibration.
        /// </summary>
        RestorePreviousExternalCalibration = 2
    }


    /// <summary>
    /// Selects which signals to export.
    /// </summary>
    public enum ScopeSignalSource
    {
        /// <summary>
        /// This will disable the output signal.
        /// </summary>
        None = 0,

        /// <summary>
        /// This will enable the Start Trigger signal.
        /// </summary>
        StartTrigger = 2,

        /// <summary>
        /// Activates the Advance Trigger signal.
        /// </summary>
        AdvanceTrigger = 5,

        /// <summary>
        /// Activates the Reference Trigger signal.
        /// </summary>
        ReferenceTrigger = 1,

        /// <summary>
        /// Activates the End of Record signal.
        /// </summary>
        EndOfRecordEvent = 4,

        /// <summary>
        /// Activates the End of Acquisition signal.
        /// </summary>
        EndOfAcquisitionEvent = 3,

        /// <summary>
        /// Activates the Ready For Start signal.
        /// </summary>
        ReadyForStartEvent = 7,

        /// <summary>
        /// Activates the Ready for Advance signal.
        /// </summary>
        ReadyForAdvanceEvent = 6,

        /// <summary>
        /// Activates the Ready for Reference signal.
        /// </summary>
        ReadyForReferenceEvent = 10,

        /// <summary>
        /// This will enable the Reference Clock signal.
        /// </summary>
        ReferenceClock = 100,

        /// <summary>
        /// This will enable the Sample Clock signal.
        /// </summary>
        SampleClock = 101,

        /// <summary>
        /// This will select the 5V Power signal.
        /// </summary>
        FiveVoltPower = 13
    }


    /// <summary>
    /// Specifies the type of event on which to trigger.
    /// </summary>
    public enum ScopeTVTriggerEvent
    {
        /// <summary>
        /// Trigger on Field 1.
        /// </summary>
        Field1 = 1,

        /// <summary>
        /// Trigger on Field 2.
        /// </summary>
        Field2 = 2,

        /// <summary>
        /// Trigger on either Field 1 or Field 2.
        /// </summary>
        AnyField = 3,

        /// <summary>
        /// Trigger on any line.
        /// </summary>
        AnyLine = 4,

        /// <summary>
        /// Trigger on the specified line.
        /// </summary>
        LineNumber = 5
    } 


    /// <summary>
    /// Specifies whether the sync polarity is positive or negative.
    /// </summary>
    public enum ScopeTVTriggerPolarity
    {
        /// <summary>
        /// Specifies that the sync polarity is positive.
        /// </summary>
        Positive = 1,

        /// <summary>
        /// Specifies that the sync polarity is negative.
        /// </summary>
        Negative = 2
    } 


    /// <summary>
    /// Specifies the TV signal format of the acquired signal.
    /// </summary>
    public enum ScopeTVTriggerSignalFormat
    {
        /// <summary>
        /// Trigger on an NTSC signal.
        /// </summary>
        Ntsc = 1,

        /// <summary>
        /// Trigger on an PAL signal.
        /// </summary>
        Pal = 2,

        /// <summary>
        /// Trigger on an SECAM signal.
        /// </summary>
        Secam = 3,

        /// <summary>
        /// Trigger on an MPAL signal.
        /// </summary>
        MPal = 1001,

        /// <summary>
        /// Trigger on an 480I 59.94 Hz signal.
        /// </summary>
        I480Lines5994FieldsPerSecond = 1010,

        /// <summary>
        /// Trigger on an 480I 60 Hz signal.
        /// </summary>
        I480Lines60FieldsPerSecond = 1011,

        /// <summary>
        /// Trigger on an P480L 59.94 Hz signal.
        /// </summary>
        P480Lines5994FramesPerSecond = 1015,

        /// <summary>
        /// Trigger on an 480P 60 Hz signal.
        /// </summary>
        P480Lines60FramesPerSecond = 1016,

        /// <summary>
        /// Trigger on an 576I 50 Hz signal.
        /// </summary>
        I576Lines50FieldsPerSecond = 1020,

        /// <summary>
        /// Trigger on an 576P 50 Hz signal.
        /// </summary>
        P576Lines50FramesPerSecond = 1025,

        /// <summary>
        /// Trigger on an 720P 50 Hz signal.
        /// </summary>
        P720Lines50FramesPerSecond = 1031,

        /// <summary>
        /// Trigger on an 720P 59.94 Hz signal.
        /// </summary>
        P720Lines5994FramesPerSecond = 1032,

        /// <summary>
        /// Trigger on an 720P 60 Hz signal.
        /// </summary>
        P720Lines60FramesPerSecond = 1033,

        /// <summary>
        /// Trigger on an 1080I 50 Hz signal.
        /// </summary>
        I1080Lines50FieldsPerSecond = 1040,

        /// <summary>
        /// Trigger on an 1080I 59.94 Hz signal.
        /// </summary>
        I1080Lines5994FieldsPerSecond = 1041,

        /// <summary>
        /// Trigger on an 1080I 60 Hz signal.
        /// </summary>
        I1080Lines60FieldsPerSecond = 1042,

        /// <summary>
        /// Trigger on an 1080P 24 Hz signal.
        /// </summary>
        P1080Lines24FramesPerSecond = 1045
    } 


    /// <summary>
    /// Specifies whether to use AC, DC, Low Frequency Reject, High Frequency Reject, or AC + High Frequency Reject coupling for trigger.
    /// </summary>
    public enum ScopeTriggerCoupling
    {
        /// <summary>
        /// Specifies that AC coupling is used for the specified trigger source.
        /// </summary>
        AC = 0,

        /// <summary>
        /// The trigger path is DC coupled for the specified trigger source.
        /// </summary>
        DC = 1,

        /// <summary>
        /// The trigger path uses low-pass filtering for the specified trigger source.
        /// </summary>
        HighFrequencyReject = 3,

        /// <summary>
        /// Specifies that the trigger path uses high-pass filtering for the specified trigger source.
        /// </summary>
        LowFrequencyReject = 4,

        /// <summary>
        /// Specifies that the trigger path is AC-coupled and uses low-pass filtering for the specified trigger source.
        /// </summary>
        ACPlusHighFrequencyReject = 1001
    } 


    /// <summary>
    /// Controls how the scope responds when no trigger occurs.  This allows the trigger to be left
    /// unspecified, to be automatically generated, or to be delayed for a period of time.
    /// </summary>
    public enum ScopeTriggerModifier
    {
        /// <summary>
        /// If no trigger occurs, the acquisition waits until a trigger occurs.
        /// </summary>
        None = 1,

        /// <summary>
        /// If no trigger occurs, the acquisition times out and an automatic trigger is generated.
        /// </summary>
        Auto = 2
    }


    /// <summary>
    /// Specifies whether an acquired waveform has a positive or negative slope or either slope.
    /// </summary>
    public enum ScopeTriggerPolarity
    {
        /// <summary>
        /// The leading edge of the signal has a positive slope. The polarity of the trigger level is the same as the leading edge of the acquisition.
        /// </summary>
        Positive = 1,

        /// <summary>
        /// The leading edge of the signal has a negative slope. The polarity of the trigger level is
        /// opposite of the leading edge of the acquisition.
        /// </summary>
        Negative = 2,

        /// <summary>
        /// The edge of the signal has an either polarity, and the acquisition is therefore triggered on
        /// both positive and negative slopes.
        /// </summary>
        Either = 3
    } 


    /// <summary>
    /// Specifies whether to trigger on positive-going or negative-going edges.
    /// </summary>
    public enum ScopeTriggerSlope
    {
        /// <summary>
        /// Specifies that the trigger occurs on the rising edge of the trigger waveform.
        /// </summary>
        Positive = 1,

        /// <summary>
        /// Specifies that the trigger occurs on the falling edge of the waveform.
        /// </summary>
        Negative = 0
    } 


    /// <summary>
    /// Specifies on what criterion the acquisition should be triggered.
    /// </summary>
    public enum ScopeTriggerType
    {
        /// <summary>
        /// The instrument searches the signal for a rising or falling pulse edge at a specified voltage.
        /// </summary>
        Edge = 1,

        /// <summary>
        /// The instrument searches the signal for a rising or falling pulse edge that is either greater or
        /// less than a specified amount of time. This trigger requires the trigger source to be a
        /// channel on the oscilloscope.
        /// </summary>
        Width = 2,

        /// <summary>
        /// The instrument searches the signal for a pulse of a certain amplitude, but with the pulse width causing a
        /// missed second level trigger.
        /// </summary>
        Runt = 3,

        /// <summary>
        /// The instrument searches the signal for a pulse width that is either greater than or less than a
        /// specified amount of time. This trigger requires the trigger source to be a channel
        /// on an oscilloscope.
        /// </summary>
        Glitch = 4,

        /// <summary>
        /// The instrument obtains a stable display of a TV signal independent of amplitude variations.
        /// The trigger can occur on the leading or trailing edge of the synchronization pulse.
        /// </summary>
        TV = 5,

        /// <summary>
        /// The instrument triggers when the signal is ready. That is, when the signal transitions from
        /// reconfiguring to configured.
        /// </summary>
        Immediate = 6,

        /// <summary>
        /// The instrument searches the signal for an acquisition event occurring within a certain amount of 
        /// time of an another acquisition.
        /// </summary>
        Hysteresis = 1001, 

        /// <summary>
        /// The instrument searches the signal for the rising or falling edge of a digital pulse.
        /// This triggering type requires the trigger source to be a digital trigger route.
        /// </summary>
        DigitalEdge = 1002,

        /// <summary>
        /// The instrument looks for the signal to cross a threshold located within the window and, optionally, 
        /// to stay inside/outside the window before arming the trigger engine.
        /// </summary>
        Window = 1003,

        /// <summary>
        /// The instrument waits for a user request to trigger.
        /// </summary>
        Software = 1004
    }


    /// <summary>
    /// Specifies whether to use AC, DC, or Ground coupling for vertical activities, such as triggering and
    /// measurement, on a channel.
    /// </summary>
    public enum ScopeVerticalCoupling
    {
        /// <summary>
        /// The channel is AC coupled, which blocks DC.
        /// </summary>
        AC = 0,

        /// <summary>
        /// The channel is DC coupled, which passes AC and DC.
        /// </summary>
        DC = 1,

        /// <summary>
        /// The channel is grounded.
        /// </summary>
        Ground = 2
    } 


    /// <summary>
    /// Specifies whether an acquired waveform is inside or outside the trigger pulse window.
    /// </summary>
    public enum ScopeWidthTriggerCondition
    {
        /// <summary>
        /// Specifies that the width condition is met when the pulse stays within the preset limits for a
        /// specified amount of time.
        /// </summary>
        Within = 1,

        /// <summary>
        /// Specifies that the width condition is met when the pulse goes outside the preset limits for a
        /// specified amount of time.
        /// </summary>
        Outside = 2
    } 


    /// <summary>
    /// Controls whether the device enters the window or leaves the window to trigger.
    /// </summary>
    public enum ScopeWindowTriggerMode
    {
        /// <summary>
        /// The device enters into the window specified by low and high thresholds for triggering.
        /// </summary>
        Entering = 0,

        /// <summary>
        /// The device leaves the window specified by the low and high thresholds for triggering.
        /// </summary>
        Leaving = 1
    } 
}
