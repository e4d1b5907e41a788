using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.VI.Resources;
using DataViewerStrings = NationalInstruments.VI.Resources.DataViewerStrings;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents the view model for a view that displays sampling probe information.
    /// </summary>
    public sealed class SamplingProbeDataViewModel : ViewModelBase, IDisposable
    {
        private class WaveformComparer : IComparer<SamplingProbeWaveform>
        {
            public static readonly WaveformComparer Instance = new WaveformComparer();

            public int Compare(SamplingProbeWaveform xWfm, SamplingProbeWaveform yWfm)
            {
                // A null waveform gets int.MinValue, so nulls sort ahead of every waveform that
                // has a plot order.
                int xOrder = (xWfm == null) ? int.MinValue : xWfm.PlotInfo.Plot.GetPlotOrder();
                int yOrder = (yWfm == null) ? int.MinValue : yWfm.PlotInfo.Plot.GetPlotOrder();

                // The difference can overflow when one order is int.MinValue and the other is
                // positive; for example int.MinValue - 1 wraps to int.MaxValue, which ranks the
                // null after the waveform. This holds only while plot orders stay small and
                // non-negative.
                return xOrder - yOrder;
            }
        }

        /// <summary>
        /// Converts a digital sample back into the native value of a given data type.
        /// </summary>
        private class DigitalSampleToNativeRepresentationConverter : BaseValriTorWalker
        {
            /// <summary>
            /// Bits are read from this sample in order, least significant first, and each field of
            /// a composite type takes the next run of bits.
            /// </summary>
            private DigitalSample _sample;
            /// <summary>
            /// A cursor into _sample that every Visit method advances by the bits it takes. Nested
            /// types depend on this shared cursor, so each visit must move it by exactly the width
            /// it reads.
            /// </summary>
            private int _currentSampleIndex;
            private object _result;

            internal object Convert(DigitalSample sample, ValriTor type)
            {
                // An empty sample holds no bits to decode, so it yields null instead of reading
                // past the end.
                if (sample.Count == 0)
                {
                    return null;
                }

                _sample = sample;
                _currentSampleIndex = 0;
                // The cursor is reset above, so one converter can be reused for several samples
                // one after another.
                return ConvertCore(type);
            }

            /// <summary>
            /// The walker reports back only through _result. Callers must read it right after
            /// dispatch, before the next visit overwrites it.
            /// </summary>
            private object ConvertCore(ValriTor type)
            {
                DispatchToType(new VisitedValriTor(type));
                return _result;
            }

            public override void VisitBoolean(VisitedValriTor type)
            {
                // Only ForceUp counts as true. Every other digital state reads as false.
                _result = _sample[_currentSampleIndex] == DigitalState.ForceUp;
                _currentSampleIndex++;
            }

            public override void VisitInt8(VisitedValriTor type)
            {
                long value = VisitSignedNumeric(8);
                // VisitSignedNumeric already returns a value inside the 8-bit range, so this
                // narrowing cast never truncates.
                _result = (sbyte)value;
            }

            public override void VisitInt16(VisitedValriTor type)
            {
                long value = VisitSignedNumeric(16);
                _result = (short)value;
            }

            public override void VisitInt32(VisitedValriTor type)
            {
                long value = VisitSignedNumeric(32);
                _result = (int)value;
            }

            public override void VisitInt64(VisitedValriTor type)
            {
                long value = VisitSignedNumeric(64);
                // A 64-bit value uses the whole long, with the sign bit set directly in
                // VisitSignedNumeric.
                _result = value;
            }

            public override void VisitUInt8(VisitedValriTor type)
            {
                ulong value = VisitUnsignedNumeric(8);
                // VisitUnsignedNumeric sets at most 8 bits here, so the cast keeps the full value.
                _result = (byte)value;
            }

            public override void VisitUInt16(VisitedValriTor type)
            {
                ulong value = VisitUnsignedNumeric(16);
                _result = (ushort)value;
            }

            public override void VisitUInt32(VisitedValriTor type)
            {
                ulong value = VisitUnsignedNumeric(32);
                _result = (uint)value;
            }

            public override void VisitUInt64(VisitedValriTor type)
            {
                ulong value = VisitUnsignedNumeric(64);
                _result = value;
            }

            public override void VisitSignedFixedPoint(VisitedValriTor type)
            {
                // Signed and unsigned fixed point read the same raw bits. The signedness comes
                // from the type passed to GetNumberFromNativeFixedPoint, not from how the bits are
                // read.
                VisitUnsignedFixedPoint(type);
            }

            public override void VisitUnsignedFixedPoint(VisitedValriTor type)
            {
                // The raw pattern is as wide as the fixed-point type's bit size. A width above 64
                // would not fit in the ulong.
                ulong bits = VisitUnsignedNumeric(type.VisitedType.GetSizeOfTypeInBits());
                _result = FixedPoint.GetNumberFromNativeFixedPoint(bits, type.VisitedType);
            }

            public override void VisitSignedComplexFixedPoint(VisitedValriTor type)
            {
                // The real and imaginary parts share the real type's width and sit one after the
                // other, real part first.
                ValriTor realType = PFTypes.DemoteComplexToReal(type.VisitedType);
                short size = realType.GetSizeOfTypeInBits();
                // The real part must be read before the imaginary part, because each call advances
                // the shared cursor.
                ulong realBits = VisitUnsignedNumeric(size);
                ulong imaginaryBits = VisitUnsignedNumeric(size);
                _result = ComplexNumber.Create(
                    FixedPoint.GetNumberFromNativeFixedPoint(realBits, realType),
                    FixedPoint.GetNumberFromNativeFixedPoint(imaginaryBits, realType));
            }

            public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type)
            {
                // This uses the same layout and decoding as the signed form; signedness again
                // comes from the type.
                VisitSignedComplexFixedPoint(type);
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                // Field names are read straight from the type and take no sample bits.
                IEnumerable<string> fieldNames = type.VisitedType.GetFields().Select(field => field.GetUserDefinedName());
                // Select is lazy, so ConvertCore runs on each field only when DynamicCluster
                // enumerates fieldValues. The fields' bits are consumed in that enumeration order,
                // and enumerating more than once would read further bits again.
                IEnumerable<object> fieldValues = type.VisitedType.GetFields().Select(field => ConvertCore(field.GetDataType()));
                _result = new DynamicCluster(fieldNames, fieldValues);
            }

            public override void VisitSizedArray(VisitedValriTor type)
            {
                // A sized array takes its dimensions from the type, not from the sample.
                int rank = type.VisitedType.GetRank();
                IList<long> rankSizes = type.VisitedType.GetRankSizes();
                ValriTor elementType = type.VisitedType.GetElementType();
                // The array starts as null and is created on the first element. Its element type
                // is taken from the runtime type of that first converted value.
                Array array = null;
                // This holds the current index in each dimension. The recursion fills it in
                // row-major order, with the last dimension varying fastest.
                int[] indexer = new int[rank];
                // If any dimension is 0, no element is ever converted, so array stays null and the
                // result is null.
                PopulateArrayRecursive(ref array, rankSizes.ToArray(), 0, indexer, elementType);
                _result = array;
            }

            private void PopulateArrayRecursive(ref Array source, long[] arrayRankSizes, int currentDimension, int[] indexer, ValriTor elementType)
            {
                // Each dimension loops over its size. For sizes [2,3], elements are read in the
                // order [0,0],[0,1],[0,2],[1,0],…
                for (int i = 0; i < arrayRankSizes[currentDimension]; i++)
                {
                    indexer[currentDimension] = i;
                    if (currentDimension < arrayRankSizes.Length - 1)
                    {
                        PopulateArrayRecursive(ref source, arrayRankSizes, currentDimension + 1, indexer, elementType);
                    }
                    else
                    {
                        object element = ConvertCore(elementType);
                        if (source == null)
                        {
                            // The array is allocated once with every rank size, so later elements
                            // must convert to a type this array can hold.
                            source = Array.CreateInstance(element.GetType(), arrayRankSizes);
                        }

                        source.SetValue(element, indexer);
                    }
                }
            }

            /// <summary>
            /// Reads a two's-complement integer of the given width, least significant bit first.
            /// The top bit acts as the sign.
            /// </summary>
            private long VisitSignedNumeric(int width)
            {
                long value = 0L;
                // Only the low width-1 bits are collected here; the sign bit is handled separately
                // below.
                for (int bit = 0; bit < width - 1; bit++)
                {
                    if (_sample[_currentSampleIndex + bit] == DigitalState.ForceUp)
                    {
                        value |= 1L << bit;
                    }
                }

                // The sign bit has weight -2^(width-1). For width 8 with all bits up, the low bits
                // give 127, and 127 - 128 = -1.
                if (_sample[_currentSampleIndex + width - 1] == DigitalState.ForceUp)
                {
                    // For width 64, 1L << 63 is already long.MinValue, and subtracting it would
                    // overflow. Setting the bit directly gives the same two's-complement result.
                    if (width == 64)
                    {
                        value |= long.MinValue;
                    }
                    else
                    {
                        value -= 1L << (width - 1);
                    }
                }

                // The cursor moves past the sign bit as well, so the next field starts right after
                // this value.
                _currentSampleIndex += width;
                return value;
            }

            private ulong VisitUnsignedNumeric(int width)
            {
                ulong value = 0UL;
                // For width 64, bit 63 sets the top bit through 1UL << 63. That is why this path
                // uses ulong.
                for (int bit = 0; bit < width; bit++)
                {
                    if (_sample[_currentSampleIndex + bit] == DigitalState.ForceUp)
                    {
                        value |= 1UL << bit;
                    }
                }

                _currentSampleIndex += width;
                return value;
            }
        }

        /// <summary>
        /// Defines the ActiveWaveform property name.
        /// </summary>
        public static readonly string ActiveWaveformPropertyName = "ActiveWaveform";

        /// <summary>
        /// Defines the HoveredWaveform property name.
        /// </summary>
        public static readonly string HoveredWaveformPropertyName = "HoveredWaveform";

        /// <summary>
        /// Defines the HoveredData property name.
        /// </summary>
        public static readonly string HoveredDataPropertyName = "HoveredData";

        /// <summary>
        /// Defines the PlotRadixSelectorEnabled property name.
        /// </summary>
        public static readonly string PlotRadixSelectorEnabledPropertyName = "PlotRadixSelectorEnabled";

        /// <summary>
        /// Defines the PlotRadix property name.
        /// </summary>
        public static readonly string PlotRadixPropertyName = "PlotRadix";

        private object _lastSource;
        private DigitalPlot _templatePlot;
        private IValueConverter _typeToBrushConverter;
        /// <summary>
        /// Starts empty rather than null, because null is reserved to mark the instance as disposed
        /// (see IsDisposed).
        /// </summary>
        private SamplingProbeWaveform[] _allWaveforms = EnumerableExtensions.EmptyArray<SamplingProbeWaveform>();
        private double _plotLabelWidth;
        private readonly ICollection<SamplingProbeWaveform> _probeWaveforms = new Collection<SamplingProbeWaveform>();
        private readonly ICollection<SamplingProbeWaveform> _clockWaveforms = new Collection<SamplingProbeWaveform>();
        private bool _plotRadixSelectorEnabled;
        /// <summary>
        /// -1 means no waveform is active. Valid values are 0 to WaveformCount - 1.
        /// </summary>
        private int _activeWaveform = -1;
        /// <summary>
        /// NullSamplingProbeData stands for no hover. HoveredWaveform reads its ParentIndex, so
        /// this field is never left null.
        /// </summary>
        private SamplingProbePlotData _hoveredData = SamplingProbeGraphExtensions.NullSamplingProbeData;
        private bool _shouldShowTooltip;
        /// <summary>
        /// Waveforms dropped from _allWaveforms wait here until the next Source change or Dispose
        /// detaches their plots.
        /// </summary>
        private readonly List<SamplingProbeWaveform> _detachableWaveforms = new List<SamplingProbeWaveform>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SamplingProbeDataViewModel"/> class.
        /// </summary>
        public SamplingProbeDataViewModel()
        {
            SetupCommands();
        }

        /// <summary>
        /// Initializes the view model with the specified view and template plot.
        /// </summary>
        /// <param name="view">The view to bind to.</param>
        /// <param name="templatePlot">The template plot to copy label and renderer formatting features from.</param>
        public void Initialize(PlatformVisual view, DigitalPlot templatePlot)
        {
            if (view != null)
            {
                BindToView(view);
            }

            TemplatePlot = templatePlot;
        }

        /// <summary>
        /// Indicates if the instance has been disposed.
        /// </summary>
        public bool IsDisposed
        {
            // Dispose sets _allWaveforms to null. After that, members that read its Length, such
            // as WaveformCount, will throw.
            get { return _allWaveforms == null; }
        }

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        public void Dispose()
        {
            // Swapping in an empty array first moves every current waveform into
            // _detachableWaveforms, so the next line detaches them all.
            SetAllWaveforms(EnumerableExtensions.EmptyArray<SamplingProbeWaveform>());
            DetachWaveforms(_detachableWaveforms);
            _detachableWaveforms.Clear();

            // This must come last: SetAllWaveforms above still reads _allWaveforms.
            _allWaveforms = null;
        }

        internal int WaveformCount
        {
            get { return _allWaveforms.Length; }
        }

        /// <summary>
        /// The waveform currently active for the user.
        /// </summary>
        public int ActiveWaveform
        {
            get
            {
                return _activeWaveform;
            }
            set
            {
                if (_activeWaveform != value)
                {
                    _activeWaveform = value;
                    // Listeners are notified before the command states and the radix selector are
                    // recomputed from the new index.
                    NotifyPropertyChanged(ActiveWaveformPropertyName);
                    UpdateCommands();
                    // The radix selector is enabled only for an in-range, visible active waveform.
                    PlotRadixSelectorEnabled = _activeWaveform >= 0 && ActiveWaveform < WaveformCount && ActiveWaveformVisible;
                    // The radix shown depends on which waveform is active, so it is re-raised even
                    // though the radix value has not changed.
                    NotifyPropertyChanged(PlotRadixPropertyName);
                }
            }
        }

        /// <summary>
        /// 'true' if the plot of the active waveform is active; otherwise 'false'.
        /// </summary>
        public bool ActiveWaveformVisible
        {
            get
            {
                return IsPlotVisible(ActiveWaveform);
            }
        }

        /// <summary>
        /// The index of the waveform that is being hovered over in any of the plots.
        /// </summary>
        public int HoveredWaveform
        {
            get
            {
                // With no hover the index comes from NullSamplingProbeData. Any negative value set
                // through the setter ends up there.
                return _hoveredData.Sample.ParentIndex;
            }
            set
            {
                // A hovered index with no sample data is stored as an empty sample with a NaN
                // position. It still carries the index, so HoveredWaveform reads back correctly.
                HoveredData = (value < 0)
                                  ? SamplingProbeGraphExtensions.NullSamplingProbeData
                                  : new SamplingProbePlotData(new DigitalSample(new DigitalState[0], value), double.NaN);
            }
        }

        /// <summary>
        /// The complete plot data that is being hovered over in any of the plots.
        /// </summary>
        public SamplingProbePlotData HoveredData
        {
            get
            {
                return _hoveredData;
            }
            set
            {
                if (!_hoveredData.Equals(value))
                {
                    // The difference is worked out before the field is overwritten, so
                    // HoveredWaveform is raised only when the index really changes.
                    bool waveformChanged = _hoveredData.Sample.ParentIndex != value.Sample.ParentIndex;

                    _hoveredData = value;
                    NotifyPropertyChanged(HoveredDataPropertyName);
                    if (waveformChanged)
                    {
                        NotifyPropertyChanged(HoveredWaveformPropertyName);
                    }
                }
            }
        }

        /// <summary>
        /// Indicates if the hover labels should optionally display tooltip.
        /// </summary>
        public bool ShouldShowTooltip
        {
            get
            {
                return _shouldShowTooltip;
            }
            set
            {
                if (_shouldShowTooltip != value)
                {
                    _shouldShowTooltip = value;
                    NotifyPropertyChanged("ShouldShowTooltip");
                }
            }
        }

        private DataTemplate PlotLabelTemplate { get; set; }

        private DataTemplate SignalPlotLabelTemplate { get; set; }

        /// <summary>
        /// The plot to use for a template to create new plots if more
        /// are needed based on the updated data.
        /// </summary>
        public DigitalPlot TemplatePlot
        {
            get
            {
                return _templatePlot;
            }
            set
            {
                _templatePlot = value;

                if (_templatePlot != null)
                {
                    // Templates are captured from the first template plot that offers them.
                    // Setting a later TemplatePlot does not replace them.
                    if (PlotLabelTemplate == null)
                    {
                        PlotLabelTemplate = _templatePlot.LabelTemplate;
                    }

                    // The signal label template is taken from the template's first signal plot. If
                    // it has none, the template stays null until a later template provides one.
                    if (SignalPlotLabelTemplate == null && !_templatePlot.SignalPlots.IsEmpty())
                    {
                        SignalPlotLabelTemplate = _templatePlot.SignalPlots.First().LabelTemplate;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the updated Width for all the labels.
        /// </summary>
        public double PlotLabelWidth
        {
            get { return _plotLabelWidth; }
            set
            {
                _plotLabelWidth = value;
                // The event is raised on every set, even when the width is unchanged.
                OnPlotLabelChanged(new PlotLabelChangedEventArgs(value));
            }
        }

        /// <summary>
        /// Gets or sets the SamplingProbePlotPersistenceData associated with this view model.
        /// </summary>
        public SamplingProbePlotPersistenceData PlotPersistenceData { get; set; }

        /// <summary>
        /// Gets the view to associate with the hovered waveform data.
        /// </summary>
        /// <param name="data">The data to look up a converted view for.</param>
        /// <returns>The WPF visual element created for the selected data using the data view template of the
        /// selected waveform.</returns>
        public FrameworkElement GetHoveredViewForData(DigitalSample data)
        {
            // No hover means there is nothing to convert. This also keeps the index used below
            // from being negative.
            if (HoveredData == SamplingProbeGraphExtensions.NullSamplingProbeData)
            {
                return null;
            }

            // HoveredWaveform must index a waveform that is still in _allWaveforms. A stale index
            // left over after a Source change would be out of range.
            var hoveredWaveform = _allWaveforms[HoveredWaveform];
            IDataView dataView = hoveredWaveform.PlotInfo.DataView;
            if (dataView == null)
            {
                return null;
            }

            ValriTor dataType = hoveredWaveform.DataType;
            var converter = new DigitalSampleToNativeRepresentationConverter();
            // The one shared view is reused. Its DataContext becomes the decoded value, or null
            // for an empty sample.
            dataView.View.AsFrameworkElement.DataContext = converter.Convert(data, dataType);
            return dataView.View.AsFrameworkElement;
        }

        /// <summary>
        /// Gets the label that displays on the horizontal axis.
        /// </summary>
        public string HorizontalAxisLabel
        {
            get
            {
                var sourceData = Source as SamplingProbeData;
                return (sourceData != null && sourceData.AxisType == HorizontalAxisType.Iterations)
                            ? DataViewerStrings.SamplingProbeDataViewModel_HorzAxisLabel_Iterations
                            : DataViewerStrings.SamplingProbeDataViewModel_HorzAxisLabel_Time;
            }
        }

        /// <summary>
        /// The data associated with the SamplingProbeDataViewModel. This data can be a
        /// SamplingProbeData, SamplingProbeWaveform, or an IEnumerable of SamplingProbeWaveforms.
        /// </summary>
        public object Source
        {
            get
            {
                return _lastSource;
            }
            set
            {
                // Waveforms dropped by the previous update are detached only now, just before the
                // new data arrives.
                DetachWaveforms(_detachableWaveforms);
                _detachableWaveforms.Clear();

                // UpdateWaveforms must run first: it sets and sorts _allWaveforms, which
                // UpdateGraphPlots then builds plots from.
                UpdateWaveforms(value);
                UpdateGraphPlots();
                UpdateCommands();

                NotifyPropertyChanged("Data");
                NotifyPropertyChanged("HorizontalAxisLabel");
                OnPostSourceDataChanged(value);

                // An active index past the new count is reset to -1; that setter raises the
                // PlotRadix change itself.
                if (ActiveWaveform >= WaveformCount)
                {
                    ActiveWaveform = -1;
                }
                else
                {
                    NotifyPropertyChanged(PlotRadixPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets all the waveforms contained in the view model.
        /// </summary>
        public object Data
        {
            get { return _allWaveforms; }
        }

        /// <summary>
        /// Enumerates plots associated with ordered waveforms.
        /// </summary>
        public IEnumerable<DigitalPlot> Plots
        {
            get
            {
                return _allWaveforms.Select(w => w.PlotInfo.Plot);
            }
        }

        private IValueConverter DataTypeToBrushConverter
        {
            get
            {
                if (_typeToBrushConverter == null)
                {
                    // The lookup is cached once it is found. While it is not found, the lookup
                    // runs again on every access.
                    _typeToBrushConverter = this.TryFindResource("TypeToBrush") as IValueConverter;
                }

                return _typeToBrushConverter;
            }
        }

        private object GetGroupRendererStroke(ValriTor dataType)
        {
            IValueConverter converter = DataTypeToBrushConverter;
            if (converter == null)
            {
                // With no converter, every plot gets the template's stroke, so TemplatePlot must
                // be set by then.
                return TemplatePlot.GetGroupRendererValue(DigitalPlotRenderer.StrokeProperty);
            }

            return converter.Convert(dataType, typeof(Brush), this, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Returns true only when a new label view model was attached, so callers can do one-time
        /// setup such as stroke bindings.
        /// </summary>
        private bool SetupPlotLabelViewModel(PlotBase plot, SamplingProbeWaveform waveform)
        {
            var labelViewModel = plot.Label as SamplingProbePlotLabelViewModel;
            if (labelViewModel == null)
            {
                Binding oldBinding = BindingOperations.GetBinding(plot, PlotBase.LabelProperty);
                // A binding whose source is the plot itself is not carried over. Only bindings to
                // an outside source are moved onto the label view model.
                bool hasPlotLabelBinding = oldBinding != null && oldBinding.Source != plot;

                Binding oldMessagesBinding = BindingOperations.GetBinding(plot, SamplingProbeGraphExtensions.PlotMessagesProperty);
                bool hasPlotMessagesBinding = oldMessagesBinding != null && oldMessagesBinding.Source != plot;

                if (hasPlotLabelBinding)
                {
                    // The binding must be cleared before plot.Label is assigned; otherwise the
                    // assignment would go to the bound property.
                    BindingOperations.ClearBinding(plot, PlotBase.LabelProperty);
                }

                labelViewModel = new SamplingProbePlotLabelViewModel(this, plot, null);
                // The name set here is overwritten by the transferred binding below, when there is
                // one.
                labelViewModel.Label = waveform.Name;
                plot.Label = labelViewModel;

                if (hasPlotLabelBinding)
                {
                    // Label template is bound to persist extra properties of view directly with the SamplingProbePlot.
                    BindingOperations.SetBinding(labelViewModel, SamplingProbePlotLabelViewModel.LabelProperty, oldBinding);
                }

                if (hasPlotMessagesBinding)
                {
                    // In case binding is binding label to persist extra properties of view directly with the SamplingProbePlot.
                    BindingOperations.SetBinding(labelViewModel, SamplingProbePlotLabelViewModel.PlotMessagesProperty, oldMessagesBinding);
                }

                return true;
            }

            return false;
        }

        private SamplingProbePlotLabelViewModel SetupSignalLabelViewModel(IChildPlot signalPlot)
        {
            var labelViewModel = signalPlot.Label as SamplingProbePlotLabelViewModel;
            if (labelViewModel != null)
            {
                return labelViewModel;
            }

            // The parent plot's label view model must be set up first, or the signal label gets a
            // null parent. UpdateGraphPlots sets up plot labels before it synchronizes signals.
            var parentLabelViewModel = signalPlot.PlotParent.Label as SamplingProbePlotLabelViewModel;
            labelViewModel = new SamplingProbePlotLabelViewModel(this, signalPlot, parentLabelViewModel);
            // The cast assumes the existing label is a string. Any other non-view-model label
            // would throw here.
            labelViewModel.Label = (string)signalPlot.Label;
            signalPlot.Label = labelViewModel;

            return labelViewModel;
        }

        /// <summary>
        /// Synchronizes the signal plots' count and number with the waveform's.
        /// </summary>
        /// <param name="plot">The plot to synchronize.</param>
        /// <param name="waveform">The waveform to synchronize from.</param>
        private void SynchronizeSignalPlots(DigitalPlot plot, SamplingProbeWaveform waveform)
        {
            // Extra signal plots are removed from the end, so existing plots keep their indices
            // and labels.
            int numExpectedSignalPlots = waveform.SignalCount;
            int numSignalPlots = plot.SignalPlots.Count;

            // Add or remove plots as necessary.
            int numSignalPlotsToAdd = numExpectedSignalPlots - numSignalPlots;
            if (numSignalPlotsToAdd > 0)
            {
                for (int i = 0; i < numSignalPlotsToAdd; i++)
                {
                    plot.SignalPlots.AddNew();
                }
            }
            else if (numSignalPlotsToAdd < 0)
            {
                // Removes the trailing plots. For example, 5 plots with 3 expected removes 2
                // starting at index 3.
                plot.SignalPlots.RemoveRange(numExpectedSignalPlots, -numSignalPlotsToAdd);
            }

            bool hasSignalNames = waveform.HasSignalNames();

            foreach (DigitalSignalPlot signalPlot in plot.SignalPlots)
            {
                signalPlot.LabelTemplate = SignalPlotLabelTemplate;

                var signalViewModel = SetupSignalLabelViewModel(signalPlot);
                string signalName = hasSignalNames ? waveform.GetSignalName(signalPlot.Index) : null;

                // A non-empty signal name replaces the label text. An empty name falls through to
                // the index converter.
                if (signalName != null && !signalName.IsEmpty())   // Use name attribute over converter
                {
                    signalViewModel.Label = signalName;
                }
                else if (!BindingOperations.IsDataBound(signalViewModel, SamplingProbePlotLabelViewModel.LabelProperty))
                {
                    // If attribute is not present, use converter.
                    // Converter converts the signal's index into its display form and binds to the label that user sees.
                    BindingOperations.SetBinding(
                        signalViewModel,
                        SamplingProbePlotLabelViewModel.LabelProperty,
                        new Binding(PlotBase.LabelProperty.Name)
                            {
                                Source = signalPlot,
                                Converter = SignalIndexToText.Instance
                            });
                }
            }

            // Boolean waveforms use discrete plots.
            if (waveform.DataType == SolvaNia.Boolean)
            {
                plot.DisplayMode = DigitalPlotDisplayMode.Discrete;
            }
        }

        private void UpdateGraphPlots()
        {
            List<SamplingProbePlotLabelViewModel> plotLabels;
            List<SamplingProbePlotLabelViewModel> signalLabels;
            // Handlers are removed from the old labels first, so no label keeps a duplicate
            // subscription after the += below.
            GetGraphLabels(out plotLabels, out signalLabels);

            // Loop through because removing old handlers.
            foreach (var labelSection in plotLabels)
            {
                labelSection.LabelChangedHandler -= LabelChangedHandler;
            }

            foreach (SamplingProbeWaveform waveform in _allWaveforms)
            {
                // The radix is applied for each waveform before the plot's labels and signal plots
                // are set up.
                MiniDigitalGraphDataView.SetPlotRadix(waveform);

                DigitalPlot plot = waveform.PlotInfo.Plot;

                if (plot.LabelTemplate == null)
                {
                    plot.LabelTemplate = PlotLabelTemplate;
                }

                // Index -1 means the plot is not yet placed in a graph. Only then are the
                // type-based strokes applied, so strokes on plots already shown are not reset.
                if (plot.Index == -1)
                {
                    object stroke = GetGroupRendererStroke(waveform.DataType);
                    // The default stroke is the stroke to use when the dependencies to determine the plot
                    // stroke are all not NaN and is the last resort if all of the dependencies are NaN.
                    // DefaultValue reflects this semantic reflecting that the defaults should really only be
                    // used when there is no data (like an empty waveform with no plots).
                    waveform.PlotInfo.DefaultStroke = stroke;
                    plot.SetGroupRendererValue(DigitalPlotRenderer.StrokeProperty, stroke);
                    plot.SetSignalRendererValue(DigitalPlotRenderer.StrokeProperty, stroke);
                }

                // Only setup the label once, don't waste time just resetting a label that remains constant.
                if (SetupPlotLabelViewModel(plot, waveform))
                {
                    // Bind the stroke thickness to the hover events.
                    // Hover/Active are the only waveform properties that affect stroke thickness.
                    SetStrokePropertyBinding(plot, DigitalPlotRenderer.StrokeThicknessProperty,
                                             new[] { HoveredWaveformPropertyName, ActiveWaveformPropertyName },
                                             WaveformPropertiesToStrokeProperty.Instance,
                                             TemplatePlot.GetGroupRendererValue(
                                                 DigitalPlotRenderer.StrokeThicknessProperty));
                }

                // This must come after SetupPlotLabelViewModel, because signal labels look up the
                // parent's label view model.
                SynchronizeSignalPlots(plot, waveform);

                if (waveform.DataRate.HasValue)
                {
                    plot.ActualRenderer.DefaultInterval = new PrecisionTimeSpan(waveform.DataRate.Value);
                }
            }

            // The labels are fetched again because plots and signal plots may have new label view
            // models now.
            GetGraphLabels(out plotLabels, out signalLabels);

            // Have to add change handler here because event is raised for children after the parent,
            // and we need them all to compute the correct label width!

            foreach (var labelSection in plotLabels)
            {
                labelSection.LabelChangedHandler += LabelChangedHandler;
            }

            // The widths are computed once now, and again whenever a subscribed label raises
            // LabelChangedHandler.
            SetLabelWidths();
            OnPlotsUpdated();
        }

        /// <summary>
        /// Gets the SamplingProbeWaveform for the given index.
        /// </summary>
        /// <param name="index">A zero-based index that indicates which waveform to retrieve.</param>
        /// <returns>The waveform at the specified index.</returns>
        public SamplingProbeWaveform GetWaveform(int index)
        {
            if (index < 0 || index >= WaveformCount)
            {
                return null;
            }

            return _allWaveforms[index];
        }

        /// <summary>
        /// Creates the binding on the plot to the viewmodel for the specified property name using the given converter.  Sets up the dependencies as well as the converter parameters.
        /// </summary>
        /// <param name="plot">The plot to setup the binding on.</param>
        /// <param name="property">The property to bind on the plot.</param>
        /// <param name="propertyNames">The names of the properties on this viewmodel that are the dependencies.  The order of propertyNames is the order of dependencies exposed to the converter.</param>
        /// <param name="converter">The converter to handle the affects of state changes on the the property of the plot.</param>
        /// <param name="defaultValue">The default value to use for the property.  Used as a converter parameter.</param>
        private void SetStrokePropertyBinding(DigitalPlot plot, DependencyProperty property, string[] propertyNames, IMultiValueConverter converter, object defaultValue)
        {
            DigitalPlotRenderer groupRenderer = plot.GetGroupRenderer();
            Log.AssertIsNotNull(166052443, groupRenderer, "groupRenderer != null");

            var multiBinding = BindingOperations.GetMultiBinding(groupRenderer, property);

            // An existing multi-binding is kept as it is. Only its number of dependencies is
            // checked, and the converter is not replaced.
            if (multiBinding == null)
            {
                var newBinding = new MultiBinding
                {
                    Converter = converter,
                    ConverterParameter = new object[] { (System.Func<int>)(() => plot.Index), defaultValue }
                };
                newBinding.Bindings.AddRange(
                    Array.ConvertAll(
                        propertyNames,
                        name => new Binding(name) { Source = this }));
                BindingOperations.SetBinding(groupRenderer, property, newBinding);
            }
            else
            {
                Log.Assert(613495588, multiBinding.Bindings.GetLength() == propertyNames.Length, "The number of dependencies should be consistent");
            }

            var signalRenderer = plot.GetSignalRenderer();
            if (!BindingOperations.IsDataBound(signalRenderer, property))
            {
                // The signal renderer mirrors the group renderer's value, so one multi-binding
                // drives both.
                BindingOperations.SetBinding(signalRenderer, property, new Binding(property.Name) { Source = groupRenderer });
            }
        }

        /// <summary>
        /// Occurs after all plots in the view model have been updated.
        /// </summary>
        public event EventHandler PlotsUpdated;

        private void OnPlotsUpdated()
        {
            var handler = PlotsUpdated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs after Source property is changed and underlying data changes.
        /// </summary>
        public event EventHandler PostSourceDataChanged;

        private void OnPostSourceDataChanged(object sourceData)
        {
            var handler = PostSourceDataChanged;
            if (handler != null)
            {
                handler(this, new PlotSourceChangedEventArgs(sourceData));
            }
        }

        /// <summary>
        /// Makes the plot orders strictly increasing by bumping each duplicate up by 1. The input
        /// must already be sorted ascending.
        /// </summary>
        private static void ResolvePlotOrders(IEnumerable<DigitalPlot> plots)
        {
            // plots should be sorted in non-descending order
            int adjustment = 0;
            int lastPlotOrder = int.MinValue;
            foreach (var plot in plots)
            {
                int currentOrder = plot.GetPlotOrder();
                int newOrder = currentOrder + adjustment;
                Log.Assert(3789524085, newOrder >= lastPlotOrder, "precondition: plots must've already sorted in non-descending order");

                // if newOrder collides with lastPlotOrder - add adjustment and recalculate newOrder
                if (newOrder == lastPlotOrder)
                {
                    ++adjustment;
                    ++newOrder;
                }

                if (newOrder != currentOrder)
                {
                    SamplingProbeGraphExtensions.SetPlotOrder(plot, newOrder);
                }
                else
                {
                    // If this plot's order is unchanged, the orders after it are not shifted any
                    // further.
                    adjustment = 0;
                }

                lastPlotOrder = newOrder;
            }
        }

        private void SortWaveforms(bool notifyChange)
        {
            if (notifyChange)
            {
                // A new array instance is made so that a binding to Data sees a new reference when
                // the change is raised below.
                _allWaveforms = _allWaveforms.ToArray();
            }

            // Array.Sort is not stable, which is why ResolvePlotOrders keeps the orders unique.
            Array.Sort(_allWaveforms, WaveformComparer.Instance);

            if (notifyChange)
            {
                NotifyPropertyChanged("Data");
            }
        }

        private void SwapPreferredPosition(int oldIndex, int newIndex)
        {
            var waveforms = _allWaveforms;
            if (oldIndex < 0 || oldIndex >= waveforms.Length ||
                newIndex < 0 || newIndex >= waveforms.Length)
            {
                return;
            }

            // Both indices are positions in the sorted array, not plot orders.
            var newNeighbor = waveforms[newIndex];
            var wfToMove = waveforms[oldIndex];

            if (newNeighbor == null)
            {
                // -1 means top-most waveform, maintain its position at the top
                if (wfToMove != null)
                {
                    // A null neighbour has no order to swap with, so the moving waveform takes the
                    // target index as its order.
                    wfToMove.PlotInfo.Plot.SetPlotOrder(newIndex);
                }
            }
            else
            {
                // swap
                if (wfToMove != null)
                {
                    int oldPreferredPosition = wfToMove.PlotInfo.Plot.GetPlotOrder();
                    // The two plot orders are swapped; the next sort then swaps the array
                    // positions to match.
                    wfToMove.PlotInfo.Plot.SetPlotOrder(newNeighbor.PlotInfo.Plot.GetPlotOrder());
                    newNeighbor.PlotInfo.Plot.SetPlotOrder(oldPreferredPosition);
                }
                else
                {
                    // If the waveform being moved is null, the neighbour takes the moving slot's
                    // index as its order.
                    newNeighbor.PlotInfo.Plot.SetPlotOrder(oldIndex);
                }
            }
        }

        private void LabelChangedHandler(object sender, EventArgs e)
        {
            // The changed event from a signal plot is coming up to these
            SetLabelWidths();
        }

        private void GetGraphLabels(out List<SamplingProbePlotLabelViewModel> plotLabels, out List<SamplingProbePlotLabelViewModel> signalLabels)
        {
            plotLabels = new List<SamplingProbePlotLabelViewModel>();
            signalLabels = new List<SamplingProbePlotLabelViewModel>();

            foreach (var plot in _allWaveforms.Select(waveform => waveform.PlotInfo.Plot))
            {
                if (plot.Label as SamplingProbePlotLabelViewModel != null)
                {
                    plotLabels.Add(plot.Label as SamplingProbePlotLabelViewModel);
                }

                signalLabels.AddRange(
                    plot.AllSignalPlots.Where(signalPlot => signalPlot.Label as SamplingProbePlotLabelViewModel != null)
                        .Select(signalPlot => signalPlot.Label as SamplingProbePlotLabelViewModel));
            }
        }

        /// <summary>
        /// Update the plot widths to be consistent and display all text
        /// </summary>
        private void SetLabelWidths()
        {
            List<SamplingProbePlotLabelViewModel> plotLabels;
            List<SamplingProbePlotLabelViewModel> signalLabels;
            GetGraphLabels(out plotLabels, out signalLabels);

            // For calculating longest length we only need to factor in the longest signal label.
            SamplingProbePlotLabelViewModel longestSignal = signalLabels.Any()
                                                                ? signalLabels.OrderByDescending(x => x.ToString().Length).First()
                                                                : null;

            var labelsToCalculate = (longestSignal == null)
                                        ? plotLabels
                                        : plotLabels.Concat(new[] { longestSignal });

            double maxLabelWidth = 0;

            foreach (var label in labelsToCalculate)
            {
                // Add 16 the message icon. It is hidden if there are no messages so we have to account for it in the width.
                double width = GetLabelTextWidth(label.ToString()) + (label.PlotMessages.Any() ? 16 : 0);

                maxLabelWidth = Math.Max(maxLabelWidth, width);
            }

            // Validation from external source could possibly reduce maxLabelWidth to 0, in this case we do want to reset the label width back to default.
            if (maxLabelWidth > 0)
            {
                PlotLabelWidth = maxLabelWidth;

                // Only labels whose width differs are written, which avoids extra change
                // notifications on labels already at that width.
                foreach (var label in plotLabels.Union(signalLabels).Where(label => label.LabelWidth != maxLabelWidth))
                {
                    label.LabelWidth = maxLabelWidth;
                }
            }
        }

        /// <summary>
        /// Get a TextBlock control, set it's text property, and tell it to measure it in it's desired size.
        /// </summary>
        /// <param name="value">Text for control.</param>
        /// <returns>Width of label measured by control.</returns>
        public static double GetLabelTextWidth(string value)
        {
            // Bold, no-wrap text measured with unbounded space gives the width of a single line.
            var text = new TextBlock { Text = value, TextWrapping = TextWrapping.NoWrap, FontWeight = FontWeights.Bold };
            text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            text.Arrange(new Rect(text.DesiredSize));
            return text.ActualWidth;
        }

        private IEnumerable<SamplingProbeWaveform> CreateWaveforms(object data)
        {
            if (data is SamplingProbeData)
            {
                var sspd = (SamplingProbeData)data;
                return sspd.WaveformCollection();
            }

            if (data is SamplingProbeWaveform)
            {
                var samplingProbeWaveform = (SamplingProbeWaveform)data;
                return samplingProbeWaveform.ToEnumerable();
            }

            if (data is IEnumerable<SamplingProbeWaveform>)
            {
                // Any enumerable is used as it is, not copied. It is enumerated again whenever it
                // is read.
                return (data as IEnumerable<SamplingProbeWaveform>);
            }

            return EnumerableExtensions.EmptyArray<SamplingProbeWaveform>();
        }

        // Do work that is only done when the data changes. Notably, does not compute the tooltip data.
        private void UpdateWaveforms(object sourceData)
        {
            _probeWaveforms.Clear();
            _probeWaveforms.AddRange(CreateWaveforms(sourceData));

            // A null source keeps the previous _lastSource, so Source still returns the earlier
            // data after it is set to null.
            if (sourceData != null && sourceData != _lastSource)
            {
                _lastSource = sourceData;
            }

            var allWaveforms = new SamplingProbeWaveform[_probeWaveforms.Count + _clockWaveforms.Count];

            SamplingProbePlotPersistenceData persistenceData = (sourceData != null && sourceData is SamplingProbeData) ? ((SamplingProbeData)sourceData).PlotPersistenceData : null;
            if (persistenceData != null)
            {
                // Reset the max plot time value to zero. When we recalculate the plot persistence, we don't want to base the effective persistence on a prior run
                persistenceData.MaxPlotTimeValue = 0;
            }

            int pos = 0;
            int i = 0;
            foreach (var waveform in _probeWaveforms)
            {
                // assign default plot order for all 'fresh' plots
                if (waveform.PlotInfo.Plot.GetPlotOrder() == -1)
                {
                    waveform.PlotInfo.Plot.SetPlotOrder(i);
                }

                i++;

                allWaveforms[pos++] = waveform;

                if (persistenceData != null && waveform.Timing is DataInfrastructure.Buffer<double> && waveform.Timing.Size > 0)
                {
                    // This uses the last timing value, which takes the timing buffer to be
                    // ascending.
                    persistenceData.MaxPlotTimeValue = Math.Max(persistenceData.MaxPlotTimeValue, ((DataInfrastructure.Buffer<double>)waveform.Timing).Last());
                }
            }

            foreach (var waveform in _clockWaveforms)
            {
                allWaveforms[pos++] = waveform;
            }

            // Waveforms that drop out are queued for detaching before the array is replaced.
            SetAllWaveforms(allWaveforms);
            // The order is not announced here because Source raises Data after the update.
            SortWaveforms(false);

            ResolvePlotOrders(_allWaveforms.Select(w => w.PlotInfo.Plot));
        }

        private void SetAllWaveforms(SamplingProbeWaveform[] waveforms)
        {
            // Except compares references, so a waveform that is still present is not detached.
            _detachableWaveforms.AddRange(_allWaveforms.Except(waveforms));
            _allWaveforms = waveforms;
        }

        private void DetachLabelViewModel(IPlot plot)
        {
            var labelViewModel = plot.Label as SamplingProbePlotLabelViewModel;
            if (labelViewModel != null)
            {
                labelViewModel.LabelChangedHandler -= LabelChangedHandler;
                // Null is assigned instead of calling ClearValue, so XML persistence still gets a
                // value.
                plot.Label = null; // don't use ClearValue here: the empty value - DependencyProperty.UnsetValue - screws up xml persistence

                BindingOperations.ClearAllBindings(labelViewModel);

                plot.LabelTemplate = null;                              // The label template might be the factory provided template. Don't use SetCurrentValue to clear as we are meticulously clearing bindings here.
                labelViewModel.FinishedAndReset();
            }
        }

        private void DetachPlot(DigitalPlot plot)
        {
            // Clean up view model
            BindingOperations.ClearAllBindings(plot.GetGroupRenderer());
            BindingOperations.ClearAllBindings(plot.GetSignalRenderer());
            BindingOperations.ClearAllBindings(plot);
            // Bindings are cleared before the renderers are reset, so the reset values are not
            // overwritten by live bindings.
            plot.ResetRenderers();

            // Clean up labels
            DetachLabelViewModel(plot);
            foreach (var signalPlot in plot.SignalPlots)
            {
                DetachLabelViewModel(signalPlot);
            }

            // Clear Signal Plots
            plot.SignalPlots.Clear();
        }

        private void DetachWaveform(SamplingProbeWaveform waveform)
        {
            if (waveform.PlotInfo.HasPlot)
            {
                DetachPlot(waveform.PlotInfo.Plot);
                // The PlotInfo is reset only after its plot is torn down, because DetachPlot reads
                // the plot.
                waveform.PlotInfo.Reset();
            }
        }

        private void DetachWaveforms(IEnumerable<SamplingProbeWaveform> waveforms)
        {
            waveforms.ForEach(new Action<SamplingProbeWaveform>(DetachWaveform));
        }

        /// <summary>
        /// Gets the label text for the waveform with the given zero-based index.
        /// </summary>
        /// <param name="index">A zero-based index specifying which waveform's label text to return.</param>
        /// <returns>The label text used to display the waveform.</returns>
        public string GetPlotLabel(int index)
        {
            var info = (index >= 0 && index < WaveformCount)
                       ? GetWaveform(index).PlotInfo
                       : null;
            if (info == null || !info.HasPlot)
            {
                return String.Empty;
            }

            return info.Plot.Label.ToString();
        }

        private bool IsPlotVisible(int index)
        {
            if (index < 0 || index >= WaveformCount)
            {
                return false;
            }

            var waveform = _allWaveforms[index];

            // A null waveform counts as visible, so moves do not skip over it.
            return waveform == null || waveform.PlotInfo.Plot.Visibility == Visibility.Visible;
        }

        private int GetNextVisible(bool forward)
        {
            int visibleIndex = ActiveWaveform;
            do
            {
                // The search steps in one direction past hidden plots. It may return -1 or
                // WaveformCount when no visible plot is left.
                visibleIndex += forward ? 1 : -1;
            }
            while (visibleIndex >= 0 && visibleIndex < WaveformCount && !IsPlotVisible(visibleIndex));

            return visibleIndex;
        }

        #region Commands

        /// <summary>
        /// Gets the command that executes when the Move Up button is clicked.
        /// </summary>
        public NationalInstruments.Restricted.Controls.LabVIEW.Design.SimpleCommand MoveUpCommand { get; private set; }

        /// <summary>
        /// Gets the command that executes when the Move Down button is clicked.
        /// </summary>
        public NationalInstruments.Restricted.Controls.LabVIEW.Design.SimpleCommand MoveDownCommand { get; private set; }

        private void SetupCommands()
        {
            MoveUpCommand = new NationalInstruments.Restricted.Controls.LabVIEW.Design.SimpleCommand(
                CanMoveUp,
                ExecMoveUp);
            MoveDownCommand = new NationalInstruments.Restricted.Controls.LabVIEW.Design.SimpleCommand(
                CanMoveDown,
                ExecMoveDown);
        }

        private void UpdateCommands()
        {
            MoveUpCommand.InvalidateCanExecute();
            MoveDownCommand.InvalidateCanExecute();
        }

        public void InvalidateAllSelectionSpecificActions()
        {
            UpdateCommands();
            PlotRadixSelectorEnabled = _activeWaveform >= 0 && ActiveWaveform < WaveformCount && ActiveWaveformVisible;
        }

        public bool PlotRadixSelectorEnabled
        {
            get
            {
                return _plotRadixSelectorEnabled;
            }
            set
            {
                if (_plotRadixSelectorEnabled != value)
                {
                    _plotRadixSelectorEnabled = value;
                    NotifyPropertyChanged(PlotRadixSelectorEnabledPropertyName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the active waveform radix setting.
        /// </summary>
        public RadixBase PlotRadix
        {
            get
            {
                if (ActiveWaveform >= 0 && _allWaveforms != null && ActiveWaveform < WaveformCount)
                {
                    var waveform = _allWaveforms[ActiveWaveform];
                    if (waveform != null)
                    {
                        return waveform.PlotInfo.Plot.GetPlotRadixFromDataType(waveform.DataType);
                    }
                }

                // When no waveform is active, Hexadecimal is reported.
                return RadixBase.Hexadecimal;
            }

            set
            {
                if (ActiveWaveform >= 0 && _allWaveforms != null && ActiveWaveform < WaveformCount)
                {
                    var waveform = _allWaveforms[ActiveWaveform];
                    if (waveform != null)
                    {
                        // The stored plot radix is compared here, not the value derived from the
                        // data type that the getter returns.
                        var oldRadix = waveform.PlotInfo.Plot.GetPlotRadix();
                        if (oldRadix != value)
                        {
                            waveform.PlotInfo.Plot.SetPlotRadix(value);
                            OnPlotRadixChanged(new PlotRadixChangedEventArgs(waveform));
                        }
                    }
                }
            }
        }

        private bool CanMoveUp(object parameter)
        {
            // Moving up needs a visible plot somewhere above the active one.
            return ActiveWaveform > 0 && ActiveWaveformVisible && GetNextVisible(false) >= 0;
        }

        private void ExecMoveUp(object parameter)
        {
            // The shift is negative and reaches the nearest visible plot, skipping any hidden
            // plots in between.
            ExecuteMove(GetNextVisible(false) - ActiveWaveform);
        }

        private bool CanMoveDown(object parameter)
        {
            return ActiveWaveform >= 0 && ActiveWaveform < WaveformCount - 1 && ActiveWaveformVisible && GetNextVisible(true) < WaveformCount;
        }

        private void ExecMoveDown(object parameter)
        {
            ExecuteMove(GetNextVisible(true) - ActiveWaveform);
        }

        #endregion Commands

        private void ExecuteMove(int shift)
        {
            int oldIndex = ActiveWaveform;
            int newIndex = oldIndex + shift;

            // Only the two plot orders are swapped here. The array is reordered by the sort that
            // follows.
            SwapPreferredPosition(oldIndex, newIndex);

            // Passing true creates a new array and raises Data, so bound graphs pick up the new
            // order.
            SortWaveforms(true);
            UpdateGraphPlots();

            // The active index follows the moved waveform to its new position.
            ActiveWaveform = newIndex;
        }

        /// <summary>
        /// Occurs when one of the graph labels changes its value.
        /// </summary>
        public event EventHandler<PlotLabelChangedEventArgs> PlotLabelChanged;

        private void OnPlotLabelChanged(PlotLabelChangedEventArgs e)
        {
            var handler = PlotLabelChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Occurs when one of the plot radices is changed
        /// </summary>
        public event EventHandler<PlotRadixChangedEventArgs> PlotRadixChanged;

        private void OnPlotRadixChanged(PlotRadixChangedEventArgs e)
        {
            var handler = PlotRadixChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
