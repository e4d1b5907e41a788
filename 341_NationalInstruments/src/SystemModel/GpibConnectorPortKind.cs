using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates metadata about GPIB connector ports.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(GpibConnectorPortKind))]
    public class GpibConnectorPortKind : ConnectorPortKind
    {
        /// <summary>GpibConnectorPortKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Port.GpibConnectorPort", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
