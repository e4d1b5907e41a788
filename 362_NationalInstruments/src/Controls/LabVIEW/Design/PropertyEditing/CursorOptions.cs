/*
 * Tabbed editor for one cursor's crosshair, target and snapping options. SetCursor loads values
 * from the cursor model into the controls while their change handlers are detached or suppressed
 * by _initializing, then reattaches them so later user edits flow back to the model. Width, target
 * size and snap type are written through CursorOptionsInteractor.SetProperty. The two brush
 * containers instead write directly with SetValueProperty when their BrushChanged fires. Every
 * handler reads _cursorModel, so SetCursor must run before the user edits anything.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for CursorOptions.xaml
    /// </summary>
    public class CursorOptions : UserControl
    {
        #region Native GraphInstance Property Names

        /// <summary>
        /// Identifiers of the cursor-model properties this editor reads and writes, shared by all
        /// instances.
        /// </summary>
        private static PropertyIdentifier _targetBrushPropIdentifier = new PropertyIdentifier("TargetBrush");
        private static PropertyIdentifier _crosshairBrushPropIdentifier = new PropertyIdentifier("CrosshairBrush");
        private static PropertyIdentifier _targetSizePropIdentifier = new PropertyIdentifier("TargetSize");
        private static PropertyIdentifier _snapToDataPropIdentifier = new PropertyIdentifier("SnapToData");
        private static PropertyIdentifier _horizontalCrosshairLengthPropIdentifier = new PropertyIdentifier("HorizontalCrosshairLength");
        private static PropertyIdentifier _verticalCrosshairLengthPropIdentifier = new PropertyIdentifier("VerticalCrosshairLength");
        private static PropertyIdentifier _crosshairThicknessPropIdentifier = new PropertyIdentifier("CrosshairThickness");
        private static PropertyIdentifier _allowablePlotsPropIdentifier = new PropertyIdentifier("AllowablePlots");

        #endregion

        #region Private Fields

        private XamlElement _cursorModel;
        /// <summary>
        /// True only while SetCursor fills the controls, so the snap-type handler skips writing
        /// back values it is merely loading.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Each container is created once per editor and reused for every cursor passed to
        /// SetCursor; it serves as both header and content of its expander.
        /// </summary>
        private BrushContainer _lineBrushContainer = new BrushContainer();
        private BrushContainer _pointFillContainer = new BrushContainer();

        #endregion

        internal Grid LayoutRoot;
        internal TabItem Line_Options;
        internal DoubleNumericTextBox _LineWidth;
        internal Expander _lineStroke;
        internal TabItem Target_Options;
        internal SizeEditor _PointSize;
        internal Expander _pointFill;
        internal TabItem Other_Options;
        internal ComboBox _SnapTypeSelector;
        private bool _contentLoaded;

        internal XamlElement CursorModel
        {
            get
            {
                return _cursorModel;
            }
        }

        internal CursorOptionsInteractor Interactor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorOptions"/> class.
        /// </summary>
        public CursorOptions()
        {
            InitializeComponent();
            // Initialize creates the interactor after the XAML elements are bound and before any
            // handler can run.
            this.Initialize();
            _lineBrushContainer.BrushChanged += LineBrushContainer_BrushChanged;
            _lineStroke.Content = _lineBrushContainer;
            _lineStroke.Header = _lineBrushContainer;

            _pointFillContainer.BrushChanged += PointFillContainer_BrushChanged;
            _pointFill.Content = _pointFillContainer;
            _pointFill.Header = _pointFillContainer;
        }

        /// <summary>
        /// Updates the interface based on options.
        /// </summary>
        private void UpdateInterface()
        {
            // The as-casts leave a container's brush null when the model value is not a Brush.
            _lineBrushContainer.Brush = _cursorModel.GetValueProperty(_crosshairBrushPropIdentifier) as Brush;
            _pointFillContainer.Brush = _cursorModel.GetValueProperty(_targetBrushPropIdentifier) as Brush;

            // Pointing the expanders' DataContext at the containers lets their bindings show the
            // brushes just loaded.
            _lineStroke.DataContext = _lineBrushContainer;
            _pointFill.DataContext = _pointFillContainer;
        }

        private void PointFillContainer_BrushChanged(object sender, System.EventArgs e)
        {
            // Writes straight to the model rather than through the interactor, storing the edited
            // fill as the cursor's TargetBrush.
            _cursorModel.SetValueProperty(_targetBrushPropIdentifier, _pointFillContainer.Brush);
        }

        private void LineBrushContainer_BrushChanged(object sender, System.EventArgs e)
        {
            _cursorModel.SetValueProperty(_crosshairBrushPropIdentifier, _lineBrushContainer.Brush);
        }

        /// <summary>
        /// Initializes this instance with the interactor.
        /// </summary>
        public void Initialize()
        {
            this.Interactor = new CursorOptionsInteractor(this);
        }

        /// <summary>
        /// Sets cursor options for a given cursor model.
        /// </summary>
        /// <param name="cursorModel">The cursor model.</param>
        public void SetCursor(XamlElement cursorModel)
        {
            this._cursorModel = cursorModel;
            this._initializing = true;

            // Removing before adding keeps exactly one subscription however many times SetCursor
            // runs; the SelectedIndex assignment below still raises SelectionChanged, which
            // _initializing turns into a no-op.
            _SnapTypeSelector.SelectionChanged -= SnapTypeSelector_SelectionChanged;
            _SnapTypeSelector.SelectionChanged += SnapTypeSelector_SelectionChanged;

            // The cast needs SnapToData to hold a bool; true maps to item 0 and false to item 1,
            // matching the mapping in SnapTypeSelector_SelectionChanged.
            bool value = (bool)_cursorModel.GetValueProperty(_snapToDataPropIdentifier);
            if (value)
            {
                _SnapTypeSelector.SelectedIndex = 0;
            }
            else
            {
                _SnapTypeSelector.SelectedIndex = 1;
            }

            // set the values
            _LineWidth.ValueChanged -= OnLineWidthValChanged;
            // The width box shows only HorizontalCrosshairLength, and its handler is off during
            // this assignment so loading the value does not write it back to the model.
            _LineWidth.Value = (double)_cursorModel.GetValueProperty(_horizontalCrosshairLengthPropIdentifier);
            _LineWidth.ValueChanged += OnLineWidthValChanged;

            _PointSize.SizeChanged -= PointSize_SizeChanged;
            // The same detach, assign and reattach pattern applies to the target size, which the
            // model must store as a Size for this cast.
            _PointSize.SizeValue = (Size)_cursorModel.GetValueProperty(_targetSizePropIdentifier);
            _PointSize.SizeChanged += PointSize_SizeChanged;

            UpdateInterface();

            // Cleared last, after UpdateInterface, so every load step above runs with snap-type
            // writes suppressed.
            this._initializing = false;
        }

        private void SnapTypeSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this._initializing)
            {
                // Item 0 sets SnapToData true with AllowablePlots All, and item 1 sets it false
                // with Leftmost; both properties are written on each user change.
                Interactor.SetProperty(
                    _cursorModel,
                    _snapToDataPropIdentifier,
                    _SnapTypeSelector.SelectedIndex == 0 ? true : false);

                Interactor.SetProperty(
                    _cursorModel,
                    _allowablePlotsPropIdentifier,
                    _SnapTypeSelector.SelectedIndex == 0 ? PlotsToSearch.All : PlotsToSearch.Leftmost);
            }
        }

        private void OnLineWidthValChanged(object sender, System.EventArgs e)
        {
            // One width value sets both crosshair lengths, so entering 5 gives horizontal and
            // vertical lengths of 5.
            Interactor.SetProperty(_cursorModel, _horizontalCrosshairLengthPropIdentifier, _LineWidth.Value);
            Interactor.SetProperty(_cursorModel, _verticalCrosshairLengthPropIdentifier, _LineWidth.Value);
        }

        private void PointSize_SizeChanged(object sender, System.EventArgs e)
        {
            // The whole Size, width and height together, is stored as TargetSize.
            Interactor.SetProperty(_cursorModel, _targetSizePropIdentifier, _PointSize.SizeValue);
        }

        /// <summary>
        /// Loads the XAML once, guarded by _contentLoaded, and binds the named elements; the
        /// constructor needs _lineStroke and _pointFill set before it wires the brush containers
        /// into them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Windows.Application.LoadComponent(this, new global::System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/PropertyEditing/Cursor" +
                        "Options.Silverlight.xaml", global::System.UriKind.Relative));
            this.LayoutRoot = ((global::System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.Line_Options = ((global::System.Windows.Controls.TabItem)(this.FindName("Line_Options")));
            this._LineWidth = ((DoubleNumericTextBox)(this.FindName("_LineWidth")));
            this._lineStroke = ((global::System.Windows.Controls.Expander)(this.FindName("_lineStroke")));
            this.Target_Options = ((global::System.Windows.Controls.TabItem)(this.FindName("Target_Options")));
            this._PointSize = ((NationalInstruments.PropertyEditing.Design.SizeEditor)(this.FindName("_PointSize")));
            this._pointFill = ((global::System.Windows.Controls.Expander)(this.FindName("_pointFill")));
            this.Other_Options = ((global::System.Windows.Controls.TabItem)(this.FindName("Other_Options")));
            this._SnapTypeSelector = ((global::System.Windows.Controls.ComboBox)(this.FindName("_SnapTypeSelector")));
        }

        /// <summary>
        /// Binds targetProperty on target two-way to path on source, so a change on either side
        /// flows to the other.
        /// </summary>
        private static void AddBinding(DependencyObject source, string path, FrameworkElement target, DependencyProperty targetProperty)
        {
            Binding binding = new Binding()
            {
                Source = source,
                Path = new PropertyPath(path),
                Mode = BindingMode.TwoWay
            };

            target.SetBinding(targetProperty, binding);
        }
    }
}
