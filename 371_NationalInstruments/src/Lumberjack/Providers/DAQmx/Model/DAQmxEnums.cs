namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Enum values are implicit, so R1 through R4 map to 0 through 3 and None to 4; inserting or
    /// reordering members shifts any persisted or interop integer value.
    /// </summary>
    public enum ShuntElementLocation
    {
        R1,
        R2,
        R3,
        R4,
        None
    }

    /// <summary>
    /// Configuration on how the signal is connected to the Wheatstone bridge of strain gage on the input channel
    /// </summary>
    public enum StrainGageBridgeType
    {
        /// <summary>
        /// Full bridge I (1 strain gage + 3 internal)
        /// </summary>
        FullBridgeI,
        /// <summary>
        /// Full bridge II (2 strain gage + 2 internal)
        /// </summary>
        FullBridgeII,
        /// <summary>
        /// Full bridge III (4 strain gage)
        /// </summary>
        FullBridgeIII,
        /// <summary>
        /// Half bridge I (1 strain gage + 1 internal)
        /// </summary>
        HalfBridgeI,
        /// <summary>
        /// Half bridge II (2 strain gage)
        /// </summary>
        HalfBridgeII,
        /// <summary>
        /// Quarter bridge I (1 strain gage)
        /// </summary>
        QuarterBridgeI,
        /// <summary>
        /// Quarter bridge II (1 strain gage)
        /// </summary>
        QuarterBridgeII
    }

    /// <summary>
    /// Gage layouts a smart sensor can report; the order fixes each member's implicit integer
    /// value, so new members belong at the end.
    /// </summary>
    public enum TedsGageType
    {
        /// <summary>
        /// Single Element
        /// </summary>
        SingleElement,

        /// <summary>
        /// Two Poisson Elements
        /// </summary>
        TwoPoissonElements,

        /// <summary>
        /// Two Elements, Opposite Sign
        /// </summary>
        TwoElementsOppositeSign,

        /// <summary>
        /// Two Elements, Same Sign
        /// </summary>
        TwoElementsSameSign,

        /// <summary>
        /// Two Element Chevron
        /// </summary>
        TwoElementChevron,

        /// <summary>
        /// Four Element, Poisson Same Sign
        /// </summary>
        FourElementPoissonSameSign,

        /// <summary>
        /// Four Element, Poisson Oppostie Sign
        /// </summary>
        FourElementPoissonOppositeSign,

        /// <summary>
        /// Four Uniaxial Elements
        /// </summary>
        FourUniaxialElements,

        /// <summary>
        /// Four Element, Dual Chevron
        /// </summary>
        FourElementDualChevron,

        /// <summary>
        /// Tee Rosette Grid 1 Degree 0
        /// </summary>
        TeeRosetteGrid1Degree0,

        /// <summary>
        /// Tee Rosette Grid 2 Degree 90
        /// </summary>
        TeeRosetteGrid2Degree90,

        /// <summary>
        /// Delta Rosette Grid 1 Degree 0
        /// </summary>
        DeltaRosetteGrid1Degree0,

        /// <summary>
        /// Delta Rosette Grid 2 Degree 60
        /// </summary>
        DeltaRosetteGrid2Degree60,

        /// <summary>
        /// Delta Rosette Grid 3 Degree 120
        /// </summary>
        DeltaRosetteGrid3Degree120,

        /// <summary>
        /// Rectangular Rosette Grid 1 Degree 0
        /// </summary>
        RectangularRosetteGrid1Degree0,

        /// <summary>
        /// Rectangular Rosette Grid 2 Degree 45
        /// </summary>
        RectangularRosetteGrid2Degree45,

        /// <summary>
        /// Rectangular Rosette Grid 3 Degree 90
        /// </summary>
        RectangularRosetteGrid3Degree90,
    }

    /// <summary>
    /// Default lets the device and driver choose the terminal configuration instead of forcing one
    /// on the channel.
    /// </summary>
    public enum TerminalConfiguration
    {
        /// <summary>
        /// Specifies Devices + Driver auto-select the terminal configuration.
        /// </summary>
        Default,
        /// <summary>
        /// Specifies a differential terminal configuration.
        /// </summary>
        Differential,
        /// <summary>
        /// Specifies a RSE (Ground Referenced) differential terminal configuration.
        /// </summary>
        Rse,
        /// <summary>
        /// Specifies a NRSE (Differentially Referenced) differential terminal configuration.
        /// </summary>
        Nrse,
        /// <summary>
        /// Specifies a Pseudodifferential terminal configuration.
        /// </summary>
        Pseudodifferential
    }

    /// <summary>
    /// Members are implicitly numbered B = 0 through T = 7 in alphabetical order; reordering
    /// changes any stored integer value.
    /// </summary>
    public enum ThermocoupleType
    {
        /// <summary>
        /// B Type Thermocouple
        /// </summary>
        B,

        /// <summary>
        /// E Type Thermocouple
        /// </summary>
        E,
        /// <summary>
        /// J Type Thermocouple
        /// </summary>
        J,
        /// <summary>
        /// K Type Thermocouple
        /// </summary>
        K,
        /// <summary>
        /// N Type Thermocouple
        /// </summary>
        N,
        /// <summary>
        /// R Type Thermocouple
        /// </summary>
        R,
        /// <summary>
        /// S Type Thermocouple
        /// </summary>
        S,
        /// <summary>
        /// T Type Thermocouple
        /// </summary>
        T
    }

    /// <summary>
    /// Only Custom carries a visual name key, so TTL is shown by its member name.
    /// </summary>
    public enum VoltageThresholdType
    {
        /// <summary>
        /// TTL Threshold
        /// </summary>
        TTL,
        /// <summary>
        /// Custom Threshold
        /// </summary>
        [VisualNameKey(VisualNameResources.DAQmxHardwareModuleVoltageThreshold)]
        Custom
    }
}
