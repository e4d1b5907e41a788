using System.Xml.Linq;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Default symbols for the system hardware view
    /// </summary>
    [ExportSymbols(SystemDiagramNamespaceSchema.ParsableNamespaceName)]
    public sealed class SystemHardwareSymbols : SymbolsExport
    {
        /// <summary>
        /// All of these document properties are non-semantic and share the system diagram
        /// namespace.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = SystemDiagramNamespaceSchema.XmlNamespace;

        /// <summary>
        /// Custom document icon.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> CustomIconPath = DynamicPropertySymbol.CreateBuilder<string>("DocumentModel.CustomIconPath", _xmlNamespace)
            .WithDefaultValue(string.Empty)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Determines how the Hardware view appears when the vertical scrollbar is is visible and the view is zoomed to fit.
        /// </summary>
        public static readonly DynamicPropertySymbol<PartsViewVerticalSize> PartsViewVerticalSize = DynamicPropertySymbol.CreateBuilder<PartsViewVerticalSize>("DocumentModel.PartsViewVerticalSize", _xmlNamespace)
            .WithDefaultValue(NationalInstruments.SystemDiagram.SourceModel.PartsViewVerticalSize.FullyExpanded)
            .WithSerializer(PropertySerializers.CreateEnumSerializer<PartsViewVerticalSize>())
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Determines if the label on module is shown when the Hardware view is zoomed such that the terminals are drawn in their Icon View.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ShowIconViewLabel = DynamicPropertySymbol.CreateBuilder<bool>("DocumentModel.ShowIconViewLabel", _xmlNamespace)
            .WithDefaultValue(true)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Determines if the sub-label on module is shown when the Hardware view is zoomed such that the terminals are drawn in their Icon View.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> ShowIconViewSubLabel = DynamicPropertySymbol.CreateBuilder<bool>("DocumentModel.ShowIconViewSubLabel", _xmlNamespace)
            .WithDefaultValue(true)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Determines whether the image/icon padding is fixed on all sides (such as in older versions of LabVIEW).  
        /// If this is false, the image is generally centered to fit the area allocated for it, with accommodations 
        /// for space for other items on the element visual.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> FixedImagePadding = DynamicPropertySymbol.CreateBuilder<bool>("DocumentModel.FixedImagePadding", _xmlNamespace)
            .WithDefaultValue(false)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Count of custom content items.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> CustomContentCount = DynamicPropertySymbol.CreateBuilder<int>("Process.CustomContentCount", _xmlNamespace)
            .WithSerializer(PropertySerializers.IntegerSerializer)
            .WithDefaultValue(0)
            .AsNonSemantic()
            .AsSealed()
            .ToSymbol();
    }
}
