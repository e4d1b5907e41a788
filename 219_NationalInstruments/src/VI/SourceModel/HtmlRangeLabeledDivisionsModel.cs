using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Model for HtmlRangeLabeledDivisionsModel.
    /// </summary>
    public class HtmlRangeLabeledDivisionsModel : RangeLabeledDivisionsModel
    {
        /// <summary>Name of the HtmlRangeLabeledDivisions xml element.</summary>
        public const string HtmlRangeLabeledDivisionsName = "HtmlRangeLabeledDivisions";

        /// <summary>Gets the XML Element Name for the XmlPersistable object.</summary>
        /// <value>The name to use while serializing this object.</value>
        public override XName XmlElementName
        {
            // The element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, so saved divisions load back through that method. Changing either stops
            // existing files from loading.
            get { return XName.Get(HtmlRangeLabeledDivisionsName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <summary>Creates an instance of this object.</summary>
        /// <param name="info">The create parameters.</param>
        /// <returns>The newly created object.</returns>
        [XmlParserFactoryMethod(HtmlRangeLabeledDivisionsName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static new HtmlRangeLabeledDivisionsModel Create(IElementCreateInfo info)
        {
            // Construct, then Init with the given info. The new keyword hides the base Create, so
            // parsed elements become this subclass.
            var model = new HtmlRangeLabeledDivisionsModel();
            model.Init(info);
            return model;
        }
    }
}
