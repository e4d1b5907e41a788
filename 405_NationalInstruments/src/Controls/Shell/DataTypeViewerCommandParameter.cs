using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The parameter of a data type viewer's command (<see cref="ShellDataTypeViewer"/>): the type shown, the view model it
    /// is shown for and the resources that name types. Written new (declared in no part) from its callers.
    /// </summary>
    public class DataTypeViewerCommandParameter : BaseCommandParameter
    {
        /// <summary>Gets or sets the largest number of fields a cluster may have and still be shown field by field.</summary>
        public int MaximumMembersToExpandComposite { get; set; }

        /// <summary>Gets or sets the data type shown.</summary>
        public ValriTor DataType { get; set; }

        /// <summary>Gets or sets the view model the type is shown for, or null.</summary>
        public IViewModel ViewModel { get; set; }

        /// <summary>Gets or sets the resources that give each type its assets (its name).</summary>
        public StockDiagramUIResources Resources { get; set; }
    }
}
