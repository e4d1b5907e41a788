using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Represents the the PanelLabel element.
    /// </summary>
    [StableApi]
    [ExposeAttachedProperties(typeof(PanelLabel), "http://www.ni.com/PanelCommon")]
    public class PanelLabel : Element
    {
        private const string ElementName = "PanelLabel";

        // dynamic property for element: ShouldGetLabel
        public static readonly PropertySymbol ShouldGetLabelProperty
            = ExposeAttachedProperty(XName.Get(ElementName, "http://www.ni.com/PanelCommon"), PropertySerializers.BooleanSerializer, true, typeof(bool),
            PropertySymbolAttributes.Default | PropertySymbolAttributes.Invisible);
        /// <summary>
        /// Set if an element should get a label.
        /// </summary>
        /// <param name="element">The element to modify.</param>
        /// <param name="shouldGetLabel">If true, element should get a label.</param>
        public static void SetShouldGetLabel(Element element, bool shouldGetLabel)
        {
            // Captions, shapes, images and text never store the property; asking them for a label
            // trips the assertion, while false is silently ignored. Null elements are ignored.
            if (element is LabelModel || element is ShapeModel || element is ImageModel || element is TextModel)
                Log.Assert(902147366, !shouldGetLabel, "Element type cannot have a label");
            else if (element != null)
                element.SetPropertyValue(ShouldGetLabelProperty, shouldGetLabel);
        }

        /// <summary>
        /// Gets a value indicating if an element should get a label.
        /// </summary>
        /// <param name="element">The element in question.</param>
        /// <returns>If true, the element's ShouldGetLabel property is true.</returns>
        public static bool GetShouldGetLabel(Element element)
        {
            // Mirrors the setter so these types report false even if the property was stored some
            // other way.
            if (element is LabelModel || element is ShapeModel || element is ImageModel || element is TextModel)
                return false;
            // Null yields false; an unset property reads as the registered default of true.
            return element != null && (bool)element.GetPropertyValue(ShouldGetLabelProperty);
        }
    }
}
