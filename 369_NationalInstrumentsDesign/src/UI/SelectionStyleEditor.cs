/*
 * Drop-down editor that previews each SelectionStyle by letting the style draw itself into a
 * shrunken item rectangle in a selection color. Items are 24 pixels high in a 124-pixel-wide list,
 * and the converter for SelectionStyle comes from the type descriptor. Subclasses change the color
 * by overriding SelectionColor.
 */
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace NationalInstruments.Design.UI
{
    internal class SelectionStyleEditor : PreviewDropDownEditor
    {
        private static readonly Color DefaultSelectionColor = SystemColors.Info;

        public SelectionStyleEditor()
            : base()
        {
        }

        protected override int ItemHeight
        {
            get
            {
                return 24;
            }
        }

        protected override int EditorWidth
        {
            get
            {
                return 124;
            }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(SelectionStyle));
            }
        }

        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            Color selectionColor = SelectionColor;
            bounds = Rectangle.Inflate(bounds, (int)(-SystemPens.WindowText.Width), (int)(-SystemPens.WindowText.Width));

            // Items that are not SelectionStyle objects leave the cell without a preview.
            SelectionStyle style = item as SelectionStyle;

            if (style != null)
            {
                // After losing the pen width on each side, the rectangle loses a fifth of its
                // width and height on each side, so the preview fills the middle three fifths; for
                // example 100 by 20 becomes 60 by 12.
                bounds = Rectangle.Inflate(bounds, -(bounds.Width / 5), -(bounds.Height / 5));
                style.Draw(Instance, new SelectionStyleDrawArgs(
                    graphics,
                    bounds,
                    selectionColor)
                    );
            }
        }

        protected virtual Color SelectionColor
        {
            get
            {
                return DefaultSelectionColor;
            }
        }
    }
}
