using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new: the control that shows a diagram element's view model in the designer (341's system diagram, hardware,
    // row and card controls derive from it and are bound to their view models through BindToElement). It is a content
    // control: 309's cluster constant control holds its cluster in its content, 267's text-code node control is handed on
    // as one.

    /// <summary>
    /// A control that shows the view model of a diagram element.
    /// </summary>
    public class DiagramControl : ContentControl, IElementPresentation
    {
        /// <summary>Gets the view model the control shows, or null before it is bound.</summary>
        public IViewElementViewModel ViewModel { get; private set; }

        /// <summary>
        /// Gets whether a click inside the control reaches the elements its template holds; when not, the control answers
        /// every hit over its bounds itself, so a click anywhere in it selects its element.
        /// </summary>
        protected virtual bool AllowChildHitTest => false;

        /// <summary>
        /// Binds the control to the view model it shows (its data context too).
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public virtual void BindToElement(IViewElementViewModel viewModel)
        {
            if (ViewModel is INotifyPropertyChanged oldNotifying)
            {
                oldNotifying.PropertyChanged -= HandleViewModelPropertyChanged;
            }
            ViewModel = viewModel;
            DataContext = viewModel;
            if (viewModel is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += HandleViewModelPropertyChanged;
            }
        }

        /// <summary>Called when a property of the view model the control shows changed; nothing by default.</summary>
        /// <param name="e">The change.</param>
        protected virtual void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnViewModelPropertyChanged(e);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (!AllowChildHitTest && VisualChildrenCount > 0 && GetVisualChild(0) is UIElement templateRoot)
            {
                templateRoot.IsHitTestVisible = false;
            }
        }

        /// <inheritdoc />
        protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters)
        {
            if (!AllowChildHitTest && new Rect(RenderSize).Contains(hitTestParameters.HitPoint))
            {
                return new PointHitTestResult(this, hitTestParameters.HitPoint);
            }
            return base.HitTestCore(hitTestParameters);
        }
    }
}
