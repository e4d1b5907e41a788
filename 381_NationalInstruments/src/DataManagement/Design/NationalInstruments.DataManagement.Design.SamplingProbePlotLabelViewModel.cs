using NationalInstruments.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// View model for sampling probe waveform/plot labels.
    /// </summary>
    internal class SamplingProbePlotLabelViewModel : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing store for the <see cref="LabelWidth"/> property.
        /// </summary>
        public static readonly DependencyProperty LabelWidthProperty = DependencyProperty.Register(
            "LabelWidth",
            typeof(double),
            typeof(SamplingProbePlotLabelViewModel),
            new PropertyMetadata(10.0));

        /// <summary>
        /// Backing store for the <see cref="Label"/> property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(SamplingProbePlotLabelViewModel),
            new PropertyMetadata(OnLabelPropertyChanged));

        /// <summary>
        /// Backing store for the <see cref="PlotMessages"/> property.
        /// </summary>
        public static readonly DependencyProperty PlotMessagesProperty = DependencyProperty.Register(
            "PlotMessages",
            typeof(IEnumerable<string>),
            typeof(SamplingProbePlotLabelViewModel),
            new PropertyMetadata(Enumerable.Empty<string>()));

        /// <summary>
        /// The owner supplies the active and hovered indices. The parent, when set, supplies the
        /// plot index.
        /// </summary>
        private readonly SamplingProbeDataViewModel _ownerViewModel;
        private readonly SamplingProbePlotLabelViewModel _parentViewModel;
        public event PropertyChangedEventHandler PropertyChanged;
        public virtual event EventHandler<EventArgs> LabelChangedHandler;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="owner">associated SamplingProbeDataViewModel</param>
        /// <param name="plot">IPlot interface</param>
        /// <param name="parent">Another style of WaveformViewModel</param>
        public SamplingProbePlotLabelViewModel(SamplingProbeDataViewModel owner, IPlot plot, SamplingProbePlotLabelViewModel parent)
        {
            _ownerViewModel = owner;
            Plot = plot;
            _parentViewModel = parent;
            // This subscription keeps the view model alive as long as the owner. FinishedAndReset
            // must be called to release it.
            owner.PropertyChanged += OwnerViewModel_PropertyChanged;
        }

        /// <summary>
        /// Cleans up associated fields during cleanup.
        /// </summary>
        public void FinishedAndReset()
        {
            // unsubscribe from the data viewmodel's change events
            if (_ownerViewModel != null)
            {
                // Unsubscribing stops the owner from keeping this instance alive and from raising
                // IsActive and IsHovered on it after cleanup.
                _ownerViewModel.PropertyChanged -= OwnerViewModel_PropertyChanged;
            }

            // null out all our plot references
            Plot = null;
        }

        /// <summary>
        /// Called when a waveform label changes.
        /// </summary>
        protected virtual void OnLabelChanged(EventArgs e)
        {
            // The handler is copied first, so a handler removed on another thread between the
            // check and the call does not cause a null call.
            EventHandler<EventArgs> labelChangedHandler = this.LabelChangedHandler;
            if (labelChangedHandler != null)
            {
                labelChangedHandler((object)this, e);
            }
        }

        private static void OnLabelPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            // TextValue is derived from Label, so bindings to it are told to refresh whenever
            // Label changes.
            if (eventArgs.NewValue != eventArgs.OldValue)
            {
                var labelViewModel = (SamplingProbePlotLabelViewModel)dependencyObject;
                labelViewModel.NotifyPropertyChanged("TextValue");
                labelViewModel.OnLabelChanged(new EventArgs());
            }
        }

        private void OwnerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsActive and IsHovered are computed from the owner, so they are re-raised when the
            // owner's matching index changes.
            if (e.PropertyName == SamplingProbeDataViewModel.ActiveWaveformPropertyName)
            {
                NotifyPropertyChanged("IsActive");
            }
            else if (e.PropertyName == SamplingProbeDataViewModel.HoveredWaveformPropertyName)
            {
                NotifyPropertyChanged("IsHovered");
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Gets the plot associated with this waveform
        /// </summary>
        public IPlot Plot
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the plot index associated with this waveform
        /// </summary>
        public int PlotIndex
        {
            get
            {
                // A child label takes its parent's index, so highlighting a group also highlights
                // the labels of its signals.
                if (_parentViewModel != null)
                {
                    return _parentViewModel.PlotIndex;
                }

                // Once Plot is cleared, the index is -1, which matches no active or hovered index
                // in the stroke converter.
                return Plot == null ? -1 : Plot.Index;
            }
        }

        /// <summary>
        /// True if the waveform is the active one, false otherwise
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (_ownerViewModel != null)
                {
                    return _ownerViewModel.ActiveWaveform == PlotIndex;
                }

                return false;
            }
        }

        /// <summary>
        /// True if the waveform label is being hovered over, false otherwise
        /// </summary>
        public bool IsHovered
        {
            get
            {
                if (_ownerViewModel != null)
                {
                    return _ownerViewModel.HoveredWaveform == PlotIndex;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the width of the label.
        /// </summary>
        public double LabelWidth
        {
            get { return (double)GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        /// <summary>
        /// Gets the label.
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the messages.
        /// </summary>
        public IEnumerable<string> PlotMessages
        {
            get { return (IEnumerable<string>)GetValue(PlotMessagesProperty); }
            set { SetValue(PlotMessagesProperty, value); }
        }

        /// <summary>
        /// Converts this instance to a <see cref="System.String"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Label;
        }

        /// <summary>
        /// Text value used for accessibility.
        /// </summary>
        public string TextValue
        {
            // Returns Label, so it is null until a label is set.
            get { return ToString(); }
        }
    }
}
