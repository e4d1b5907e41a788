namespace NationalInstruments.DataValues
{
    /// <summary>
    /// This interface extends the cloning interface to provide deep copying
    /// functionality.
    /// </summary>
    public interface IDeepCopyData
    {
        /// <summary>
        /// Performs a deep copy of the driver data.
        /// </summary>
        /// <returns>A new driver data reference (a deep copy of the data).</returns>
        object DeepCopy();
    }
}
