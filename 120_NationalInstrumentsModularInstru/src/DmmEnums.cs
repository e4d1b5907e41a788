using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>
    /// Specifies the configuration for switch module 4022.
    /// </summary>
    public enum Dmm4022ConfigurationMode
    {
        /// <summary>
        /// Places the 4022 in guard mode.
        /// </summary>
        Guard = 0,

        /// <summary>
        /// Places the 4022 in mode for connecting to 100 nA shunt.
        /// </summary>
        Current100NanoAmp = 2,

        /// <summary>
        /// Places the 4022 in mode for connecting to 10 uA shunt.
        /// </summary>
        Current10MicroAmp = 3,

        /// <summary>
        /// Places the 4022 in mode for connecting to 1 mA shunt.
        /// </summary>
        Current1MilliAmp = 7,

        /// <summary>
        /// Places the 4022 in mode that disconnects from the analog ground bus.
        /// </summary>
        DisconnectFromAnalogGround = 8
    }

    /// <summary>
    /// Specifies the status of the acquisition operation. This enumeration results in the same status for both Waveform and IVI-Dmm Mode.
    /// </summary>
    public enum DmmAcquisitionStatus
    {
        /// <summary>
        /// There are still samples to be transfered from the acquired samples before the acquisition engine will go back to the idle state.
        /// </summary>
        Running = 0,

        /// <summary>
        /// The acquisition has finished and there are still samples waiting in the acquisition for transfer before pull data.
        /// </summary>
        FinishedWithBacklog = 1,

        /// <summary>
        /// The acquisition has finished and there are no samples waiting in the acquisition for transfer after the current acquisition is done.
        /// </summary>
        FinishedWithNoBacklog = 2,

        /// <summary>
        /// The acquisition engine is in the paused state, and the acquisition is considered incomplete.
        /// </summary>
        Paused = 3,

        /// <summary>
        /// There is presently no acquisition in progress.
        /// </summary>
        NoAcquisitionInProgress = 4
    }

    /// <summary>
    /// Specifies the ADC calibration mode for the period measurement. 
    /// </summary>
    public enum DmmAdcCalibration
    {
        /// <summary>
        /// Automatically determines ADC calibration state.
        /// </summary>
        Auto = -1,

        /// <summary>
        /// ADC calibration is turned off.
        /// </summary>
        Off = 0,

        /// <summary>
        /// ADC calibration is turned on.
        /// </summary>
        On = 1
    }

    /// <summary>
    /// Specifies the aperture time units. You can express the aperture time in 
    /// seconds or the number of power line cycles. 
    /// </summary>
    public enum DmmApertureTimeUnits
    {
        /// <summary>
        /// The aperture time is in seconds.
        /// </summary>
        Seconds = 0,

        /// <summary>
        /// The aperture time is in number of power line cycles.
        /// </summary>
        PowerLineCycles = 1
    }
    
    /// <summary>
    /// Specifies the autoranging mode.
    /// </summary>
    public enum DmmAuto
    {
        /// <summary>
        /// Enables autoranging. For the NI 4060 device at least 10 PLC performs 
        /// autoranging on every measurement. For all other devices at least 
        /// 5 PLC performs autoranging on every measurement.
        /// </summary>
        Auto = -1,

        /// <summary>
        /// Disables autoranging.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Enables autoranging.
        /// </summary>
        On = 1,

        /// <summary>
        /// Performs autoranging on the first measurement only.
        /// </summary>
        Once = 2
    }
    
    /// <summary>
    /// Specifies the cabling type to cancel.
    /// </summary>
    public enum DmmCableCompensationType
    {
        /// <summary>
        /// Cancels the cable compensation.
        /// </summary>
        None = 0,

        /// <summary>
        /// Compensates for inductive and resistance effects of the cable.
        /// </summary>
        Open = 1,

        /// <summary>
        /// Compensates for only the capacitive effect of the cable.
        /// </summary>
        Short = 2,

        /// <summary>
        /// Compensates for the inductive, resistance, and capacitive effects of the cable.
        /// </summary>
        OpenAndShort = 3
    }
    
    /// <summary>
    /// Specifies your selection of the self-calibration or the external calibration method.
    /// </summary>
    public enum DmmCalibrationType
    {
        /// <summary>
        /// Specifies that you want to use the self-calibration method.
        /// </summary>
        SelfCalibration = 0,

        /// <summary>
        /// Specifies that you want to use the external calibration method.
        /// </summary>
        External = 1
    }
    
    /// <summary>
    /// Specifies a control action that you apply to the device following 
    /// its configuration.
    /// </summary>
    public enum DmmControlAction
    {
        /// <summary>
        /// Turns on all specified configuration settings for Waveform acquisition in 
        /// the most efficient manner possible.
        /// </summary>
        Commit = 0
    }
    
    /// <summary>
    /// Specifies whether DC bias for LCR is off or on.
    /// </summary>
    public enum DmmDCBias
    {
        /// <summary>
        /// DC bias is off.
        /// </summary>
        Off = 0,

        /// <summary>
        /// DC bias is on.
        /// </summary>
        On = 1
    }

    /// <summary>
    /// Specifies the DC noise rejection value. 
    /// </summary>
    public enum DmmDCNoiseRejection
    {
        /// <summary>
        /// Automatically determines the DC Noise Rejection setting.
        /// </summary>
        Auto = -1,

        /// <summary>
        /// Configures the measurement device to reject the first order AC mains 
        /// frequency component.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Configures the measurement device to reject the second order harmonic
        /// of the AC mains frequency component.
        /// </summary>
        SecondOrder = 1,

        /// <summary>
        /// Configures the measurement device to reject high order harmonic
        /// of the AC mains frequency component.
        /// </summary>
        HighOrder = 2
    }
    
    /// <summary>
    /// Specifies the delay mode of the device. Delay mode will come into 
    /// effect when SampleCount is greater than 1 and SampleInterval is auto.
    /// </summary>
    public enum DmmDelayMode
    {
        /// <summary>
        /// Delay mode will be trigger with interval as the delay.
        /// </summary>
        IntervalSampleTrigger = 0,

        /// <summary>
        /// Delay mode will be trigger with minimum delay as the delay.
        /// </summary>
        AnySampleTrigger = 1
    }

    /// <summary>
    /// Specifies the LC calculation model.
    /// </summary>
    public enum DmmLCCalculationModel
    {
        /// <summary>
        /// Automatically determines the LC calculation model.
        /// </summary>
        Auto = -1,
        
        /// <summary>
        /// Calculates the LC measurement using the series circuit model.
        /// </summary>
        Series = 0,
        
        /// <summary>
        /// Calculates the LC measurement using the parallel circuit model.
        /// </summary>
        Parallel = 1,
    }

    /// <summary>
    /// Specifies the measurement function.
    /// </summary>
    public enum DmmMeasurementFunction
    {
        /// <summary>
        /// Measures DC voltage. You can set the method of measurement to coupled or decoupled for voltage.
        /// </summary>
        DCVolts = 1,
        
        /// <summary>
        /// Measures AC voltage.
        /// </summary>
        ACVolts = 2,
        
        /// <summary>
        /// Measures DC current.
        /// </summary>
        DCCurrent = 3,
        
        /// <summary>
        /// Measures AC current.
        /// </summary>
        ACCurrent = 4,

        /// <summary>
        /// Measures 2-wire Resistance.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName")]
        TwoWireResistance = 5,

        /// <summary>
        /// Measures 4-wire Resistance.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName")]
        FourWireResistance = 101,

        /// <summary>
        /// Measures Frequency.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1712:DoNotPrefixEnumValuesWithTypeName")]
        Frequency = 104,
        
        /// <summary>
        /// Measures Period.
        /// </summary>
        Period = 105, 
        
        /// <summary>
        /// Measures Temperature.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:DoNotUsePredefinedTypeNamesAsIdentifiers", MessageId = "Temperature")]
        Temperature = 108,

        /// <summary>
        /// Measures AC voltage with DC Coupling. Only supported on the NI PXIe-4081 DMMs.
        /// </summary>
        ACVoltsDCCoupled = 1001,

        /// <summary>
        /// Measures the diode voltage drop at the specified current. Only supported on the NI PXIe-4081 DMMs.
        /// </summary>
        Diode = 1002,

        /// <summary>
        /// Measures capacitance. Only supported on the NI 4080 DMMs.
        /// </summary>
        Capacitance = 1005,

        /// <summary>
        /// Measures inductance. Only supported on the NI 4080 DMMs.
        /// </summary>
        Inductance = 1006,

        /// <summary>
        /// Measures unbuffered voltage. Supported on for all DMMs. 
        /// </summary>
        WaveformVoltage = 1003,

        /// <summary>
        /// Measures waveform current. Supported on for all DMMs. 
        /// </summary>
        WaveformCurrent = 1004
    }
    
    /// <summary>
    /// Specifies whether the measurement device uses the open lead compensation
    /// technique to increase the accuracy of 2-wire resistance measurements.
    /// </summary>
    public enum DmmOffsetCompensatedOhm
    {
        /// <summary>
        /// Maintains the measurement accuracy at normal levels.
        /// </summary>
        Off = 0,
        
        /// <summary>
        /// Increases the accuracy of 2-wire resistance measurements.
        /// </summary>
        On = 1
    }

    /// <summary>
    /// Specifies the operation of the DMM.
    /// </summary>
    public enum DmmOperationMode
    {
        /// <summary>
        /// Specifies the IVI-Dmm operation mode. 
        /// </summary>
        IviDmmMode = 0,
        /// <summary>
        /// Specifies the waveform operation mode.
        /// </summary>
        WaveformMode = 1
    }

    /// <summary>
    /// Specifies the reference junction type when using thermocouples to measure 
    /// temperature.
    /// </summary>
    public enum DmmReferenceJunctionType
    {
        /// <summary>
        /// Specifies the manual fixed reference junction configuration.
        /// </summary>
        Fixed = 2
    }
    
    /// <summary>
    /// Specifies the type of RTD.
    /// </summary>
    public enum DmmRtdType
    {
        /// <summary>
        /// Specifies user defined RTD configuration.
        /// </summary>
        Custom = 0, 
        
        /// <summary>
        /// Specifies PT3851 RTD predefined configuration.
        /// </summary>
        PT3851 = 2,

        /// <summary>
        /// Specifies PT3750 RTD predefined configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "PT", Justification = "PT denotes Pt which is the symbol for the chemical element Platinum for which the RTD's sensing element is made from. It cannot be spelled out due to NI-DAQmx code gen issues.")]
        PT3750 = 1,
        
        /// <summary>
        /// Specifies PT3916 RTD predefined configuration.
        /// </summary>
        PT3916 = 4,
        
        /// <summary>
        /// Specifies PT3920 RTD predefined configuration.
        /// </summary>
        PT3920 = 5,
        
        /// <summary>
        /// Specifies PT3911 RTD predefined configuration.
        /// </summary>
        PT3911 = 3,

        /// <summary>
        /// Specifies PT3928 RTD predefined configuration.
        /// </summary>
        PT3928 = 6
    }
    
    /// <summary>
    /// Specifies the rising and falling edges to trigger the device after receiving the sample trigger.
    /// </summary>
    public enum DmmSlope
    {
        /// <summary>
        /// Specifies that the device triggers on the rising edge of the pulse.
        /// </summary>
        Positive = 0, 
        
        /// <summary>
        /// Specifies that the device triggers on the falling edge of the pulse.
        /// </summary>
        Negative = 1 
    }

    /// <summary>
    /// Specifies the type of thermistor.
    /// </summary>
    public enum DmmThermistorType
    {
        /// <summary>
        /// Specifies user defined thermistor configuration.
        /// </summary>
        Custom = 0,

        /// <summary>
        /// Specifies 44004 thermistor predefined configuration.
        /// </summary>
        Thermistor44004 = 1,

        /// <summary>
        /// Specifies 44006 thermistor predefined configuration.
        /// </summary>
        Thermistor44006 = 2,

        /// <summary>
        /// Specifies 44007 thermistor predefined configuration.
        /// </summary>
        Thermistor44007 = 3
    }
    
    /// <summary>
    /// Specifies the type of thermocouple.
    /// </summary>
    public enum DmmThermocoupleType
    {
        /// <summary>
        /// Specifies type B thermocouple predefined configuration.
        /// </summary>
        B = 1,
        
        /// <summary>
        /// Specifies type E thermocouple predefined configuration.
        /// </summary>
        E = 4,
        
        /// <summary>
        /// Specifies type J thermocouple predefined configuration.
        /// </summary>
        J = 6,
        
        /// <summary>
        /// Specifies type K thermocouple predefined configuration.
        /// </summary>
        K = 7,
        
        /// <summary>
        /// Specifies type N thermocouple predefined configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:DoNotUsePredefinedTypeNamesAsIdentifiers", MessageId = "N", Justification = "The N thermocouple is a term used by various groups for thermocouples.")]
        N=8,
        
        /// <summary>
        /// Specifies type R thermocouple predefined configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:DoNotUsePredefinedTypeNamesAsIdentifiers", MessageId = "R", Justification = "The R thermocouple is a term used by various groups for thermocouples.")]
        R = 9,
        
        /// <summary>
        /// Specifies type S thermocouple predefined configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:DoNotUsePredefinedTypeNamesAsIdentifiers", MessageId = "S", Justification = "The S thermocouple is a term used by various groups for thermocouples.")]
        S = 10,
        
        /// <summary>
        /// Specifies type T thermocouple predefined configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:DoNotUsePredefinedTypeNamesAsIdentifiers", MessageId = "T", Justification = "The T thermocouple is a term used by various groups for thermocouples.")]
        T = 11
    }
    
    /// <summary>
    /// Specifies the transducer type.
    /// </summary>
    public enum DmmTransducerType
    {
        /// <summary>
        /// Specifies two-wire RTD configuration.
        /// </summary>
        TwoWireRtd = 3, 
        
        /// <summary>
        /// Specifies four-wire RTD configuration.
        /// </summary>
        FourWireRtd = 4,
        
        /// <summary>
        /// Specifies thermistor configuration.
        /// </summary>
        Thermistor = 2,
        
        /// <summary>
        /// Specifies thermocouple configuration.
        /// </summary>
        Thermocouple = 1
    }
    
    /// <summary>
    /// Specifies the coupling mode for waveform acquisition.
    /// </summary>
    public enum DmmWaveformCoupling
    {
        /// <summary>
        /// Sets the waveform acquisition coupling mode to AC. AC uncouples the DC component of the signal.
        /// </summary>
        AC = 0,
        
        /// <summary>
        /// Sets the waveform acquisition coupling mode to DC. This results in coupling both the AC and DC components of the signal.
        /// </summary>
        DC = 1
    }
}
