/*
 * Holds the label text, width and messages for one plot in the sampling probe view and reports
 * whether that plot is the owner's active or hovered waveform. It listens to the owner's
 * PropertyChanged and re-raises IsActive or IsHovered when the matching waveform property changes.
 * A Label change raises TextValue and LabelChangedHandler. A label made with a parent takes its
 * plot index from the parent, so it tracks the parent's state. FinishedAndReset must be called
 * when the label is dropped, since the owner's event holds a reference to it until then.
 */
using Math = System.Math;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    internal class SamplingProbePlotLabelViewModel : DependencyObject, INotifyPropertyChanged
    {
        private readonly SamplingProbeDataViewModel _ownerViewModel;
        private readonly SamplingProbePlotLabelViewModel _parentViewModel;

        public SamplingProbePlotLabelViewModel(SamplingProbeDataViewModel owner, IPlot plot, SamplingProbePlotLabelViewModel parent)
        {
            _ownerViewModel = owner;
            Plot = plot;
            _parentViewModel = parent;

            // owner must not be null here, as the subscription dereferences it.
            owner.PropertyChanged += OwnerViewModel_PropertyChanged;
        }

        public void FinishedAndReset()
        {
            if (_ownerViewModel != null)
            {
                _ownerViewModel.PropertyChanged -= OwnerViewModel_PropertyChanged;
            }
            // With Plot cleared and no parent, PlotIndex reads as -1.
            Plot = null;
        }

        public static readonly DependencyProperty LabelWidthProperty =
            DependencyProperty.Register(nameof(LabelWidth), typeof(double),
                typeof(SamplingProbePlotLabelViewModel), new PropertyMetadata(10.0));

        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(nameof(Label), typeof(string),
                typeof(SamplingProbePlotLabelViewModel), new PropertyMetadata(OnLabelPropertyChanged));

        public static readonly DependencyProperty PlotMessagesProperty =
            DependencyProperty.Register(nameof(PlotMessages), typeof(IEnumerable<string>),
                typeof(SamplingProbePlotLabelViewModel), new PropertyMetadata(Enumerable.Empty<string>()));

        private static void OnLabelPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.NewValue != eventArgs.OldValue)
            {
                var labelViewModel = (SamplingProbePlotLabelViewModel) dependencyObject;
                // TextValue is computed from Label, so listeners bound to it have to be told
                // separately.
                labelViewModel.NotifyPropertyChanged(nameof(TextValue));
                labelViewModel.OnLabelChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only the two waveform properties matter; other owner changes are ignored.
        /// </summary>
        private void OwnerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SamplingProbeDataViewModel.ActiveWaveformPropertyName)
            {
                NotifyPropertyChanged(nameof(IsActive));
            }
            else if (e.PropertyName == SamplingProbeDataViewModel.HoveredWaveformPropertyName)
            {
                NotifyPropertyChanged(nameof(IsHovered));
            }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IPlot Plot { get; private set; }

        /// <summary>
        /// Example: a signal label whose parent group has index 2 reports 2, whatever its own Plot
        /// is.
        /// </summary>
        public int PlotIndex
        {
            get
            {
                if (_parentViewModel != null)
                {
                    return _parentViewModel.PlotIndex;
                }
                return Plot?.Index ?? -1;
            }
        }

        public bool IsActive => _ownerViewModel != null && _ownerViewModel.ActiveWaveform == PlotIndex;

        public bool IsHovered => _ownerViewModel != null && _ownerViewModel.HoveredWaveform == PlotIndex;

        public double LabelWidth
        {
            get { return (double) GetValue(LabelWidthProperty); }
            set { SetValue(LabelWidthProperty, value); }
        }

        public string Label
        {
            get { return (string) GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public IEnumerable<string> PlotMessages
        {
            get { return (IEnumerable<string>) GetValue(PlotMessagesProperty); }
            set { SetValue(PlotMessagesProperty, value); }
        }

        public override string ToString()
        {
            return Label;
        }

        public string TextValue => ToString();

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual event EventHandler<EventArgs> LabelChangedHandler;
        protected virtual void OnLabelChanged(EventArgs e)
        {
            LabelChangedHandler?.Invoke(this, e);
        }
    }
}
