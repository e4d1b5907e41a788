namespace NationalInstruments.Visa.SystemDesign.SystemModel;

/// <summary>
/// Serial port parity to use when transferring or receiving data.
/// </summary>
public enum SerialParity : uint
{
    /// <summary>
    /// No parity.
    /// </summary>
    None = 0,

    /// <summary>
    /// Parity bit makes the count of 1 bits odd.
    /// </summary>
    Odd = 1,

    /// <summary>
    /// Parity bit makes the count of 1 bits even.
    /// </summary>
    Even = 2,

    /// <summary>
    /// Mark parity. The parity bit is always present and is always 1.
    /// </summary>
    Mark = 3,

    /// <summary>
    /// Space parity. The parity bit is always present and is always 0.
    /// </summary>
    Space = 4,
}
