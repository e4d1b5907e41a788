/*
 * Hosts the pull-down list in an adorner layer above a given element, placed just below it. A
 * single ContentPresenter wraps the list and is the adorner's only visual child. Measuring passes
 * the constraint straight to that presenter. Arranging shifts it by the stored offset from the
 * adorned element's bottom-left corner.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Provide PullDownList's adorner layer , snap on top of search text box
    /// </summary>
    internal class PullDownListAdorner : Adorner
    {
        private readonly Point _offset;
        private readonly VisualCollection _visuals;
        private readonly ContentPresenter _contentPresenter;

        public PullDownListAdorner(FrameworkElement adornedElement, FrameworkElement pullDownList, Point offset)
            : base(adornedElement)
        {
            _contentPresenter = new ContentPresenter {Content = pullDownList};
            // Adding the presenter to a VisualCollection owned by this adorner makes it a visual
            // child.
            _visuals = new VisualCollection(this) {_contentPresenter};

            _offset = offset;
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
            // Index 0 is the only valid index, since the collection holds just the presenter.
            return _visuals[index];
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _contentPresenter.Measure(constraint);
            return _contentPresenter.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Top equals adorned height plus offset Y. With a height of 24 and offset (5, 2), the
            // list sits at (5, 26).
            Rect renderSize = new Rect(_offset.X, AdornedElement.RenderSize.Height + _offset.Y, finalSize.Width, finalSize.Height);
            _contentPresenter.Arrange(renderSize);
            return _contentPresenter.RenderSize;
        }
    }
}
