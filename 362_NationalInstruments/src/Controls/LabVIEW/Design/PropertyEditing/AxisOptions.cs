using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NationalInstruments.Controls.Data;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Cartesian axis options for the LabView platform.
    /// </summary>
    public partial class AxisOptions : UserControl
    {
        #region Member Variables
        /// <summary>
        /// Each container backs one colour expander and is used as both its header and content, so
        /// the swatch and the picker share one brush.
        /// </summary>
        private BrushContainer _tickBrushContainer = new BrushContainer();
        private BrushContainer _gridBrushContainer = new BrushContainer();
        private XamlElement _axisModel;
        private XamlElement _majorDivisionsModel;
        private XamlElement _majorGridLinesModel;
        private Range<double> _oldRange;
        /// <summary>
        /// Starts true so that values pushed into the controls while the XAML loads, and while
        /// SetAxis fills them, are not written back to the model. Handlers and interactor methods
        /// check this flag.
        /// </summary>
        private bool _initializing = true;

        /// <summary>
        /// Property identifiers.
        /// </summary>
        static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        static PropertyIdentifier _strokePropertyIdentifier = new PropertyIdentifier("Stroke");
        static PropertyIdentifier _tickBrushPropIdentifier = new PropertyIdentifier("TickBrush");
        static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");
        static PropertyIdentifier _countPropIdentifier = new PropertyIdentifier("Count");
        static PropertyIdentifier _tickSizePropIdentifier = new PropertyIdentifier("TickSize");
        #endregion

        #region Construction
        /// <summary>
        /// Creates a new instance of AxisOptions
        /// </summary>
        public AxisOptions()
        {
            // Initialize needs the named controls this creates, and it must create the Interactor
            // before any control event can reach a handler.
            InitializeComponent();
            Initialize();
            // The brush handlers are attached after Initialize. They do nothing until SetAxis
            // clears the initializing flag.
            _tickBrushContainer.BrushChanged += TickBrushContainer_BrushChanged;
            _tickBrush.Content = _tickBrushContainer;
            _tickBrush.Header = _tickBrushContainer;
            _gridBrushContainer.BrushChanged += GridBrushContainer_BrushChanged;
            _gridBrush.Content = _gridBrushContainer;
            _gridBrush.Header = _gridBrushContainer;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles changes to the grid brush and updates the corresponding property
        /// </summary>
        private void GridBrushContainer_BrushChanged(object sender, EventArgs e)
        {
            // Skipped while the interface is being filled; otherwise loading the model's brush
            // into the container would write it straight back.
            if (!_initializing)
            {
                // The grid-lines element is fetched from the axis again here rather than taken
                // from the cached field.
                XamlElement gridLinesModel = _axisModel.GetReferenceProperty(_majGridLinesPropIdentifier, true);
                gridLinesModel.SetValueProperty(_strokePropertyIdentifier, _gridBrushContainer.Brush);
            }
        }

        /// <summary>
        /// Handles changes to the tick brush and updates the corresponding property
        /// </summary>
        void TickBrushContainer_BrushChanged(object sender, EventArgs e)
        {
            if (!_initializing)
            {
                XamlElement tickModel = _axisModel.GetReferenceProperty(_majDivisionPropIdentifier, true);
                tickModel.SetValueProperty(_tickBrushPropIdentifier, _tickBrushContainer.Brush);
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Updates the interface with values from the model
        /// </summary>
        private void UpdateInterface()
        {
            if (_majorDivisionsModel != null)
            {
                _MajTickCount.Value = (int)_majorDivisionsModel.GetValueProperty(_countPropIdentifier);
                _TickLength.Value = ((Size)_majorDivisionsModel.GetValueProperty(_tickSizePropIdentifier)).Height;
                _TickWidth.Value = ((Size)_majorDivisionsModel.GetValueProperty(_tickSizePropIdentifier)).Width;
            }
            Range<double> range = (Range<double>)_axisModel.GetValueProperty(_rangePropIdentifier);
            double min = range.Minimum;
            double max = ((Range<double>)_axisModel.GetValueProperty(_rangePropIdentifier)).Maximum;
            _Minimum.Value = min;
            _Maximum.Value = max;
            // Setting the selection raises SelectionChanged. The adjuster is not written back
            // because the flag is still set.
            _Adjuster.SelectedItem = (RangeAdjuster)_axisModel.GetValueProperty(_adjusterPropIdentifier);
            // Index 0 is "Top or Left" by item order in the XAML; every other location shows as
            // index 1. The Location handler skips ChangeLocation while the flag is set.
            _Location.SelectedIndex = (RelativeLocation)_axisModel.GetValueProperty(_locationPropIdentifier) == RelativeLocation.TopOrLeft ? 0 : 1;
            // Index 0 is "Linear"; every other scale kind shows as "Logarithmic".
            _Mapping.SelectedIndex = (RangeScaleKind)_axisModel.GetValueProperty(_scaleKindPropIdentifier) == RangeScaleKind.Linear ? 0 : 1;
            _tickBrushContainer.Brush = _majorDivisionsModel.GetValueProperty(_tickBrushPropIdentifier) as Brush;
            _gridBrushContainer.Brush = _majorGridLinesModel.GetValueProperty(_strokePropertyIdentifier) as Brush;
            _tickBrush.DataContext = _tickBrushContainer;
            _gridBrush.DataContext = _gridBrushContainer;
        }

        /// <summary>
        /// Detaches only these XAML-wired handlers so later control changes stop reaching the
        /// model. The Mapping and brush handlers stay attached.
        /// </summary>
        public void UnregisterEventHandlers()
        {
            _Adjuster.SelectionChanged -= _Adjuster_SelectionChanged;
            _Location.SelectionChanged -= _Location_SelectionChanged;
            this._MajTickCount.ValueChanged -= this._MajTickCount_ValChangedEvent;
            this._Maximum.ValueChanged -= this.RangeChangedEvent;
            this._Minimum.ValueChanged -= this.RangeChangedEvent;
            this._TickLength.ValueChanged -= this._TickLength_ValChangedEvent;
            this._TickWidth.ValueChanged -= this._TickWidth_ValChangedEvent;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the axis model for the editor
        /// </summary>
        internal XamlElement AxisModel { get { return _axisModel; } }
        /// <summary>
        /// Gets the major divisions model for the axis
        /// </summary>
        internal XamlElement MajorDivisionsModel { get { return _majorDivisionsModel; } }
        /// <summary>
        /// Gets the major grid lines model for the axis
        /// </summary>
        internal XamlElement MajorGridLinesModel { get { return _majorGridLinesModel; } }
        #endregion

        /// <summary>
        /// Initializes the axis editor, sets up the interactor.
        /// </summary>
        public void Initialize()
        {
            Interactor = new AxisOptionsInteractor(this);
            // Selection is matched by SelectedItem, so the model's adjuster must equal one of
            // these enum values for the combo box to show it.
            _Adjuster.ItemsSource = NationalInstruments.EnumObject.GetValues(typeof(RangeAdjuster));
        }

        /// <summary>
        /// Sets the axis model.
        /// </summary>
        /// <param name="axisModel">Model to set.</param>
        public void SetAxis(XamlElement axisModel)
        {
            _axisModel = axisModel;
            // Cached so UpdateInterface and the tick width and length changes can read the current
            // tick size.
            _majorDivisionsModel = _axisModel.GetReferenceProperty(_majDivisionPropIdentifier, true);
            _majorGridLinesModel = _axisModel.GetReferenceProperty(_majGridLinesPropIdentifier, true);
            // Must be set before UpdateInterface so that the control events it triggers are
            // ignored.
            _initializing = true;
            UpdateInterface();
            // Snapshot of the range as shown after loading.
            _oldRange = new Range<double>(_Minimum.Value, _Maximum.Value);
            // From here on, every control change is written to the model.
            _initializing = false;
        }

        #region Event Handlers
        /// <summary>
        /// Updated when the Adjuster is changed
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void _Adjuster_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Interactor.ChangeAdjuster(_Adjuster.SelectedItem as RangeAdjuster, _initializing);
        }

        /// <summary>
        /// Updated when the Location is changed
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void _Location_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!_initializing)
            {
                Interactor.ChangeLocation(_Location.SelectedIndex == 0 ? RelativeLocation.TopOrLeft : RelativeLocation.BottomOrRight);
            }
        }

        /// <summary>
        /// Updated when the Mapping is changed
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void Mapping_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes the current box values so that switching to logarithmic can replace a bound
            // that is not positive.
            Interactor.ChangeMapping((_Mapping.SelectedIndex == 0 ? RangeScaleKind.Linear : RangeScaleKind.LogarithmBase10), _Minimum.Value, _Maximum.Value, _initializing);
        }

        /// <summary>
        /// Updated when the range changes
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void RangeChangedEvent(object sender, ValueChangedEventArgs<double> e)
        {
            // Both range boxes share this handler. The interactor drops a range whose minimum is
            // not below its maximum.
            Interactor.ChangeRange(_Minimum.Value, _Maximum.Value, _initializing);
        }

        /// <summary>
        /// Updated when the tick count is updated
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void _MajTickCount_ValChangedEvent(object sender, ValueChangedEventArgs<int> e)
        {
            Interactor.ChangeMajorTickCount(_MajTickCount.Value, _initializing);
        }

        /// <summary>
        /// Updated when the tick width is updated
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void _TickWidth_ValChangedEvent(object sender, ValueChangedEventArgs<double> e)
        {
            Interactor.ChangeMajorTickWidth(_TickWidth.Value, _initializing);
        }

        /// <summary>
        /// Updated when the tick length is updated
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">EventArgs</param>
        private void _TickLength_ValChangedEvent(object sender, ValueChangedEventArgs<double> e)
        {
            Interactor.ChangeMajorTickLength(_TickLength.Value, _initializing);
        }
        #endregion

        /// <summary>
        /// Separate Interactor class to handle update events.
        /// </summary>
        internal AxisOptionsInteractor Interactor;
    }

    /// <summary>
    /// Interactor class for AxisOptions class.
    /// </summary>
    internal class AxisOptionsInteractor
    {
        #region Member Variables
        private AxisOptions _editor;
        #endregion

        #region Properties
        /// <summary>
        /// Min divisor for logarithmic graphs
        /// </summary>
        public int LogMinDivisor { get { return 1000; } }
        #endregion

        #region Construction
        /// <summary>
        /// Creates a new AxisOptionsInteractor
        /// </summary>
        /// <param name="editor">editor to handle events for</param>
        public AxisOptionsInteractor(AxisOptions editor)
        {
            _editor = editor;
        }
        #endregion

        #region Setting Interface Properties
        /// <summary>
        /// Updated the range adjuster for the view.
        /// </summary>
        /// <param name="adjuster">new adjuster</param>
        /// <param name="intializing">whether or not the interface is initializing</param>
        public void ChangeAdjuster(RangeAdjuster adjuster, bool intializing)
        {
            if (null != adjuster && !intializing)
            {
                _editor.AxisModel.SetValueProperty(_adjusterPropIdentifier, adjuster);
            }
        }

        /// <summary>
        /// Changes the relative location for the axis in the view
        /// </summary>
        /// <param name="location">new location</param>
        public void ChangeLocation(RelativeLocation location)
        {
            _editor.AxisModel.SetValueProperty(_locationPropIdentifier, location);
        }


        /// <summary>
        /// Changes the mapping of the axis. In this case we map from logarithmic to linear or vice versa.
        /// </summary>
        /// <param name="scaleKind">new scale kind</param>
        /// <param name="minVal">minimum value of the axis</param>
        /// <param name="maxVal">maximum value of the axis</param>
        public void ChangeMapping(RangeScaleKind scaleKind, double minVal, double maxVal, bool initializing)
        {
            // Worked cases for logarithmic mapping: (-5, 200) becomes (0.2, 200); (-10, -1)
            // becomes (1, 100); (3, 200) is kept.
            double min = 0;
            double max = 0;
            Range<double> range;
            if (scaleKind == RangeScaleKind.Linear)
            {
                range = new Range<double>(minVal, maxVal);
            }
            else
            {
                // If min is > 0 then we just use it, else we need to alter it.
                if (minVal > 0)
                {
                    min = minVal;
                }
                else if (maxVal > 0)
                {
                    /// This prohibited the value from going from 0 to anything
                    min = (double)maxVal / LogMinDivisor;
                }
                else
                {
                    /// just arbitrary values, everything is negative.
                    min = 1;
                    max = 100;
                }

                // When maxVal is not positive, max keeps whatever the branch above set.
                if (maxVal > 0)
                {
                    max = maxVal;
                }
                range = new Range<double>(min, max);
            }
            // The range is computed even while initializing, but only stored afterwards. The range
            // is written before the scale kind.
            if (!initializing)
            {
                if (range.Minimum < range.Maximum)
                {
                    _editor.AxisModel.SetValueProperty(_rangePropIdentifier, range);
                }
                _editor.AxisModel.SetValueProperty(_scaleKindPropIdentifier, scaleKind);
            }
        }

        /// <summary>
        /// Updates the range of the axis in the view
        /// </summary>
        /// <param name="min">Minimum value for the axis</param>
        /// <param name="max">Maximum values for the axis</param>
        public void ChangeRange(double min, double max, bool initializing)
        {
            // Equal or reversed bounds are ignored, so the model keeps its old range until the
            // other box makes min less than max.
            if ((min < max) && !initializing)
            {
                Range<double> range = new Range<double>(min, max);
                _editor.AxisModel.SetValueProperty(_rangePropIdentifier, range);
            }
        }

        /// <summary>
        /// Changes the tick count in the view
        /// </summary>
        /// <param name="tickCount">count of the major tick marks</param>
        public void ChangeMajorTickCount(int tickCount, bool initializing)
        {
            if ((_editor.AxisModel != null) && !initializing)
            {
                XamlElement majorModel = _editor.AxisModel.GetReferenceProperty(_majDivisionPropIdentifier, true);
                majorModel.SetValueProperty(_countPropIdentifier, tickCount);
            }
        }

        /// <summary>
        /// Changes the major tick width
        /// </summary>
        /// <param name="tickWidth">the new tick width</param>
        public void ChangeMajorTickWidth(double tickWidth, bool initializing)
        {
            if (_editor.AxisModel != null && _editor.MajorDivisionsModel != null && !initializing)
            {
                XamlElement majorModel = _editor.AxisModel.GetReferenceProperty(_majDivisionPropIdentifier, true);
                // Only the width changes. The height is read from the cached divisions element so
                // the other dimension is preserved.
                Size tickSize = new Size(tickWidth, ((Size)_editor.MajorDivisionsModel.GetValueProperty(_tickSizePropIdentifier)).Height);
                majorModel.SetValueProperty(_tickSizePropIdentifier, tickSize);
            }
        }

        /// <summary>
        /// Changes the major tick length
        /// </summary>
        /// <param name="tickLength">the new tick length</param>
        public void ChangeMajorTickLength(double tickLength, bool initializing)
        {
            if (_editor.AxisModel != null && _editor.MajorDivisionsModel != null && !initializing)
            {
                XamlElement majorModel = _editor.AxisModel.GetReferenceProperty(_majDivisionPropIdentifier, true);
                // Only the length (height) changes. The width is read from the cached divisions
                // element.
                Size tickSize = new Size(((Size)_editor.MajorDivisionsModel.GetValueProperty(_tickSizePropIdentifier)).Width,
                                            tickLength);
                majorModel.SetValueProperty(_tickSizePropIdentifier, tickSize);
            }
        }
        #endregion

        /// <summary>
        /// Property identifiers.
        /// </summary>
        static PropertyIdentifier _scaleKindPropIdentifier = new PropertyIdentifier("ScaleKind");
        static PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier("MajorDivisions");
        static PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier("MajorGridLines");
        static PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier("Adjuster");
        static PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier("Location");
        static PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier("Range");
        static PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        static PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");
        static PropertyIdentifier _strokePropertyIdentifier = new PropertyIdentifier("Stroke");
        static PropertyIdentifier _tickBrushPropIdentifier = new PropertyIdentifier("TickBrush");
        static PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier("Plots");
        static PropertyIdentifier _countPropIdentifier = new PropertyIdentifier("Count");
        static PropertyIdentifier _tickSizePropIdentifier = new PropertyIdentifier("TickSize");
    }
}
