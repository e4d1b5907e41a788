namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Provides information about the SkinProvider class
    /// </summary>
    public interface ISkinProviderInfo
    {
        /// <summary>
        /// Gets the name of the skin of which this instance represent
        /// </summary>
        string SkinName { get; }
    }
}
