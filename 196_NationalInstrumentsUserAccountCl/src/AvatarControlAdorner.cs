using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// Class defining the Avatar control adorner.
    /// This class uses the Adorners concept provided by Wpf.
    /// Adorners are useful to add/embed simple overlays to the elements.
    /// </summary>
    internal class AvatarControlAdorner : Adorner
    {
        /// <summary>
        /// Holds at most one visual; SetVisual replaces the current one instead of stacking
        /// another.
        /// </summary>
        private readonly VisualCollection _visuals;
        private readonly FrameworkElement _adornedElement;

        public AvatarControlAdorner(FrameworkElement adornedElement) : base(adornedElement)
        {
            _adornedElement = adornedElement;
            _visuals = new VisualCollection(this);
        }

        /// <summary>
        /// Set the visual to be added as part of this adorner
        /// </summary>
        /// <param name="visual"> The visual to be added </param>
        public void SetVisual(Visual visual)
        {
            // Removing the existing child first keeps the count at one or zero, so measure and
            // arrange always act on the latest visual.
            if (_visuals.Count != 0)
            {
                _visuals.RemoveAt(VisualChildrenCount - 1);
            }

            _visuals.Add(visual);
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return _visuals.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        private Visual GetLastVisual()
        {
            return _visuals[VisualChildrenCount - 1];
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // Precondition: the visual given to SetVisual is a UserControl. Otherwise the as-cast
            // yields null here.
            if (_visuals.Count != 0)
            {
                (GetLastVisual() as System.Windows.Controls.UserControl).Measure(constraint);
                return (GetLastVisual() as System.Windows.Controls.UserControl).DesiredSize;
            }
            return new Size(0,0);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Only a visual implementing IRecalculateRectOperation positions itself, using the
            // adorned element's size; any other visual gets a zero size.
            if (_visuals.Count != 0 && GetLastVisual() is IRecalculateRectOperation)
            {
                return (GetLastVisual() as IRecalculateRectOperation).Recalculate(_adornedElement.RenderSize, finalSize);
            }

            return new Size(0, 0);
        }
    }
}
