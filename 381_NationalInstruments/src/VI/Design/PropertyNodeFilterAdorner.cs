using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Renders content around a node.
    /// </summary>
    public class PropertyNodeFilterAdorner : ContentAdorner
    {
        private readonly BasePropertyNodeViewModel _viewModel;
        /// <summary>
        /// Gap kept on each side between the node edge and the filter content.
        /// </summary>
        private const float HorizontalMargin = 2;

        /// <summary>
        /// Creates an instance of ContentAdorner
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        public PropertyNodeFilterAdorner(PropertyNodeDiagramControl adornedElement) : base(adornedElement, new ContentControl())
        {
            _viewModel = adornedElement.ViewModel;
            // The base class was given a ContentControl, so this cast holds.
            ContentControl child = Child.AsFrameworkElement as ContentControl;

            ResourceDictionary rd = new ResourceDictionary { Source = new Uri("pack://application:,,,/NationalInstruments.LabVIEW.VI;component/Themes/common.xaml", UriKind.RelativeOrAbsolute) };
            // The style is optional; without it the content keeps its default look.
            if (rd.Contains("PropertyNodeFilterAdornerStyle"))
            {
                child.Style = rd["PropertyNodeFilterAdornerStyle"] as Style;
            }

            child.HorizontalAlignment = HorizontalAlignment.Stretch;
            child.VerticalAlignment = VerticalAlignment.Stretch;
            child.DataContext = _viewModel;

            ViewModelBase.SetViewModel(this, _viewModel);
        }

        /// <summary>
        /// When implemented in a derived class, returns class-specific layout size.
        /// </summary>
        /// <param name="availableSize">The available size</param>
        /// <returns>desired size</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (Child != null)
            {
                // Example: a 100-wide node measures its content at 96 wide; widths under 4 clamp
                // to 0.
                Size size = AdornedElement.RenderSize;
                // Push our content window to just slightly inside the node.
                size.Width = Math.Max(size.Width - (2 * HorizontalMargin), 0);

                Child.AsFrameworkElement.Measure(size);
            }

            // The adorner always takes the node's size, whatever its content wants.
            return AdornedElement.RenderSize;
        }

        /// <summary>
        /// arrange the item
        /// </summary>
        /// <param name="finalSize">size</param>
        /// <returns>size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect adornedRect = new Rect(new Point(), finalSize);
            // Each shown configuration row takes 15 pixels off the header, moving the top edge up.
            float top = _viewModel.ListViewHeaderHeight - 1;
            if (_viewModel.ShowFilterConfiguration)
            {
                top -= 15;
            }

            if (_viewModel.ShowSubItemConfiguration)
            {
                top -= 15;
            }

            // Example: height 120 and header height 40 give a bottom margin of 80.
            float bottom = (float)(finalSize.Height - _viewModel.ListViewHeaderHeight);
            if (Child != null)
            {
                // Nothing is arranged when the node is 4 wide or less, or too short for both
                // margins.
                if (adornedRect.Width > (2 * HorizontalMargin))
                {
                    // If we've grown too much, just put the adorner over the listview
                    if (adornedRect.Height > top + bottom)
                    {
                        Child.AsFrameworkElement.Arrange(
                            (Rect)
                                adornedRect.ComputeMarginRect(new SMThickness(HorizontalMargin, top, HorizontalMargin, bottom)));
                    }
                }
            }

            return finalSize;
        }
    }
}
