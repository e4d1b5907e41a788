using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Interface called by the MxiConnectorDesigner for creating the model for the PXI Switch device.
    /// </summary>
    public interface IMxiConnectorHighLevelHelper : SourceModel.IHighLevelCatalogBuilderHelper
    {
        /// <summary>
        /// Create the processes from the MXI connectors.
        /// </summary>
        /// <param name="mxiPortConfigurationData">Configuration data for the connector.</param>
        /// <returns>The MXI port process.</returns>
        ICollection<IProcess> CreateMxiPorts(IEnumerable<MxiConnectorConfigData> mxiPortConfigurationData);
    }
}
