/*
 * Shows a drop-down of legend item sources. Each source draws its own legend symbol in a
 * 32-pixel-wide, 24-pixel-high cell without a preview border. Entries that aren't sources, and the
 * editor's NullValue entry, appear as an empty white box outlined in the system window text color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using NationalInstruments;
using NationalInstruments.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Internal.Design
{
    internal class LegendItemSourceEditor : PreviewDropDownEditor
    {
        #region Constants

        protected override int PreviewWidth
        {
            get { return 32; }
        }

        protected override int ItemHeight
        {
            get { return 24; }
        }

        protected override int EditorWidth
        {
            get { return 160; }
        }

        protected override System.ComponentModel.TypeConverter ConverterFromTypeDescriptor
        {
            get { return System.ComponentModel.TypeDescriptor.GetConverter(typeof(ILegendItemSource)); }
        }

        protected override bool ShowItemPreviewBorder { get { return false; } }

        #endregion

        #region Base Class Overrides

        protected override void Draw(Graphics g, Rectangle bounds, object item)
        {
            ILegendItemSource source = item as ILegendItemSource;
            // NullValue is compared by reference, so only that exact placeholder object is drawn
            // as the empty box.
            if (source != null && source != NullValue)
            { source.DrawLegendItem(new ComponentDrawArgs(g, bounds)); }
            else
            {
                g.FillRectangle(Brushes.White, bounds);
                GraphicsInternal.DrawRectangle(g, SystemPens.WindowText, bounds);
            }
        }

        #endregion
    }
}
