namespace NationalInstruments.Visa.SystemDesign.SystemModel;

/// <summary>
/// Serial port stop bit option.
/// </summary>
public enum SerialStopBits : uint
{
    /// <summary>
    /// Values are tenths of a stop bit: 10 is one bit.
    /// </summary>
    One = 10,

    /// <summary>
    /// 15 means 1.5 stop bits.
    /// </summary>
    OneAndOneHalf = 15,

    Two = 20,
}
