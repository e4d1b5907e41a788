using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the kind of a Automotive Ethernet Connector
    /// </summary>
    [ExportKind(typeof(AutomotiveEthernetConnectorKind))]
    public class AutomotiveEthernetConnectorKind : ConnectorKind
    {
        /// <summary>
        /// The name of the connector
        /// </summary>
        public static readonly KindName Name = KindName.Get("XNET.AutomotiveEthernetConnector", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }
}
