using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.SourceModel.Design
{
	/// <summary>
	/// A <see cref="Panel"/> that layouts it's children <see cref="UIElement"/> 
	/// just like a <see cref="Canvas"/> but returns a desired size that is rounded to
	/// the grid size of the <see cref="NationalInstruments.SourceModel.Designer"/>.  
	/// </summary>
	public class RoundToGridSizePanel : Panel
	{
		/// <summary>
		/// The MeasureOverride method Panel's the size of the panel to the content and
		/// applies rounding so the final size is an element of the grid.
		/// </summary>
		/// <param name="availableSize">The available size provided by the parent.</param>
		/// <returns>The desired size of the panel.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Like a Canvas, children are laid out at the origin, so the desired size is the
            // largest child extent and not their sum.
            var maxSize = new Size(0, 0);

            foreach (var child in this.Children)
            {
                var uiElement = child as UIElement;
                if (uiElement != null)
                {
                    // Every child is measured with the panel's full available size, because they
                    // overlap rather than share space.
                    uiElement.Measure(availableSize);

                    if (uiElement.DesiredSize.Width > maxSize.Width)
                        maxSize.Width = uiElement.DesiredSize.Width;
                    if (uiElement.DesiredSize.Height > maxSize.Height)
                        maxSize.Height = uiElement.DesiredSize.Height;
                }
            }

            // Rounds the content size to the designer grid, so the panel always occupies whole
            // grid cells.
            maxSize = DesignerSurfaceProperties.RoundToGrid(this, maxSize, 1);

            return maxSize;
        }

		/// <summary>
		/// Arranges the elements of the panel.
		/// </summary>
		/// <remarks>
		/// The arrange method is written here to support the HorizontalAlignment 
		/// and VerticalAlignment.  If 'Stretch' is given as the Alignment, the size 
		/// and offset of the element will be adjusted to fill the locaton-unit 
		/// determined by the final size given to this method.
		/// </remarks>
		/// <param name="finalSize">The size given to the panel.</param>
		/// <returns>The size that was given to the panel.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var child in this.Children)
            {
                var uiElement = child as UIElement;

                if (uiElement != null)
                {
                    // Children start at their desired size at the origin. Left and Top alignment
                    // keep that position.
                    var rect = new Rect(new Point(0, 0), uiElement.DesiredSize);
                    var fe = uiElement as FrameworkElement;
                    if (fe != null)
                    {
                        switch (fe.HorizontalAlignment)
                        {
                            case HorizontalAlignment.Center:
                                // The offset may be negative when the child is wider than the
                                // final size, so it is centered and overflows on both sides.
                                rect.X += (finalSize.Width - rect.Width) / 2;
                                break;
                            case HorizontalAlignment.Stretch:
                                // Stretch fills the whole final width, including the extra space
                                // added by grid rounding.
                                rect.Width = finalSize.Width;
                                break;
                            case HorizontalAlignment.Right:
                                rect.X = finalSize.Width - rect.Width;
                                break;
                        }

                        switch (fe.VerticalAlignment)
                        {
                            case VerticalAlignment.Center:
                                rect.Y += (finalSize.Height - rect.Height) / 2;
                                break;
                            case VerticalAlignment.Stretch:
                                rect.Height = finalSize.Height;
                                break;
                            case VerticalAlignment.Bottom:
                                rect.Y = finalSize.Height - rect.Height;
                                break;
                        }
                    }

                    uiElement.Arrange(rect);
                }
            }

            // The base Panel arranges nothing more and returns finalSize.
            return base.ArrangeOverride(finalSize);
        }
	}
}
