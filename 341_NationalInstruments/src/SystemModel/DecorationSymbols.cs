using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Exports dynamic and static symbols for the decoration system model
    /// </summary>
    [ExportSymbols("http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel")]
    public sealed class DecorationSymbols : SymbolsExport
    {
        /// <summary>
        /// Every symbol below is created in this one namespace, the same one the ExportSymbols
        /// attribute names.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = DecorationSystemModelNamespaceSchema.XmlNamespace;
        /// <summary>
        /// The three color symbols share this serializer, so they always persist in the same
        /// format.
        /// </summary>
        private static readonly IElementPropertySerializer _colorSerializer = PropertySerializers.SMColorSerializer;

        /// <summary>
        /// Title on Documentation Node
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Title = DynamicPropertySymbol.CreateBuilder<string>("DocumentationNode.Title", _xmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic().ToSymbol();

        /// <summary>
        /// Subtitle on Documentation Node
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Subtitle = DynamicPropertySymbol.CreateBuilder<string>("DocumentationNode.Subtitle", _xmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic().ToSymbol();

        /// <summary>
        /// Description on Documentation Node
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Description = DynamicPropertySymbol.CreateBuilder<string>("DocumentationNode.Description", _xmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic().ToSymbol();

        /// <summary>
        /// Fore ground color of documentation nodes
        /// </summary>
        public static readonly DynamicPropertySymbol<SMColor> ForegroundColor = DynamicPropertySymbol.CreateBuilder<SMColor>("DocumentationNode.ForegroundBrush", _xmlNamespace)
            .WithSerializer(_colorSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Font of documentation nodes
        /// </summary>
        public static readonly DynamicPropertySymbol<SMFont> Font = DynamicPropertySymbol.CreateBuilder<SMFont>("DocumentationNode.Font", _xmlNamespace)
            .WithSerializer(SystemModelFontPropertySerializer.Instance)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Visibility of Title.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsTitleVisible = DynamicPropertySymbol.CreateBuilder<bool>("DocumentationNode.IsTitleVisible", _xmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Visibility of Subtitle.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsSubtitleVisible = DynamicPropertySymbol.CreateBuilder<bool>("DocumentationNode.IsSubtitleVisible", _xmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Visibility of Description.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsDescriptionVisible = DynamicPropertySymbol.CreateBuilder<bool>("DocumentationNode.IsDescriptionVisible", _xmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Visibility of Image.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> IsImageVisible = DynamicPropertySymbol.CreateBuilder<bool>("DocumentationNode.IsImageVisible", _xmlNamespace)
            .WithSerializer(PropertySerializers.BooleanSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Border color of Documentation Node.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMColor> BorderColor = DynamicPropertySymbol.CreateBuilder<SMColor>("DocumentationNode.BorderColor", _xmlNamespace)
            .WithSerializer(_colorSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Border style of Documentation Node.
        /// </summary>
        public static readonly DynamicPropertySymbol<LineStyle> BorderStyle = DynamicPropertySymbol.CreateBuilder<LineStyle>("DocumentationNode.BorderStyle", _xmlNamespace)
           .WithSerializer(PropertySerializers.CreateEnumSerializer<LineStyle>())
           .AsNonSemantic()
           .ToSymbol();

        /// <summary>
        /// Border Thickness of Documentation Node
        /// </summary>
        public static readonly DynamicPropertySymbol<float> BorderThickness = DynamicPropertySymbol.CreateBuilder<float>("DocumentationNode.BorderThickness", _xmlNamespace)
            .WithSerializer(PropertySerializers.FloatSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Back ground color of Documentation Node.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMColor> BackgroundColor = DynamicPropertySymbol.CreateBuilder<SMColor>("DocumentationNode.BackgroundColor", _xmlNamespace)
            .WithSerializer(_colorSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Image path
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ImagePath = DynamicPropertySymbol.CreateBuilder<string>("DocumentationNode.ImagePath", _xmlNamespace)
            .WithSerializer(PropertySerializers.StringSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Head connection for a Hardware line.
        /// </summary>
        public static readonly DynamicPropertySymbol<ISystemModelContent> HeadAttachedTo = DynamicPropertySymbol.CreateBuilder<ISystemModelContent>("SystemHardwareArrow.HeadAttachedTo", _xmlNamespace)
            .WithSerializer(SystemModelContentSerializer.Instance)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Tail connection for a hardware line.
        /// </summary>
        public static readonly DynamicPropertySymbol<ISystemModelContent> TailAttachedTo = DynamicPropertySymbol.CreateBuilder<ISystemModelContent>("SystemHardwareArrow.TailAttachedTo", _xmlNamespace)
            .WithSerializer(SystemModelContentSerializer.Instance)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Coordinates of the head of the hardware line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> HeadCoordinate = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.HeadCoordinate", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// Coordinates of the tail of the hardware line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> TailCoordinate = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.TailCoordinate", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// The offset from the head of the line to the top left corner of the system part view associated with the line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> HeadDeltaPartsView = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.HeadDeltaPartsView", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// The offset from the tail of the line to the top left corner of the system part view associated with the line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> TailDeltaPartsView = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.TailDeltaPartsView", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// The offset from the head of the line to the top left corner of the icon view associated with the line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> HeadDeltaIconView = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.HeadDeltaIconView", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();

        /// <summary>
        /// The offset from the tail of the line to the top left corner of the icon view associated with the line.
        /// </summary>
        public static readonly DynamicPropertySymbol<SMPoint> TailDeltaIconView = DynamicPropertySymbol.CreateBuilder<SMPoint>("SystemHardwareArrow.TailDeltaIconView", _xmlNamespace)
            .WithSerializer(PropertySerializers.SMPointSerializer)
            .AsNonSemantic()
            .ToSymbol();
    }
}
