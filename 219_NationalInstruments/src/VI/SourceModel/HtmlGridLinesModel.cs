using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Model for HtmlGridLines.
    /// </summary>
    public class HtmlGridLinesModel : GridLinesModel
    {
        /// <summary>Name of the HtmlGridLines xml element.</summary>
        public const string HtmlGridLinesName = "HtmlGridLines";

        /// <summary>Gets the XML Element Name for the XmlPersistable object.</summary>
        /// <value>The name to use while serializing this object.</value>
        public override XName XmlElementName
        {
            // The element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, so saved grid lines load back through that method. Renaming either stops
            // existing files from loading.
            get { return XName.Get(HtmlGridLinesName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>Creates an instance of this object.</summary>
        /// <param name="info">The create parameters.</param>
        /// <returns>The newly created object.</returns>
        [XmlParserFactoryMethod(HtmlGridLinesName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new HtmlGridLinesModel Create(IElementCreateInfo info)
        {
            // Construction is always followed by Init with the given info. The new keyword hides
            // the base Create, so parsed elements become this type.
            var model = new HtmlGridLinesModel();
            model.Init(info);
            return model;
        }
    }
}
