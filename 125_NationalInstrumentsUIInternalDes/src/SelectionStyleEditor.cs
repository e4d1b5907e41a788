/*
 * Drop-down editor that lets each SelectionStyle draw itself into a shrunken box, using a
 * selection color that subclasses can override.
 */
using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using System.Drawing;
using System.ComponentModel;
namespace NationalInstruments.UI.Internal.Design
{
    internal class SelectionStyleEditor : PreviewDropDownEditor
    {
        #region Constants
        private static readonly Color DefaultSelectionColor = SystemColors.Info;
        #endregion
        #region Overrides
        #region Protected Read-only Properties

        protected override int ItemHeight
        {
            get { return 24; }
        }

        protected override int EditorWidth
        {
            get { return 124; }
        }

        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get { return TypeDescriptor.GetConverter(typeof(SelectionStyle)); }
        }
        #endregion
        #endregion
        #region Implementation
        protected override void Draw(Graphics graphics, Rectangle bounds, object item)
        {
            // Read once before the bounds are adjusted and passed to the style's Draw.
            Color selectionColor = SelectionColor;

            // Inflating the rectangle so that the SelectionStyle preview
            // is displayed within the boundary and the rectangle border
            // is visible.
            bounds = Rectangle.Inflate(bounds,
                (int)-SystemPens.WindowText.Width,
                (int)-SystemPens.WindowText.Width);
            SelectionStyle value = item as SelectionStyle;
            if (value != null)
            {
                // Inflating the rectangle so that the SelectionStyle preview
                // doesn't get cluttered within the larger boundary.
                bounds = Rectangle.Inflate(bounds, -bounds.Width / 5, -bounds.Height / 5);
                // The style receives the base editor's Instance along with the reduced bounds and
                // the color.
                value.Draw(Instance, new SelectionStyleDrawArgs(graphics, bounds, selectionColor));
            }
        }

        /// <summary>
        /// Defaults to the system Info color; subclasses override this to change the preview color.
        /// </summary>
        protected virtual Color SelectionColor
        {
            get { return DefaultSelectionColor; }
        }
        #endregion
    }
}
