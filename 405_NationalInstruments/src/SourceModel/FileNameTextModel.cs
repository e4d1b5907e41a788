using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A text of an icon that shows the name of the icon's file; renaming the file gives the icon a new one. Written new:
    /// declared in no part of this generation (206's export cache registers its parser factory "FileNameText" of the
    /// platform framework namespace; 309's caches watch its text, 212 compares it as a visual model).
    /// </summary>
    public class FileNameTextModel : TextModel
    {
        /// <summary>The XML name of a file name text.</summary>
        public new const string ElementName = "FileNameText";

        /// <summary>Initializes a new instance; use <see cref="Create"/>.</summary>
        protected FileNameTextModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Creates a file name text.</summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The text.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static new FileNameTextModel Create(IElementCreateInfo info)
        {
            var text = new FileNameTextModel();
            text.Initialize(info);
            return text;
        }
    }
}
