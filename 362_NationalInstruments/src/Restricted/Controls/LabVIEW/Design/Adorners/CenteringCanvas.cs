using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	    /// <summary>
    /// This panel positions child instances so that each child element is drawn
    /// around the given position, rather than with the position parameter used as
    /// the upper left point. This is useful for placing the grid splitters, which
    /// are sized at the same size as the column/row definitions, so they would like
    /// to be centered around that group definition, rather than just being right
    /// aligned.
    /// </summary>
    public class CenteringCanvas : Panel
        {
        /// <summary>
        /// Gets the horizontal.
        /// </summary>
        /// <param name="obj">The object.</param>
        public static double GetHorizontal(DependencyObject obj)
        {
            // Returns NaN when the value was never set, and ArrangeOverride treats NaN as unset.
            return (double) obj.GetValue(HorizontalProperty);
        }

        /// <summary>
        /// Sets the horizontal.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetHorizontal(DependencyObject obj, double value)
        {
            obj.SetValue(HorizontalProperty, value);
        }

        /// <summary>
        /// Gets the vertical.
        /// </summary>
        /// <param name="obj">The object.</param>
        public static double GetVertical(DependencyObject obj)
        {
            return (double) obj.GetValue(VerticalProperty);
        }

        /// <summary>
        /// Sets the vertical.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetVertical(DependencyObject obj, double value)
        {
            obj.SetValue(VerticalProperty, value);
        }

        /// <summary>
        /// Provides the behavior for the Arrange pass of layout. Classes can override this method to define their own Arrange pass behavior.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (UIElement child in this.Children)
            {
                // Each attached value is the child's centre. A NaN on an axis puts the child's
                // edge at 0 on that axis instead.
                var vertical = GetVertical(child);
                var horizontal = GetHorizontal(child);

                var offsetY = 0.0;
                // For example, a child 6 high with Vertical 100 is arranged from 97 to 103.
                if (!double.IsNaN(vertical))
                    offsetY = vertical - child.DesiredSize.Height/2;

                var offsetX = 0.0;
                if (!double.IsNaN(horizontal))
                    offsetX = horizontal - child.DesiredSize.Width/2;


                // Children keep their desired size and are not limited to finalSize, so they may
                // extend past the panel.
                child.Arrange(new Rect(new Point(offsetX, offsetY), child.DesiredSize));
            }

            return finalSize;
        }
        
        /// <summary>
        /// Provides the behavior for the Measure pass of layout. Classes can override this method to define their own Measure pass behavior.
        /// </summary>
        /// <param name="availableSize">The available size that was given by the parent.</param>
        /// <returns>
        /// The size that this object determines it needs during layout, based on its calculations of child object allotted sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Children are measured with unlimited space, so each desired size is the child's
            // natural size whatever the parent offers.
            availableSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

            foreach (UIElement child in this.Children)
            {
                // Null entries are skipped in measure only.
                if(child != null)
                {
                    child.Measure(availableSize);
                }
            }
            // The panel asks for no space, so its children never affect the parent's layout. They
            // are drawn purely from their centre positions.
            return new Size();
        }

        /// <summary>
        /// Horizontal specifies the center point along the horizontal axis at which
        ///     the element should be placed
        /// </summary>
        public static readonly DependencyProperty HorizontalProperty = 
            DependencyProperty.RegisterAttached("Horizontal", typeof(double), typeof(CenteringCanvas),
            new PropertyMetadata(double.NaN, (sender, e) =>
                                                    {
                                                        var element = sender as UIElement;
                                                        if (element != null)
                                                        {
                                                            // A changed centre rearranges only the
                                                            // CenteringCanvas that directly holds the element.
                                                            // Elements in other panels are ignored.
                                                            var panel = NationalInstruments.Core.VisualTreeWalker.GetParent(element).AsType<CenteringCanvas>();
                                                            if(panel != null)
                                                            {
                                                                panel.InvalidateArrange();
                                                            }
                                                        }
                                                    }));

        /// <summary>
        /// Vertical specifies the center point along the vertical axis at which the
        ///     element should be placed
        /// </summary>
        public static readonly DependencyProperty VerticalProperty = 
            DependencyProperty.RegisterAttached("Vertical", typeof(double), typeof(CenteringCanvas),
            new PropertyMetadata(double.NaN, (sender, e) =>
            {
                var element = sender as UIElement;
                if (element != null)
                {
                    // Same as Horizontal: only a direct CenteringCanvas parent is rearranged.
                    var panel = NationalInstruments.Core.VisualTreeWalker.GetParent(element).AsType<CenteringCanvas>();
                    if (panel != null)
                    {
                        panel.InvalidateArrange();
                    }
                }
            }));
        }
	}
