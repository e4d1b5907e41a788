namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// Provides VI information for the VIExInfoATTRIBUT.
    /// </summary>
    public interface IVIInfo
    {
        /// <summary>
        /// Gets the name of the VI
        /// </summary>
        string VIName { get; }

        /// <summary>
        /// Gets the string representation of the VI type
        /// </summary>
        string TypeName { get; }
    }
}
