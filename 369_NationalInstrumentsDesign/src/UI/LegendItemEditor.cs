using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

using NationalInstruments.UI;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a custom editor for legend items.
    /// </summary>
    internal class LegendItemEditor : UITypeEditor
    {
        #region Public Instance Methods

        /// <summary>
        /// Paints a representative value of the given object to a graphics canvas. 
        /// This method is called only if the GetPaintValueSupported method returns true. 
        /// </summary>
        /// <param name="e">
        /// A PaintValueEventArgs that indicates what to paint and where to paint it.
        /// </param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            // Only legend items get custom painting. Any other value falls through to the base
            // editor's painting.
            if (e.Value is LegendItem)
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;
                LegendItem legendItem = e.Value as LegendItem;
                if (legendItem.Source != null)
                {
                    // The clip scope keeps the source's drawing inside the preview rectangle.
                    using (GraphicsScope.CreateClipScope(g, bounds))
                    {
                        legendItem.Source.DrawLegendItem(new ComponentDrawArgs(g, bounds));
                    }
                }
                else
                {
                    // An item with no source has nothing to draw, so the preview is filled blank
                    // white instead.
                    g.FillRectangle(Brushes.White, bounds);
                }
            }
            else
            {
                base.PaintValue(e);
            }
        }

        /// <summary>
        /// Indicates whether this editor supports painting a representation of a value using the PaintValue method. 
        /// </summary>
        /// <param name="context">
        /// An <see cref="ITypeDescriptorContext"/> that can be used to gain additional context information.
        /// </param>
        /// <returns>
        ///  <see langword="true"/>, because this editor overrides PaintValue. 
        /// </returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // This always returns true, so PaintValue is called for every value, including values
            // that are not legend items.
            return true;
        }

        #endregion Public Instance Methods
    }
}
