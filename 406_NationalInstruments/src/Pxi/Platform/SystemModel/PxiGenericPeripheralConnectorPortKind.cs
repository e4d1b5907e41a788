using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Implements Model PXI[e] Chassis Peripheral Connector Port Kind.
    /// </summary>
    [ExportKind(typeof(PxiGenericPeripheralConnectorPortKind))]
    public class PxiGenericPeripheralConnectorPortKind : ConnectorPortKind
    {
        /// <summary>
        /// The name of the generic PXI[e] peripheral connector port kind.
        /// </summary>
        public static readonly KindName Name = PxiSystemModelUtilities.CreatePxiPlatformKindName("PxiConnectorPort.GenericPeripheral");
    }
}
