/*
 * Drives a statistics test panel: it offers a waveform or 1D double array as input, runs a native
 * histogram routine and a native statistics routine on the samples in Invoke, and exposes the
 * results for display. Invoke reads the signal from the inputs dictionary and adds ten named
 * results to the outputs dictionary. The display properties read those same terminal names back
 * through the inherited string indexer, building fresh values on every get. HandlePropertyChanged
 * re-raises change notifications for those properties when the indexer as a whole or a single key
 * changes. Multi-channel and 2D-array function identifiers are mapped to their single-channel
 * counterparts, and only those two have a preview source file.
 */
using System;
using NationalInstruments.Design;
using NationalInstruments.TestPanel.Design;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.DataValues;
using System.Linq;
using System.Collections.ObjectModel;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Test Panel view model for the Statistics overload for Graphing and Graphing Plugin
    /// </summary>
    internal class StatisticsTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Identifiers are built once at type initialization. The multi-channel and 2D-array ones
        /// are read only by TranslateToEquivalentSingleChannelFunctionIdentifier; the
        /// single-channel and 1D-array ones key the preview table and the mode selections.
        /// </summary>
        private static readonly string StatisticsMultipleChannelFunctionIdentifier = NationalInstruments.SourceModel.PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.StatisticsMultipleChannel);
        private static readonly string StatisticsSingleChannelFunctionIdentifier = NationalInstruments.SourceModel.PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.StatisticsSingleChannel);
        private static readonly string StatisticsDBLArrayFunctionIdentifier = NationalInstruments.SourceModel.PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.StatisticsDoubleArray);
        private static readonly string Statistics2DDBLArrayFunctionIdentifier = NationalInstruments.SourceModel.PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.Statistics2DDoubleArray);

        /// <summary>
        /// Terminal names are keys both for the inherited string indexer and for the inputs and
        /// outputs dictionaries in Invoke, so renaming one means every read and write of that key
        /// has to change with it.
        /// </summary>
        internal const string SignalTerminalName = "signal";
        internal const string HistogramTerminalName = "histogram";
        internal const string MeanTerminalName = "mean";
        internal const string StandardDeviationTerminalName = "standard deviation";
        internal const string MaximumTerminalName = "maximum";
        internal const string MinimumTerminalName = "minimum";
        internal const string IQRTerminalName = "IQR";
        /// <summary>
        /// The private names are never exposed, but StatisticsList still reads them back through
        /// the indexer, so they must stay equal to the keys Invoke adds.
        /// </summary>
        private const string VarianceTerminalName = "variance";
        private const string MedianTerminalName = "median";
        private const string ModeTerminalName = "mode";
        private const string RangeTerminalName = "range";
        /// <summary>
        /// Maps the single-channel and 1D-array identifiers to the preview source file returned by
        /// PreviewSourceFileName; there is no entry for the multi-channel or 2D-array identifiers.
        /// </summary>
        private readonly Dictionary<string, NationalInstruments.Core.QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, NationalInstruments.Core.QualifiedName>
        {
            {StatisticsSingleChannelFunctionIdentifier, new NationalInstruments.Core.QualifiedName("StatisticsTestPanelPreview.gvi")},
            {StatisticsDBLArrayFunctionIdentifier, new NationalInstruments.Core.QualifiedName("StatisticsTestPanelPreviewArray.gvi")}
        };
        /// <summary>
        /// Cache for ModeSelections; it stays null until the first read of that property.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;

        /// <summary>
        /// Statistics test panel view model constructor
        /// </summary>
        public StatisticsTestPanelViewModel(NationalInstruments.Core.PlatformVisual view, NationalInstruments.Composition.ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
        }
        /// <inheritdoc/>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // Built on first read and reused afterwards, so the overloads are added to the
                // selection info only once per view model.
                if (_modeSelections == null)
                {
                    // The two empty strings are passed for both constructor arguments of the mode
                    // container; only the overloads added below carry content.
                    var modes = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    // Both overloads use the same input terminal label and differ only in function
                    // identifier and data type: a double analog waveform here, a 1D double array
                    // in the next one.
                    var signal = new TestPanelOverloadSelectionInfo(StatisticsSingleChannelFunctionIdentifier, TPStrings.STATS_InputSignalTerminalName, SolvaNia.DoubleAnalogWaveform);
                    modes.AddOverload(signal);
                    signal = new TestPanelOverloadSelectionInfo(StatisticsDBLArrayFunctionIdentifier, TPStrings.STATS_InputSignalTerminalName, SolvaNia.DoubleArray1D);
                    modes.AddOverload(signal);
                    _modeSelections = modes;
                }
                return _modeSelections;
            }
        }

        /// <inheritdoc/>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Multi-channel and 2D-array selections fall back to the single-channel code and
            // preview. For example, the 2D double array identifier comes back as the 1D double
            // array identifier, and an identifier matching neither check is returned unchanged.
            if (selectedFunctionIdentifier == StatisticsMultipleChannelFunctionIdentifier)
            {
                return StatisticsSingleChannelFunctionIdentifier;
            }
            if (selectedFunctionIdentifier == Statistics2DDBLArrayFunctionIdentifier)
            {
                return StatisticsDBLArrayFunctionIdentifier;
            }
            return selectedFunctionIdentifier;
        }

        /// <inheritdoc/>
        public override NationalInstruments.Core.QualifiedName PreviewSourceFileName => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];

        /// <inheritdoc/>
        protected override void HandleRuntimeError(int errorCode)
        {
            // The base handling always runs first; the extra step below applies to error code
            // -20001 only.
            base.HandleRuntimeError(errorCode);

            if (errorCode == -20001)
            {
                // The stored signal is replaced by DefaultWaveform applied to the current one; the
                // as-cast hands DefaultWaveform null when the stored value is not an
                // AnalogWaveform<double>.
                this[SignalTerminalName] = DefaultWaveform(this[SignalTerminalName] as AnalogWaveform<double>);
            }
        }

        /// <inheritdoc/>
        public override string TestPanelTitle => TPStrings.STATS_TestPanelTitle;

        /// <inheritdoc/>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // Each enumeration builds a new terminal info. Its setter stores the chosen signal
                // in the indexer, and its getter casts the stored value back with a direct cast,
                // which requires it to be an AnalogWaveform<double>.
                var info = this.InitializeDataTerminalInfo(
                    TPStrings.STATS_InputMenuTitle,
                    signal =>
                    {
                        // Writing through the indexer goes through the base class, which is
                        // expected to raise the change that HandlePropertyChanged reacts to.
                        this[SignalTerminalName] = signal;
                    },
                    () => (AnalogWaveform<double>)this[SignalTerminalName]);

                // Registers one sample data set of double analog waveform type;
                // GenerateSampleInputSignal is passed as a delegate rather than called here, so
                // the waveform is built only when something invokes it.
                info.AddSampleDataSet(
                    TPStrings.STATS_InputMenuSampleInputLabel, SolvaNia.DoubleAnalogWaveform, null, GenerateSampleInputSignal);

                // The property yields exactly one terminal info, for the single signal input.
                yield return info;
            }
        }

        /// <inheritdoc/>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Translates model change names into the property names the view binds to. A change
            // reported for the whole indexer refreshes every derived display value, while a change
            // to the histogram key alone refreshes only Histogram.
            switch (e.PropertyName)
            {
                case "SelectedSignal":
                    this.NotifyPropertyChanged(nameof(Signal));
                    break;
                case HistogramTerminalName:
                    this.NotifyPropertyChanged(nameof(Histogram));
                    break;
                case ItemIndexerPropertyName:
                    //statistics information is all updated with an indexer-notify
                    this.NotifyPropertyChanged(nameof(StatisticsList));
                    this.NotifyPropertyChanged(nameof(GraphValueRange));
                    this.NotifyPropertyChanged(nameof(HistogramYAxisRange));
                    break;
                default: break;
            }

            // The base handler runs after the extra notifications, so it sees the same event
            // whether or not a case matched.
            base.HandlePropertyChanged(sender, e);
        }

        /// <inheritdoc/>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // The signal input must be present and be an AnalogWaveform<double>, or the dictionary
            // lookup or the cast throws. The sample interval in seconds becomes delta for the
            // statistics routine: 0.001 for the 1 ms sample signal.
            var inputSignal = (AnalogWaveform<double>) inputs[SignalTerminalName];
            var inputArray = inputSignal.GetRawData();
            var inputSize = inputArray.Length;
            var delta = inputSignal.PrecisionTiming.SampleInterval.TotalSeconds;

            // With no samples, neither native routine is called and every result gets a
            // placeholder, so each display property still finds a value under its key.
            // Dictionary.Add throws on an existing key, so outputs must not already hold any of
            // these names.
            if (inputSize == 0)
            {
                var defaultValue = 0.0;
                outputs.Add(MedianTerminalName, defaultValue);
                outputs.Add(ModeTerminalName, defaultValue);
                outputs.Add(MeanTerminalName, defaultValue);
                outputs.Add(StandardDeviationTerminalName, defaultValue);
                outputs.Add(VarianceTerminalName, defaultValue);
                // IQR stays a two-element array even when empty, because StatisticsList reads
                // index 0 and 1 from it.
                outputs.Add(IQRTerminalName, new double[2]);
                outputs.Add(RangeTerminalName, defaultValue);
                outputs.Add(MaximumTerminalName, defaultValue);
                outputs.Add(MinimumTerminalName, defaultValue);
                // DefaultSpectrum is also the fallback histogram when the native routine returns
                // fewer than two bins.
                outputs.Add(HistogramTerminalName, DefaultSpectrum);
                return;
            }

            //calculate Histrogram
            var frequency = new double[inputSize];
            // Both output buffers are sized to the sample count, and their lengths are passed
            // alongside them; bins reports how much of frequency the routine used.
            var xGridArray = new double[inputSize];
            double max, min;
            int bins;
            int n, x;
            var frequencySize = frequency.Length;
            var xGridSize = xGridArray.Length;
            // The max and min written by this call are overwritten by the statistics call below,
            // so the reported extremes come from that later call.
            NationalInstruments.Analysis.Design.SafeNativeMethods.Histogram.Invoke(
                inputArray, inputSize, 0, 0, 0, 0, 0,
                frequency, frequencySize,
                xGridArray, xGridSize, out max,
                out min, out bins, out n, out x, out n);
            // Only the first bins counts are kept; xGridArray keeps its full length because only
            // its first two entries are read.
            frequency = frequency.Take(bins).ToArray();

            // Defaults of offset 0 and width 1 are overwritten when two or more bins exist;
            // otherwise DefaultSpectrum is used as is.
            var xOffset = 0.0;
            var xDelta = 1.0;
            var histogramElement = DefaultSpectrum;
            
            // Two bins are the minimum needed to derive a bin width from the grid. For example,
            // grid entries -2.7 and -2.1 give xOffset -2.7 and xDelta 0.6; with zero or one bin
            // the histogram stays DefaultSpectrum.
            if (bins>1)
            {
                xOffset = xGridArray[0];
                xDelta = xGridArray[1] - xOffset;
                
                histogramElement = InitializeSpectrumCluster(xOffset, xDelta, frequency);
            }

            //calculate statistics
            var iqrValues = new double[2];
            double median, mode, mean, standardDeviation, variance, range;
            // The IQR buffer holds two entries and its length is passed as the buffer size; index
            // 0 and 1 are what StatisticsList shows.
            var size = iqrValues.Length;
            int actualSize;

            // Receives the samples, 0.0 and the sample interval in seconds, and writes every
            // scalar statistic, the IQR buffer, and the max and min that end up in outputs.
            NationalInstruments.Analysis.Design.SafeNativeMethods.Statistics.Invoke(
                inputArray, inputSize, 0.0, delta,
                out median, out mode, out mean, out standardDeviation,
                out variance, iqrValues, size, out actualSize, out range,
                out max, out min);

            // The same ten keys are added as in the empty-input branch, so every run yields the
            // same key set whatever the input length.
            outputs.Add(MedianTerminalName, median);
            outputs.Add(ModeTerminalName, mode);
            outputs.Add(MeanTerminalName, mean);
            outputs.Add(StandardDeviationTerminalName, standardDeviation);
            outputs.Add(VarianceTerminalName, variance);
            outputs.Add(IQRTerminalName, iqrValues);
            outputs.Add(RangeTerminalName, range);
            outputs.Add(MaximumTerminalName, max);
            outputs.Add(MinimumTerminalName, min);
            outputs.Add(HistogramTerminalName, histogramElement);
        }

        /// <summary>
        /// The input signal.
        /// </summary>
        public object Signal => this[SignalTerminalName];

        /// <summary>
        /// The histogram output, used to show on the chart
        /// </summary>
        public object Histogram => this[HistogramTerminalName];

        /// <summary>
        /// Returns the range to display on the graph.
        /// </summary>
        public IRange GraphValueRange
        {
            get
            {
                // Before any results exist either key may be null, and the range collapses to
                // 0..0.
                if (this[MinimumTerminalName] == null || this[MaximumTerminalName] == null)
                {
                    return new Range<double>(0, 0);
                }
                // Both values must be stored as boxed doubles for these unboxing casts to succeed.
                var min = (double) this[MinimumTerminalName];
                var max = (double) this[MaximumTerminalName];
                // The range is widened by an eighth of its span on each side: min -3 and max 3
                // give an offset of 0.75 and a range of -3.75 to 3.75. Equal min and max give zero
                // offset and a zero-width range.
                var offset = ((max - min)*0.125);
                return new Range<double>(min-offset, max+offset);
            }
            // ReSharper disable once UnusedMember.Global
            // This member is required for binding.
            set
            {
            }
        }

        /// <summary>
        /// Returns the YAxis range to display on Histogram.
        /// </summary>
        public IRange HistogramYAxisRange
        {
            get
            {
                // Falls back to 0..1 when no cluster is stored under the histogram key or its
                // element 2 is null.
                var histogram = this[HistogramTerminalName] as ICluster;
                if (histogram == null || histogram[2] == null)
                {
                    return new Range<double>(0, 1);
                }
                double min;
                double max;
                // Only the maximum of element 2 is used; the minimum is then forced to zero so the
                // returned axis starts at zero in this branch.
                EnumerableHelper.MinAndMax(histogram[2] as double[], out min, out max);
                min = 0;
                if (!double.IsNaN(max))
                {
                    // Headroom is an eighth of the peak count, rounded up: a peak of 40 gives 45,
                    // and a peak of 7 gives ceil(7.875) = 8. A NaN maximum skips this and returns
                    // 0..1.
                    var offset = ((max - min) * 0.125);
                    return new Range<double>(min, System.Math.Ceiling(max+offset));
                }
                return new Range<double>(0, 1);
            }
        }

        /// <summary>
        /// Returns the list of statistics as an observable collection.
        /// </summary>
        public ObservableCollection<StatisticsData> StatisticsList
        {
            get
            {
                // A new collection is built on every get, so bindings see new values only after a
                // StatisticsList change notification. The IQR rows stay null until an array is
                // stored under the IQR key. Maximum and minimum are not part of this list.
                return new ObservableCollection<StatisticsData>
                {
                    new StatisticsData {Attribute = TPStrings.STATS_MedianLabel, Value = this[MedianTerminalName]},
                    new StatisticsData {Attribute = TPStrings.STATS_ModeLabel, Value = this[ModeTerminalName]},
                    new StatisticsData {Attribute = TPStrings.STATS_MeanLabel, Value = this[MeanTerminalName]},
                    new StatisticsData
                    {
                        Attribute = TPStrings.STATS_StdDeviationLabel,
                        Value = this[StandardDeviationTerminalName]
                    },
                    new StatisticsData {Attribute = TPStrings.STATS_VarianceLabel, Value = this[VarianceTerminalName]},
                    new StatisticsData
                    {
                        Attribute = TPStrings.STATS_IQRMaxLabel,
                        Value = this[IQRTerminalName] != null ? (object)((double[]) this[IQRTerminalName])[0] : null
                    },
                    new StatisticsData
                    {
                        Attribute = TPStrings.STATS_IQRMinLabel,
                        Value = this[IQRTerminalName] != null ? (object)((double[]) this[IQRTerminalName])[1] : null
                    },
                    new StatisticsData {Attribute = TPStrings.STATS_RangeLabel, Value = this[RangeTerminalName]}
                };
            }
        }
        /// <summary>
        /// Input signal graph data element
        /// </summary>
        public IDataElement InputSignalGraphDataElement
        {
            // A new element is built on every get; its delegate reads the indexer each time it is
            // called, so it shows whatever signal is stored at that moment.
            get { return new NativeDataElement(() => this[SignalTerminalName], TPStrings.STATS_InputSignalTerminalName, this.TestPanelTitle, true, SolvaNia.DoubleAnalogWaveform); }
        }

        /// <summary>
        /// Wraps a statistic item with a provider
        /// </summary>
        public IEnumerable<IDataElement> StatisticsDataElements
        {
            get
            {
                // Each element captures its own StatisticsData from a list built when enumeration
                // starts, so its value is the one stored then and does not follow later indexer
                // changes.
                foreach (var statistic in StatisticsList)
                {
                    yield return new NativeDataElement(() => statistic.Value, statistic.Attribute, this.TestPanelTitle,
                        true, SolvaNia.Double);
                }
            }
        }

        /// <summary>
        /// Histogram data element
        /// </summary>
        public IEnumerable<IDataElement> HistogramDataElements
        {
            // The element's type comes from DefaultSpectrum through GetValriTor, while its
            // delegate returns whatever is currently stored under the histogram key.
            get { yield return new NativeDataElement(() => this[HistogramTerminalName],
                TPStrings.HIST_HistogramElementName, this.TestPanelTitle,
                true, DefaultSpectrum.GetValriTor()); }
        }

        /// <summary>
        /// Statistics data container
        /// </summary>
        public class StatisticsData
        {
            /// <summary>
            /// The attribute portion of the statistics data
            /// </summary>
            public string Attribute { get; set; }

            /// <summary>
            /// The value portion of the statistics data
            /// </summary>
            public object Value { get; set; }
        }

        /// <summary>
        /// Supplies the sample data set registered in DataTerminalInfo: a fixed array of samples
        /// between -3 and 3, wrapped as a waveform with regular timing.
        /// </summary>
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            var waveform = AnalogWaveform<double>.FromArray1D(new double[]
            {
                0.18837155888383787, 0.3759997011211097, 0.5621439439279696, 0.7460696605229556, 0.927050982737369,
                1.1043736584461332, 1.2773378752933708, 1.4452610215731228, 1.6074803847361165, 1.7633557569754746,
                1.9122719693414663, 2.0536413180220516, 2.186905882424226, 2.311539728208192, 2.4270509831248424,
                2.532983776805655, 2.6289200403785125, 2.714481157185641, 2.789329458235358, 2.8531695488854605,
                2.9057494826363726, 2.9468617518166975, 2.9763441037375835, 2.9940801851206927, 3,
                2.9940801851206927, 2.9763441037375835, 2.9468617518166975, 2.9057494826363726, 2.8531695488854605,
                2.789329458235358, 2.714481157185641, 2.6289200403785125, 2.532983776805655, 2.4270509831248424,
                2.311539728208192, 2.186905882424226, 2.0536413180220516, 1.9122719693414663, 1.7633557569754746,
                1.6074803847361165, 1.4452610215731228, 1.2773378752933708, 1.1043736584461332, 0.927050982737369,
                0.7460696605229556, 0.5621439439279696, 0.3759997011211097, 0.18837155888383787, 6.4949666607203745E-16,
                -0.18837155888383787, -0.3759997011211097, -0.5621439439279696, -0.7460696605229556, -0.927050982737369,
                -1.1043736584461332, -1.2773378752933708, -1.4452610215731228, -1.6074803847361165,
                -1.7633557569754746, -1.9122719693414663, -2.0536413180220516, -2.186905882424226, -2.311539728208192,
                -2.4270509831248424, -2.532983776805655, -2.6289200403785125, -2.714481157185641, -2.789329458235358,
                -2.8531695488854605, -2.9057494826363726, -2.9468617518166975, -2.9763441037375835, -2.9940801851206927,
                -3, -2.9940801851206927, -2.9763441037375835, -2.9468617518166975, -2.9057494826363726,
                -2.8531695488854605, -2.789329458235358, -2.714481157185641, -2.6289200403785125, -2.532983776805655,
                -2.4270509831248424, -2.311539728208192, -2.186905882424226, -2.0536413180220516, -1.9122719693414663,
                -1.7633557569754746, -1.6074803847361165, -1.4452610215731228, -1.2773378752933708, -1.1043736584461332,
                -0.927050982737369, -0.7460696605229556, -0.5621439439279696, -0.3759997011211097,
                -0.18837155888383787, -1.3140334472381231E-15, 0.18837155888383787, 0.3759997011211097, 0.5621439439279696,
                0.7460696605229556, 0.927050982737369, 1.1043736584461332, 1.2773378752933708, 1.4452610215731228,
                1.6074803847361165, 1.7633557569754746, 1.9122719693414663, 2.0536413180220516, 2.186905882424226,
                2.311539728208192, 2.4270509831248424, 2.532983776805655, 2.6289200403785125, 2.714481157185641,
                2.789329458235358, 2.8531695488854605, 2.9057494826363726, 2.9468617518166975, 2.9763441037375835,
                2.9940801851206927, 3, 2.9940801851206927, 2.9763441037375835, 2.9468617518166975, 2.9057494826363726,
                2.8531695488854605, 2.789329458235358, 2.714481157185641, 2.6289200403785125, 2.532983776805655,
                2.4270509831248424, 2.311539728208192, 2.186905882424226, 2.0536413180220516, 1.9122719693414663,
                1.7633557569754746, 1.6074803847361165, 1.4452610215731228, 1.2773378752933708, 1.1043736584461332,
                0.927050982737369, 0.7460696605229556, 0.5621439439279696, 0.3759997011211097, 0.18837155888383787,
                1.3580599469004577E-15, -0.18837155888383787, -0.3759997011211097, -0.5621439439279696,
                -0.7460696605229556, -0.927050982737369, -1.1043736584461332, -1.2773378752933708, -1.4452610215731228,
                -1.6074803847361165, -1.7633557569754746, -1.9122719693414663, -2.0536413180220516, -2.186905882424226,
                -2.311539728208192, -2.4270509831248424, -2.532983776805655, -2.6289200403785125, -2.714481157185641,
                -2.789329458235358, -2.8531695488854605, -2.9057494826363726, -2.9468617518166975, -2.9763441037375835,
                -2.9940801851206927, -3, -2.9940801851206927, -2.9763441037375835, -2.9468617518166975,
                -2.9057494826363726, -2.8531695488854605, -2.789329458235358, -2.714481157185641, -2.6289200403785125,
                -2.532983776805655, -2.4270509831248424, -2.311539728208192, -2.186905882424226, -2.0536413180220516,
                -1.9122719693414663, -1.7633557569754746, -1.6074803847361165, -1.4452610215731228, -1.2773378752933708,
                -1.1043736584461332, -0.927050982737369, -0.7460696605229556, -0.5621439439279696,
                -0.3759997011211097, -0.18837155888383787, -1.9510031668107343E-15, 0.18837155888383787, 0.3759997011211097,
                0.5621439439279696, 0.7460696605229556, 0.927050982737369, 1.1043736584461332, 1.2773378752933708,
                1.4452610215731228, 1.6074803847361165, 1.7633557569754746, 1.9122719693414663, 2.0536413180220516,
                2.186905882424226, 2.311539728208192, 2.4270509831248424, 2.532983776805655, 2.6289200403785125,
                2.714481157185641, 2.789329458235358, 2.8531695488854605, 2.9057494826363726, 2.9468617518166975,
                2.9763441037375835, 2.9940801851206927, 3, 2.9940801851206927, 2.9763441037375835, 2.9468617518166975,
                2.9057494826363726, 2.8531695488854605, 2.789329458235358, 2.714481157185641, 2.6289200403785125,
                2.532983776805655, 2.4270509831248424, 2.311539728208192, 2.186905882424226, 2.0536413180220516,
                1.9122719693414663, 1.7633557569754746, 1.6074803847361165, 1.4452610215731228, 1.2773378752933708,
                1.1043736584461332, 0.927050982737369, 0.7460696605229556, 0.5621439439279696, 0.3759997011211097,
                0.18837155888383787, 2.7077066536006515E-15, -0.18837155888383787, -0.3759997011211097,
                -0.5621439439279696, -0.7460696605229556, -0.927050982737369, -1.1043736584461332, -1.2773378752933708,
                -1.4452610215731228, -1.6074803847361165, -1.7633557569754746, -1.9122719693414663, -2.0536413180220516,
                -2.186905882424226, -2.311539728208192, -2.4270509831248424, -2.532983776805655, -2.6289200403785125,
                -2.714481157185641, -2.789329458235358, -2.8531695488854605, -2.9057494826363726, -2.9468617518166975,
                -2.9763441037375835, -2.9940801851206927, -3, -2.9940801851206927, -2.9763441037375835,
                -2.9468617518166975, -2.9057494826363726, -2.8531695488854605, -2.789329458235358, -2.714481157185641,
                -2.6289200403785125, -2.532983776805655, -2.4270509831248424, -2.311539728208192, -2.186905882424226,
                -2.0536413180220516, -1.9122719693414663, -1.7633557569754746, -1.6074803847361165, -1.4452610215731228,
                -1.2773378752933708, -1.1043736584461332, -0.927050982737369, -0.7460696605229556, -0.5621439439279696,
                -0.3759997011211097, -0.18837155888383787, -2.7448600929610285E-15, 0.18837155888383787,
                0.3759997011211097, 0.5621439439279696, 0.7460696605229556, 0.927050982737369, 1.1043736584461332,
                1.2773378752933708, 1.4452610215731228, 1.6074803847361165, 1.7633557569754746, 1.9122719693414663,
                2.0536413180220516, 2.186905882424226, 2.311539728208192, 2.4270509831248424, 2.532983776805655,
                2.6289200403785125, 2.714481157185641, 2.789329458235358, 2.8531695488854605, 2.9057494826363726,
                2.9468617518166975, 2.9763441037375835, 2.9940801851206927, 3, 2.9940801851206927, 2.9763441037375835,
                2.9468617518166975, 2.9057494826363726, 2.8531695488854605, 2.789329458235358, 2.714481157185641,
                2.6289200403785125, 2.532983776805655, 2.4270509831248424, 2.311539728208192, 2.186905882424226,
                2.0536413180220516, 1.9122719693414663, 1.7633557569754746, 1.6074803847361165, 1.4452610215731228,
                1.2773378752933708, 1.1043736584461332, 0.927050982737369, 0.7460696605229556, 0.5621439439279696,
                0.3759997011211097, 0.18837155888383787, 3.1592775240609793E-15, -0.18837155888383787, -0.3759997011211097,
                -0.5621439439279696, -0.7460696605229556, -0.927050982737369, -1.1043736584461332, -1.2773378752933708,
                -1.4452610215731228, -1.6074803847361165, -1.7633557569754746, -1.9122719693414663, -2.0536413180220516,
                -2.186905882424226, -2.311539728208192, -2.4270509831248424, -2.532983776805655, -2.6289200403785125,
                -2.714481157185641, -2.789329458235358, -2.8531695488854605, -2.9057494826363726, -2.9468617518166975,
                -2.9763441037375835, -2.9940801851206927, -3, -2.9940801851206927, -2.9763441037375835,
                -2.9468617518166975, -2.9057494826363726, -2.8531695488854605, -2.789329458235358, -2.714481157185641,
                -2.6289200403785125, -2.532983776805655, -2.4270509831248424, -2.311539728208192, -2.186905882424226,
                -2.0536413180220516, -1.9122719693414663, -1.7633557569754746, -1.6074803847361165, -1.4452610215731228,
                -1.2773378752933708, -1.1043736584461332, -0.927050982737369, -0.7460696605229556, -0.5621439439279696,
                -0.3759997011211097, -0.18837155888383787, -3.9620438390001985E-15, 0.18837155888383787,
                0.3759997011211097, 0.5621439439279696, 0.7460696605229556, 0.927050982737369, 1.1043736584461332,
                1.2773378752933708, 1.4452610215731228, 1.6074803847361165, 1.7633557569754746, 1.9122719693414663,
                2.0536413180220516, 2.186905882424226, 2.311539728208192, 2.4270509831248424, 2.532983776805655,
                2.6289200403785125, 2.714481157185641, 2.789329458235358, 2.8531695488854605, 2.9057494826363726,
                2.9468617518166975, 2.9763441037375835, 2.9940801851206927, 3, 2.9940801851206927, 2.9763441037375835,
                2.9468617518166975, 2.9057494826363726, 2.8531695488854605, 2.789329458235358, 2.714481157185641,
                2.6289200403785125, 2.532983776805655, 2.4270509831248424, 2.311539728208192, 2.186905882424226,
                2.0536413180220516, 1.9122719693414663, 1.7633557569754746, 1.6074803847361165, 1.4452610215731228,
                1.2773378752933708, 1.1043736584461332, 0.927050982737369, 0.7460696605229556, 0.5621439439279696,
                0.3759997011211097, 0.18837155888383787, 4.357147031139419E-15, -0.18837155888383787, -0.3759997011211097,
                -0.5621439439279696, -0.7460696605229556, -0.927050982737369, -1.1043736584461332, -1.2773378752933708,
                -1.4452610215731228, -1.6074803847361165, -1.7633557569754746, -1.9122719693414663, -2.0536413180220516,
                -2.186905882424226, -2.311539728208192, -2.4270509831248424, -2.532983776805655, -2.6289200403785125,
                -2.714481157185641, -2.789329458235358, -2.8531695488854605, -2.9057494826363726, -2.9468617518166975,
                -2.9763441037375835, -2.9940801851206927, -3, -2.9940801851206927, -2.9763441037375835,
                -2.9468617518166975, -2.9057494826363726, -2.8531695488854605, -2.789329458235358, -2.714481157185641,
                -2.6289200403785125, -2.532983776805655, -2.4270509831248424, -2.311539728208192, -2.186905882424226,
                -2.0536413180220516, -1.9122719693414663, -1.7633557569754746, -1.6074803847361165, -1.4452610215731228,
                -1.2773378752933708, -1.1043736584461332, -0.927050982737369, -0.7460696605229556, -0.5621439439279696,
                -0.3759997011211097, -0.18837155888383787
            });
            // A regular 1 ms interval makes delta in Invoke 0.001 seconds for this signal; the
            // start time is built from two zero arguments in UTC.
            waveform.PrecisionTiming = PrecisionWaveformTiming
                .CreateWithRegularInterval(
                    PrecisionTimeSpan.FromMilliseconds(1),
                    PrecisionDateTime.FromLabViewTime(0, 0, System.DateTimeKind.Utc));
            return waveform;
        }
    }

}
