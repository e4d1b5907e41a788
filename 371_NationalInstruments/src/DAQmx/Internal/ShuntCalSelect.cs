namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies which shunt calibration resistors to use.
    /// </summary>
    internal enum ShuntCalSelect
    {
        /// <summary>
        /// AandB is its own code, not A | B. It cannot be built by combining the other two members.
        /// </summary>
        A = 12513,
        B = 12514,
        AandB = 12515
    }
}
