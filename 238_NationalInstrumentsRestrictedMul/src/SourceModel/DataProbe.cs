using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A DataProbe model element.
    /// </summary>
    public class DataProbe : BaseNode, INumericModel, IControlModel, IDataTypeReflectionNode
    {
        private const string ElementName = "DataProbe";
        private const String InputTerminalId = "value";
        private static readonly SMPoint _inputTerminalHotspot = TerminalHotspots.CreateInputTerminalHotspot();
        private static readonly SMRect _defaultGraphBounds = new SMRect(0, 0, 300, 200);
        private static readonly SMRect _defaultNumericBounds = new SMRect(0, 0, 125, 30);
        public static readonly String PlotFormatPropertyName = LocalizationHelpers.NotLocalized("PlotFormat");
        public static readonly String HistorySizePropertyName = LocalizationHelpers.NotLocalized("HistorySize");
        public static readonly String ViewModePropertyName = LocalizationHelpers.NotLocalized("ViewMode");
        public static readonly String IsComplexPropertyName = LocalizationHelpers.NotLocalized("IsComplex");

        private const String ValuePropertyName = "Value";
        private const String PlotDataPropertyName = "PlotData";
        private const String EnablePropertyName = "Enable";
        private const String ComplexDataDisplayModePropertyName = "ComplexDataDisplayMode";
        private const String AxisRangesPropertyName = "AxisRanges";
        private const String GraphProbeKind = "GraphProbe";
        private const String NumericProbeKind = "NumericProbe";
        private const DataProbeViewMode DefaultDataProbeViewMode = DataProbeViewMode.Numeric;
        private const ComplexDataDisplayMode DefaultComplexDataPlotMode = ComplexDataDisplayMode.ConstellationPlot;
        public const UInt32 DefaultHistorySize = 1000;


        private Boolean _enable;
        private Boolean _isComplex;

        /// <summary>
        /// Format string for formatting the numeric value.
        /// </summary>
        public string ValueFormatter { get; set; } = String.Empty;

        /// <summary>
        /// <see cref="ValueFormatter"/> parsed into the formatter it names; the default formatter when it names none.
        /// </summary>
        public NumericValueFormatterModel NumericValueFormatter =>
            NumericValueFormatterParser.TryParse(ValueFormatter, out var parsed) ? parsed : this.GetDefaultValueFormatter();

        /// <summary>
        /// Current value of the DataProbe.
        /// </summary>
        private Object _value;

        private RadixBase _radix = RadixBase.Decimal;
        private readonly TransactedProperty<UInt32> _historySize;
        private readonly TransactedProperty<DataProbeViewMode> _viewMode; // value is of DataProbeViewMode enum
        /// <summary>
        /// Starts with room for 1000 entries, and UpdatePlotCacheSize resizes it from HistorySize
        /// after attaching.
        /// </summary>
        private readonly MultipleFormatPlotData _plotData = new MultipleFormatPlotData(1000);
        private readonly TransactedProperty<ComplexDataDisplayMode> _complexDataDisplayMode; // value is of ComplexDataDisplayMode enum
        private readonly TransactedProperty<AxisRanges> _axisRanges;

        /// <summary>
        /// Parameterless construction is necessary for serialization
        /// and for many framework APIs
        /// </summary>
        private DataProbe()
        {
            // The input terminal starts as Double. ModelType and RadixVisibility read whatever
            // type it holds at the time.
            InputTerminal = new NodeTerminal(Direction.Input, PFTypes.Factory.Double, InputTerminalId, _inputTerminalHotspot);
            _viewMode = new TransactedProperty<DataProbeViewMode>(this, ViewModePropertyName,
                DefaultDataProbeViewMode);
            _historySize = new TransactedProperty<uint>(this, HistorySizePropertyName, DefaultHistorySize);
            _complexDataDisplayMode = new TransactedProperty<ComplexDataDisplayMode>(this,
                ComplexDataDisplayModePropertyName,
                DefaultComplexDataPlotMode);
            _axisRanges = new TransactedProperty<AxisRanges>(this, AxisRangesPropertyName, new AxisRanges());
        }

        /// <summary>
        /// Creates a new DataProbe element based on the input parameter.
        /// This factory method is used by the document model persistence layer to deserialize
        /// XML into an actual element instance.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>
        /// A new DataProbe element.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.DspDiagram")]
        public static DataProbe CreateDataProbe(IElementCreateInfo elementCreateInfo)
        {
            var element = new DataProbe();
            element.Init(elementCreateInfo);
            return element;
        }

        public static DataProbe CreateDataProbe(DataProbeViewMode viewMode)
        {
            var element = CreateDataProbe(ElementCreateInfo.ForNew);
            element.ViewMode = viewMode;
            // Numeric probes start at 125 by 30 and graph probes at 300 by 200.
            element.Bounds = viewMode == DataProbeViewMode.Numeric ? _defaultNumericBounds : _defaultGraphBounds;

            return element;
        }

        /// <summary>
        /// Gets the help ID of this node.
        /// </summary>
        public override string SpecificKind
        {
            get
            {
                // The help ID and CreateDocumentation both switch on ViewMode, so changing the
                // mode changes both.
                var subkind = ViewMode == DataProbeViewMode.Graph ? GraphProbeKind : NumericProbeKind;
                return ConstructHelpIdWithHelpKind(this, subkind);
            }
        }

        /// <summary>
        /// xml element name, same as what is specified in the schema.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.DspDiagram"); }
        }

        /// <summary>
        /// Current value of the DataProbe.
        /// </summary>
        public Object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged(ValuePropertyName);
            }
        }

        /// <summary>
        /// Gets the plot data
        /// </summary>
        public IMultipleFormatPlotData PlotData
        {
            get { return _plotData; }
        }

        /// <summary>
        /// Indicates whether this DataProbe should record and display update data.
        /// </summary>
        public Boolean Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                OnPropertyChanged(EnablePropertyName);
            }
        }

        /// <summary>
        /// Indicates whether this DataProbe is in flat (numeric) or plot (graph) mode.
        /// </summary>
        public DataProbeViewMode ViewMode
        {
            get { return _viewMode.Value; }
            set
            {
                _viewMode.Value = value;
                OnPropertyChanged(ViewModePropertyName);
            }
        }
        
        /// <summary>
        /// Indicates whether the input data is complex or not. This is used to determine wether constellation plot should be used.
        /// </summary>
        public Boolean IsComplex
        {
            get { return _isComplex; }
            set
            {
                // IsComplex, PlotFormat and HistorySize notify only on a real change. ViewMode and
                // ComplexDataDisplayMode notify on every assignment.
                if (value != _isComplex)
                {
                    _isComplex = value;
                    OnPropertyChanged(IsComplexPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the plot format of the DataProbe.
        /// </summary>
        public PlotFormat PlotFormat
        {
            get { return _plotData.PlotFormat; }
            set
            {
                if (value != _plotData.PlotFormat)
                {
                    _plotData.PlotFormat = value;
                    OnPropertyChanged(PlotFormatPropertyName);
                }
            }
        }

        public ComplexDataDisplayMode ComplexDataDisplayMode
        {
            get { return _complexDataDisplayMode.Value; }
            set
            {
                _complexDataDisplayMode.Value = value;
                OnPropertyChanged(ComplexDataDisplayModePropertyName);
            }
        }
        public UInt32 HistorySize
        {
            get { return _historySize.Value; }
            set
            {
                if (value != _historySize.Value)
                {
                    _historySize.Value = value;
                    OnPropertyChanged(HistorySizePropertyName);
                    // A new history size resizes the plot cache at once.
                    UpdatePlotCacheSize();
                }
            }
        }

        public AxisRanges AxisRanges
        {
            get { return _axisRanges.Value; }
        }

        /// <summary>
        /// The radix (Hex, Bin, Dec) to use when converting the data to a string.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol RadixPropertySymbol = ExposeStaticProperty<DataProbe>(
            SharedPropertyNames.RadixPropertyName,
            obj => obj.Radix, // getter
            (obj, value) => obj.Radix = (RadixBase) value, // setter
            PropertySerializers.CreateEnumSerializer<RadixBase>(), // persister
            RadixBase.Decimal); // default value

        /// <summary>
        /// State from the viewmodel as to whether the Data Probe is displaying a number or a graph
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol ViewModePropertySymbol = ExposeStaticProperty<DataProbe>(
            ViewModePropertyName,
            obj => obj.ViewMode, // getter
            (obj, value) => obj.ViewMode = (DataProbeViewMode)value, // setter
            PropertySerializers.CreateEnumSerializer<DataProbeViewMode>(), // persister
            DataProbeViewMode.Numeric); // default value

        /// <summary>
        /// State from the viewmodel as to whether the Data Probe is displaying constellation plot or error plot
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol ComplexDataDisplayModePropertySymbol =
            ExposeStaticProperty<DataProbe>(
                ComplexDataDisplayModePropertyName,
                obj => obj.ComplexDataDisplayMode, // getter
                (obj, value) => obj.ComplexDataDisplayMode = (ComplexDataDisplayMode)value, // setter
                PropertySerializers.CreateEnumSerializer<ComplexDataDisplayMode>(), // persister
                ComplexDataDisplayMode.ConstellationPlot); // default value

        /// <summary>
        /// State from the viewmodel as to whether the Data Probe is displaying the history size
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol HistorySizePropertySymbol = ExposeStaticProperty<DataProbe>(
            HistorySizePropertyName,
            obj => obj.HistorySize, // getter
            (obj, value) => obj.HistorySize = (UInt32)value, // setter
            PropertySerializers.UnsignedIntegerSerializer, // persister
            DefaultHistorySize); // default value

        /// <summary>
        /// Axis ranges persist as a string, so ToString and AxisRanges.FromString must keep reading
        /// each other's output. The setter replaces the whole AxisRanges value.
        /// </summary>
        public static readonly PropertySymbol AxisRangesPropertySymbol =
            ExposeStaticProperty<DataProbe>(AxisRangesPropertyName,
                obj => obj._axisRanges.Value.ToString(), // getter
                (obj, value) => obj._axisRanges.Value = NationalInstruments.Restricted.MultirateDiagram.SourceModel.AxisRanges.FromString((String)value), // setter
                PropertySerializers.StringSerializer, // persister
                String.Empty);
        private void ModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SharedPropertyNames.FiringCountPropertyName)
            {
                UpdatePlotCacheSize();
            }
        }

        /// <summary>
        /// The cache holds HistorySize samples for each firing of this node, with the firing count
        /// taken as at least 1.
        /// </summary>
        private void UpdatePlotCacheSize()
        {
            // Nothing happens until the probe belongs to a model, and OnFirstAttach calls this
            // again once it does.
            if (null != DspDiagramModel)
            {
                int firingCount = Math.Max(DspDiagramModel.GetFiringCount(this), 1);
                // uint times int is computed as long, so the product cannot overflow before it is
                // capped at Int32.MaxValue. Example: HistorySize 1000 with firing count 4 gives a
                // cache of 4000.
                long ongoingIterations = HistorySize * firingCount;
                var newCacheSize = (int) Math.Min(Int32.MaxValue, ongoingIterations);
                _plotData.CacheSize = newCacheSize;
            }
        }

        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();
            // The empty property name subscribes to every model property through the weak event
            // manager. ModelChanged acts only on firing-count changes.
            PropertyChangedEventManager.AddHandler(DspDiagramModel, ModelChanged, string.Empty);
            UpdatePlotCacheSize();
        }

        /// <summary>
        /// Gets the model data type of this node.
        /// </summary>
        public ValriTor ModelType
        {
            get { return InputTerminal.DataType; }
        }

        /// <summary>
        /// Gets or sets the visibility of the radix in the user interface of this ControlModel.
        /// </summary>
        public SMVisibility RadixVisibility
        {
            get
            {
                // Radix choices show only for integer input. Assignments are ignored because
                // visibility is derived from ModelType.
                return ModelType.IsInteger() ? SMVisibility.Visible : SMVisibility.Collapsed;
            }
            set { }
        }

        /// <summary>
        /// Gets or sets the radix to use to show the data in the node.
        /// </summary>
        public RadixBase Radix
        {
            get { return _radix; }
            set
            {
                //! [Transacted Property]
                RadixBase oldVal = _radix;
                _radix = value;
                // The old value is enlisted with the transaction so that undo and redo restore
                // _radix through the callback. The field is assigned first, so the new value is
                // visible at once.
                TransactionRecruiter.EnlistPropertyItem(this, SharedPropertyNames.RadixPropertyName, oldVal, 
                    _radix, (RadixBase itemData, TransactionItemCallbackReason callbackReason) => { _radix = itemData; }, TransactionHints.Semantic);
                //! [Transacted Property]
            }
        }

        /// <summary>
        /// Gets or sets the unit annotation of this ControlModel or the empty string.
        /// </summary>
        public string UnitAnnotation
        {
            get { return String.Empty; }
            set { }
        }

        /// <summary>
        /// Gets a value indicating whether the radix control may be shown based on the 
        /// ControlModel's ModelType. This always returns true for DataProbes.
        /// </summary>
        public Boolean CanShowRadix
        {
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the unit annotation control may be shown based on the
        /// ControlModel's ModelType.
        /// </summary>
        public Boolean CanShowUnitAnnotation
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the <see cref="NodeTerminal"/> of this DataProbe, which stores the data to watch.
        /// </summary>
        public NodeTerminal InputTerminal { get; }

        public override IEnumerable<Element> Components
        {
            get
            {
                yield return InputTerminal;
            }
        }

        protected override IDocumentation CreateDocumentation()
        {
            return new DspNodeDocumentation((ViewMode == DataProbeViewMode.Graph) ? LocalizedStrings.GraphProbe_Name :
                                                                                    LocalizedStrings.NumericProbe_Name);
        }


        /// <inheritdoc />
        public void Update(Queue<object> probeData)
        {
            // Numeric mode keeps only the newest sample, and Graph mode appends the whole batch to
            // the plot history. Any other view mode ignores the data.
            switch (ViewMode)
            {
                case DataProbeViewMode.Numeric:
                    // probeData must not be empty here, because Last throws on an empty sequence.
                    _value = probeData.Last();
                    OnPropertyChanged(ValuePropertyName);
                    break;
                case DataProbeViewMode.Graph:
                    _plotData.AppendData(probeData);
                    OnPropertyChanged(PlotDataPropertyName);
                    break;
            }
        }

        /// <inheritdoc />
        public void TerminalDataTypesReflected()
        {
            // Plot format follows the reflected input type: complex input gives the complex format
            // and every other type gives real.
            PlotFormat = InputTerminal.DataType.IsComplex() ? PlotFormat.Complex : PlotFormat.Cartesian;
        }
    }
}
