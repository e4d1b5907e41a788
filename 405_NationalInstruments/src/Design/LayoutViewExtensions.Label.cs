using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: what part 318's LabelViewModel calls as it is connected to its owner and selected: the label's view
    // follows its owner's guidelines, and its view tells the layout view whether it is selected.
    public static partial class LayoutViewExtensions
    {
        /// <summary>The attached property that tells the layout view whether a view is selected.</summary>
        public static readonly DependencyProperty IsLayoutViewSelectedProperty = DependencyProperty.RegisterAttached(
            "IsLayoutViewSelected", typeof(bool), typeof(LayoutViewExtensions), new FrameworkPropertyMetadata(false));

        /// <summary>The attached property that tells the layout view whether a view is shown as interacted with.</summary>
        public static readonly DependencyProperty IsLayoutViewSoftSelectedProperty = DependencyProperty.RegisterAttached(
            "IsLayoutViewSoftSelected", typeof(bool), typeof(LayoutViewExtensions), new FrameworkPropertyMetadata(false));

        /// <summary>Attaches the view of a label to the guidelines its owner's model is attached to.</summary>
        /// <param name="label">The view model of the label.</param>
        /// <param name="owner">The view model of the label's owner.</param>
        public static void SetLabelAttachedToGuideline(this IViewElementViewModel label, IViewElementViewModel owner)
        {
            var model = owner?.Element as VisualModel;
            if (model != null)
            {
                SetAttachedToGuidelines((label as ElementViewModel)?.View ?? PlatformVisual.NullVisual, model);
            }
        }

        /// <summary>Marks the view of a view model as selected, or interacted with, in the layout view.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="softSelected">Whether it is shown as interacted with.</param>
        /// <param name="hardSelected">Whether it is selected.</param>
        public static void SetLayoutViewSelection(this IViewElementViewModel viewModel, bool softSelected, bool hardSelected)
        {
            var visual = ((viewModel as ElementViewModel)?.View ?? PlatformVisual.NullVisual).Visual;
            if (visual != null)
            {
                visual.SetValue(IsLayoutViewSoftSelectedProperty, softSelected);
                visual.SetValue(IsLayoutViewSelectedProperty, hardSelected);
            }
        }
    }
}
