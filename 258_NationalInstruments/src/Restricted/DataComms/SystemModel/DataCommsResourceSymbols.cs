using System.Xml.Linq;
#region using

using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

#endregion

namespace NationalInstruments.Restricted.DataComms.SystemModel
{
    /// <summary>
    /// Contains DataComms symbols on a resource.
    /// </summary>
    [ExportSymbols("http://www.vendor.example/DataComms/SystemDesigner/SystemModel")]
    internal sealed class DataCommsResourceSymbols : SymbolsExport
    {
        /// <summary>
        /// All symbols below share this namespace. The key strings are the stored property names,
        /// so renaming a key orphans saved values. For example, SupportsRemoteWrite is stored as
        /// "DataComms.RemoteWrite", not under its field name. Symbols without a default, such as
        /// HasDeterministicAccess and HasTimestamps, are read with GetValue. PluginName defaults to
        /// the localized "no plugin" display name, Url to an empty string, and Scope to Local.
        /// </summary>
        private static readonly XNamespace XmlNamespace = DataCommsSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Gets the symbol to determine if a resource has deterministic access.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> HasDeterministicAccess =
            DynamicPropertySymbol.CreateBuilder<bool>("DataComms.HasDeterministicAccess", XmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to determine if a resource has timestamps.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> HasTimestamps =
            DynamicPropertySymbol.CreateBuilder<bool>("DataComms.HasTimestamps", XmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to determine whether to use a cusom external symbol name.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsCustomExportName =
            DynamicPropertySymbol.CreateBuilder<bool>("DataComms.IsCustomExportName", XmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to determine if a symbol is exported.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsExported =
            DynamicPropertySymbol.CreateBuilder<bool>("DataComms.IsExported", XmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to specify the plugin name of the resource.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> PluginName =
            DynamicPropertySymbol.CreateBuilder<string>("DataComms.PluginName", XmlNamespace)
            .WithDefaultValue(LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName)
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to specify the scope of the resource.
        /// </summary>
        public static readonly DynamicPropertySymbol<Scope> Scope =
            DynamicPropertySymbol.CreateBuilder<Scope>("DataComms.Scope", XmlNamespace)
            .WithDefaultValue(NationalInstruments.Restricted.DataComms.SystemModel.Scope.Local)
            .WithSerializer(PropertySerializers.CreateEnumSerializer<Scope>())
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to specify if the resource supports remote write access.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsRemoteWrite =
            DynamicPropertySymbol.CreateBuilder<bool>("DataComms.RemoteWrite", XmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol used to store object that is the tag initial values source if one exists.
        /// </summary>
        public static readonly DynamicPropertySymbol<object> TagInitialValuesSource =
            DynamicPropertySymbol.CreateBuilder<object>("DataComms.TagInitialValuesSource", XmlNamespace)
            .WithSerializer(SystemDiagramIdReferenceSerializer.Instance)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol used to store content id of the tag initial values source if one exists.
        /// </summary>
        public static readonly DynamicPropertySymbol<ContentId> TagInitialValuesSourceId =
            DynamicPropertySymbol.CreateBuilder<ContentId>("DataComms.TagInitialValuesSourceId", XmlNamespace)
            .WithSerializer(PropertySerializers.IdentifierSerializer)
            .ToSymbol();

        /// <summary>
        /// Gets the symbol to determine the Url of the resource.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Url =
            DynamicPropertySymbol.CreateBuilder<string>("DataComms.Url", XmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer)
            .ToSymbol();
    }
}
