using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>Port kind for the MXI Gen 1 x1 Copper connector.</summary>
    [ExportKind(typeof(CopperG1X1ConnectorPortKind))]
    public class CopperG1X1ConnectorPortKind : MxiConnectorPortKind
    {
        /// <summary>
        /// The name of the kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Mxi.CopperG1X1", MxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
