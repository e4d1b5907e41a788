using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Implements Model PXI[e] Chassis Controller Connector Port Kind
    /// </summary>
    [ExportKind(typeof(PxiGenericControllerConnectorPortKind))]
    public class PxiGenericControllerConnectorPortKind : ConnectorPortKind
    {
        /// <summary>
        /// The name of the generic PXI[e] controller connector port kind.
        /// </summary>
        public static readonly KindName Name = PxiSystemModelUtilities.CreatePxiPlatformKindName("PxiConnector.GenericController");
    }
}
