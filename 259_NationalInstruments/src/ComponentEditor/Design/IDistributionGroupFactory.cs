namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Factory for creating DistributionBuildGroups.
    /// </summary>
    public interface IDistributionGroupFactory
    {
        /// <summary>
        /// Id for the associated group.
        /// </summary>
        string GroupId { get; }
    }
}
