namespace NationalInstruments.Visa.SystemDesign.SystemModel;

/// <summary>
/// Serial port flow control modes.
/// </summary>
[System.Flags]
public enum SerialFlowControlModes : uint
{
    /// <summary>
    /// No flow control.
    /// </summary>
    None = 0,

    /// <summary>
    /// Enable a flow-control or handshake protocol using XON/XOFF.
    /// </summary>
    XOnXOff = 1 << 0,

    /// <summary>
    /// Enable a flow-control or handshake protocol using RTS/CTS.
    /// </summary>
    RtsCts = 1 << 1,

    /// <summary>
    /// Enable a flow-control or handshake protocol using DTR/DSR.
    /// </summary>
    DtrDsr = 1 << 2,
}
