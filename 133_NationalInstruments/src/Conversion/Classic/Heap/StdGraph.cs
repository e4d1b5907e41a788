/*
 * Maps a graph or chart heap record onto properties, from dataspace offsets and scale indexes to
 * arrays of plots, cursors, scales and digital bus organisations, several of them parsed by named
 * special parsers. Once binary parsing ends, GraphType selects one initializer, and both control
 * creation and control configuration are handed to it. That order matters: before
 * OnBinaryParsingFinished runs, or for a graph type the switch does not list, Initializer is null
 * and the DataDisplay path is used instead. Controls created as cluster elements never reach the
 * initializer.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.StdGraph)]
    public class StdGraph : DataDisplay
    {
        #region Constants

        /// <summary>
        /// Heap class passed with CursorData to the PropertyContextHeapClass attribute on the
        /// Cursors array.
        /// </summary>
        private const int CursorDataHeapClass = 919;

        /// <summary>
        /// Heap class passed with DigitalBusOrg for the BusOrg array.
        /// </summary>
        private const int DigitalBusOrgHeapClass = 923;

        /// <summary>
        /// Heap class passed with ScaleData for the ScaleData array; the MPlot array gives its heap
        /// class 918 inline rather than through a constant.
        /// </summary>
        private const int ScaleDataHeapClass = 925;
        #endregion Constants

        #region Properties

        /// <summary>
        /// Private and not heap-tagged, so parsing never fills it; only OnBinaryParsingFinished
        /// assigns it, and it remains unset for any GraphType outside the seven listed there, which
        /// sends both creation and configuration to the base class.
        /// </summary>
        private IGraphInitializer Initializer { get; set; }

        // VI-II GRAPH INFORMATION

        [HeapTagName(HeapTagName.HistoryType)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.TypeID)]
        public Types.BaseType HistoryType { get; set; }

        /// <summary>
        /// The three dataspace offset tags here are typed IgnoredInt32, while each paired
        /// type-index tag is a plain Int32.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.HistoryDataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int HistoryDataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.HistoryDataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int HistoryDataspaceTypeIndex { get; set; }

        // this is deprecated, use MPlot
        [HeapTagName(HeapTagName.MapOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int MapOffset { get; set; }

        [HeapTagName(HeapTagName.ColorDataspaceTypeIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ColorDataspaceTypeIndex { get; set; }

        /// <summary>
        /// The legend label is read as a scoped object and kept as the general BasicObject type.
        /// </summary>
        [HeapTagName(HeapTagName.LegendLabel)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public BasicObject LegendLabel { get; set; }

        [HeapTagName(HeapTagName.ColorDataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int ColorDataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActivePlot { get; set; }

        [HeapTagName(HeapTagName.TextDivider)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int TextDivider { get; set; }                    // char index of end of text 1

        [HeapTagName(HeapTagName.ActiveXScale)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActiveXScale { get; set; }

        [HeapTagName(HeapTagName.ActiveYScale)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActiveYScale { get; set; }

        [HeapTagName(HeapTagName.GraphCursor)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short GraphCursor { get; set; }

        /// <summary>
        /// Read as Int16 into the GraphType enum; OnBinaryParsingFinished switches on this value to
        /// choose the initializer.
        /// </summary>
        [HeapTagName(HeapTagName.GraphType)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public GraphType GraphType { get; set; }

        /// <summary>
        /// Declared with the Ignored4 data type, unlike the IgnoredInt32 offset tags.
        /// </summary>
        [HeapTagName(HeapTagName.LastAutoScale)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Ignored4)]
        public int LastAutoscaleTime { get; set; }

        [HeapTagName(HeapTagName.AutoScaleDelay)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Float32)]
        public float AutoScaleDelay { get; set; }

        [HeapTagName(HeapTagName.ActiveBus)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActiveBus { get; set; }

        /// <summary>
        /// Not a heap tag: computed on each read from the object's flag bits through GetFlag with
        /// the DuplicateRadioItemMask bit, so it follows those flags.
        /// </summary>
        public bool IgnoreTimestamp => GetFlag(BasicObjectFlag.DuplicateRadioItemMask);

        /// <summary>
        /// Fixed to true for every graph, overriding the base value.
        /// </summary>
        public override bool AdaptToSource => true;

        // GDI GRAPH INFORMATION

        [HeapTagName(HeapTagName.GraphActivePlot)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int GraphActivePlot { get; set; }

        [HeapTagName(HeapTagName.GraphActiveCursor)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActiveCursor { get; set; }

        [HeapTagName(HeapTagName.GraphFlags)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int GraphFlags { get; set; }

        [HeapTagName(HeapTagName.GraphTreeData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.CStrArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH)]
        public string[] TreeData { get; set; }

        /// <summary>
        /// Special0 tags name their special parser by string; this property and the other ones read
        /// by ReadAndIgnoreStructArraySpecialParser are declared as plain object.
        /// </summary>
        [HeapTagName(HeapTagName.GraphPlotImages)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object PlotImages { get; set; }

        [HeapTagName(HeapTagName.GraphActivePort)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ActivePort { get; set; }

        /// <summary>
        /// Cursor buttons use their own named parser, CursorButtonRecordSpecialParser, and are
        /// still kept as an untyped object.
        /// </summary>
        [HeapTagName(HeapTagName.GraphCursorButtons)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("CursorButtonRecordSpecialParser")]
        public object CursorButtons { get; set; }

        [HeapTagName(HeapTagName.GraphCursorLegendData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.CStrArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH)]
        public string[] CursorLegendData { get; set; }

        [HeapTagName(HeapTagName.GraphPlotLegendData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object PlotLegendData { get; set; }

        [HeapTagName(HeapTagName.GraphMinPlotNumber)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int MinimumPlotNumber { get; set; }

        [HeapTagName(HeapTagName.GraphScalePalette)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object ScalePalette { get; set; }

        // If a scaledata is attached to anything other than the first plot in LabVIEW, the conversion fails
        [HeapTagName(HeapTagName.GraphScaleData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        [PropertyContextHeapClass(ScaleDataHeapClass, typeof(ScaleData))]
        public ScaleData[] ScaleData { get; set; }

        /// <summary>
        /// The colour table is a CIDArrayH array kept as object, and the bitmap below is read by
        /// SpecialParser2dInt8Array.
        /// </summary>
        [HeapTagName(HeapTagName.IntensityGraphCT)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.CIDArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH)]
        public object IntensityCT { get; set; }

        [HeapTagName(HeapTagName.IntensityGraphBMP)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("SpecialParser2dInt8Array")]
        public object IntensityBitmap { get; set; }

        /// <summary>
        /// Bounds are read with the Rectangle data type but stored untyped.
        /// </summary>
        [HeapTagName(HeapTagName.IntensityGraphBounds)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public object IntensityBounds { get; set; }

        /// <summary>
        /// Plot array built as PlotData elements under heap class 918, in the same way as the
        /// scale, bus and cursor arrays that use named constants.
        /// </summary>
        [HeapTagName(HeapTagName.GraphMPlot2013)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        [PropertyContextHeapClass(918, typeof(PlotData))]
        public PlotData[] MPlot { get; set; }

        [HeapTagName(HeapTagName.GraphBusOrg2013)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        [PropertyContextHeapClass(DigitalBusOrgHeapClass, typeof(DigitalBusOrg))]
        public DigitalBusOrg[] BusOrg { get; set; }

        [HeapTagName(HeapTagName.GraphCursors2014)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        [PropertyContextHeapClass(CursorDataHeapClass, typeof(CursorData))]
        public CursorData[] Cursors { get; set; }

        [HeapTagName(HeapTagName.GraphAnnotations2014)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object Annotations { get; set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Runs after the heap record has been parsed, base work first, so GraphType is already set
        /// when the initializer is chosen; each initializer receives this object itself.
        /// </summary>
        internal override void OnBinaryParsingFinished()
        {
            base.OnBinaryParsingFinished();

            // XYGraph and WaveformPlot pass false to the Cartesian initializer and the three chart
            // types pass true; for example a StripChart gets CartesianGraphInitializer(this,
            // true). IntensePlot and DigitalPlot get their own initializers, and any other type
            // has no case and leaves Initializer as it was.
            switch (GraphType)
            {
                case GraphType.XYGraph:
                case GraphType.WaveformPlot:
                    Initializer = new Restricted.Conversion.Classic.Heap.CartesianGraphInitializer(this, false);
                    break;
                case GraphType.StripChart:
                case GraphType.ScopeChart:
                case GraphType.SweepChart:
                    Initializer = new Restricted.Conversion.Classic.Heap.CartesianGraphInitializer(this, true);
                    break;
                case GraphType.IntensePlot:
                    Initializer = new Restricted.Conversion.Classic.Heap.IntensityGraphInitializer(this);
                    break;
                case GraphType.DigitalPlot:
                    Initializer = new Restricted.Conversion.Classic.Heap.DigitalWaveformGraphInitializer(this);
                    break;
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Graph creation is tried only outside cluster elements; a cluster element context, or a
        /// null result from CreateGraphOrChartControl, falls through to DataDisplay's creation.
        /// </summary>
        protected override System.Threading.Tasks.Task<Converters.ControlCreationResult> CreateControlAsync(Converters.BasicObjectConversionContext context, Converters.IControlContext controlContext)
        {
            if (!(controlContext is Converters.ClusterElementControlContext))
            {
                var control = CreateGraphOrChartControl(context, controlContext);
                if (control != null)
                {
                    return System.Threading.Tasks.Task.FromResult(new Converters.ControlCreationResult(control));
                }
            }

            return base.CreateControlAsync(context, controlContext);
        }

        /// <summary>
        /// Returns null in two cases: the IntensityChart style, which is logged as an unsupported
        /// node before Initializer is checked, and a missing initializer, which is not logged. For
        /// example an IntensePlot graph with IntensityChart style logs the message and ends up with
        /// the base control.
        /// </summary>
        private Controls.SourceModel.GraphBaseModel CreateGraphOrChartControl(Converters.BasicObjectConversionContext context, Converters.IControlContext controlContext)
        {
            // SM Graph currently DNS
            if (Style == VIObjectStyle.IntensityChart)
            {
                context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.NodeNotSupported(Resources.ClassicNodeResources.IntensityChart));
                return null;
            }

            if (Initializer != null)
            {
                return Initializer.CreateControl(context, controlContext);
            }

            return null;
        }

        protected override async System.Threading.Tasks.Task ConfigureControlAsync(Converters.BasicObjectConversionContext context, SourceModel.VisualModel visualModel, Converters.IControlContext controlContext)
        {
            // Base configuration runs first for every control, cluster elements included; only
            // afterwards does the cluster check keep the initializer from configuring it.
            await base.ConfigureControlAsync(context, visualModel, controlContext).ConfigureAwait(true);
            if (controlContext is Converters.ClusterElementControlContext)
            {
                return;
            }

            // With no initializer the null-conditional call does nothing, and the control keeps
            // only the base configuration.
            Initializer?.ConfigureGraphControl(context, visualModel, controlContext);
        }

        #endregion Protected Methods
    }
}
