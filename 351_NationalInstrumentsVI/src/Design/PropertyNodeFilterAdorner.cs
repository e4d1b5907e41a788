/*
 * Lays a ContentControl over a property node's diagram control and places it in the header band
 * above the configuration rows. The constructor styles the content from the VI theme dictionary
 * and binds it to the node's view model. MeasureOverride sizes the child to the adorned element
 * less the horizontal margins. ArrangeOverride derives its vertical margins from the view model's
 * header height and visible rows.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Property Node top node selector chunk.
    /// </summary>
    public class PropertyNodeFilterAdorner : ContentAdorner
    {
        /// <summary>
        /// Captured once; a view model assigned to the adorned control later is not picked up.
        /// </summary>
        private readonly BasePropertyNodeViewModel _viewModel;

        /// <summary>
        /// Applied to both the left and right sides, so the child loses 4 in width.
        /// </summary>
        private const float HorizontalMargin = 2;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyNodeFilterAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The adorned element.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Object is disposed with adorner.")]
        public PropertyNodeFilterAdorner(PropertyNodeDiagramControl adornedElement) : base(adornedElement, new ContentControl())
        {
            _viewModel = adornedElement.ViewModel;

            // Expected to be the ContentControl passed to the base constructor.
            ContentControl contentControl = (Child.AsFrameworkElement as ContentControl);

            ResourceDictionary resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/NationalInstruments.VI;component/Themes/common.xaml", UriKind.RelativeOrAbsolute);
            // The style is applied only when the key exists; otherwise the control keeps its
            // default style.
            if (resources.Contains("PropertyNodeFilterAdornerStyle"))
            {
                contentControl.Style = resources["PropertyNodeFilterAdornerStyle"] as Style;
            }

            contentControl.HorizontalAlignment = HorizontalAlignment.Stretch;
            contentControl.VerticalAlignment = VerticalAlignment.Stretch;
            contentControl.DataContext = _viewModel;

            ViewModelBase.SetViewModel(this, _viewModel);
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size availableSize)
        {
            if(Child != null)
            {
                Size childAvailableSize = AdornedElement.RenderSize;
                // E.g. a width of 3 gives 3 - 4 clamped to 0.
                childAvailableSize.Width = Math.Max(childAvailableSize.Width - (HorizontalMargin * 2), 0);
                Child.AsFrameworkElement.Measure(childAvailableSize);
            }

            // The adorner always takes the adorned element's size, whatever availableSize is.
            return AdornedElement.RenderSize;
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect displayRect = new Rect(new Point(), finalSize);
            // The top margin is the header height minus 1, less 15 per visible row; e.g. 50 with
            // both rows gives 19.
            float verticalMargin = _viewModel.ListViewHeaderHeight - 1;
            
            // Adjust to account for DevMode
            if (_viewModel.ShowFilterConfiguration)
            {
                verticalMargin -= 15;
            }
            if (_viewModel.ShowSubItemConfiguration)
            {
                verticalMargin -= 15;
            }

            // Everything below the header is excluded; e.g. height 80 with header 50 gives 30.
            float bottomMargin = (float)(finalSize.Height - _viewModel.ListViewHeaderHeight);
            // The child is arranged only when space remains; e.g. with margins 19 and 30 the
            // height must exceed 49.
            if (Child != null && displayRect.Width > (HorizontalMargin * 2) && displayRect.Height > verticalMargin + bottomMargin)
            {
                Child.AsFrameworkElement.Arrange(SMRect.ComputeMarginRect(displayRect, new SMThickness(HorizontalMargin, verticalMargin, HorizontalMargin, bottomMargin)));
            }
            
            return finalSize;
        }
    }
}
