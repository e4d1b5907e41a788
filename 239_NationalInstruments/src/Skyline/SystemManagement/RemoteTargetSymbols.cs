using NationalInstruments.Restricted.Skyline.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Xml.Linq;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// Holds the symbols this add-on attaches to remote target elements.
    /// </summary>
    internal class RemoteTargetSymbols : SymbolsExport
    {
        public RemoteTargetSymbols()
        {
        }

        /// <summary>
        /// Symbols are declared in the schema's XML namespace, so renaming that namespace changes
        /// their identity.
        /// </summary>
        private static readonly XNamespace XmlNamespace = SkylineSystemManagmentNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Symbol that defines if the remote '"local" or "systems connected to local PC"' has an unsupported version of real-time
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> PelsaLorIsIncompatible =
            DynamicPropertySymbol.CreateBuilder<bool>("Process.PelsaLorIsIncompatible", XmlNamespace)
            .WithDefaultValue(false)
            .AsNonPersistent()
            .WithSynchronization()
            .ToSymbol();
    }
}
