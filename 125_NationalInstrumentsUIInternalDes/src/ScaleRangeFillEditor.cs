/*
 * Paints a preview swatch of a scale range fill next to its value in the property grid, using the
 * same drawing routine as ScaleRangeFillStyleEditor. Nothing is painted for a value that isn't a
 * ScaleRangeFill.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ScaleRangeFillEditor : UITypeEditor
    {
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            ScaleRangeFill scaleRangeFill = e.Value as ScaleRangeFill;

            if (scaleRangeFill != null)
            {
                GraphicsInternal.DrawScaleRangeFill(new ComponentDrawArgsInternal(e.Graphics, e.Bounds), scaleRangeFill);
            }
        }
    }
}
