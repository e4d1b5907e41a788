namespace NationalInstruments.Core
{
    /// <summary>
    /// This class implements Unmanaged Data Wrapper.
    /// </summary>
    [StableApi]
    public class UnmanagedDataWrapper
    {
        /// <summary>
        /// Gets or sets unmanaged Data.
        /// </summary>
        public IUnmanagedData Data { get; set; }
    }
}
