/*
 * Designer for RadialNumericPointer that adds that type's appearance properties to the auto-format
 * set after the base properties.
 */
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.UI.Internal.Design.WindowsForms
{
    // This is the RadialNumericPointerDesigner class
    internal class RadialNumericPointerDesigner : NumericPointerDesigner
    {
        protected override void GenerateAutoFormatProperties()
        {
            base.GenerateAutoFormatProperties();
            GenerateAutoFormatAppearanceProperties(typeof(RadialNumericPointer));
        }
    }
}
