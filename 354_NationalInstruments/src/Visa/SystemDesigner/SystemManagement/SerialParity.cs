namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Serial parity
    /// </summary>
    public enum SerialParity : uint
    {
        /// <summary>None</summary>
        None = 0,
        /// <summary>Odd</summary>
        Odd = 1,
        /// <summary>Even</summary>
        Even = 2,
        /// <summary>Mark</summary>
        Mark = 3,
        /// <summary>Space</summary>
        Space = 4
    }
}
