using System.ComponentModel;
using System.Windows;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Defines a parameter port adorner.
    /// </summary>
    public class ParameterPortAdorner : ZoomableAdorner
    {
        private readonly ParameterPortAdornerViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPortAdorner" /> class.
        /// </summary>
        /// <param name="visual">The visual the adorner applies to.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="initialZoomLevel">The initial designer zoom level.</param>
        public ParameterPortAdorner(FrameworkElement visual, ParameterPortAdornerViewModel viewModel, double initialZoomLevel)
            : base(visual, new InformationAdornerView(), viewModel, initialZoomLevel)
        {
            _viewModel = viewModel;
            // A weak subscription to every property change on the view model, so the view model
            // does not keep this adorner alive.
            PropertyChangedEventManager.AddHandler(_viewModel, OnParameterDomainValuePropertyChanged, string.Empty);
        }

        private void OnParameterDomainValuePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The redraw is marshalled to the adorner's own dispatcher, so notifications raised on
            // another thread still reach the visual.
            GeneralUtilities.InvokeOnOwningThread(Dispatcher, UpdateVisual, System.Windows.Threading.DispatcherPriority.Normal);
        }

        /// <inheritdoc/>
        protected override Point CalculateAdornerOriginOffset(Rect adornedVisualBounds, double adornerWidth, double adornerHeight)
        {
            // A zero offset places the adorner at the adorned visual's origin, whatever its size.
            return new Point(0, 0);
        }
    }
}
