/*
 * Pointer-style editor that previews each MeterStyle by drawing the meter being edited with that
 * style. The meter's current style is swapped in only for the draw call and restored in a finally
 * block, so the control keeps its own setting even if drawing throws.
 */
using NationalInstruments.UI;
using System.ComponentModel;

namespace NationalInstruments.Design.UI
{
    internal class MeterStyleEditor : NumericPointerStyleEditor
    {
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(MeterStyle)); }
        }

        protected override void DrawStylePreview(NumericPointerStyle style, ComponentDrawArgs args)
        {
            IMeter meter = DesignUtility.GetInstanceOfType(Instance, typeof(IMeter)) as IMeter;
            MeterStyle meterStyle = style as MeterStyle;
            // Nothing is drawn when no meter is found or the style is not a MeterStyle.
            if (meter != null && meterStyle != null)
            {
                MeterStyle existingStyle = meter.MeterStyle;
                try
                {
                    meter.MeterStyle = meterStyle;
                    ((IControlBase)meter).Draw(args);
                }
                finally
                {
                    meter.MeterStyle = existingStyle;
                }
            }
        }
    }
}
