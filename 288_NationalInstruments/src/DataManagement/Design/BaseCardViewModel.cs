using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Base class for all implementations of <see cref="ICardViewModel"/>, implements common functionality associated with the <see cref="ICardViewModel.IsSelected"/> and <see cref="ICardViewModel.IsBoundToGraphPlot"/> properties.
    /// </summary>
    public abstract partial class BaseCardViewModel : ViewModelBase, ICardViewModel
    {
        /// <summary>
        /// Null while the card is not bound to a plot; IsBoundToGraphPlot depends on this.
        /// </summary>
        private GraphPlotBinder _graphPlotBinder;
        private bool _isSelected;

        /// <inheritdoc/>
        public abstract double GetWeight<T>();

        /// <inheritdoc/>
        public abstract bool GetHandled<T>();

        /// <inheritdoc/>
        public abstract string EditingContext { get; }

        /// <inheritdoc/>
        public abstract void CreateCommandContent(ICommandPresentationContext context);

        /// <inheritdoc/>
        public abstract void GetEditingContexts(ICommandPresentationContext context);

        /// <inheritdoc/>
        public abstract string Label { get; }

        /// <inheritdoc/>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // The equality check avoids raising change notifications and resetting the z-index
                // when the value has not changed.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    NotifyPropertyChanged(nameof(IsSelected));
                    if (_isSelected)
                    {
                        // A selected card's plot is raised to z-index 1 so it draws above
                        // unselected plots at 0; with no binder only the notification is raised.
                        _graphPlotBinder?.SetPlotZIndex(1);
                    }
                    else
                    {
                        _graphPlotBinder?.SetPlotZIndex(0);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="GraphPlotBinder"/> instance that is bound to a <see cref="Plot"/>, or <see langword="null"/> when not bound.
        /// </summary>
        protected GraphPlotBinder GraphPlotBinder
        {
            get
            {
                return _graphPlotBinder;
            }
            set
            {
                // Setting the binder does not apply the current selection's z-index, so a binder
                // attached to an already selected card keeps its old z-order until selection
                // changes, and no change notification is raised for IsBoundToGraphPlot.
                _graphPlotBinder = value;
            }
        }

        /// <inheritdoc/>
        public bool IsBoundToGraphPlot => _graphPlotBinder != null;

        /// <inheritdoc/>
        public abstract SolidColorBrush Color { get; set; }

        /// <inheritdoc/>
        public abstract double Thickness { get; set; }

        /// <inheritdoc/>
        public abstract FrameworkElement HeaderView { get; }

        /// <inheritdoc/>
        public abstract FrameworkElement BodyView { get; }

        /// <inheritdoc/>
        public abstract FrameworkElement FooterView { get; }

        /// <inheritdoc/>
        public abstract double CardHeight { get; }

        /// <inheritdoc/>
        public abstract string ViewMode { get; set; }

        /// <inheritdoc/>
        public abstract bool IsPlotVisible { get; set; }

        /// <inheritdoc/>
        public abstract Range<double>? PlotRange { get; }

        /// <inheritdoc/>
        public abstract string Units { get; }
    }
}
