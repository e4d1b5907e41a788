using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Encapsulates information about an interface process that supports network communication.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(NetworkInterfaceKind))]
    public class NetworkInterfaceKind : ProcessKind
    {
        /// <summary>NetworkInterfaceKind name.</summary>
        public static new readonly KindName Name = KindName.Get("Process.NetworkInterface", CommonSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
