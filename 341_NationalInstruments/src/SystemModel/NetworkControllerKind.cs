using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="NetworkControllerKind"/> that grants an
    /// interface to configure the network associated with the host PC.
    /// </summary>
    [ExportKind(typeof(NetworkControllerKind))]
    public class NetworkControllerKind : ProcessKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="NetworkControllerKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.NetworkController", SystemModelNamespaceSchema.XmlNamespace);
    }
}
