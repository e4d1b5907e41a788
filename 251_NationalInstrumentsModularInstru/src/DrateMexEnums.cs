namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>
    /// Specifies whether direct output path is used.
    /// </summary>
    public enum AnalogPath
    {
        /// <summary>
        /// Uses the data path through the arbitrary sample memory that has the function/arbitrary waveform
        /// generator, DAC, and amplifier in it.
        /// </summary>
        Main = 0,

        /// <summary>
        /// Uses the analog path directly to the front panel. It bypasses the function/arbitrary waveform
        /// generator and amplifier attenuation.
        /// </summary>
        Direct = 1,

        /// <summary>
        /// Uses the main analog path with amplifier fixed at a gain of 3.535 dB.
        /// </summary>
        FixedLowGain = 2,

        /// <summary>
        /// Uses the main analog path with amplifier fixed at a gain of 10.000 dB.
        /// </summary>
        FixedHighGain = 3,
    }


    /// <summary>
    /// Specifies the bus type for a modular instrument.
    /// </summary>
    public enum BusType
    {
        /// <summary>
        /// The device is not be recognized by the software or does not have
        /// a bus type defined.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// The device uses an AT bus to connect to the system.
        /// </summary>
        AT = 1,

        /// <summary>
        /// The device uses a PCI bus to connect to the system.
        /// </summary>
        Pci = 2,

        /// <summary>
        /// The device use a PXI bus to connect to the system.
        /// </summary>
        Pxi = 3,

        /// <summary>
        /// The device uses a VXI bus to connect to the system.
        /// </summary>
        Vxi = 4,

        /// <summary>
        /// The device is a PCI or PCI Express device that has a PCI Express Mini Card or
        /// Half Mini Card form factor.
        /// </summary>
        PCCard = 5,

        /// <summary>
        /// The device use a PXI Express bus to connect to the system.
        /// </summary>
        Pxie = 6,
    }

    /// <summary>
    /// Specifies whether least significant byte (LSB) or most significant byte (MSB) appears first
    /// within an individual waveform sample.
    /// </summary>
    public enum ByteOrder
    {
        /// <summary>
        /// Puts the LSB of a waveform sample at the lowest memory address.
        /// </summary>
        LittleEndian = 0,
        
        /// <summary>
        /// Puts the MSB of a waveform sample at the lowest memory address.
        /// </summary>
        BigEndian = 1,
    }

    /// <summary>
    /// Specifies the method by which an NI-FGEN device's sample clock (number of arbitrary waveform
    /// samples generated per second) is generated.
    /// </summary>
    public enum ClockMode
    {
        /// <summary>
        /// A high-resolution clock method for setting an NI-FGEN device sample clock.
        /// Changing the sample clock resets the output after applying the new sample clock is. 
        /// </summary>
        HighResolution = 0,

        /// <summary>
        /// A divide-down method for setting an NI-FGEN device sample clock.
        /// Changing the sample clock does not reset the output when applying the new sample clock is.
        /// Whether frequency or arbitrary waveforms are being generated, changing the sample clock
        /// using this mode does not reset the output. When generating arbitrary or a script waveforms,
        /// changing the sample clock does reset the reset channel's interpolation filter.
        /// </summary>
        DivideDown = 1,

        /// <summary>
        /// Use the clock mode that is appropriate for the device, selected from the list of ClockMode enum
        /// values. NI-FGEN uses this mode to select the best clocking mode for the device.
        /// </summary>
        Automatic = 2,
    }

    /// <summary>
    /// Specifies the delay units for the Start or Done events.
    /// </summary>
    public enum DelayUnits
    {
        /// <summary>
        /// Set the unit of the delay value to tick of the sample clock.
        /// </summary>
        SampleClockPeriods = 101,

        /// <summary>
        /// Set the unit of the delay value to seconds.
        /// </summary>
        Seconds = 102,
    }

    /// <summary>
    /// Specifies the digital edge for start and script triggers.
    /// </summary>
    public enum DigitalEdge
    {
        /// <summary>
        /// Set the digital start or script trigger edge to rising edge.
        /// </summary>
        Rising = 101,

        /// <summary>
        /// Set the digital start or script trigger edge to falling edge.
        /// </summary>
        Falling = 102,
    }

    /// <summary>
    /// Specifies the state or reason for the current state of the hardware.
    /// </summary>
    public enum HardwareState
    {
        /// <summary>
        /// The device is configured and is ready to generate output.
        /// </summary>
        Idle = 0,
        
        /// <summary>
        /// The waveform generation has not started due to not receiving a trigger.
        /// </summary>
        WaitingForStartTrigger = 100,

        /// <summary>
        /// The device is running and is generating output.
        /// </summary>
        Running = 200,

        /// <summary>
        /// The device successfully generated the configured waveform(s).
        /// </summary>
        Done = 600,

        /// <summary>
        /// A hardware error occurred.
        /// </summary>
        HardwareError = 1000,
    }

    /// <summary>
    /// Specifies the behavior of the output during the Idle state.
    /// </summary>
    public enum IdleBehavior
    {
        /// <summary>
        /// The current output value is held during Idle.
        /// </summary>
        HoldLastValue = 400,

        /// <summary>
        /// The configured idle value is used as the output value during Idle.
        /// </summary>
        JumpToValue = 401,
    }

    /// <summary>
    /// Specifies whether to use a high or low logic level.
    /// </summary>
    public enum LogicLevel
    {
        /// <summary>
        /// High signifies a logic level with voltage close to the maximum voltage.
        /// </summary>
        High = 101,

        /// <summary>
        /// Low signifies a logic level with voltage close to the minimum voltage.
        /// </summary>
        Low = 102,
    }

    /// <summary>
    /// OSP Data Processing Mode
    /// </summary>
    public enum OspDataProcessingMode
    {
        /// <summary>
        /// <para>OSP is disabled.</para>
        /// </summary>
        Real = 0,

        /// <summary>
        /// <para>OSP is enabled, and the output is complex.</para>
        /// </summary>
        Complex = 1,
    }
    
    /// <summary>
    /// OSP FIR Filter Type
    /// </summary>
    public enum OspFirFilterType
    {
        /// <summary>
        /// <para>A flat response, intended to maximize signal bandwidth. Additional parameters are available
        /// to control exceptional characteristics. The equation is:</para>
        /// <code>A * sinc(Bx)</code>
        /// </summary>
        Flat = 0,

        /// <summary>
        /// <para>A raised cosine response. Additional parameters are available to control exceptional characteristics.</para>
        /// </summary>
        RaisedCosine = 1,


        /// <summary>
        /// <para>A filter that is the shape of half of a raised cosine. By adding responses of two conjugate Root Raised Cosine
        /// filters together, a raised cosine is formed.</para>
        /// </summary>
        RootRaisedCosine = 2,

        /// <summary>
        /// <para>A response similar to that of a Gaussian analog filter. Additional parameters are available 
        /// to control exceptional characteristics. The time domain equation is:</para>
        /// <code>e ^ ( -t ^ 2 / ( 2s ^2 )) / ( s * sqrt( 2pi))</code>
        /// </summary>
        Gaussian = 3,

        /// <summary>
        /// A custom FIR filter that uses coefficients that users provide.
        /// </summary>
        Custom = 4,
    }

    /// <summary>
    /// This attribute specifies whether OSP is used at the transmit baseband or intermediate frequencies.
    /// </summary>
    public enum OspMode
    {
        /// <summary>
        /// Indicates that OSP is at intermediate frequencies.
        /// </summary>
        IntermediateFrequency = 0,

        /// <summary>
        /// Indicates that OSP is at the baseband frequencies.
        /// </summary>
        Baseband = 1,
    }

    /// <summary>
    /// This attribute specifies whether or not failing to disable carriers is reported by the driver.
    /// </summary>
    public enum OspOverflowErrorReporting
    {
        /// <summary>
        /// Error happens when overflow.
        /// </summary>
        Error = 0,

        /// <summary>
        /// Error does not happen when overflow.
        /// </summary>
        Disabled = 2
    }

    /// <summary>
    /// This attribute specifies whether an overflow has occurred since the last time you initiated generation or called the drateMex_ClearOverflowStatus function.
    /// NOTE: This is a read-only attribute.
    /// </summary>
    [System.Flags]
    public enum OspOverflowStatus
    {
        /// <summary>
        /// Default Value Place Holder from the Standard
        /// </summary>
        None = 0,

        /// <summary>
        /// Bit 1 represents the prefilter gain I component.
        /// </summary>
        PrefilterGainI = (1 << 0),

        /// <summary>
        /// Bit 2 represents the prefilter gain Q component.
        /// </summary>
        PrefilterGainQ = (1 << 1),

        /// <summary>
        /// Bit 3 represents the prefilter offset I component. 
        /// </summary>
        PrefilterOffsetI = (1 << 2),

        /// <summary>
        /// Bit 4 represents the prefilter offset Q component.
        /// </summary>
        PrefilterOffsetQ = (1 << 3),

        /// <summary>
        /// Bit 5 represents the FIR filter I component.
        /// </summary>
        FirFilterI = (1 << 4),

        /// <summary>
        /// Bit 6 represents the FIR filter Q component.
        /// </summary>
        FirFilterQ = (1 << 5),

        /// <summary>
        /// Bit 7 represents the cascaded integrator comb (CIC) filter I component.
        /// </summary>
        CicFilterI = (1 << 6),

        /// <summary>
        /// Bit 8 represents the cascaded integrator comb (CIC) filter Q component.
        /// </summary>
        CicFilterQ = (1 << 7),

        /// <summary>
        /// Bit 9 represents the remaining OSP group, before the complex signal is sent to the DAC.
        /// </summary>
        ComplexData = (1 << 8),

        /// <summary>
        /// Bit 10 represents the complex FIR (CFIR) filter I component.
        /// </summary>
        CFirFilterI = (1 << 9),

        /// <summary>
        /// Bit 11 represents the complex FIR (CFIR) filter Q component.
        /// </summary>
        CFirFilterQ = (1 << 10),

        /// <summary>
        /// Bit 12 represents the equalizer filter.
        /// </summary>
        Equalizer = (1 << 11)
    }

    /// <summary>
    /// Specifies the output behavior of the marker event.
    /// </summary>
    public enum OutputBehavior
    {
        /// <summary>
        /// Set the marker event as a timed single-cycle indicator. 
        /// </summary>
        Pulse = 101,

        /// <summary>
        /// Set the marker event as a output with its state driven by the NI-FGEN Device or Driver.
        /// </summary>
        Level = 102,

        /// <summary>
        /// Set the marker event to an alternating signal i.
        /// </summary>
        Toggle = 103,
    }

    /// <summary>
    /// Specifies the output mode of the function generator.
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// Generates a standard analog waveform. Analog path will be main path.
        /// </summary>
        Function = 0,

        /// <summary>
        /// Generates waveform(s) that the user has created using the CreateWaveform function.
        /// </summary>
        Arbitrary = 1,

        /// <summary>
        /// Generates previously defined sequences of waveforms using the CreateSequence function.
        /// </summary>
        Sequence = 2,

        /// <summary>
        /// Generates previously defined frequency lists using the  function.
        /// </summary>
        FrequencyList = 101,

        /// <summary>
        /// Generates a previously defined script using the  function.
        /// </summary>
        Script = 102,
    }

    /// <summary>
    /// Specifies the units of the higher delay level in a marker event.
    /// </summary>
    public enum PulseWidthUnits
    {
        /// <summary>
        /// Set the unit of the pulse width to tick of the sample clock.
        /// </summary>
        SampleClockPeriods = 101,

        /// <summary>
        /// Set the unit of the pulse width to seconds.
        /// </summary>
        Seconds = 102,
    }
    
    /// <summary>
    /// Specifies the signal used as the desired internal signal that to be routed to the specified output terminal.
    /// </summary>
    public enum SignalSource
    {
        /// <summary>
        /// These numbers are sent to the driver as they stand and are not sequential, so new
        /// members need their own explicit values and not the next integer.
        /// </summary>
        MarkerEvent = 1001,
        SyncOut = 1002,
        OnboardReferenceClock = 1019,
        /// <summary>
        /// StartTrigger must stay equal to FgenConstants.TriggerNameStartTrigger (1004).
        /// </summary>
        StartTrigger = 1004,
        SampleClockTimebase = 1006,
        SampleClock = 101,
        ReferenceClock = 102,
        /// <summary>
        /// ScriptTrigger must stay equal to FgenConstants.TriggerNameScriptTrigger (103).
        /// </summary>
        ScriptTrigger = 103,
        ReadyForStartEvent = 105,
        StartedEvent = 106,
        DoneEvent = 107,
        DataMarkerEvent = 108,
    };

    /// <summary>
    /// Specifies in the function generator mode what standard function to produce.
    /// If the generator is in arbitrary mode, the function is DC or arbitrary.
    /// </summary>
    public enum StandardWaveform
    {
        /// <summary>
        /// A sinusoid function.
        /// </summary>
        Sine = 1,

        /// <summary>
        /// A square wave function. The minimum and maximum values are used instead of the amplitude and offset.
        /// </summary>
        Square = 2,

        /// <summary>
        /// A triangle wave function.
        /// </summary>
        Triangle = 3,

        /// <summary>
        /// A ramp up function.
        /// </summary>
        RampUp = 4,

        /// <summary>
        /// A ramp down function.
        /// </summary>
        RampDown = 5,

        /// <summary>
        /// A DC function.
        /// </summary>
        DC = 6,

        /// <summary>
        /// White  noise function (root-mean-square amplitude of the  specified amplitude).
        /// </summary>
        Noise = 101,

        /// <summary>
        /// User Defined Region
        /// Start of the range reserved for custom signal generation algorithms implemented by the user through source code modifications.
        /// </summary>
        User = 102,
    };

    /// <summary>
    /// This attribute specifies the terminal configuration that is used for the generation.
    /// </summary>
    public enum TerminalConfiguration
    {
        /// <summary>
        /// These numbers are the driver's own values, and the type converter maps them by name to
        /// the IVI enum.
        /// </summary>
        SingleEnded = 300,
        
        Differential = 301,
    };

    /// <summary>
    /// Specifies the trigger method for a synchronized function generation sequence.
    /// </summary>
    public enum TriggerMode
    {
        /// <summary>
        /// Generate one waveform per trigger.
        /// </summary>
        Single = 1,

        /// <summary>
        /// Generate multiple waveform continuously without waiting for triggers.
        /// </summary>
        Continuous = 2,

        /// <summary>
        /// Generate one waveform per trigger for each item in a multiple-waveform sequence. Can only be used when the output mode is sequence.
        /// </summary>
        Stepped = 3,

        /// <summary>
        /// Generate a specified number of waveforms per trigger.
        /// </summary>
        Burst = 4,
    };

    /// <summary>
    /// Specifies whether to use internal or external start trigger source.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Do not wait for the start trigger. In addition, if triggered mode is burst or stepped, disable the start trigger so that subsequent bursts or steps will not wait.
        /// </summary>
        None = 101,

        /// <summary>
        /// Wait for a digital edge trigger.
        /// </summary>
        DigitalEdge = 102,

        /// <summary>
        /// Wait for a digital level script trigger. Digital Level ScriptTrigger - Digital lelevel script trigger is not supported.
        /// </summary>
        DigitalLevel = 103,

        /// <summary>
        /// Wait until software sets a reset wave event.
        /// </summary>
        SoftwareEdge = 104,
    };

    /// <summary>
    /// Specifies the behavior of the output during the Wait state.
    /// </summary>
    public enum WaitBehavior
    {
        /// <summary>
        /// The current output value is held during Idle.
        /// </summary>
        HoldLastValue = 400,

        /// <summary>
        /// The configured idle value is used as the output value during Idle.
        /// </summary>
        JumpToValue = 401,
    }

    /// <summary>
    /// Specifies where new waveforms are written in the waveform memory relative to the write position.
    /// </summary>
    public enum WaveformWritePosition
    {
        /// <summary>
        /// (Default) Writing at a new position entirely in the current waveform so that previously written waveform data is immediately available to be generated.
        /// </summary>
        Start = 0,

        /// <summary>
        /// Writing at the boundary in the current waveform memory, so that the portion of the current waveform data is immediately available to be generated.
        /// </summary>
        Current = 1,
    }
}
