/*
 * Backs a test panel that previews three signal operations, linear scale, normalize range and map
 * ranges, each offered for an analog waveform and for a 1D double array. The selected function
 * identifier picks the preview document and decides which parameters, graphs and data elements
 * apply. Parameter values are read from and written to the PreviewProvider's configurable
 * constants, rounded on write. Setting InputSignal pushes it to the "signal" terminal through
 * HandlePropertyChanged. Invoke runs the chosen native routine and returns a "scaled signal"
 * array, and when the indexer reports a change that array is wrapped into ScaledSignal and the
 * graph ranges are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.TestPanel;
using NationalInstruments.TestPanel.Design;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using System.Collections.Generic;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments;
using System.Globalization;
using SR = NationalInstruments.Analysis.Design.TestPanel.Resources.ErrMsg;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// The view model for the ScalingAndMapping test panel.
    /// </summary>
    internal class ScalingAndMappingTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        #region Mode names

        /// <summary>
        /// Identifiers for the three mode nodes built in ModeSelections; only these three mode
        /// nodes exist, and the text shown to the user comes from the resource labels instead.
        /// </summary>
        private static readonly string _linearScaleModeIdentifier = "Linear Scale";
        private static readonly string _normalizeRangeModeIdentifier = "Normalize Range";
        private static readonly string _mapRangesModeIdentifier = "Map Ranges";

        #endregion
        #region Function Identifiers

        /// <summary>
        /// Qualified-name identifiers for the six single-channel and 1D functions. These are the
        /// only keys of the preview-file map and the only values the mode tests and Invoke compare
        /// against.
        /// </summary>
        private static readonly string LinearScaleSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearScaleSingleChannel);
        private static readonly string NormalizeRangeSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NormalizeRangeSingleChannel);
        private static readonly string LinearScale1DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearScale1DDouble);
        private static readonly string NormalizeRange1DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NormalizeRange1DDouble);
        private static readonly string MapRangesSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.MapRangesSingleChannel);
        private static readonly string MapRanges1DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.MapRanges1DDouble);

        /// <summary>
        /// Multi-channel and 2D identifiers are never offered as overloads.
        /// TranslateToEquivalentSingleChannelFunctionIdentifier only uses them to map an older
        /// selection onto its single-channel or 1D counterpart.
        /// </summary>
        private static readonly string LinearScaleMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearScaleMultipleChannel);
        private static readonly string LinearScale2DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearScale2DDouble);
        private static readonly string NormalizeRangeMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NormalizeRangeMultipleChannel);
        private static readonly string NormalizeRange2DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NormalizeRange2DDouble);
        private static readonly string MapRangesMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.MapRangesMultipleChannel);
        private static readonly string MapRanges2DDBLFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.MapRanges2DDouble);

        #endregion

        /// <summary>
        /// Maps each single-channel or 1D function identifier to the preview document that
        /// PreviewSourceFileName returns. It holds exactly six keys, so looking up any other
        /// identifier throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>()
        {
            { LinearScaleSingleChannelFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_Linear.gvi") },
            { LinearScale1DDBLFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_LinearArray.gvi") },
            { NormalizeRangeSingleChannelFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_Normalize.gvi") },
            { NormalizeRange1DDBLFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_NormalizeArray.gvi") },
            { MapRangesSingleChannelFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_Map.gvi") },
            { MapRanges1DDBLFunctionIdentifier, new QualifiedName("ScalingAndMappingTestPanelPreview_MapArray.gvi") },
        };

        /// <summary>
        /// Mode tree, built on the first read of ModeSelections and reused after that.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections; 
        /// <summary>
        /// The user's input waveform. It stays null until DataTerminalInfo's setter or
        /// HandleRuntimeError assigns it.
        /// </summary>
        AnalogWaveform<double> _inputSignal;
        /// <summary>
        /// Latest computed output, wrapped from the "scaled signal" array. While it is null,
        /// ScaledSignal returns the input instead.
        /// </summary>
        AnalogWaveform<double> _scaledSignal;
        /// <summary>
        /// True while a slider drag is in progress. Map-range graph range refreshes wait until it
        /// drops back to false.
        /// </summary>
        private bool _isDragging;

        /// <summary>
        /// Option sets for the scale and offset sliders, created lazily by their getters. They are
        /// replaced only by a set with more options.
        /// </summary>
        Collection<RangeSliderOption> _scaleRangeSet = null;
        Collection<RangeSliderOption> _offsetRangeSet = null;

        /// <summary>
        /// Decimal places kept when a parameter is written, e.g. 1.234567 is stored as 1.2346.
        /// </summary>
        private const int RoundingDigits = 4;

        /// <summary>
        /// Terminal names on the preview document. Each is used as a configurable-constant name, as
        /// a key in Invoke's dictionaries, and as a property name matched in HandlePropertyChanged,
        /// so all three uses must keep the same text.
        /// </summary>
        private const String SignalTerminalName = "signal";
        internal const String ScaledLowTerminalName = "scaled low";
        internal const String ScaledHighTerminalName = "scaled high";
        internal const String PreScaledLowTerminalName = "pre-scaled low";
        internal const String PreScaledHighTerminalName = "pre-scaled high";
        internal const String ScaleTerminalName = "scale";
        internal const String ScaledSignalTerminalName = "scaled signal";
        internal const String OffsetTerminalName = "offset";

        /// <summary> Initializes a new instance of the ScalingAndMappingTestPanelViewModel class. </summary>
        /// <param name="view"> The TestPanelVisual associated with this ViewModel. </param>
        /// <param name="testPanelHost"> 
        ///     The ICompositionHost of the environment 
        ///     containing the visual composition context for this instance.
        /// </param>
        public ScalingAndMappingTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Returns defaultValue when there is no PreviewProvider or it does not expose the named
        /// constant. Otherwise it unboxes the stored value as a double, so the stored object must
        /// be a boxed double.
        /// </summary>
        private double GetPreviewProviderTerminalValue(string terminalName, double defaultValue)
        {
            if (PreviewProvider == null || !PreviewProvider.ConfigurableConstants.Contains(terminalName))
                return defaultValue;
            return (double)PreviewProvider[terminalName];
        }

        /// <summary>
        /// Writes are ignored without notification when there is no PreviewProvider or the constant
        /// is not configurable for the current preview. Otherwise the value is rounded to
        /// RoundingDigits before it is stored, and propertyName is raised so bindings re-read the
        /// rounded value.
        /// </summary>
        private void SetPreviewProviderTerminalValue(string propertyName, string terminalName, double newValue)
        {
            if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(terminalName))
            {
                PreviewProvider[terminalName] = Math.Round(newValue, RoundingDigits);
                NotifyPropertyChanged(propertyName);
            }
        }

        #region Figure out which mode is selected

        /// <summary>
        /// Translates the "multi-channel" identifiers to the single-channel ones.  
        /// This is necessary if the test panel has been opened in a file that still 
        /// has the multi-channel VIs selected.  (DraphPower file originally had linear scale VI.)
        /// </summary>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Each multi-channel or 2D identifier maps to its single-channel or 1D twin, e.g. the
            // 2D linear scale identifier becomes the 1D linear scale identifier. Any identifier
            // not listed, including those already single-channel, is returned unchanged.
            if (selectedFunctionIdentifier == LinearScaleMultipleChannelFunctionIdentifier)
                return LinearScaleSingleChannelFunctionIdentifier;
            if (selectedFunctionIdentifier == LinearScale2DDBLFunctionIdentifier)
                return LinearScale1DDBLFunctionIdentifier;
            if (selectedFunctionIdentifier == NormalizeRangeMultipleChannelFunctionIdentifier)
                return NormalizeRangeSingleChannelFunctionIdentifier;
            if (selectedFunctionIdentifier == NormalizeRange2DDBLFunctionIdentifier)
                return NormalizeRange1DDBLFunctionIdentifier;
            if (selectedFunctionIdentifier == MapRangesMultipleChannelFunctionIdentifier)
                return MapRangesSingleChannelFunctionIdentifier;
            if (selectedFunctionIdentifier == MapRanges2DDBLFunctionIdentifier)
                return MapRanges1DDBLFunctionIdentifier;

            return selectedFunctionIdentifier;
        }

        /// <summary> Gets the QualifiedName of the VI that is each mode based on what mode is selected </summary>
        public override QualifiedName PreviewSourceFileName
        {
            get
            {
                // Throws KeyNotFoundException unless SelectedFunctionIdentifier is one of the six
                // single-channel or 1D keys in the map.
                return _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];
            }
        }

        /// <summary> Gets the TestPanelModeSelectionInfo for the corresponding modes. </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // The tree is built once and cached. It has an unlabeled root with three mode
                // children, and each mode has two overloads told apart by the input terminal's
                // type: a double analog waveform or a 1D double array.
                if (_modeSelections == null)
                {
                    // root node ignored
                    var result = new TestPanelModeSelectionInfo(String.Empty, String.Empty);

                    // linear scale
                    var modeNode = new TestPanelModeSelectionInfo(TPStrings.SAM_LinearScaleModeCommandLabel, _linearScaleModeIdentifier);
                    result.AddChild(modeNode);

                    // The first overload added to each mode takes a waveform on the input-signal
                    // terminal. The second takes a 1D double array on the same terminal.
                    var modeOverloadNode = new TestPanelOverloadSelectionInfo(LinearScaleSingleChannelFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);
                    modeNode.AddOverload(modeOverloadNode);

                    // linear scale 1D DBL
                    modeOverloadNode = new TestPanelOverloadSelectionInfo(LinearScale1DDBLFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleArray1D);
                    modeNode.AddOverload(modeOverloadNode);

                    // normalize range
                    modeNode = new TestPanelModeSelectionInfo(TPStrings.SAM_NormalizeRangeModeCommandLabel, _normalizeRangeModeIdentifier);
                    result.AddChild(modeNode);

                    modeOverloadNode = new TestPanelOverloadSelectionInfo(NormalizeRangeSingleChannelFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);
                    modeNode.AddOverload(modeOverloadNode);

                    // normalize range 1D DBL
                    modeOverloadNode = new TestPanelOverloadSelectionInfo(NormalizeRange1DDBLFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleArray1D);
                    modeNode.AddOverload(modeOverloadNode);

                    // map ranges
                    modeNode = new TestPanelModeSelectionInfo(TPStrings.SAM_MapRangesModeCommandLabel, _mapRangesModeIdentifier);
                    result.AddChild(modeNode);

                    modeOverloadNode = new TestPanelOverloadSelectionInfo(MapRangesSingleChannelFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);
                    modeNode.AddOverload(modeOverloadNode);

                    // map ranges 1D DBL
                    modeOverloadNode = new TestPanelOverloadSelectionInfo(MapRanges1DDBLFunctionIdentifier, TPStrings.SAM_InputSignalTerminal, SolvaNia.DoubleArray1D);
                    modeNode.AddOverload(modeOverloadNode);

                    _modeSelections = result;
                }

                return _modeSelections;
            }
        }

        #endregion

        #region Stuff for controlling the UI elements

        /// <summary> Gets the label for the graph. </summary>
        public string GraphLabel
        {
            get
            {
                // Any selection that is neither linear nor normalize, which includes map ranges,
                // gets the pre-scaled-signal label.
                if (IsLinear)
                {
                    return TPStrings.SAM_LinearInputsLabel;
                }
                else if (IsNormalizeRange)
                {
                    return TPStrings.SAM_NormalizeInputsLabel;
                }
                else
                    return TPStrings.SAM_PreScaledSignal;
            }
        }

        /// <summary> Gets the vertical range of the graph. </summary>
        public IRange GraphVerticalRange
        {
            get
            {
                // Falls back to the fixed range -1 to 1 when there is no input, the input is
                // empty, or its minimum or maximum is NaN.
                if (InputSignal != null && InputSignal.SampleCount > 0)
                {
                    double yMin, yMax;

                    InputSignal.GetBuffer(false).MinAndMax(out yMin, out yMax);

                    if (!Double.IsNaN(yMax) && !Double.IsNaN(yMin))
                    {
                        // The pre-scaled low and high parameters are merged with the data so the
                        // bounds stay visible on the graph. Both are compared in either order, so
                        // a swapped low and high still widen the range correctly.
                        var oldYMin = GetPreviewProviderTerminalValue(PreScaledLowTerminalName, -1.0);
                        var oldYMax = GetPreviewProviderTerminalValue(PreScaledHighTerminalName, 1.0);

                        // Worked example: data 0.3 to 3.7 with bounds -1 and 1 gives 3.7 and -1, a
                        // range of 4.7, and a 10% pad of 0.47 on each side, so the result is -1.47
                        // to 4.17.
                        double newYMax = Math.Max(Math.Max(oldYMax, oldYMin), yMax);
                        double newYMin = Math.Min(Math.Min(oldYMin, oldYMax), yMin);

                        // if the range is 0.0, we have to make it something else :) 
                        double range = ((newYMax - newYMin).Equals(0.0)) ? 1.0 : (newYMax - newYMin);

                        yMin = newYMin - range * 0.1;
                        yMax = newYMax + range * 0.1;

                        return new Range<double>(yMin, yMax);
                    }
                }
                return new Range<double>(-1.0, 1.0);
            }
        }

        /// <summary> Gets the vertical range of the graph. </summary>
        public IRange MapGraphVerticalRange
        {
            get
            {
                // Same algorithm as GraphVerticalRange, but applied to the output side:
                // ScaledSignal, which falls back to the input before any result exists, is merged
                // with the scaled low and high parameters.
                if (ScaledSignal != null && ScaledSignal.SampleCount > 0)
                {
                    double yMin, yMax;

                    ScaledSignal.GetBuffer(false).MinAndMax(out yMin, out yMax);

                    if (!Double.IsNaN(yMax) && !Double.IsNaN(yMin))
                    {
                        var oldYMin = GetPreviewProviderTerminalValue(ScaledLowTerminalName, -1.0);
                        var oldYMax = GetPreviewProviderTerminalValue(ScaledHighTerminalName, 1.0);

                        double newYMax = Math.Max(Math.Max(oldYMax, oldYMin), yMax);
                        double newYMin = Math.Min(Math.Min(oldYMin, oldYMax), yMin);

                        // if the range is 0.0, we have to make it something else :) 
                        double range = ((newYMax - newYMin).Equals(0.0)) ? 1.0 : (newYMax - newYMin);

                        yMin = newYMin - range * 0.1;
                        yMax = newYMax + range * 0.1;

                        return new Range<double>(yMin, yMax);
                    }
                }
                return new Range<double>(-1.0, 1.0);
            }
        }

        /// <summary> Gets a boolean corresponding to whether or not the current mode is Linear Scale mode or not. </summary>
        public bool IsLinear
        {
            get
            {
                // Each mode test checks only the single-channel and 1D identifiers. Exactly one of
                // the three is true for any identifier that is a key of the preview-file map.
                return SelectedFunctionIdentifier == LinearScaleSingleChannelFunctionIdentifier || 
                       SelectedFunctionIdentifier == LinearScale1DDBLFunctionIdentifier;
            }
        }

        /// <summary> Gets a boolean corresponding to whether or not the current mode is Normalize Range or not. </summary>
        public bool IsNormalizeRange
        {
            get 
            { 
                return SelectedFunctionIdentifier == NormalizeRangeSingleChannelFunctionIdentifier ||
                       SelectedFunctionIdentifier == NormalizeRange1DDBLFunctionIdentifier;
            }
        }

        /// <summary> Gets a boolean corresponding to whether or not the current mode is Map Ranges or not. </summary>
        public bool IsMapRange
        {
            get 
            { 
                return SelectedFunctionIdentifier == MapRangesSingleChannelFunctionIdentifier || 
                       SelectedFunctionIdentifier == MapRanges1DDBLFunctionIdentifier;
            }
        }

        /// <summary> Gets a boolean corresponding to whether or not the current mode is Linnear or Normalize Range or not. </summary>
        public bool IsLinearOrNormalize
        {
            get 
            { 
                return (IsLinear || IsNormalizeRange); 
            }
        }

        /// <summary> Gets or sets the value of scale in linear scale mode. </summary>
        public double Scale
        {
            get
            {
                // Without a configurable "scale" constant, the getter reports 1.0 and the setter
                // does nothing.
                return GetPreviewProviderTerminalValue(ScaleTerminalName, 1.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("Scale", ScaleTerminalName, value);
            }
        }

        /// <summary> Gets or sets the whether or not dragging has been started. </summary>
        public bool IsDragging 
        { 
            get
            {
                // Plain flag with a change notification. HandlePropertyChanged reacts to it by
                // refreshing map-range graph ranges when a drag ends.
                return _isDragging;
            }
            set
            {
                _isDragging = value;
                NotifyPropertyChanged("IsDragging");
            }
        }

        /// <summary> Gets the range set for the scale value.</summary>
        public Collection<RangeSliderOption> ScaleRangeSet
        {
            get
            {
                // The default set offers four symmetric ranges, from ±20 with a step of 1 up to
                // ±10,000 with a step of 500.
                if (_scaleRangeSet == null)
                {
                    _scaleRangeSet = new Collection<RangeSliderOption>(new List<RangeSliderOption>()
                    {
                        new RangeSliderOption("-20 - 20", -20.0, 20.0, 1.0),
                        new RangeSliderOption("-100 - 100", -100.0, 100.0, 5.0),
                        new RangeSliderOption("-1000 - 1,000", -1000.0, 1000.0, 50.0),
                        new RangeSliderOption("-10,000 - 10,000", -10000.0, 10000.0, 500.0)
                    });
                }

                return _scaleRangeSet;
            }
            set
            {
                // A new set is accepted only when nothing is cached yet or it has more options
                // than the cached one. With the four default options cached, a set of four or
                // fewer is ignored and no notification is raised.
                if (_scaleRangeSet == null || _scaleRangeSet.Count < value.Count)
                {
                    _scaleRangeSet = value;
                    NotifyPropertyChanged("ScaleRangeSet");
                }
            }
        }

        /// <summary> Gets or sets the value of offset in linear scale mode. </summary>
        public double Offset
        {
            get
            {
                // Without a configurable "offset" constant, the getter reports 0.0 and the setter
                // does nothing.
                return GetPreviewProviderTerminalValue(OffsetTerminalName, 0.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("Offset", OffsetTerminalName, value);
            }
        }

        /// <summary> Gets the range set for the offset value.</summary>
        public Collection<RangeSliderOption> OffsetRangeSet
        {
            get
            {
                // Same four default ranges as the scale slider, kept as a separate collection so
                // each slider can be widened on its own.
                if (_offsetRangeSet == null)
                {
                    _offsetRangeSet = new Collection<RangeSliderOption>(new List<RangeSliderOption>()
                    {
                        new RangeSliderOption("-20 - 20", -20.0, 20.0, 1.0),
                        new RangeSliderOption("-100 - 100", -100.0, 100.0, 5.0),
                        new RangeSliderOption("-1000 - 1,000", -1000.0, 1000.0, 50.0),
                        new RangeSliderOption("-10,000 - 10,000", -10000.0, 10000.0, 500.0)
                    });
                }

                return _offsetRangeSet;
            }
            set
            {
                // Same growth-only rule as ScaleRangeSet: a set with fewer or equal options than
                // the cached one is dropped.
                if (_offsetRangeSet == null || _offsetRangeSet.Count < value.Count)
                {
                    _offsetRangeSet = value;
                    NotifyPropertyChanged("OffsetRangeSet");
                }
            }
        }

        /// <summary> Gets or sets the value of scaled low in normalize range mode. </summary>
        public double ScaledLow
        {
            get
            {
                // The scaled low and high defaults of -1 and 1 match the ones Invoke and
                // IsValueOutOfRange use. Invoke reads these same terminals in both normalize and
                // map modes.
                return GetPreviewProviderTerminalValue(ScaledLowTerminalName, -1.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("ScaledLow", ScaledLowTerminalName, value);
            }
        }

        /// <summary> Gets or sets the value of scaled high in normalize range mode. </summary>
        public double ScaledHigh
        {
            get
            {
                return GetPreviewProviderTerminalValue(ScaledHighTerminalName, 1.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("ScaledHigh", ScaledHighTerminalName, value);
            }
        }

        /// <summary> Gets or sets the value of pre-scaled low in map ranges mode. </summary>
        public double PreScaledLow
        {
            get
            {
                // The pre-scaled bounds are used only by map ranges in Invoke, and they also widen
                // GraphVerticalRange.
                return GetPreviewProviderTerminalValue(PreScaledLowTerminalName, -1.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("PreScaledLow", PreScaledLowTerminalName, value);
            }
        }

        /// <summary> Gets or sets the value of pre-scaled high in map ranges mode. </summary>
        public double PreScaledHigh
        {
            get
            {
                return GetPreviewProviderTerminalValue(PreScaledHighTerminalName, 1.0);
            }
            set
            {
                SetPreviewProviderTerminalValue("PreScaledHigh", PreScaledHighTerminalName, value);
            }
        }
                
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            // Fixed sample values offered as the "sample input" data set through DataTerminalInfo.
            var data = new double[] {
                3.611396, 3.310406, 3.387358, 3.582043, 3.477842, 3.40751, 3.693118, 3.390478, 3.418736, 
                3.435224, 3.667975, 3.683299, 3.649626, 3.623669, 3.51882, 3.343889, 3.568337, 3.47988, 
                3.651431, 3.510464, 0.576229, 0.5409, 0.619002, 0.351463, 0.440904, 0.537647, 0.326239, 
                0.585485, 0.412826, 0.375636, 0.561019, 0.559892, 0.637316, 0.499033, 0.602112, 0.430859, 
                0.613648, 0.690066, 0.479203, 0.4711, 3.408211, 3.654736, 3.313306, 3.698474, 3.349968, 
                3.677547, 3.668002, 3.34741, 3.437481, 3.414633, 3.458741, 3.591243, 3.433712, 3.489665, 
                3.451422, 3.511126, 3.339823, 3.417613, 3.661084, 3.611509, 0.610751, 0.319821, 0.536605, 
                0.614509, 0.478412, 0.666314, 0.514409, 0.332541, 0.67737, 0.567068, 0.427698, 0.660583, 
                0.696023, 0.581121, 0.659003, 0.498715, 0.682884, 0.410987, 0.619155, 0.517917, 3.580149, 
                3.483894, 3.674192, 3.357626, 3.455604, 3.463236, 3.584416, 3.325071, 3.394691, 3.535632, 
                3.390068, 3.557238, 3.579333, 3.619065, 3.680938, 3.606369, 3.465894, 3.532471, 3.627357, 
                3.413552, 0.453647, 0.359648, 0.587312, 0.487799, 0.682275, 0.431732, 0.331972, 0.67189, 
                0.317003, 0.570046, 0.649358, 0.482305, 0.395085, 0.333773, 0.595995, 0.328256, 0.658333, 
                0.466896, 0.323555, 0.558164, 3.347121, 3.556635, 3.445769, 3.424248, 3.419692, 3.613146, 
                3.690041, 3.438484, 3.341097, 3.340963, 3.555919, 3.407668, 3.573114, 3.428947, 3.323123, 
                3.464569, 3.535395, 3.638199, 3.321189, 3.694005, 0.301997, 0.699095, 0.537559, 0.3123, 
                0.570667, 0.551682, 0.380728, 0.64244, 0.414069, 0.416915, 0.362589, 0.698552, 0.418413, 
                0.394561, 0.478068, 0.348696, 0.384074, 0.617197, 0.402865, 0.433257, 3.595451, 3.676931, 
                3.518242, 3.520851, 3.437834, 3.45285, 3.592971, 3.529814, 3.377637, 3.590235, 3.577394, 
                3.519104, 3.65915, 3.65385, 3.523597, 3.581361, 3.382657, 3.618293, 3.342954, 3.333585, 
                0.666776, 0.574603, 0.478096, 0.621973, 0.568717, 0.418225, 0.658798, 0.613634, 0.494883, 
                0.515205, 0.585816, 0.62674, 0.359599, 0.522677, 0.367047, 0.360215, 0.422585, 0.516646, 
                0.685827, 0.383646
            };

            AnalogWaveform<double> waveform = AnalogWaveform<double>.FromArray1D(data);
            // Samples are 0.5 s apart, with a start time at the LabVIEW time origin.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(0.5), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            return waveform;
        }

        #endregion

        #region Reset default waveform
        
        /// <summary>
        /// Generates a default waveform of a sine wave with the same number of samples as the input.
        /// </summary>
        private AnalogWaveform<double> DefaultWaveform(AnalogWaveform<double> input)
        {
            // The phase step is 100π divided by the sample count, so the whole wave always spans
            // 50 cycles whatever its length. For example, 200 samples give a step of π/2 and
            // values 0, 1, 0, -1, and so on. An empty input leaves the loop unrun and gives an
            // empty waveform.
            var numSamples = input.SampleCount;
            var yData = new double[numSamples];

            var rate = Math.PI * 100.0 / (double) numSamples;

            for (int i = 0; i < numSamples; i++)
            {
                yData[i] = Math.Sin(rate * i);
            }

            var waveform = AnalogWaveform<double>.FromArray1D(yData);
            // Copies only the input's sample interval. The start time is reset to the LabVIEW time
            // origin to match InputSignal's setter.
            waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(input.PrecisionTiming.SampleInterval.TotalSeconds), 
                                                                                       PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            return waveform;
        }

        #endregion

        #region Signal input output

        protected override void HandleRuntimeError(int errorCode)
        {
            // Base handling runs first. Then, for error code -20001 only, the input is replaced by
            // a sine of the same length and interval, and the InputSignal setter pushes it to the
            // signal terminal.
            base.HandleRuntimeError(errorCode);

            if (errorCode == -20001)
                InputSignal = DefaultWaveform(InputSignal);
        }

        /// <summary> Gets or sets the input signal. Its value will be sent to the signal port in the SAM node. </summary>
        public AnalogWaveform<double> InputSignal
        {
            get 
            { 
                return _inputSignal; 
            }
            set
            {
                // The value is stored before its timing is rewritten, so a non-null value is
                // required here. The caller's waveform itself gets its start time reset to the
                // LabVIEW time origin, while its sample interval is kept.
                _inputSignal = value;
                var oldInterval = _inputSignal.PrecisionTiming.SampleInterval;
                _inputSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(oldInterval, PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                NotifyPropertyChanged("InputSignal");
                // "Signals" is raised as well, because the graph enumeration starts with the
                // input. HandlePropertyChanged answers "InputSignal" by writing the waveform to
                // the signal terminal.
                NotifyPropertyChanged("Signals");
            }
        }

        /// <summary> Gets the result of passing the input signal through the SAM node. </summary>
        public AnalogWaveform<double> ScaledSignal
        {
            get
            {
                // Until a result arrives, the output side shows the input, so the output graph and
                // data element are not empty.
                return _scaledSignal ?? _inputSignal;
            }
            private set
            {
                // Only HandlePropertyChanged assigns this, after wrapping the "scaled signal"
                // array computed by Invoke.
                _scaledSignal = value;
                NotifyPropertyChanged("ScaledSignal");
                NotifyPropertyChanged("Signals");
            }
        }

        /// <summary> Gets an IEnumerable with signals to be displayed in the right graph </summary>
        public IEnumerable<AnalogWaveform<double>> Signals
        {
            get
            {
                // An iterator, so each enumeration reads the current mode and signals again. The
                // first item is always InputSignal, even when it is null.
                yield return InputSignal;

                // Linear and normalize modes add the computed output. Map mode instead adds a sine
                // of the input's length, generated anew on every enumeration, and adds nothing
                // when there is no input.
                if (IsLinearOrNormalize)
                    yield return ScaledSignal;
                else if (InputSignal != null)
                {
                    yield return DefaultWaveform(InputSignal);
                }
            }
        }

        /// <summary> Gets the data element for the InputDataDialogControl </summary>
        public IDataElement InputDataElement
        {
            get
            {
                // The element reads InputSignal through a lambda, so it always reports the current
                // value rather than the value at creation.
                return new NativeDataElement(() => InputSignal, TPStrings.SAM_InputSignalElementName, TestPanelTitle, SolvaNia.DoubleAnalogWaveform);
            }
        }

        /// <summary> Gets the data element for the OutputDataDialogControl </summary>
        public IDataElement OutputDataElement
        {
            get
            {
                return new NativeDataElement(() => ScaledSignal, TPStrings.SAM_ScaledSignalElementName, TestPanelTitle, SolvaNia.DoubleAnalogWaveform);
            }
        }

        /// <summary> Gets the data element for the left graph </summary>
        public IDataElement LeftGraphDataElement
        {
            get
            {
                // In linear and normalize modes the left graph binds to the output element. In map
                // mode it binds to the input element.
                if (IsLinearOrNormalize)
                    return OutputDataElement;
                else
                    return InputDataElement;
            }
        }

        /// <summary> Gets the data element for the scale for Data-bound mode. </summary>
        public IDataElement ScaleDataElement
        {
            get
            {
                return new NativeDataElement(
                    delegate
                    {
                        // Outside linear mode the element yields null, so scale is only reported
                        // while it applies.
                        if (IsLinear)
                            return Scale;
                        else return null;
                    },
                    TPStrings.SAM_ScaleElementName, TestPanelTitle, SolvaNia.Double);
            }
        }

        /// <summary> Gets the data element for the offset for Data-bound mode. </summary>
        public IDataElement OffsetDataElement
        {
            get
            {
                return new NativeDataElement(
                    delegate
                    {
                        // Offset follows the same rule: it yields null outside linear mode.
                        if (IsLinear)
                            return Offset;
                        else return null;
                    },
                    TPStrings.SAM_OffsetElementName, TestPanelTitle, SolvaNia.Double);
            }
        }

        /// <summary>
        /// Exposes a single input terminal. Its setter routes through InputSignal, so every value
        /// chosen there also reaches the signal terminal, and a sample data set built from
        /// GenerateSampleInputSignal is attached to it.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                var inputTerminalInfo = InitializeDataTerminalInfo(TPStrings.SAM_InputMenuTitle, 
                    (AnalogWaveform<double> signal) => InputSignal = signal,
                    () => InputSignal);
                inputTerminalInfo.AddSampleDataSet(TPStrings.SAM_InputMenuSampleInputLabel, SolvaNia.DoubleAnalogWaveform, (ImageSource)null, GenerateSampleInputSignal);
                yield return inputTerminalInfo;
            }
        }

        #endregion

        #region Logic Handlers

        public override string TestPanelTitle
        {
            get
            {
                return TPStrings.SAM_TestPanelTitle;
            }
        }

        #region Check Range values

        /// <summary>
        /// Override of virtual method.
        /// To provide sanity check on the values of constants passed into the underlying VI.
        /// Checks Scale, Offset, ScaledHigh, ScaledLow, PreScaledHigh, PreScaledLow
        /// (if constant name is one of the 6 mentioned above)
        /// </summary>
        /// <param name="constantName">Parameter constant name.</param>
        /// <param name="message">The message of why the passed in value is considered out of range.</param>
        /// <param name="suggestedValue">Gets set to be the default value of the parameter if the passed in value 
        ///                              is considered to be infinity or NaN.</param>
        /// <returns>True if the passed in value is considered to be out of range, false otherwise.</returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            // Default values used as the suggested replacement. They match the getters' fallbacks
            // and Invoke's defaults, and the map is rebuilt on every call.
            Dictionary<string, double> defaultParamMap = new Dictionary<string, double>()
            { 
                { ScaleTerminalName, (double)1.0 },
                { OffsetTerminalName, (double)0.0 },
                { ScaledLowTerminalName, (double)-1.0 },
                { ScaledHighTerminalName, (double)1.0 },
                { PreScaledLowTerminalName, (double)-1.0 },
                { PreScaledHighTerminalName, (double)1.0 }
            };
 
            // Only the six known parameters that the current preview exposes are checked here, and
            // only for NaN or infinity. Finite values of any size, and every other constant, are
            // left to the base class, which also sets message and suggestedValue on that path.
            // PreviewProvider must be non-null here.
            if (defaultParamMap.ContainsKey(constantName) && PreviewProvider.ConfigurableConstants.Contains(constantName))
            {
                if (Double.IsNaN((double)PreviewProvider[constantName]) ||
                    Double.IsInfinity((double)PreviewProvider[constantName]))
                {
                    suggestedValue = defaultParamMap[constantName];
                    message = SR.ErrMsg_SAM_ValueOutOfRangeErrorMessage;
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        #endregion

        #region Runs the scaling and mapping analysis function.

        /// <summary>
        /// Get the value from inputs and pass it into outputs dictionary to be send to Perform
        /// </summary>
        /// <param name="viName">The VI to execute</param>
        /// <param name="inputs">The inputs</param>
        /// <param name="outputs">The outputs</param>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // A missing or null signal returns early and leaves outputs untouched, so no "scaled
            // signal" entry is produced.
            var signal = inputs.ContainsKey(SignalTerminalName) ? (AnalogWaveform<double>)inputs[SignalTerminalName] : null;
            if (signal == null)
                return;
 
            double[] yData = signal.GetRawData();
            // The output has the same length as the input. If viName matches none of the six
            // identifiers, this all-zero array is still returned.
            double[] result = new double[signal.SampleCount];

            if (viName == LinearScaleSingleChannelFunctionIdentifier || viName == LinearScale1DDBLFunctionIdentifier)
            {
                //Get internal data
                double scale = inputs.ContainsKey(ScaleTerminalName) ? (double)inputs[ScaleTerminalName] : 1.0;
                double offset = inputs.ContainsKey(OffsetTerminalName) ? (double)inputs[OffsetTerminalName] : 0;

                SafeNativeMethods.ScalingAndMappingLinear.Invoke(yData, yData.Count(), scale, offset, result, result.Length);
            }
            else if (viName == NormalizeRangeSingleChannelFunctionIdentifier || viName == NormalizeRange1DDBLFunctionIdentifier)
            {
                //Get internal data
                double scaledHigh = inputs.ContainsKey(ScaledHighTerminalName) ? (double)inputs[ScaledHighTerminalName] : 1.0;
                double scaledLow = inputs.ContainsKey(ScaledLowTerminalName) ? (double)inputs[ScaledLowTerminalName] : -1.0;
 				double resultMin, resultMax;

                // This routine takes the scaled high value before the scaled low value, while the
                // map-range call below takes low before high. Keep that order when editing either
                // call. The returned min and max are not used.
                SafeNativeMethods.ScalingAndMappingNormalizeRange.Invoke(yData, yData.Count(), 
                                                                          scaledHigh, scaledLow,
                                                                          result, result.Length, 
                                                                          out resultMin, out resultMax);
            }
            else if (viName == MapRangesSingleChannelFunctionIdentifier || viName == MapRanges1DDBLFunctionIdentifier)
            {
                //Get internal data
                double preScaledHigh = inputs.ContainsKey(PreScaledHighTerminalName) ? (double)inputs[PreScaledHighTerminalName] : 1.0;
                double preScaledLow = inputs.ContainsKey(PreScaledLowTerminalName) ? (double)inputs[PreScaledLowTerminalName] : -1.0;
                double scaledHigh = inputs.ContainsKey(ScaledHighTerminalName) ? (double)inputs[ScaledHighTerminalName] : 1.0;
                double scaledLow = inputs.ContainsKey(ScaledLowTerminalName) ? (double)inputs[ScaledLowTerminalName] : -1.0;
                double resultMin, resultMax;

                // Arguments run as pre-scaled low and high, then scaled low and high, then the
                // output buffer.
                SafeNativeMethods.ScalingAndMappingMapRange.Invoke(yData, yData.Count(), 
                                                                    preScaledLow, preScaledHigh,
                                                                    scaledLow, scaledHigh,
                                                                    result, result.Length,
                                                                    out resultMin, out resultMax);
            }
            
            // Dictionary.Add throws if outputs already holds "scaled signal", so each call needs a
            // fresh or cleared outputs dictionary.
            outputs.Add(ScaledSignalTerminalName, result);
        }

        #endregion

        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            String property = e.PropertyName;

            switch (property)
            {
                // Switching modes changes every mode-dependent property, so all of them are
                // re-raised for the bound UI to pick up the new layout, labels and graph contents.
                case "SelectedFunctionIdentifier":
                    //Users can switch modes so we need to notify UI to switch too. Then clear out hanging data.
                    NotifyPropertyChanged("IsLinear");
                    NotifyPropertyChanged("IsNormalizeRange");
                    NotifyPropertyChanged("IsMapRange");
                    NotifyPropertyChanged("IsLinearOrNormalize");
                    NotifyPropertyChanged("GraphLabel");
                    NotifyPropertyChanged("LeftGraphDataElement");
                    NotifyPropertyChanged("Signals");
                    NotifyPropertyChanged("ScaledSignal");
                    break;
                case "InputSignal":
                    // Pushes the new input waveform into the preview's signal terminal through the
                    // indexer.
                    this[SignalTerminalName] = InputSignal;
                    break;
                // The terminal names double as property names for constant changes. Each one is
                // re-raised under its view-model property name.
                case ScaleTerminalName:
                    NotifyPropertyChanged("Scale");
                    // Rebuilds the slider options around the new value. The ScaleRangeSet setter
                    // keeps them only if the new set has more options than the current one.
                    ScaleRangeSet = AnalysisTestPanelUtilities.GetPositiveNegativeDoubleRangeSliderOptions(Scale, double.MaxValue, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
                    break;
                case OffsetTerminalName:
                    NotifyPropertyChanged("Offset");
                    OffsetRangeSet = AnalysisTestPanelUtilities.GetPositiveNegativeDoubleRangeSliderOptions(Offset, double.MaxValue, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
                    break;
                case ScaledLowTerminalName:
                    NotifyPropertyChanged("ScaledLow");
                    break;
                case ScaledHighTerminalName:
                    NotifyPropertyChanged("ScaledHigh");
                    break;
                case PreScaledLowTerminalName:
                    NotifyPropertyChanged("PreScaledLow");
                    break;
                case PreScaledHighTerminalName:
                    NotifyPropertyChanged("PreScaledHigh");
                    break;
                // Indexer changes raised by this instance mean a new result may be in place. The
                // "scaled signal" array is wrapped into a waveform using the input's sample
                // interval, so InputSignal must be set by now.
                case ItemIndexerPropertyName:
                        if (sender == this)
                        {
                            var numberArray = (double[])this[ScaledSignalTerminalName];
                            if (numberArray != null)
                            {
                                var signal = AnalogWaveform<double>.FromArray1D(numberArray);
                                signal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(InputSignal.PrecisionTiming.SampleInterval.TotalSeconds), 
                                                                                                            PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                                ScaledSignal = signal;
                                // During a drag in map mode the axis ranges are left alone. They
                                // are refreshed once IsDragging turns false.
                                if (IsMapRange && !IsDragging)
                                {
                                    NotifyPropertyChanged("GraphVerticalRange");
                                    NotifyPropertyChanged("MapGraphVerticalRange");
                                }
                            }
                        }
                    break;
                case "IsDragging":
                    // When a drag ends in map mode, the range refresh skipped during the drag is
                    // issued now.
                    if (!IsDragging && IsMapRange)
                    {
                        NotifyPropertyChanged("GraphVerticalRange");
                        NotifyPropertyChanged("MapGraphVerticalRange");
                    }
                    break;
                default:
                    break;
            }

            // Base handling always runs last, after the view-model notifications above.
            base.HandlePropertyChanged(sender, e);
        }

        public override bool CheckInitialInputValues()
        {
            var returnVal = true;

            // Without a PreviewProvider nothing is checked and the method reports true.
            if( null != PreviewProvider)
            {
                // The flag is set while suggested values are written back and cleared afterwards,
                // so the base class can tell these writes apart from user edits.
                InitialValueCheckingInProcess = true;
                var adjustedParamList = string.Empty;

                // Null names are skipped. Every constant that IsValueOutOfRange flags is
                // overwritten with its suggested value and added to the list of adjusted names.
                foreach (var paramName in (from name in PreviewProvider.ConfigurableConstants
                                            where null != name
                                            select name))
                {
                    string message;
                    object suggestedValue;
                    
                    if (IsValueOutOfRange(paramName, out message, out suggestedValue))
                    {
                        PreviewProvider[paramName] = suggestedValue;
                        returnVal = false;
                        adjustedParamList += paramName + "; ";
                    }
                }

                InitialValueCheckingInProcess = false;

                if( false == returnVal)
                {
                    // Drops the trailing separator. For example, "scale; offset; " becomes "scale;
                    // offset", which is then formatted into the warning shown by PreviewProvider.
                    adjustedParamList = adjustedParamList.Remove(adjustedParamList.Length - "; ".Length);
                    PreviewProvider.CheckInitialInputValuesWarning = string.Format(CultureInfo.InvariantCulture, SR.ErrMsg_InputValuesWarningPrefix, adjustedParamList);
                }
            }

            // True only when nothing had to be adjusted.
            return returnVal;
        }

        #endregion

    }
}
