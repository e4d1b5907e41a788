using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about connector kind that carries GPIB.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(GpibConnectorKind))]
    public class GpibConnectorKind : ConnectorKind
    {
        /// <summary>GpibConnectorKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.GpibConnector", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
