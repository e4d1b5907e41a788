namespace NationalInstruments.DataManagement.SourceModel
{
    // Written new: the name that 288's data viewer document watches on the definition of the item it shows.

    /// <summary>The definition of a recorded data pane item: its name property is the one shown as the item's name.</summary>
    public interface ITDMSProjectItemDefinition
    {
        /// <summary>Gets the name of the property that holds the item's display name.</summary>
        string DisplayNamePropertyName { get; }
    }

    /// <summary>A recorded data item shows its data name.</summary>
    public partial class TDMSDataProjectItemDefinition : ITDMSProjectItemDefinition
    {
        /// <inheritdoc />
        public string DisplayNamePropertyName => nameof(DataName);
    }

    /// <summary>A recorded group shows its group name.</summary>
    public partial class TDMSGroupProjectItemDefinition : ITDMSProjectItemDefinition
    {
        /// <inheritdoc />
        public string DisplayNamePropertyName => nameof(GroupName);
    }
}
