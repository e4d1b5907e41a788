using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>Exports are registered in <see cref="CommonSystemModelNamespaceSchema"/></summary>
    [ExportSymbols(CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
    public sealed class CommonSoftwareSymbols : SymbolsExport
    {
        /// <summary>
        /// All symbols below are created in this namespace, so a symbol's stored identity is this
        /// namespace plus its name string. Renaming a string such as "BuildSpec.TopLeveLVI", odd
        /// casing included, makes values saved under the old name no longer map to the symbol.
        /// BuildInProgress is built without a serializer, and both it and LastBuildOutputName are
        /// marked non-semantic, so changing them is treated differently from changing the other
        /// build settings.
        /// </summary>
        static readonly XNamespace XmlNamespace = CommonSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The "Top Level VI: name of the VI to be used as main entry point for the application build spec.
        /// </summary>
        public static readonly DynamicPropertySymbol<QualifiedName> TopLevelVI = DynamicPropertySymbol.CreateBuilder<QualifiedName>("BuildSpec.TopLeveLVI", XmlNamespace).WithSerializer(PropertySerializers.QualifiedNameSerializer).ToSymbol();

        /// <summary>
        /// The "Resource Threshold (%)" that indicates how much of the hardware target's resources to use for the
        /// binary save request process. Set from Application build specification dialog box.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> BuildSpecResourceThreshold = DynamicPropertySymbol.CreateBuilder<int>("BuildSpec.ResourceThreshold", XmlNamespace).WithSerializer(PropertySerializers.IntegerSerializer).ToSymbol();

        /// <summary>
        /// The "Auto-increment last used number" selection for the file name of the build binary.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> BuildOutputUseAutoNumber = DynamicPropertySymbol.CreateBuilder<bool>("BuildSpec.BuildOutputUseAutoNumber", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>
        /// The "Number of digits for last used number" value for the file name of the build binary.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> BuildOutputNumberOfDigits = DynamicPropertySymbol.CreateBuilder<int>("BuildSpec.BuildOutputNumberOfDigits", XmlNamespace).WithSerializer(PropertySerializers.IntegerSerializer).ToSymbol();

        /// <summary>
        /// The "Starting number" value for the file name of the build binary.
        /// </summary>
        public static readonly DynamicPropertySymbol<ulong> BuildOutputStartingNumber = DynamicPropertySymbol.CreateBuilder<ulong>("BuildSpec.BuildOutputStartingNumber", XmlNamespace).WithSerializer(PropertySerializers.UnsignedLongSerializer).ToSymbol();

        /// <summary>
        /// The "Overwrite existing file" selection for the file name of the build binary.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> BuildOutputOverwrite = DynamicPropertySymbol.CreateBuilder<bool>("BuildSpec.BuildOutputOverwrite", XmlNamespace).WithSerializer(PropertySerializers.BooleanSerializer).ToSymbol();

        /// <summary>
        /// The last used values of the build binary.
        /// </summary>
        public static readonly DynamicPropertySymbol<QualifiedName> LastBuildOutputName = DynamicPropertySymbol.CreateBuilder<QualifiedName>("BuildSpec.LastBuildOutputName", XmlNamespace).WithSerializer(PropertySerializers.QualifiedNameSerializer).AsNonSemantic().ToSymbol();

        /// <summary>Indicates that a build is in progress. This is a non-persisted symbol.</summary>
        public static readonly DynamicPropertySymbol<bool> BuildInProgress = DynamicPropertySymbol.CreateBuilder<bool>("BuildSpec.BuildInProgress", XmlNamespace).AsNonSemantic().ToSymbol();
    }
}
