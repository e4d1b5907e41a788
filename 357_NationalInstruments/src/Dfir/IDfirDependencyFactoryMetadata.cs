namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The meta data associated with a Dfir Dependency factory method
    /// </summary>
	public interface IDfirDependencyFactoryMetadata
    {
        /// <summary>
        /// Getter for DependencyType
        /// </summary>
        string DependencyType { get; }
    }
}
