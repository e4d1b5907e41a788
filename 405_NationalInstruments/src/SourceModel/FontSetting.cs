using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A font setting saved as an element of its own: the value of a model's font property where a file holds it as an
    /// element (206's export cache registers its parser factory "FontSetting" of the platform framework namespace). This
    /// generation's models keep their fonts as <see cref="Core.SMFont"/> values; 212's comparison leaves such an element
    /// out of the followers it compares. Written new: declared in no part of this generation.
    /// </summary>
    public class FontSetting : Element
    {
        /// <summary>The XML name of a font setting.</summary>
        public const string ElementName = "FontSetting";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a font setting read from a file.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The font setting.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static FontSetting Create(IElementCreateInfo info)
        {
            var fontSetting = new FontSetting();
            fontSetting.Initialize(info);
            return fontSetting;
        }
    }
}
