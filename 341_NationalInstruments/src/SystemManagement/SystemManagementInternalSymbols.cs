using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Contains definitions for System Designer symbols used internally for System Management such supporting
    /// system controller's software and services.
    /// </summary>
    [ExportSymbols(SystemModelNamespaceSchema.Namespace)]
    internal sealed class SystemManagementInternalSymbols : SymbolsExport
    {
        /// <summary>
        /// These internal symbols live in the system model namespace, not in the discovery
        /// namespace used by SystemControllerSymbols.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = SystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Service for comparing Store items.
        /// </summary>
        public static readonly DynamicPropertySymbol<IComparer<StoreItemInfo>> StoreItemComparer =
            DynamicPropertySymbol.CreateBuilder<IComparer<StoreItemInfo>>("Process.StoreItemComparer", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();
    }
}
