namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Interface to define custom distribution contents types that AB2D supports.
    /// </summary>
    public interface IDistributionGroupFactory
    {
        /// <summary>
        /// Gets the identifier for the distribution group being provided.
        /// </summary>
        string GroupId { get; }
    }
}
