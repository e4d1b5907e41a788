using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Constants used by the Data depot, also utilized by the project explorer for opening the data viewer.
    /// </summary>
    public class DataDepotConstants
    {
        /// <summary>The identifier for the Data depot item. </summary>
        public const string DataDepotItemIdentifier = "DataDepotItem";

        /// <summary>Identifier for TDMS Data depot items. Used when we need to differentiate persistence writing for TDMS items. </summary>
        public const string TDMSDataDepotItemIdentifier = "TDMSDataItemDefinition";

        /// <summary>The identifier for DataDepot scope. </summary>
        public const string DataDepotScopeIdentifier = "DataDepot";

        /// <summary>The identifier for multiple DataItemDefinition identifier. </summary>
        public const string MultipleDataItemsIdentifier = "DataDepotItemsGroup";

        /// <summary>The unique ID of the Data Viewer.</summary>
        public const string DataDepotViewerIdentifier = "DataDepotViewer";

        /// <summary>
        /// The identifier of the service with priority 0.75
        /// </summary>
        public const double DefaultServicePriority = 0.75;

        /// <summary>
        /// The identifier of the service with priority 0.5
        /// </summary>
        public const double NormalServicePriority = 0.5;
    }
}
