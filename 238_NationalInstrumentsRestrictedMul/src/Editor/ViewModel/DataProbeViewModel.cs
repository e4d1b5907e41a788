/*
 * Exposes a data-probe node on the diagram either as formatted numeric text or as a pair of graph
 * controls, and writes several user choices back into the DataProbe model. The constructor builds
 * the complex-display-mode commands and wires model property changes through a
 * PropertyChangeBinder into binding notifications and handlers. CreateVisualControl has to run
 * before the graph tools, the radix combo box and the menu check marks work, because it finds
 * those controls in the new visual and stores them in fields. After that, changes to PlotFormat,
 * Enable and ComplexDataDisplayMode flow through the binder into handlers that switch the active
 * graph, reset the display and update check marks. Radix, view mode and data type changes arrive
 * through ModelPropertyChanged and are forwarded as notifications.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ContextualHelp;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Controls;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Implements a ViewModel of type <see cref="DataProbeViewModel"/>
    /// </summary>
    public class DataProbeViewModel : NodeViewModel, IGraphControlViewModel, IFormatsSupported
    {
        /// <summary>
        /// Binding name for ProbeValue notifications. The constructor maps both Value and Radix
        /// changes in the model onto it, so the displayed text is recomputed when either one
        /// changes.
        /// </summary>
        private static readonly string _probeValuePropertyName = LocalizationHelpers.NotLocalized("ProbeValue");
        /// <summary>
        /// Per-instance fallback formatter that GetFormatter returns when the model's
        /// ValueFormatter string is null or empty.
        /// </summary>
        private readonly ValueFormatter _labviewFormatter = new LVValueFormatter();
        /// <summary>
        /// Shared across all probes. GetFormatter uses it to turn the model's ValueFormatter string
        /// into a ValueFormatter object.
        /// </summary>
        private static readonly ValueFormatterConverter _valueFormatterConverter = new ValueFormatterConverter();
        /// <summary>
        /// Turns SMVisibility into WPF Visibility for the radix combo box's Visibility binding,
        /// which is set up in CreateVisualControl.
        /// </summary>
        private static readonly SMVisibilityToVisibilityConverter _converter = new SMVisibilityToVisibilityConverter();

        /// <summary>
        /// Command to change the history size of the Data Probe.
        /// </summary>
        public static readonly ICommandEx HistorySizeCommand = new ShellSelectionRelayCommand(OnExecuteHistorySize, CanExecuteHistorySize)
        {
            UniqueId = GeneralUtilities.GenerateUniqueCommandId("DataProbe", "HistorySize"),
            LabelTitle = LocalizedStrings.DataProbeViewModel_HistorySize_Label
        };

        /// <summary>
        /// Graph that receives the tool commands. It is null until OnPlotFormatChanged picks one of
        /// the two graphs, and every tool handler does nothing while it is null.
        /// </summary>
        private IGraphControl _activeGraph;
        /// <summary>
        /// Set only in graph view mode by CreateVisualControl. In numeric mode it stays null, which
        /// makes OnPlotFormatChanged return early.
        /// </summary>
        private IGraphControl _cartesianGraph;
        /// <summary>
        /// Set alongside the cartesian graph. It receives ComplexDataDisplayMode updates in
        /// OnComplexDataDisplayModeChanged once it exists.
        /// </summary>
        private IComplexGraphControl _complexGraph;
        /// <summary>
        /// Toggle button of the interaction tool that is currently checked, or null.
        /// SwitchInteractionTool unchecks it when another tool button is checked, so at most one
        /// tool button stays checked.
        /// </summary>
        private ToggleButton _activeToolButton;
        /// <summary>
        /// Found only in numeric view mode. ProbeValue passes it to GetFormattedText, so in graph
        /// mode it is null there.
        /// </summary>
        private TextBlock _numericTextBlock;
        /// <summary>
        /// Found and bound only in numeric view mode. Its SelectedItem is bound to Radix, so a
        /// selection there reaches the Radix setter.
        /// </summary>
        private RadixComboBox _radixComboBox;
        /// <summary>
        /// Holds the model-to-view-model subscriptions made in the constructor. It forwards named
        /// notifications and calls handlers with each property's new value.
        /// </summary>
        private readonly PropertyChangeBinder _propertyChangeBinder;
        /// <summary>
        /// Maps each display mode to its menu item so that OnComplexDataDisplayModeChanged can
        /// check the item for the current mode and uncheck the rest. Dictionary.Add throws on a
        /// duplicate key, so each mode can be added only once per instance.
        /// </summary>
        private readonly Dictionary<ComplexDataDisplayMode, PopupMenuItem> _complexDataDisplayModeMenuItems = new Dictionary<ComplexDataDisplayMode, PopupMenuItem>();

        /// <summary>
        /// Constructor for DataProbeViewModel.
        /// </summary>
        /// <param name="node">The Node for the ViewModel.</param>
        public DataProbeViewModel(Node node)
            : base(node)
        {
            // Five commands are built per instance, and each handler only assigns
            // ComplexDataDisplayMode, so the model write happens in that property's transaction.
            // Which commands appear in a menu depends on the view mode chosen in
            // CreateVisualControl.
            DisplayComplexDataAsConstellationPlotCommand = new ShellRelayCommand(OnDisplayComplexDataAsConstellationPlot)
            {
                LabelTitle = LocalizedStrings.DataProbeViewModel_ConstellationPlot_Label,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/PlotTypes_Constellation_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Warning_32x32.png")
            };
            DisplayComplexDataAsRealImaginaryCommand = new ShellRelayCommand(OnDisplayComplexDataAsRealImaginary)
            {
                LabelTitle = LocalizedStrings.DataProbeViewModel_RealImaginary_Label,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/PlotTypes_RealImaginary_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Warning_32x32.png")
            };
            DisplayComplexDataAsMagnitudePhaseRadiansCommand = new ShellRelayCommand(OnDisplayComplexDataAsMagnitudePhaseRadians)
            {
                LabelTitle = LocalizedStrings.DataProbeViewModel_MagnitudePhaseRadians_Label,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/PlotTypes_MagnitudePhase_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Warning_32x32.png")
            };
            // Offered only in the numeric menu. The graph menu offers constellation and polar
            // plots instead.
            DisplayComplexDataAsMagnitudePhaseDegreesCommand = new ShellRelayCommand(OnDisplayComplexDataAsMagnitudePhaseDegrees)
            {
                LabelTitle = LocalizedStrings.DataProbeViewModel_DataProbeViewModel_MagnitudePhaseDegrees_Label,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/PlotTypes_MagnitudePhase_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Warning_32x32.png")
            };
            // Offered only in the graph menu, since a polar display applies to the complex graph
            // rather than to text.
            DisplayComplexDataAsPolarPlotCommand = new ShellRelayCommand(OnDisplayComplexDataAsPolarPlot)
            {
                LabelTitle = LocalizedStrings.DataProbeViewModel_DataProbeViewModel_PolarPlot_Label,
                SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/PlotTypes_Polar_16x16.png"),
                LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(DspDiagramDocument), "Editor/Resources/Warning_32x32.png")
            };

            // The binder calls OnPropertyChanged with the configured name when a bound model
            // property changes. This turns model events into this view model's own binding
            // notifications.
            _propertyChangeBinder = new PropertyChangeBinder(OnPropertyChanged, this);
            // Value and Radix both raise ProbeValue, because the formatted text depends on both of
            // them.
            _propertyChangeBinder.BindPropertyChange(DataProbe, (DataProbe obj) => obj.Value, _probeValuePropertyName);
            _propertyChangeBinder.BindPropertyChange(DataProbe, (DataProbe obj) => obj.Radix, _probeValuePropertyName);
            // IsComplex and PlotFormat are forwarded under the model's own property names, which
            // this view model exposes with the same names.
            _propertyChangeBinder.BindPropertyChange(DataProbe, (DataProbe obj) => obj.IsComplex, DataProbe.IsComplexPropertyName);
            _propertyChangeBinder.BindPropertyChange(DataProbe, (DataProbe obj) => obj.PlotFormat, DataProbe.PlotFormatPropertyName);
            _propertyChangeBinder.AddPropertyChangeAction(DataProbe, (DataProbe obj) => obj.PlotFormat, OnPlotFormatChanged);
            // Only the enable transition does work in OnEnableChanged. Disabling leaves the
            // display as it is.
            _propertyChangeBinder.AddPropertyChangeAction(DataProbe, (DataProbe obj) => obj.Enable, OnEnableChanged);
            // Keeps the menu check marks and the numeric text or complex graph mode in step with
            // the model, including changes made by undo or by other editors.
            _propertyChangeBinder.AddPropertyChangeAction(DataProbe, (DataProbe obj) => obj.ComplexDataDisplayMode, OnComplexDataDisplayModeChanged);
        }

        /// <summary>
        /// Handles property changes of the model element.
        /// </summary>
        /// <param name="modelElement"></param>
        /// <param name="propertyName"></param>
        /// <param name="transactionItem"></param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first. The cases below only add notifications that are
            // specific to the probe.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // A change of view mode recomputes the size limits and notifies bindings, through the
            // same method CreateVisualControl calls.
            if (propertyName.Equals(DataProbe.ViewModePropertyName))
            {
                OnViewModeChanged(DataProbe.ViewMode);
            }
            else if (propertyName.Equals(SharedPropertyNames.DataTypePropertyName))
            {
                // A data type change affects the radix combo box background (through
                // TypeToBrushConverter) and whether the radix selector is visible, so both are
                // re-notified.
                OnDataTypeChanged();
            }
            else if (propertyName.Equals(SharedPropertyNames.RadixPropertyName))
            {
                // Radix is bound to the combo box selection, and ProbeValue's text depends on the
                // radix, so both notifications are raised.
                OnPropertyChanged(SharedPropertyNames.RadixPropertyName);
                OnPropertyChanged(_probeValuePropertyName);
            }
        }

        /// <summary>
        /// This properties specifies the min-width of the node element in the diagram.
        /// </summary>
        public double MinWidth
        {
            // Written only by OnViewModeChanged, which raises its notification.
            get;
            private set;
        }

        /// <summary>
        /// This properties specifies the min-height of the node element in the diagram.
        /// </summary>
        public double MinHeight
        {
            get;
            private set;
        }

        /// <summary>
        /// This property specifies the max-height of the node element in the diagram.
        /// </summary>
        public double MaxHeight
        {
            // In graph mode this is positive infinity, so vertical resizing has no upper bound.
            // Numeric mode caps it.
            get;
            private set;
        }

        /// <summary>
        /// Get probe value.
        /// </summary>
        public string ProbeValue
        {
            get
            {
                // A null model value shows the shared unknown-value text instead of formatting
                // anything.
                object value = DataProbe.Value;
                if (value == null)
                {
                    return SharedConstants.UnknownValue;
                }

                // In complex plot format the value is taken as a boxed Point whose X is the real
                // part and whose Y is the imaginary part.
                if (DataProbe.PlotFormat == PlotFormat.Complex)
                {
                    double real = ((Point)value).X;
                    double imaginary = ((Point)value).Y;
                    var complex = new ComplexDouble(real, imaginary);

                    switch (ComplexDataDisplayMode)
                    {
                        case ComplexDataDisplayMode.MagnitudePhaseRadians:
                            // Magnitude and phase are joined by the angle sign. String.Concat uses
                            // each double's ToString, which follows the current culture, unlike
                            // the invariant formatting used below. For example, Point(3, 4) gives
                            // magnitude 5 and a phase of about 0.9273, followed by the radians
                            // suffix.
                            return String.Concat(complex.Magnitude, LocalizationHelpers.NotLocalized("∠"), complex.Phase, LocalizedStrings.DataProbeViewModel_Radians_Suffix);

                        case ComplexDataDisplayMode.MagnitudePhaseDegrees:
                            // Phase is treated as radians and scaled by 180/π. For example, a
                            // phase of π/4 (about 0.7854) becomes 45, and the text reads
                            // magnitude∠45°.
                            double degrees = complex.Phase * 180 / Math.PI;
                            return String.Concat(complex.Magnitude, LocalizationHelpers.NotLocalized("∠"), degrees, LocalizationHelpers.NotLocalized("°"));

                        case ComplexDataDisplayMode.RealImaginary:
                        case ComplexDataDisplayMode.ConstellationPlot:
                        case ComplexDataDisplayMode.PolarPlot:
                            // The plot-oriented modes have no special text form, so they and any
                            // other mode show the ComplexDouble's own invariant-culture string.
                            return complex.ToString(CultureInfo.InvariantCulture);

                        default:
                            return complex.ToString(CultureInfo.InvariantCulture);
                    }
                }

                // Numeric types go through the formatter chosen by GetFormatter. Fixed-point types
                // are formatted as Double rather than as their own type.
                if (DataType.IsNumeric())
                {
                    ValueFormatter formatter = GetFormatter();
                    ValriTor formatterType = DataType.IsAnyFixedPoint() ? PFTypes.Double : DataType;
                    return NumericLiteralHelpers.GetFormattedText(formatter, DataProbe.Value ?? (object)0, formatterType, _numericTextBlock);
                }

                // Non-numeric, non-complex values fall back to the object's ToString.
                return value.ToString();
            }
        }

        private ValueFormatter GetFormatter()
        {
            // An empty formatter string in the model means the default formatter. Otherwise the
            // string is converted into a formatter object on each call.
            ValueFormatter formatter = String.IsNullOrEmpty(DataProbe.ValueFormatter)
                ? _labviewFormatter
                : (ValueFormatter)_valueFormatterConverter.ConvertFrom(DataProbe.ValueFormatter);
            // Radix formatting applies only when the model's radix visibility is Visible and the
            // type is neither floating point nor fixed point.
            if (DataProbe.RadixVisibility == SMVisibility.Visible && !DataType.IsFloatingPoint() && !DataType.IsAnyFixedPoint())
            {
                // A formatter that isn't a RadixValueFormatter is replaced by a new lowercase
                // radix formatter, so the model's own formatter is ignored in that case.
                if ((formatter as RadixValueFormatter) == null)
                {
                    formatter = new RadixValueFormatter(DataProbe.Radix) { Uppercase = false };
                }
                RadixValueFormatter radixFormatter = (RadixValueFormatter)formatter;
                // An existing radix formatter is updated in place with the model's current radix.
                radixFormatter.RadixBase = DataProbe.Radix;
                // In decimal, Signed is left unset (null). In every other radix it is forced to
                // false.
                radixFormatter.Signed = DataProbe.Radix == RadixBase.Decimal
                    ? default(bool?)
                    : false;
            }

            return formatter;
        }

        /// <summary>
        /// Gets and sets the complex data representation displayed in Probe UI.
        /// </summary>
        public ComplexDataDisplayMode ComplexDataDisplayMode
        {
            // Reads straight from the model. The view model caches no copy, so undo is reflected
            // without extra state.
            get => DataProbe.ComplexDataDisplayMode;
            set
            {
                // Assigning the current mode returns early, so no transaction is opened and no
                // change is recorded.
                if (value == DataProbe.ComplexDataDisplayMode)
                {
                    return;
                }

                // The model write happens inside a transaction with FinalizePropertyChanges
                // purpose. The binder then calls OnComplexDataDisplayModeChanged, which updates
                // the check marks and the display.
                using (var txn = DataProbe.TransactionManager.BeginTransaction("Update Complex Data View Mode", TransactionPurpose.FinalizePropertyChanges))
                {
                    DataProbe.ComplexDataDisplayMode = value;
                    txn.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the view mode of the Data Probe.
        /// </summary>
        public DataProbeViewMode ViewMode => DataProbe.ViewMode;

        /// <summary>
        /// Gets the auto scale command of the Data Probe.
        /// </summary>
        public ICommand AutoScaleCommand
        {
            // This and the other five graph tool commands are assigned only in
            // CreateVisualControl's graph branch. In numeric view mode they stay null.
            get; private set;
        }

        /// <summary>
        /// Gets the zoom in command of the Data Probe.
        /// </summary>
        public ICommand ZoomInCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the zoom out command of the Data Probe.
        /// </summary>
        public ICommand ZoomOutCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the pan command of the Data Probe.
        /// </summary>
        public ICommand PanCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the toggle cursor command of the Data Probe.
        /// </summary>
        public ICommand ToggleCursorCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the clear command of the Data Probe.
        /// </summary>
        public ICommand ClearDataCommand
        {
            get; private set;
        }

        /// <summary>
        /// Gets the command to change the data complex representation to constellation plot
        /// </summary>
        public ICommandEx DisplayComplexDataAsConstellationPlotCommand
        {
            // Get-only. This and the other four display-mode commands are assigned once in the
            // constructor, whatever the view mode.
            get;
        }

        /// <summary>
        /// Gets the command to change the data complex representation to real-imaginary plot
        /// </summary>
        public ICommandEx DisplayComplexDataAsRealImaginaryCommand
        {
            get;
        }

        /// <summary>
        /// Gets the command to change the data complex representation to magnitude-phase in radians
        /// </summary>
        public ICommandEx DisplayComplexDataAsMagnitudePhaseRadiansCommand
        {
            get;
        }

        /// <summary>
        /// Gets the command to change the data complex representation to magnitude-phase in degrees
        /// </summary>
        public ICommandEx DisplayComplexDataAsMagnitudePhaseDegreesCommand
        {
            get;
        }

        /// <summary>
        /// Gets the command to change the data complex representation to polar plot
        /// </summary>
        public ICommandEx DisplayComplexDataAsPolarPlotCommand
        {
            get;
        }

        /// <summary>
        /// This property specifies whether the <see cref="NodeViewModel"/> is resizable.
        /// </summary>
        public override bool Resizable => true;

        /// <summary>
        /// This property specifies whether node can be changed.
        /// </summary>
        public override bool CanChangeTemplate => false;

        /// <summary>
        /// This property gets the icon for the <see cref="NodeViewModel"/>.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                // The icon depends on the view mode. Any other mode yields an empty sequence.
                // Because this is an iterator, the icon is loaded only when the sequence is
                // enumerated.
                switch (ViewMode)
                {
                    case DataProbeViewMode.Numeric:
                        yield return ViewModelUtilities.LoadLocalIcon(this, "NodeResources/NumericProbe_40x40.xml");
                        break;
                    case DataProbeViewMode.Graph:
                        yield return ViewModelUtilities.LoadLocalIcon(this, "NodeResources/GraphProbe_40x40.xml");
                        break;
                }
            }
        }

        /// <summary>
        /// Background image for the node.
        /// </summary>
        public RenderDataCollection BackgroundImage
        {
            get
            {
                string imageName;
                Thickness thickness;

                switch (ViewMode)
                {
                    // Modes other than numeric and graph have no background image. The order of
                    // the switch sections doesn't affect which case matches.
                    default:
                        return null;

                    case DataProbeViewMode.Numeric:
                        imageName = LocalizationHelpers.NotLocalized("NumericProbe");
                        // The Thickness values (left, top, right, bottom) become the image's
                        // slicing margins below, and they differ per view mode.
                        thickness = new Thickness(13, 9, 4, 4);
                        break;

                    case DataProbeViewMode.Graph:
                        imageName = LocalizationHelpers.NotLocalized("GraphProbe");
                        thickness = new Thickness(13, 13, 24, 6);
                        break;
                }

                // Pass the right resource locator.
                ViewModelImageData data = ViewModelUtilities.LoadStretchedImage(
                    this, typeof(DspDiagramResourceLocator),
                    LocalizationHelpers.NotLocalized("Editor/NodeResources/") + imageName);
                // Slicing is set after loading so the stretched image keeps its margins unscaled
                // when the node is resized.
                data.Slicing = thickness;
                return new RenderDataCollection(data);
            }
        }

        /// <summary>
        /// Property to return the icon for pan command.
        /// </summary>
        public RenderDataCollection PanCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_Pan_16x16.xml");

        /// <summary>
        /// Property to return the icon for plot drop down command.
        /// </summary>
        public RenderDataCollection PlotDropDownCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_PlotDropDown_16x16.xml");

        /// <summary>
        /// Property to return the icon for clear command.
        /// </summary>
        public RenderDataCollection ClearDataCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_ClearData_16x16.xml");

        /// <summary>
        /// Property to return the icon for toggle cursor command.
        /// </summary>
        public RenderDataCollection ToggleCursorCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_ToggleCursor_16x16.xml");

        /// <summary>
        /// Property to return the icon for zoom in command.
        /// </summary>
        public RenderDataCollection ZoomInCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_ZoomIn_16x16.xml");

        /// <summary>
        /// Property to return the icon for zoom out command.
        /// </summary>
        public RenderDataCollection ZoomOutCommandIcon =>
            ViewModelUtilities.LoadLocalIconCollection(this, "Resources/GraphButtons_ZoomOut_16x16.xml");

        /// <summary>
        /// Property to return the icon for auto-scale command.
        /// </summary>
        public RenderDataCollection AutoScaleCommandIcon =>
            new RenderDataCollection(
                ViewModelUtilities.LoadLocalIcon(
                    this,
                    "Resources/GraphButtons_ZoomToFit_16x16.xml"));

        /// <summary>
        /// Gets the ViewTemplate for the <see cref="NodeViewModel"/>.
        /// </summary>
        public override string ViewTemplate => LocalizationHelpers.NotLocalized("NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataProbe");

        /// <summary>
        /// Gets the context commands on the node for the <see cref="NodeViewModel"/>.
        /// </summary>
        /// <param name="context">Command context to add commands to.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The header section gets the probe's header content plus the shared modes group for
            // this diagram type.
            using (context.AddConfigurationPaneHeaderContent())
            {
                AddConfigurationPanelHeaderContent(context);
                ViewModelUtilities.AddModesGroup(context, this, "DspDiagram");
            }

            // The behavior group's contents depend on the view mode. Graph mode shows the history
            // size, numeric mode shows display-format options, and any other mode adds nothing.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                if (DataProbe.ViewMode == DataProbeViewMode.Graph)
                {
                    // The UInt32 text box matches the UInt32 value type that OnExecuteHistorySize
                    // writes into HistorySize.
                    context.Add(HistorySizeCommand, new NumericTextBoxFactory(PFTypes.UInt32));
                }

                if (DataProbe.ViewMode == DataProbeViewMode.Numeric)
                {
                    LiteralCommands.AddDisplayFormatContent(context);
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="ResizeDirections"/> for the <see cref="NodeViewModel"/>.
        /// </summary>
        public override ResizeDirections ResizeDirections
        {
            get
            {
                // Right and bottom resizing is also kept for any view mode that isn't listed
                // below.
                var resizeDirections = ResizeDirections.Right | ResizeDirections.Bottom;
                switch (DataProbe.ViewMode)
                {
                    case DataProbeViewMode.Numeric:
                        resizeDirections = ResizeDirections.Right | ResizeDirections.Bottom;
                        break;
                    case DataProbeViewMode.Graph:
                        // Graph mode allows resizing from all eight edges and corners, matching
                        // its larger, unbounded size limits.
                        resizeDirections = ResizeDirections.TopLeft | ResizeDirections.Top | ResizeDirections.TopRight | ResizeDirections.Right | ResizeDirections.BottomRight | ResizeDirections.Bottom | ResizeDirections.BottomLeft | ResizeDirections.Left;
                        break;
                }
                return resizeDirections;
            }
        }

        /// <summary>
        /// Creates the visual control for the viewModel
        /// </summary>
        /// <param name="parent">The parent of the control to be created.</param>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // Create visual.
            PlatformVisual visual = CreateVisualForModel(Element);
            // Size limits are set for the current view mode before the controls are located, so
            // the new visual gets the right MinWidth, MinHeight and MaxHeight.
            OnViewModeChanged(DataProbe.ViewMode);

            // Each branch looks up named controls with First, which throws
            // InvalidOperationException when no control matches. The visual for each mode must
            // therefore contain the names used here.
            switch (DataProbe.ViewMode)
            {
                case DataProbeViewMode.Numeric:
                    // Get the ShellDropDownButton to be the parent of new menu item options
                    ShellDropDownButton parentButton = visual.FindVisualChildren<ShellDropDownButton>().First(button => button.Name == LocalizationHelpers.NotLocalized("_numericComplexDataDisplayModeButton"));
                    // Kept so that ProbeValue can pass it to the numeric formatting helper.
                    _numericTextBlock = visual.FindVisualChildren<TextBlock>().First(textBlock => textBlock.Name == LocalizationHelpers.NotLocalized("_numericTextBox"));
                    // The numeric menu offers only the three text forms, each registered in the
                    // mode-to-item dictionary.
                    AddComplexDataDisplayModeMenuItem(parentButton, ComplexDataDisplayMode.RealImaginary, DisplayComplexDataAsRealImaginaryCommand);
                    AddComplexDataDisplayModeMenuItem(parentButton, ComplexDataDisplayMode.MagnitudePhaseRadians, DisplayComplexDataAsMagnitudePhaseRadiansCommand);
                    AddComplexDataDisplayModeMenuItem(parentButton, ComplexDataDisplayMode.MagnitudePhaseDegrees, DisplayComplexDataAsMagnitudePhaseDegreesCommand);
                    // Runs after the items exist, so the check mark matches the model's current
                    // mode. Before this call the dictionary had no items to check.
                    OnComplexDataDisplayModeChanged(DataProbe.ComplexDataDisplayMode);
                    // The first RadixComboBox found in the visual is used. Its bindings below all
                    // take this view model as their source.
                    _radixComboBox = visual.FindVisualChildren<RadixComboBox>().First();

                    // Visibility follows this view model's RadixVisibility, so the selector shows
                    // only for integer data types.
                    BindingOperations.SetBinding(_radixComboBox, UIElement.VisibilityProperty,
                               new Binding(SharedPropertyNames.RadixVisibilityPropertyName) { Source = this, Converter = _converter });
                    // Selector.SelectedItem binds two-way by default, so picking a radix calls the
                    // Radix setter, and model radix changes move the selection.
                    BindingOperations.SetBinding(_radixComboBox, Selector.SelectedItemProperty,
                        new Binding(SharedPropertyNames.RadixPropertyName) { Source = this });
                    // The background brush comes from the data type through TypeToBrushConverter,
                    // which receives this view model as its parameter. It is re-evaluated when
                    // OnDataTypeChanged notifies.
                    BindingOperations.SetBinding(_radixComboBox, Control.BackgroundProperty, new Binding(SharedPropertyNames.DataTypePropertyName)
                    {
                        Source = this,
                        Converter = new TypeToBrushConverter(),
                        ConverterParameter = this
                    });

                    // The highlight brush is bound to the combo box's own background color and
                    // stored under the named resource key, so the highlight follows the data-type
                    // color.
                    var radixHighlightBrush = new SolidColorBrush();
                    BindingOperations.SetBinding(radixHighlightBrush, SolidColorBrush.ColorProperty,
                        new Binding("Background.Color") { Source = _radixComboBox });
                    _radixComboBox.Resources.Add("ComboBoxHighlightColorBrush", radixHighlightBrush);
                    break;
                case DataProbeViewMode.Graph:
                    // Both graphs are initialized with the same plot data and axis ranges. Only
                    // one of them is made active at a time, in OnPlotFormatChanged.
                    _cartesianGraph = GetGraphControl<CartesianGraphControl>(visual, "_cartesianGraphControl");
                    _complexGraph = GetGraphControl<ComplexGraphControl>(visual, "_complexGraphControl");
                    _cartesianGraph.Initialize(DataProbe.PlotData, this, DataProbe.AxisRanges);
                    _complexGraph.Initialize(DataProbe.PlotData, this, DataProbe.AxisRanges);
                    // All six tool commands share GraphToolEnabler, so they are disabled until an
                    // active graph exists and has plot data.
                    AutoScaleCommand = new RelayCommand(OnAutoScale, GraphToolEnabler);
                    ZoomInCommand = new RelayCommand(OnZoomIn, GraphToolEnabler);
                    ZoomOutCommand = new RelayCommand(OnZoomOut, GraphToolEnabler);
                    PanCommand = new RelayCommand(OnPan, GraphToolEnabler);
                    ToggleCursorCommand = new RelayCommand(OnToggleCursor, GraphToolEnabler);
                    ClearDataCommand = new RelayCommand(OnClearData, GraphToolEnabler);
                    ShellDropDownButton parentItem = visual.FindVisualChildren<ShellDropDownButton>().First(button => button.Name == LocalizationHelpers.NotLocalized("_graphComplexDataDisplayModeButton"));
                    // The graph menu offers constellation, real-imaginary, magnitude-phase in
                    // radians and polar.
                    AddComplexDataDisplayModeMenuItem(parentItem, ComplexDataDisplayMode.ConstellationPlot, DisplayComplexDataAsConstellationPlotCommand);
                    AddComplexDataDisplayModeMenuItem(parentItem, ComplexDataDisplayMode.RealImaginary, DisplayComplexDataAsRealImaginaryCommand);
                    AddComplexDataDisplayModeMenuItem(parentItem, ComplexDataDisplayMode.MagnitudePhaseRadians, DisplayComplexDataAsMagnitudePhaseRadiansCommand);
                    AddComplexDataDisplayModeMenuItem(parentItem, ComplexDataDisplayMode.PolarPlot, DisplayComplexDataAsPolarPlotCommand);
                    // The graphs now exist, so this picks and activates the graph for the current
                    // plot format. Until this call _activeGraph was null.
                    OnPlotFormatChanged(DataProbe.PlotFormat);
                    // Pushes the current mode into the complex graph and sets the initial check
                    // marks in the graph menu.
                    OnComplexDataDisplayModeChanged(DataProbe.ComplexDataDisplayMode);
                    break;
            }
            return visual;
        }

        private static T GetGraphControl<T>(PlatformVisual visual, String name) where T : BaseGraphControl
        {
            // First throws when no child of type T has this name, so a missing control surfaces as
            // an exception here.
            var control = visual.FindVisualChildren<T>().First(child => child.Name == name);
            GeneralUtilities.ThrowExceptionIfNull(control, name + LocalizationHelpers.NotLocalized(" graph control not found in visual tree"));
            return control;
        }

        /// <summary>
        /// Gets the data type for the probe.
        /// </summary>
        public ValriTor DataType => DataProbe.InputTerminal.DataType;

        /// <summary>
        /// Property to expose the radix to the outside and bind binary and radix menus of shown terminals.
        /// </summary>
        public RadixBase Radix
        {
            // The getter reads the model directly. The setter ignores an assignment equal to the
            // current radix.
            get => DataProbe.Radix;
            set
            {
                if (value != DataProbe.Radix)
                {
                    // The change goes through the same NumericCommandsHelper path used for
                    // display-type commands, applied to a one-item selection made of this view
                    // model.
                    NumericCommandsHelper.SetDisplayType(new List<IViewModel> { this }, value);
                }
            }
        }

        /// <summary>
        /// Gets the visibility for the radix selecter.
        /// </summary>
        public SMVisibility RadixVisibility => DataType.IsInteger() ? SMVisibility.Visible : SMVisibility.Collapsed;

        private void AddComplexDataDisplayModeMenuItem(ShellDropDownButton parentItem, ComplexDataDisplayMode mode, ICommandEx command)
        {
            // Adds the command as an item of the drop-down and keeps the resulting menu item for
            // later check-state updates.
            var item = parentItem.AddItem(command) as PopupMenuItem;
            // Dictionary.Add throws if this mode is already registered. CreateVisualControl adds
            // each mode once per view mode.
            _complexDataDisplayModeMenuItems.Add(mode, item);
        }

        private static bool CanExecuteHistorySize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Before reporting availability, this loads the selected probes' current HistorySize
            // into the command parameter so the text box shows it. It always returns true.
            MultirateCommandHelpers.SetParameterValue<DataProbe>(parameter, selection, dataProbe => dataProbe.HistorySize);
            return true;
        }

        private static void OnExecuteHistorySize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The helper receives a getter and a setter for HistorySize and writes the new UInt32
            // value as a configuration change.
            MultirateCommandHelpers.TransactConfigurationValueChange<DataProbe, UInt32>(parameter, selection, dataProbe => dataProbe.HistorySize, (dataProbe, newValue) => dataProbe.HistorySize = newValue);
        }

        /// <summary>
        /// On Axis range changed, set the axis range of the model.
        /// </summary>
        /// <param name="rangeName">The name of the axis range.</param>
        /// <param name="mode">The range by for the axis range.</param>
        /// <param name="minimum">The minimum value of the axis range.</param>
        /// <param name="maximum">The maximum value of the axis range.</param>
        public void OnAxisRangeChanged(string rangeName, AxisScalingMode mode, double minimum, double maximum)
        {
            // Called by the graph controls when a user changes an axis. The range is stored in the
            // model's AxisRanges inside a transaction, and the same collection was handed to both
            // graphs at initialization.
            using (var txn = DataProbe.TransactionManager.BeginTransaction("Axis Range Changed", TransactionPurpose.FinalizePropertyChanges))
            {
                DataProbe.AxisRanges.SetAxisRange(rangeName, new AxisRange(mode, minimum, maximum));
                txn.Commit();
            }
        }

        private void OnDataTypeChanged()
        {
            // DataType drives the combo box background binding, and RadixVisibility is derived
            // from DataType, so both must be re-raised.
            NotifyPropertyChanged(SharedPropertyNames.DataTypePropertyName);
            NotifyPropertyChanged(SharedPropertyNames.RadixVisibilityPropertyName);
        }

        private void OnPlotFormatChanged(PlotFormat plotFormat)
        {
            // Determine which graph control should now be active.
            IGraphControl newActiveGraph;
            // A format whose graph hasn't been created, or any unknown format, returns without
            // touching the current active graph.
            switch (plotFormat)
            {
                case PlotFormat.Cartesian:
                    if (_cartesianGraph == null)
                    {
                        return;
                    }
                    newActiveGraph = _cartesianGraph;
                    break;
                case PlotFormat.Complex:
                    if (_complexGraph == null)
                    {
                        return;
                    }
                    newActiveGraph = _complexGraph;
                    break;
                default:
                    return;
            }

            // Then, set active graph and notify binding.
            if (newActiveGraph != _activeGraph)
            {
                // The old graph is deactivated before the new one is activated. On the first call
                // there is no old graph, so the null-conditional skips it.
                _activeGraph?.Deactivate();
                _activeGraph = newActiveGraph;
                _activeGraph.Activate();
                // The notification is raised only when the active graph actually changes.
                NotifyPropertyChanged(DataProbe.PlotFormatPropertyName);
            }
        }

        private void OnEnableChanged(bool enable)
        {
            // Only the switch to enabled does anything. It clears stale output so the display
            // restarts from an empty state.
            if (enable)
            {
                switch (DataProbe.ViewMode)
                {
                    case DataProbeViewMode.Numeric:
                        DataProbe.Value = null;   // Reset display to avoid a brief display of old value
                        NotifyPropertyChanged(_probeValuePropertyName);
                        break;
                    case DataProbeViewMode.Graph:
                        ClearData();    // Clear the existing display
                        break;
                }
            }
        }

        // Direct access to the DataProbe.
        private DataProbe DataProbe => (DataProbe)Model;

        /// <summary>
        /// Gets the plot format of the Data Probe.
        /// </summary>
        public PlotFormat PlotFormat => DataProbe.PlotData.PlotFormat;

        /// <summary>
        /// Gets the complex state of the full data type of Data Probe.
        /// </summary>
        public bool IsComplex => DataProbe.IsComplex;

        /// <summary>
        /// Callback for the property-change binder that turns each model change into a notification
        /// under the configured name.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Simply notify binding.
            NotifyPropertyChanged(propertyName);
        }

        private void AutoScale()
        {
            // In numeric mode there is no active graph, so this and the other graph helpers below
            // do nothing.
            _activeGraph?.AutoScale();
        }

        private void ToggleCursor()
        {
            _activeGraph?.ToggleCursorVisibility();
        }

        private void ClearData()
        {
            _activeGraph?.ClearData();
        }

        private bool GraphToolEnabler(object sender)
        {
            // Used as CanExecute for every graph tool command. It is false in numeric mode and
            // while the active graph has no plot data.
            return _activeGraph != null && _activeGraph.HasPlotData;
        }

        private void OnAutoScale(object sender)
        {
            AutoScale();
        }

        private void OnPan(object sender)
        {
            // The command argument is expected to be the tool's ToggleButton.
            // SwitchInteractionTool ignores any other argument.
            SwitchInteractionTool(GraphInteraction.Pan, sender);
        }

        private void OnZoomIn(object sender)
        {
            SwitchInteractionTool(GraphInteraction.ZoomIn, sender);
        }

        private void OnZoomOut(object sender)
        {
            SwitchInteractionTool(GraphInteraction.ZoomOut, sender);
        }

        private void OnToggleCursor(object sender)
        {
            ToggleCursor();
        }

        private void OnClearData(object sender)
        {
            ClearData();
        }

        private void OnDisplayComplexDataAsConstellationPlot(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This and the four handlers below go through the ComplexDataDisplayMode setter, so
            // each change is transacted and skipped when unchanged.
            ComplexDataDisplayMode = ComplexDataDisplayMode.ConstellationPlot;
        }

        private void OnDisplayComplexDataAsRealImaginary(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComplexDataDisplayMode = ComplexDataDisplayMode.RealImaginary;
        }

        private void OnDisplayComplexDataAsMagnitudePhaseRadians(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComplexDataDisplayMode = ComplexDataDisplayMode.MagnitudePhaseRadians;
        }

        private void OnDisplayComplexDataAsMagnitudePhaseDegrees(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComplexDataDisplayMode = ComplexDataDisplayMode.MagnitudePhaseDegrees;
        }

        private void OnDisplayComplexDataAsPolarPlot(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ComplexDataDisplayMode = ComplexDataDisplayMode.PolarPlot;
        }

        private void OnComplexDataDisplayModeChanged(ComplexDataDisplayMode mode)
        {
            // Update the check state of command menu items for complex data display mode.
            _complexDataDisplayModeMenuItems.SafeForEach(item => item.Value.IsChecked = item.Key == mode);

            // In numeric mode the text is re-rendered. In graph mode the mode is pushed to the
            // complex graph if that graph was created.
            switch (DataProbe.ViewMode)
            {
                case DataProbeViewMode.Numeric:
                    NotifyPropertyChanged(_probeValuePropertyName);
                    break;

                case DataProbeViewMode.Graph:
                    if (_complexGraph != null)
                    {
                        _complexGraph.ComplexDataDisplayMode = mode;
                    }
                    break;
            }
        }

        private void SwitchInteractionTool(GraphInteraction interactionTool, object button)
        {
            // Without an active graph the click is ignored, and the tool-button bookkeeping is
            // left unchanged.
            if (_activeGraph != null)
            {
                var toggleButton = button as ToggleButton;
                if (toggleButton != null)
                {
                    // For example, checking Pan while ZoomIn is checked unchecks ZoomIn, records
                    // Pan and sets the Pan tool. Unchecking Pan afterwards clears the record and
                    // sets None.
                    if (toggleButton.IsChecked == true)
                    {
                        if (_activeToolButton != null)
                        {
                            _activeToolButton.IsChecked = false;
                        }
                        _activeToolButton = toggleButton;
                    }
                    else
                    {
                        _activeToolButton = null;
                        interactionTool = GraphInteraction.None;
                    }

                    // The graph's interaction tool is set only when the argument was a
                    // ToggleButton.
                    _activeGraph.InteractionTool = interactionTool;
                }
            }
        }

        private void OnViewModeChanged(DataProbeViewMode viewMode)
        {
            // Numeric mode gets 40 by 20 minimum with a 30 maximum height. Graph mode gets 100 by
            // 100 with no height limit. Any other mode keeps the previous values, but all four
            // notifications are still raised.
            switch (viewMode)
            {
                case DataProbeViewMode.Numeric:
                    MinWidth = 40;
                    MinHeight = 20;
                    MaxHeight = 30;
                    break;
                case DataProbeViewMode.Graph:
                    MinWidth = 100;
                    MinHeight = 100;
                    MaxHeight = double.PositiveInfinity;
                    break;
            }
            NotifyPropertyChanged(nameof(MinWidth));
            NotifyPropertyChanged(nameof(MinHeight));
            NotifyPropertyChanged(nameof(MaxHeight));
            // Raised last, after the size properties, so bindings on the view mode see the updated
            // limits.
            NotifyPropertyChanged(DataProbe.ViewModePropertyName);
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            // After the base services are created, a static-image node visual service is
            // registered for context help.
            base.CreateContextHelpServices();
            SetService<IContextHelpNodeVisualService>(new ElementStaticImageContextHelpNodeVisualService(this));
        }

        /// <summary>
        /// Determines the display formats supported for the probe.
        /// </summary>
        /// <param name="type">The type of the terminal.</param>
        /// <returns>Display format enumerable for the type.</returns>
        public IEnumerable<NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat> GetFormatsSupported(ValriTor type)
        {
            // Complex types support only decimal display. Every other type gets five formats. A
            // new collection is built on each call.
            return type.IsComplex()
                ? new Collection<NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat> {
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Decimal }
                : new Collection<NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat> {
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Decimal,
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Exponential,
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Hexadecimal,
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Octal,
                    NationalInstruments.PanelCommon.SourceModel.NumericDisplayFormat.Binary };
        }
    }
}
