using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a free text on a panel is sized.
    /// </summary>
    public enum TextModelSizeMode
    {
        /// <summary>The size is set by the user and stays as it is.</summary>
        Manual,

        /// <summary>The width and height follow the text.</summary>
        AutoWidthHeight,

        /// <summary>The text fills its owner.</summary>
        SizeToParent,

        /// <summary>The size follows the text (the converted panels' name).</summary>
        AutoSize,

        /// <summary>The size is fixed (the converted panels' name).</summary>
        Fixed
    }

    /// <summary>
    /// A free text on a panel or diagram (a decoration, not a control): its text, its alignment and how it is sized.
    /// Every property is set in the current transaction.
    /// </summary>
    public class TextModel : VisualModel
    {
        /// <summary>The XML name of a text.</summary>
        public const string ElementName = "Text";

        /// <summary>The text.</summary>
        public static readonly PropertySymbol TextSymbol = ExposePropertySymbol<TextModel>(nameof(Text), string.Empty);

        /// <summary>The alignment of the text.</summary>
        public static readonly PropertySymbol TextAlignmentSymbol = ExposePropertySymbol<TextModel>(nameof(TextAlignment), SMTextAlignment.Left);

        /// <summary>How the text is sized.</summary>
        public static readonly PropertySymbol SizeModeSymbol = ExposePropertySymbol<TextModel>(nameof(SizeMode), TextModelSizeMode.AutoWidthHeight);

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected TextModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a text.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The text.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static TextModel Create(IElementCreateInfo info)
        {
            var text = new TextModel();
            text.Initialize(info);
            return text;
        }

        /// <summary>Gets or sets the text.</summary>
        public string Text
        {
            get => ImmediateValueOrDefault<string>(TextSymbol);
            set => SetOrReplaceImmediateValue(TextSymbol, value);
        }

        /// <summary>Gets or sets the alignment of the text.</summary>
        public SMTextAlignment TextAlignment
        {
            get => ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol);
            set => SetOrReplaceImmediateValue(TextAlignmentSymbol, value);
        }

        /// <summary>Gets or sets how the text is sized.</summary>
        public TextModelSizeMode SizeMode
        {
            get => ImmediateValueOrDefault<TextModelSizeMode>(SizeModeSymbol);
            set => SetOrReplaceImmediateValue(SizeModeSymbol, value);
        }
    }
}
