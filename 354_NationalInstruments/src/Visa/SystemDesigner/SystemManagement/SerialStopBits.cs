namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Serial stop bits
    /// </summary>
    public enum SerialStopBits : uint
    {
        /// <summary>One bit</summary>
        One = 10,
        /// <summary>One and one half bit</summary>
        OneAndOneHalf = 15,
        /// <summary>Two bit</summary>
        Two = 20
    }
}
