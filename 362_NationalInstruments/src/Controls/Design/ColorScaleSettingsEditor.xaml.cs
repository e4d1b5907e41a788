using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Controls.SourceModel;
using Colors = System.Windows.Media.Colors;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for IntensityGraphColorScaleSettingsEditor.xaml
    /// </summary>
    public class IntensityGraphColorScaleSettingsEditor : BaseWindow, INotifyPropertyChanged, IComponentConnector
    {
        private readonly IRangeDataMapper<double> _colorScaleDataMapper;
        private readonly ColorScaleModel _scaleModel;
        private readonly ColorScaleDouble _colorScale;
        private readonly ColorScaleViewModel _colorScaleViewModel;
        private static readonly ShellSelectionRelayCommand _visibleCommand = new ShellSelectionRelayCommand(null) { LabelTitle = LocalizedStrings.IntensityGraphColorScaleSettingsEditor_VisibleCommandName };
        private static readonly ShellSelectionRelayCommand _labelVisibleCommand = new ShellSelectionRelayCommand(null) { LabelTitle = LocalizedStrings.IntensityGraphColorScaleSettingsEditor_LabelVisibleCommandName };
        private static readonly ShellSelectionRelayCommand _scaleToFitCommand = new ShellSelectionRelayCommand(null) { LabelTitle = LocalizedStrings.IntensityGraphColorScaleSettingsEditor_ScaleToFitCommandName };
        private static readonly ShellSelectionRelayCommand _isInvertedCommand = new ShellSelectionRelayCommand(null) { LabelTitle = LocalizedStrings.IntensityGraphColorScaleSettingsEditor_IsInvertedCommandName };
        private Slider _selectedMarkerView;
        internal ShellColorBox _highColorPickerButton;
        internal Grid MarkerPanel;
        internal ShellButton _addMarkerButton;
        internal ShellButton _deleteMarkerButton;
        internal ShellColorBox _colorPickerButton;
        internal ShellColorBox _lowColorPickerButton;
        internal ShellCheckBox _isInvertedCheckBox;
        internal ShellButton _okayButton;
        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="IntensityGraphColorScaleSettingsEditor"/> class.
        /// </summary>
        public IntensityGraphColorScaleSettingsEditor(ColorScaleModel model)
        {   
            ColorScaleMarkerPointer.MaximumHeightChanged += OnColorScaleMarkerPointerMaximumHeightChanged;
            _scaleModel = model;
            
            _colorScaleViewModel = new ColorScaleViewModel(_scaleModel);
            _colorScaleViewModel.EnsureViewCreated();
            _colorScaleViewModel.Detach();

            _colorScale = (ColorScaleDouble)_colorScaleViewModel.ProxiedElement;
            _colorScaleDataMapper = Proxy.UnwrapTo<IRangeDataMapper<double>>(_colorScale.GetDataMapper());

            DataContext = this;
            UpdateColorScaleBrush();
            InitializeComponent();
            _highColorPickerButton.Loaded += ColorPickerButtonOnLoaded;
            _lowColorPickerButton.Loaded += ColorPickerButtonOnLoaded;
            _colorPickerButton.Loaded += ColorPickerButtonOnLoaded;
            _addMarkerButton.Click += AddMarker;
            _deleteMarkerButton.Click += OnDeleteMarkerClicked;
            ResetMarkers();

            if (model.CanInvert)
            {
                _isInvertedCheckBox.Click += OnIsInvertedCheckBoxClicked;
            }
            else
            {
                _isInvertedCheckBox.Visibility = Visibility.Hidden;
            }

            ((INotifyCollectionChanged)_colorScale.Markers).CollectionChanged += OnMarkersCollectionChanged;
            _colorScale.RangeChanged += OnColorScaleRangeChanged;
        }

        private void OnIsInvertedCheckBoxClicked(object sender, RoutedEventArgs e)
        {
            _colorScaleDataMapper.IsInverted = _isInvertedCheckBox.IsChecked.Value;

            // This is workaround for CAR 716540 - ColorScaleIsInverted setting behaves incorrectly
            // I don't call ResetMarkers, because it makes the Focus jump to the topmost marker, 
            // what is inconvenient if we want to add a lot markers.
            UIElementCollection markers = MarkerPanel.Children;
            NationalInstruments.Controls.Primitives.ColorScaleMarkerCollection colorScaleMarkers = _colorScale.Markers;
            foreach (Slider oldView in markers.Cast<Slider>())
            {
                (oldView.DataContext as ColorScaleMarkerDataModel)?.CleanupHandlers(oldView);
            }
            markers.Clear();
            for (int indexScaleMarker = 0; indexScaleMarker < colorScaleMarkers.Count; indexScaleMarker++)
            {
                Slider markerView = new Slider();
                markers.Add(markerView);
                UpdateMarkerView(markerView, indexScaleMarker);
            }

            UpdateColorScaleBrush();
        }

        
        private void ColorPickerButtonOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            ShellColorBox picker = (ShellColorBox)sender;
            if (picker != null)
            {
                if (picker ==_colorPickerButton)
                {
                    picker.BrushChanged += OnSelectedMarkerColorChanged;
                }
                else
                {
                    picker.Brush = picker == _highColorPickerButton
                        ? new SolidColorBrush(_colorScale.HighColor)
                        : new SolidColorBrush(_colorScale.LowColor);
                    picker.BrushChanged += ColorPickerOnSelectedColorChanged;
                }

                // HACK: Centering the color picker label vertically,
                // so that the text is centered rather than top aligned.
                TextBlock labelPart = picker.Template.FindName("PART_Label", picker) as TextBlock;
                if (labelPart != null)
                {
                    labelPart.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                }
            }
        }

        private void ColorPickerOnSelectedColorChanged(object sender, EventArgs eventArgs)
        {
            ShellColorBox picker = (ShellColorBox)sender;
            if (picker == _highColorPickerButton)
            {
                // High Color
                _scaleModel.HighColor = (SMColor)picker.Color;
            }
            else
            {
                // Low Color
                _scaleModel.LowColor = (SMColor)picker.Color;
            }
        }

        #region Bindings
        public Thickness ColorScaleMargin
        {
            get
            {
                double rangeEnds = ColorScaleMarkerPointer.MaximumHeight / 2;
                return new Thickness(0, rangeEnds, 0, rangeEnds);
            }
        }

        public LinearGradientBrush ColorScaleBrush { get; private set; }

        public double Minimum
        {
            get
            {
                return _colorScale.Range.Minimum;
            }
            set
            {
                _colorScaleDataMapper.Range = new Range<double>(value, Maximum);
            }
        }

        public double Maximum
        {
            get { return _colorScale.Range.Maximum; }
            set
            {
                _colorScaleDataMapper.Range = new Range<double>(Minimum, value);
            }
        }

        public ICommandEx VisibleCommand
        {
            get { return _visibleCommand; }
        }

        public bool Visible
        {
            get { return _scaleModel.Visibility == SMVisibility.Visible; }
            set
            {
                _scaleModel.Visibility = value ? SMVisibility.Visible : SMVisibility.Collapsed;
            }
        }

        public ICommandEx LabelVisibleCommand
        {
            get { return _labelVisibleCommand; }
        }

        public bool LabelVisible
        {
            get { return _scaleModel.LabelVisibility == SMVisibility.Visible; }
            set
            {
                _scaleModel.LabelVisibility = value ? SMVisibility.Visible : SMVisibility.Collapsed;
            }
        }

        public ICommandEx ScaleToFitCommand
        {
            get { return _scaleToFitCommand; }
        }

        public bool ScaleToFit
        {
            get { return (object)_scaleModel.Adjuster == (object)RangeAdjuster.FitExactly; }
            set
            {
                _scaleModel.Adjuster = value ? RangeAdjuster.FitExactly : RangeAdjuster.None;
            }
        }

        public ICommandEx IsInvertedCommand
        {
            get { return _isInvertedCommand; }
        }

        public bool IsInverted
        {
            get { return _scaleModel.IsInverted; }
            set { _scaleModel.IsInverted = value; }
        }

        public ICommandEx DeleteMarkerCommand
        {
            get { return GraphScaleCommands.ColorScaleDeleteMarkerCommand; }
        }

        public ICommandEx AddMarkerCommand
        {
            get { return GraphScaleCommands.ColorScaleAddMarkerCommand; }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            ColorScaleMarkerPointer.MaximumHeightChanged -= OnColorScaleMarkerPointerMaximumHeightChanged;
        }

        private void OnOKButtonClicked(object sender, RoutedEventArgs e)
        {
            var markers = GetOrderedMarkers().Select(m => new SMGradientStop((SMColor)m.Color, (double)m.Value));
            _scaleModel.Markers = new SMLinearGradientBrush(markers);
            DialogResult = true;
            Close();
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnColorScaleRangeChanged(object sender, EventArgs e)
        {
            ResetMarkers();
        }

        private void OnColorScaleMarkerPointerMaximumHeightChanged(object sender, EventArgs e)
        {
            NotifyPropertyChanged("ColorScaleMargin");
        }

        private void OnMarkersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                // If an individual marker's color has changed, update and return
                UpdateColorScaleBrush();
            }
            else
            {
                // If a marker has been added or removed - need to update its height
                ResetMarkers();
            }

            NotifyPropertyChanged("Minimum");
            NotifyPropertyChanged("Maximum");
        }


        private void AddMarker(object sender, EventArgs e)
        {
            var random = new Random();
            var colorBytes = new byte[3];
            random.NextBytes(colorBytes);
            var newMarkerColor = Color.FromArgb(255, colorBytes[0], colorBytes[1], colorBytes[2]);

            // the new marker is placed in the middle
            // of the largest gap between existing markers
            ColorScaleMarker maxGapMarker;
            double position;

            var markers = GetOrderedMarkers().ToList();
            int indexMaxGap = 1;

            for (int index = 2; index < markers.Count; index++)
            {
                double priorGap = (double)markers[indexMaxGap].Value - (double)markers[indexMaxGap - 1].Value;
                if ((double)markers[index].Value - (double)markers[index - 1].Value > priorGap)
                {
                    indexMaxGap = index;
                }
            }

            position = ((double)markers[indexMaxGap].Value + (double)markers[indexMaxGap - 1].Value)/2;
            maxGapMarker = new ColorScaleMarker(position, newMarkerColor);

            _colorScale.Markers.Add(maxGapMarker);
            MarkerPanel.Children.Cast<Slider>().Last().Loaded += FocusLastMarker;
        }

        private void FocusLastMarker(object sender, EventArgs e)
        {
            var lastAddedMarker = (Slider) sender;
            lastAddedMarker.Loaded -= FocusLastMarker;
            lastAddedMarker.Focus();
        }

        private Slider GetSelectedMarkerView()
        {
            var prevSelection = MarkerPanel.Children.Contains(_selectedMarkerView) ? _selectedMarkerView : null;
            _selectedMarkerView = _selectedMarkerView = MarkerPanel.Children
                .OfType<Slider>()
                .FirstOrDefault(view => view.IsFocused) ?? prevSelection;
            return _selectedMarkerView;
        }

        public bool CanDeleteMarker
        {
            get
            {
                var markerView = GetSelectedMarkerView();
                // Marker is allowed to delete if:
                // * at least three markers are present
                // * one is selected and it is not at the edge of the range
                return _colorScale.Markers.Count > 2 &&
                    markerView != null &&
                    markerView.Value != markerView.Minimum &&
                    markerView.Value != markerView.Maximum;
            }
        }

        private void OnDeleteMarkerClicked(object sender, RoutedEventArgs e)
        {
            ColorScaleMarkerDataModel dataModel = (ColorScaleMarkerDataModel)_selectedMarkerView.DataContext;
            _colorScale.Markers.RemoveAt(dataModel.MarkerIndex);
            e.Handled = true;
        }

        private IEnumerable<ColorScaleMarker> GetOrderedMarkers()
        {
            return _colorScale.Markers.OrderBy(m => m.Value);
        }

        private void UpdateColorScaleBrush()
        {
            if (ColorScaleBrush == null)
            {
                ColorScaleBrush = new LinearGradientBrush
                {
                    StartPoint = new Point(0, 1),
                    EndPoint = new Point(0, 0)
                };
            }

            var stops = _colorScale.Markers
                .Select(m => new GradientStop(m.Color, _colorScaleDataMapper.Map((double)m.Value)))
                .OrderBy(m => m.Offset);
            ColorScaleBrush.GradientStops.Clear();
            ColorScaleBrush.GradientStops = new GradientStopCollection(stops);
        }

        private void ResetMarkers()
        {
            UIElementCollection markers = MarkerPanel.Children;
            NationalInstruments.Controls.Primitives.ColorScaleMarkerCollection colorScaleMarkers = _colorScale.Markers;
            for (int indexScaleMarker = 0; indexScaleMarker < colorScaleMarkers.Count; indexScaleMarker++)
            {
                Slider markerView = markers.Cast<Slider>().ElementAtOrDefault(indexScaleMarker);
                if (markerView == null)
                {
                    markerView = new Slider();
                    markers.Add(markerView);
                }
                UpdateMarkerView(markerView, indexScaleMarker);
            }
            
            while (markers.Count > colorScaleMarkers.Count)
            {
                Slider removedView = (Slider)markers[markers.Count - 1];
                (removedView.DataContext as ColorScaleMarkerDataModel)?.CleanupHandlers(removedView);
                markers.RemoveAt(markers.Count - 1);
            }

            OnMarkerViewSelectionChanged();
            UpdateColorScaleBrush();
        }

        private void UpdateMarkerView(Slider markerView, int markerIndex)
        {
            var oldContext = markerView.DataContext as ColorScaleMarkerDataModel;
            oldContext?.CleanupHandlers(markerView);

            ColorScaleMarkerDataModel markerModel = new ColorScaleMarkerDataModel(this, markerView, markerIndex);
            markerView.DataContext = markerModel;
            markerView.Minimum = Minimum;
            markerView.Maximum = Maximum;

            if (markerModel.IsMinOrMax)
            {
                // keep the thumb behind the ranges thumbs when multiple instances overlap
                markerView.SetValue(Panel.ZIndexProperty, -1);
            }
        }

        private void OnMarkerViewSelectionChanged()
        {
            NotifyPropertyChanged("CanDeleteMarker");
            _colorPickerButton.IsEnabled = false;
            Slider markerView = GetSelectedMarkerView();
            if (markerView != null)
            {
                ColorScaleMarkerDataModel selectedDataModel = (ColorScaleMarkerDataModel)markerView.DataContext;
                _colorPickerButton.Brush = new SolidColorBrush(selectedDataModel.Color);
                _colorPickerButton.IsEnabled = true;
            }
        }

        private void OnSelectedMarkerColorChanged(object sender, EventArgs eventArgs)
        {
            if(_colorPickerButton.IsEnabled)
            { 
                Slider markerView = GetSelectedMarkerView();
                ColorScaleMarkerDataModel dataModel = (ColorScaleMarkerDataModel)markerView.DataContext;
                dataModel.Color = ((SolidColorBrush)_colorPickerButton.Brush).Color;
            }
        }
        #region data classes
        private sealed class ColorScaleMarkerDataModel : INotifyPropertyChanged
        {
            private readonly ColorScaleDouble _colorScale;
            private readonly IRangeDataMapper<double> _colorScaleDataMapper;
            private readonly int _markerIndex;
            private readonly IntensityGraphColorScaleSettingsEditor _colorScaleSettingsEditor;
            private bool _isMin;
            private bool _isMax;
            private double _rangeOrderOfMagnitude;
            private NumericTextBoxInteractionModes _textEditInteractionMode;

            public ColorScaleMarkerDataModel(IntensityGraphColorScaleSettingsEditor colorScaleSettingsEditor, 
                Slider markerView, int markerIndex)
            {
                _colorScaleSettingsEditor = colorScaleSettingsEditor;
                _colorScale = colorScaleSettingsEditor._colorScale;
                _colorScaleDataMapper = colorScaleSettingsEditor._colorScaleDataMapper;
                _markerIndex = markerIndex;
                ((INotifyCollectionChanged)_colorScale.Markers).CollectionChanged += OnMarkersCollectionChanged;
                _colorScale.RangeChanged += OnColorScaleOnRangeChanged;
                OnColorScaleOnRangeChanged(null, null);
                markerView.GotFocus += OnGotFocus;
                markerView.MouseDoubleClick += OnMarkerViewOnMouseDoubleClick;
                // Setting IsDirectionReversed synchronizes Thumb control with ColorScaleDataMapper
                markerView.IsDirectionReversed = _colorScaleDataMapper.IsInverted;
            }

            private void UpdateRounding()
            {
                var bounds = _colorScale.Range;
                double markerValue = PreciseValue;
                _isMin = markerValue == bounds.Minimum;
                _isMax = markerValue == bounds.Maximum;

                if (!IsMinOrMax)
                {
                    double rangeMagnitude = Math.Floor(Math.Log10(bounds.Maximum - bounds.Minimum));
                    _rangeOrderOfMagnitude = Math.Pow(10, rangeMagnitude);
                }
            }

            public bool IsMinOrMax
            {
                get { return _isMin || _isMax; }
            }

            // Ensures we do not round the min or max value
            // whose range is being set by this marker
            private double SafeRound(double value)
            {
                if (IsMinOrMax)
                {
                    return PreciseValue;
                }

                return Math.Round(value / _rangeOrderOfMagnitude, 2) * _rangeOrderOfMagnitude;
            }

            public int MarkerIndex
            {
                get { return _markerIndex; }
            }

            public NumericTextBoxInteractionModes TextEditInteractionMode
            {
                get
                {
                    return _textEditInteractionMode;
                }
                set
                {
                    _textEditInteractionMode = value;
                    OnPropertyChanged("TextEditInteractionMode");
                }
            }

            public Color Color
            {
                get
                {   
                    return _colorScale.Markers.ElementAtOrDefault(MarkerIndex).Color;
                }
                set
                {
                    _colorScale.Markers[MarkerIndex] = new ColorScaleMarker(PreciseValue, value);
                }
            }

            public double RoundedValue
            {
                get
                {
                    return PreciseValue;
                }
                set
                {
                    SetMarkerValue(SafeRound(value), Color);
                }
            }

            public double PreciseValue
            {
                get
                {
                    var nullableMarkerValue = (double?)_colorScale.Markers.ElementAtOrDefault<ColorScaleMarker>(MarkerIndex)
                    .Value;
                    return nullableMarkerValue ?? double.NaN;
                }
                set
                {
                    SetMarkerValue(value, Color);
                }
            }

            private void SetMarkerValue(double value, Color color)
            {
                // Min and Max markers can not be moved beyond other markers
                if (_isMin)
                {
                    if (value < _colorScale.Range.Maximum)
                    {
                        _colorScaleDataMapper.Range = new Range<double>(value, _colorScale.Range.Maximum);
                    }
                }
                else if (_isMax)
                {
                    if (value > _colorScale.Range.Minimum)
                    {
                        _colorScaleDataMapper.Range = new Range<double>(_colorScale.Range.Minimum, value);
                    }
                }
                else
                {
                    _colorScale.Markers[MarkerIndex] = new ColorScaleMarker(value, color);
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private void OnMarkersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                TextEditInteractionMode = NumericTextBoxInteractionModes.None;
                OnPropertyChanged("Color");
                OnPropertyChanged("PreciseValue");
                OnPropertyChanged("RoundedValue");
            }

            private void OnColorScaleOnRangeChanged(object sender, ValueChangedEventArgs<Range<double>> eventArgs)
            {
                UpdateRounding();
            }

            private void OnMarkerViewOnMouseDoubleClick(object sender, MouseButtonEventArgs args)
            {
                TextEditInteractionMode = NumericTextBoxInteractionModes.MouseDoubleClickInteraction;
            }

            private void OnGotFocus(object sender, RoutedEventArgs args)
            {
                _colorScaleSettingsEditor.OnMarkerViewSelectionChanged();
            }

            public void CleanupHandlers(Slider markerView)
            {
                ((INotifyCollectionChanged)_colorScale.Markers).CollectionChanged -= OnMarkersCollectionChanged;
                _colorScale.RangeChanged -= OnColorScaleOnRangeChanged;
                markerView.GotFocus -= OnGotFocus;
                markerView.MouseDoubleClick -= OnMarkerViewOnMouseDoubleClick;
            }
        }
        #endregion

        #region XAML stuff

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            var resourceLocater = new Uri("/NationalInstruments.Controls.LabVIEW.Design;component/ribbons/intensitygraphcolorscalesettingseditor.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    _highColorPickerButton = (ShellColorBox)target;
                    return;

                case 2:
                    MarkerPanel = (Grid)target;
                    return;

                case 3:
                    _addMarkerButton = (ShellButton)target;
                    return;

                case 4:
                    _deleteMarkerButton = (ShellButton)target;
                    return;

                case 5:
                    _colorPickerButton = (ShellColorBox)target;
                    return;

                case 6:
                    _lowColorPickerButton = (ShellColorBox)target;
                    return;

                case 7:
                    _isInvertedCheckBox = (ShellCheckBox)target;
                    return;

                case 8:
                    _okayButton = (ShellButton)target;
                    _okayButton.Click += OnOKButtonClicked;
                    return;

                case 9:
                    ((ShellButton)target).Click += OnCancelButtonClicked;
                    return;
            }
            _contentLoaded = true;
        }
        #endregion
    }
}
