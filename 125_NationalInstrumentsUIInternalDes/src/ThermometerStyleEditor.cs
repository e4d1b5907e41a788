/*
 * Draws a preview of each thermometer style in a style editor list that is 235 units wide, using
 * the thermometer being edited to do the drawing.
 */
using System.ComponentModel;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ThermometerStyleEditor : NumericPointerStyleEditor
    {
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(ThermometerStyle)); }
        }

        protected override int EditorWidth
        {
            get { return 235; }
        }

        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            IThermometer thermometer = DesignUtility.GetInstanceOfType(Instance, typeof(IThermometer)) as IThermometer;
            ThermometerStyle thermometerStyle = style as ThermometerStyle;

            // Nothing is drawn unless the edited instance is an IThermometer and the style is a
            // ThermometerStyle. When both hold, the control's own style is swapped in only for the
            // duration of Draw, and the finally block puts the old style back even if Draw throws.
            if (thermometer != null && thermometerStyle != null)
            {
                ThermometerStyle old = thermometer.ThermometerStyle;

                try
                {
                    thermometer.ThermometerStyle = thermometerStyle;
                    thermometer.Draw(args);
                }
                finally
                {
                    thermometer.ThermometerStyle = old;
                }
            }
        }
    }
}
