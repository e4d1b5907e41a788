using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// This enumeration identifies the output polarity.
    /// </summary>
    public enum SwitchAdvancedPolarity
    {
        /// <summary>
        /// Numeric values are passed on as they stand, so they must match the codes the driver
        /// expects.
        /// </summary>
        RisingEdge = 0,
        FallingEdge = 1,
    }

    /// <summary>
    /// This enumeration identifies the possible results from a call to the FindPath method.
    /// </summary>
    public enum SwitchPathCapability
    {
        /// <summary>
        /// The numbering starts at 1, so 0 has no meaning for this enumeration.
        /// </summary>
        Available = 1,
        Exists = 2,
        Unsupported = 3,
        ResourceInUse = 4,
        SourceConflict = 5,
        ChannelNotAvailable = 6
    }

    /// <summary>
    /// This enumeration identifies the relay action widths when the switch device program driver is in Scan Advanced Mode.
    /// </summary>
    public enum SwitchRelayAction
    {
        /// <summary>
        /// Values 20 and 21 are codes, not widths in any unit.
        /// </summary>
        OpenRelay = 20,
        CloseRelay = 21
    }

    /// <summary>
    /// This enumeration identifies the current position of a multiplexer switch connection.
    /// </summary>
    public enum SwitchRelayPosition
    {
        /// <summary>
        /// Open is 10 and Close is 11, separate from the relay action codes.
        /// </summary>
        Open = 10,
        Close = 11
    }

    /// <summary>
    /// This enumeration identifies how the switch device completes a single-scan.
    /// </summary>
    public enum SwitchScanInitiation
    {
        /// <summary>
        /// Switch-initiated is 1; measurement-device-initiated is 0, the default value of the
        /// enumeration.
        /// </summary>
        SwitchInitiated = 1,
        MeasurementDeviceInitiated = 0
    }

    /// <summary>
    /// This enumeration determines how the switch behaves during a scan.
    /// </summary>
    public enum SwitchScanMode
    {
        None = 0,
        BreakBeforeMake = 1,
        BreakAfterMake = 2
    }

    /// <summary>
    /// This enumeration sets the active edge for the trigger.
    /// </summary>
    public enum SwitchTriggerInputPolarity
    {
        RisingEdge = 0,
        FallingEdge = 1
    }

    /// <summary>
    /// This enumeration identifies the type of measurement to be made.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "The word 'long' here means something completely different than the 64-bit integer datatype lowercased as 'long'.")]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Although this enum can be interpreted as bit flags, that is not the purpose of the enum.")]
    public enum SwitchWireMode
    {
        /// <summary>
        /// Each value equals the number of wires, so the values are 1, 2 and 4 and are not combined
        /// as flags.
        /// </summary>
        OneWireMode = 1,
        TwoWireMode = 2,
        FourWireMode = 4
    }
}
