using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using System.Windows.Forms.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments.UI.WebForms;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Editor class for editing <see cref="NationalInstruments.UI.FillStyle" /> instances.
    /// </summary>
    internal class FillStyleEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Preview colours used when no graph supplies its own; subclasses override ForeColor and
        /// BackColor to follow the owning graph.
        /// </summary>
        private readonly static Color DefaultForeColor = Color.Firebrick;
        private readonly static Color DefaultBackColor = Color.Black;

        /// <summary>
        /// Gets the height of fillstyle instances within the drop down.
        /// </summary>
        protected override int ItemHeight
        {
            get { return 24; }
        }

        /// <summary>
        /// Gets the width of the fillstyle drop down editor.
        /// </summary>
        protected override int EditorWidth
        {
            get { return 150; }
        }

        /// <summary>
        /// Gets the <see cref="TypeConverter" /> used to generate string values for fillstyle enumerations.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(FillStyle)); }
        }
        /// <summary>
        /// Get the ForeColor of the Graph
        /// </summary>
        protected virtual System.Drawing.Color ForeColor
        {
            get { return DefaultForeColor; }
        }
        /// <summary>
        /// Get the BackColor of the Graph
        /// </summary>
        protected virtual System.Drawing.Color BackColor
        {
            get { return DefaultBackColor; }
        }
        /// <summary>
        /// This overridden method handles drawing of all of the fillstyle drop down items.
        /// </summary>
        /// <param name="graphics">The current graphics surface.</param>
        /// <param name="bounds">The bounds of the item being drawn.</param>
        /// <param name="item">The fillstyle instance to be drawn.</param>
        protected override void Draw (Graphics graphics, Rectangle bounds, object item)
        {
            FillStyle fill = item as FillStyle;
            // Items that are not FillStyle instances are left undrawn.
            if (fill != null)
            {
                // FillStyle.None has no brush to preview, so the item is drawn as a plain block of
                // the background colour.
                if (fill == FillStyle.None)
                {
                    using (Brush brush = new SolidBrush(BackColor))
                    {
                        graphics.FillRectangle(brush, bounds);
                    }
                }
                else
                {
                    // The fill background is derived from ForeColor, not BackColor, so the pattern
                    // keeps contrast against its own foreground.
                    using (Brush brush = fill.CreateBrush(Instance, new FillStyleDrawArgs(
                        bounds, ForeColor, GraphicsInternal.GetFillStyleBackColor(ForeColor))))
                    {
                        graphics.FillRectangle(brush, bounds);
                    }
                }
            }
        }
    }
}
