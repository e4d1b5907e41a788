using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An image on a panel (a decoration, or the content of a button): its embedded image and how it is stretched
    /// into its bounds. Every property is set in the current transaction.
    /// </summary>
    public class ImageModel : VisualModel
    {
        /// <summary>The XML name of an image.</summary>
        public const string ElementName = "Image";

        /// <summary>The embedded image shown; none shows the broken-image placeholder.</summary>
        public static readonly PropertySymbol SourceSymbol = ExposePropertySymbol<ImageModel>(nameof(Source), null);

        /// <summary>How the image is stretched into the bounds.</summary>
        public static readonly PropertySymbol StretchSymbol = ExposePropertySymbol<ImageModel>(nameof(Stretch), SMStretch.Fill);

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected ImageModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates an image.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The image.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static ImageModel Create(IElementCreateInfo info)
        {
            var image = new ImageModel();
            image.Initialize(info);
            return image;
        }

        /// <summary>Gets or sets the embedded image shown (the "Source" property).</summary>
        public SMEmbeddedImageSource Source
        {
            get => ImmediateValueOrDefault<SMEmbeddedImageSource>(SourceSymbol);
            set => SetOrReplaceImmediateValue(SourceSymbol, value);
        }

        /// <summary>Gets or sets the embedded image shown: the <see cref="Source"/> property, by the name its callers use.</summary>
        public SMEmbeddedImageSource ImageSource
        {
            get => Source;
            set => Source = value;
        }

        /// <summary>Gets or sets how the image is stretched into the bounds.</summary>
        public SMStretch Stretch
        {
            get => ImmediateValueOrDefault<SMStretch>(StretchSymbol);
            set => SetOrReplaceImmediateValue(StretchSymbol, value);
        }
    }
}
