/*
 * Paints the small value swatch for legend items in the property grid. GetPaintValueSupported
 * returns true for every context, so a swatch is always requested. PaintValue lets the item's
 * source draw its legend symbol clipped to the swatch. It fills the swatch white for an item with
 * no source, and leaves any value that isn't a LegendItem to the base UITypeEditor.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Class defines member implementations for the UI design," +
        "which makes for a type with many members.")]
    internal class LegendItemEditor : UITypeEditor
    {
        #region Overridden Methods

        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        { return true; }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Value is LegendItem)
            {
                Graphics graphics = e.Graphics;
                Rectangle drawRectangle = e.Bounds;
                LegendItem value = (LegendItem)e.Value;

                if (value.Source != null)
                {
                    // The clip scope covers only the source's drawing and ends with the using
                    // block.
                    using (GraphicsScope.CreateClipScope(graphics, drawRectangle))
                    {
                        value.Source.DrawLegendItem(new ComponentDrawArgs(graphics, drawRectangle));
                    }
                }
                else
                {
                    graphics.FillRectangle(Brushes.White, drawRectangle);
                }
            }
            else
            {
                base.PaintValue(e);
            }
        }

        #endregion
    }
}
