using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.UI;
using NationalInstruments.Common;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A PreviewDropDownEditor based editor for ArrowStyle values.
	/// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Per StyleCop attribute spec")]
    internal class ArrowStyleEditor : PreviewDropDownEditor
	{
        private static readonly Color DefaultBackColor = Color.Black;
        private static readonly Color DefaultForeColor = Color.White;

        private const int PreviewPadding = 2;
        private const int PreviewSize = 10;

        #region ArrowStyleEditor Overrides

        /// <summary>
        /// Gets the background color of the area in which the drop-down is drawn.
        /// This can be overridden by a derived class.
        /// </summary>
        protected virtual Color BackColor
        {
            get { return DefaultBackColor; }
        }

        /// <summary>
        /// Gets the color to draw the arrow into. This can be overridden by a derived class.
        /// </summary>
        protected virtual Color ForeColor
        {
            get { return DefaultForeColor; }
        }
        
		/// <summary>
		/// Specifies the size of the drop-down portion of the editor.
		/// </summary>
		protected override int EditorWidth
		{
			get { return 150; }
		}
		
		/// <summary>
		/// Controls the amount of space required for each entry in the dropdown.
		/// </summary>
		protected override int ItemHeight
		{
			get	{ return 24; }
		}
        
		/// <summary>
		/// Gets the TypeConverter from the TypeDescriptor.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "TypeConverter is supplied as a parameter")]
		protected override TypeConverter ConverterFromTypeDescriptor
		{			
			get
			{			
				return TypeDescriptor.GetConverter(typeof(ArrowStyle));
			}
		}
		
		/// <summary>
		/// Draws the area that will eventually contain the drop-down items.
        /// This method really exists for the derived classes to change the background.
		/// </summary>
		/// <param name="graphics">The object to draw into.</param>
		/// <param name="bounds">The rectangle in which to draw the background.</param>
		protected override void DrawBackground(System.Drawing.Graphics graphics, Rectangle bounds)
		{		
			using (Brush brush = new SolidBrush(BackColor))
			{
				graphics.FillRectangle(brush, bounds);
			}
		}

		/// <summary>
		/// Draws the preview area.
		/// </summary>
		/// <param name="graphics">The Graphics object to draw into.</param>
		/// <param name="bounds">The rectangle in which to draw the value.</param>
		/// <param name="item">The item to draw in the rectangle.</param>		
		protected override void DrawPreview(System.Drawing.Graphics graphics, 
			Rectangle bounds, object item)
		{
			// The 2 pixel padding is taken off every side before the area is made square, so the
			// arrow never touches the preview edge.
			bounds.Inflate(-PreviewPadding, -PreviewPadding);
			bounds = GraphicsUtility.GetSquareBoundsFromRectangle(bounds);
			Draw(graphics, bounds, item);
		}
		
		/// <summary>
		/// Draws a value in the drop down list.
		/// </summary>
		/// <param name="graphics">The Graphics object to draw into.</param>
		/// <param name="bounds">The rectangle in which to draw the value.</param>
		/// <param name="item">The item to draw in the rectangle.</param>
		protected override void Draw(System.Drawing.Graphics graphics, 
			Rectangle bounds, object item)
		{
			ArrowStyle arrowStyle = item as ArrowStyle;
			
			if (arrowStyle != null)
			{
				// The arrow sits in a 10 by 10 box centered in the bounds; for a 24 pixel high row
				// the top offset is (24-10)/2 = 7.
				bounds = new Rectangle(bounds.Left + (bounds.Width - PreviewSize) / 2, 
					bounds.Top + (bounds.Height - PreviewSize) / 2, PreviewSize, 
					PreviewSize);
             
                // The arrow starts at the left middle of the box, and the 180 argument given to
                // Draw sets its angle.
                Point startPoint = new Point(bounds.Left, bounds.Top + bounds.Height /2);

                Size endPointSize = new Size(bounds.Width, bounds.Height);

				arrowStyle.Draw(
					Instance,
					new ArrowStyleDrawArgs(graphics, ForeColor, endPointSize,	startPoint, 1f), 
					180);
			}
		}
        #endregion 
	}
}
