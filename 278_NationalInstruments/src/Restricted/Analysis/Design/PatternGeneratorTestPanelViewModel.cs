/*
 * Backs a test panel that previews ramp patterns, generated either from a sample count or from a
 * fixed increment, as a waveform or as a double array. Four function identifiers select the mode.
 * They drive the mode-selection tree, the preview source file, the flags the view binds to, and
 * the branch taken in Invoke, which calls native ramp routines and places the result under the
 * ramp pattern terminal. Terminal values are read through the indexer and PreviewProvider.
 * IsValueOutOfRange checks each edited terminal and offers a suggested value, while
 * HandlePropertyChanged turns terminal-name changes into notifications for dependent properties.
 * SignalOut, read after the ramp output changes, also refits the vertical range and decides
 * whether point markers are drawn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;

using NationalInstruments.VI;

using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// The PatternGenerator Test Panel
    /// </summary>
    internal class PatternGeneratorTestPanelViewModel : GenerationAnalysisTestPanelViewModel
    {
        #region IRange

        /// <summary>
        /// Specifies the vertical chart range.
        /// </summary>
        private IRange _verticalRange;

        /// <summary>
        /// gets or sets the vertical range.
        /// </summary>
        public IRange VerticalRange
        {
            // When no range has been assigned, the getter returns a fresh 0 to 1 range without
            // storing it, so the chart has a default until SignalOut computes one.
            get => _verticalRange ?? new Range<double>(0.0, 1.0);
            set
            {
                // A null backing field always accepts the value. Otherwise a notification is
                // raised only when the new range differs by Equals, so repeated SignalOut reads
                // that produce the same range stay quiet.
                if (_verticalRange == null || !_verticalRange.Equals(value))
                {
                    _verticalRange = value;
                    NotifyPropertyChanged(nameof(VerticalRange));
                }
            }
        }

        #endregion

        #region PatternType flag

        /// <summary>
        /// gets a value indicating whether to ramp by samples.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ramp by samples; otherwise, <c>false</c>.
        /// </value>
        public bool IsRampBySamples => SelectedFunctionIdentifier == PatternGeneratorRampBySamplesWaveformFunctionIdentifier ||
                                       SelectedFunctionIdentifier == PatternGeneratorRampBySamplesArrayFunctionIdentifier;

        /// <summary>
        /// gets a value indicating whether this instance is ramp by increment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is ramp by increment; otherwise, <c>false</c>.
        /// </value>
        public bool IsRampByIncrement => SelectedFunctionIdentifier == PatternGeneratorRampByIncrementWaveformFunctionIdentifier ||
                                         SelectedFunctionIdentifier == PatternGeneratorRampByIncrementArrayFunctionIdentifier;

        /// <summary>
        /// Gets a value indicating whether this instance is waveform.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is waveform; otherwise, <c>false</c>.
        /// </value>
        public override bool IsWaveform => SelectedFunctionIdentifier == PatternGeneratorRampBySamplesWaveformFunctionIdentifier ||
                                           SelectedFunctionIdentifier == PatternGeneratorRampByIncrementWaveformFunctionIdentifier;

        /// <summary>
        /// gets a value indicating whether the ramp signal is ascending.
        /// </summary>
        /// <value>
        /// <c>true</c> if the end value is not less than the start value; otherwise, <c>false</c>.
        /// </value>
        public bool IsRampSignalAscending => PreviewProvider == null ||
                                            Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture) >=
                                            Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);

        /// <summary>
        /// gets a value indicating whether the ramp is linear.
        /// </summary>
        /// <value>
        /// <c>true</c> if the ramp is linear; otherwise, <c>false</c>.
        /// </value>
        public bool IsLinear => IsRampByIncrement || PreviewProvider[TypeTerminalName].Equals((ushort)0);

        /// <summary>
        /// gets a value indicating whether the ramp is logarithmic.
        /// </summary>
        /// <value>
        /// <c>true</c> if the ramp is logarithmic; otherwise, <c>false</c>.
        /// </value>
        public bool IsLogarithm => IsRampBySamples && PreviewProvider[TypeTerminalName].Equals((ushort)1);

        #endregion

        #region  TestPanelMode

        /// <summary>Gets the mode form title.</summary>
        /// <value>The mode form title.</value>
        public override string ModeFormTitle => ((IsRampBySamples
                ? TPStrings.PATTERNGEN_RampPatternBySamplesTitle
                : TPStrings.PATTERNGEN_RampPatternByIncrementTitle) +
                                                 " - " +
                                                 (IsWaveform
                                                     ? TPStrings.SIGNALGEN_WaveformTitle
                                                     : TPStrings.SIGNALGEN_DBLArrayTitle));

        #endregion

        #region ModeSelection - Categories and Names

        /// <summary>
        /// Gets the mode selections.
        /// </summary>
        /// <value>The mode selections.</value>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // The tree is built on first access and cached in _modeSelections. It has an
                // unnamed root, two mode children (ramp by samples and ramp by increment), and
                // under each a waveform leaf and a double-array leaf.
                if (_modeSelections == null)
                {
                    TestPanelModeSelectionInfo modeSelectionInfo = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    // Only the leaves carry the four function identifiers that IsRampBySamples,
                    // IsRampByIncrement, IsWaveform and the preview file map compare against; the
                    // mode nodes use the private mode identifiers.
                    TestPanelModeSelectionInfo childInfo = new TestPanelModeSelectionInfo(TPStrings.PATTERNGEN_RampPatternBySamplesCommandLabel, _rampPatternBySamplesModeIdentifier);
                    modeSelectionInfo.AddChild(childInfo);

                    TestPanelModeSelectionInfo grandChildInfo =
                        new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                            PatternGeneratorRampBySamplesWaveformFunctionIdentifier);
                    childInfo.AddChild(grandChildInfo);

                    // The local is reused for the second leaf; the first leaf is already attached
                    // to childInfo, so reassigning the variable leaves it in the tree.
                    grandChildInfo = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        PatternGeneratorRampBySamplesArrayFunctionIdentifier);
                    childInfo.AddChild(grandChildInfo);

                    // childInfo now points at the increment mode node, so the two leaves below
                    // attach to it rather than to the samples node.
                    childInfo = new TestPanelModeSelectionInfo(TPStrings.PATTERNGEN_RampPatternByIncrementCommandLabel, _rampPatternByIncrementModeIdentifier);
                    modeSelectionInfo.AddChild(childInfo);

                    grandChildInfo = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        PatternGeneratorRampByIncrementWaveformFunctionIdentifier);
                    childInfo.AddChild(grandChildInfo);

                    grandChildInfo = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        PatternGeneratorRampByIncrementArrayFunctionIdentifier);
                    childInfo.AddChild(grandChildInfo);

                    _modeSelections = modeSelectionInfo;
                }

                return _modeSelections;
            }
        }

        #endregion

        #region Others

        /// <summary>Gets the test panel title.</summary>
        /// <value>The test panel title.</value>
        public override string TestPanelTitle => TPStrings.PATTERNGEN_TestPanelTitle;

        /// <summary>
        /// The group plot renderer.
        /// </summary>
        private PlotRendererGroup _groupPlotRenderer;

        /// <summary>
        /// gets the group plot renderer.
        /// </summary>
        public PlotRendererGroup GroupPlotRenderer
        {
            get
            {
                // The group is created lazily from the two shared static renderers, line first and
                // point second. AdjustGraphPlot later removes and re-adds the point renderer
                // depending on sample count.
                if (_groupPlotRenderer == null)
                {
                    PlotRenderer[] renderers =
                    {
                        LinePlot,
                        PointPlot
                    };

                    _groupPlotRenderer = new PlotRendererGroup(renderers);
                }

                return _groupPlotRenderer;
            }

            private set => _groupPlotRenderer = value;
        }

        /// <summary>
        /// The point plot renderer.
        /// </summary>
        private static PointPlotRenderer _pointPlotRenderer;

        /// <summary>
        /// gets the point plot.
        /// </summary>
        private static PointPlotRenderer PointPlot
        {
            get
            {
                // The renderer lives in a static field, so every panel instance shares one point
                // renderer object. AdjustGraphPlot's Contains, Remove and Add therefore always act
                // on that same object.
                return _pointPlotRenderer ?? (_pointPlotRenderer = new PointPlotRenderer
                {
                    Fill = TestPanelDefaultPlotBrush,
                    Shape = PointShape.Ellipse,
                    Size = new Size(5, 5),
                    Stroke = TestPanelDefaultPlotBrush,
                    StrokeThickness = 3
                });
            }
        }

        /// <summary>
        /// The line plot renderer.
        /// </summary>
        private static LinePlotRenderer _linePlotRenderer;

        /// <summary>
        /// gets the line plot.
        /// </summary>
        private static LinePlotRenderer LinePlot
        {
            get
            {
                // Also static and shared. The line renderer is never removed from the group, which
                // AdjustGraphPlot relies on when it treats a count of 1 as meaning only the line
                // is present.
                return _linePlotRenderer ?? (_linePlotRenderer = new LinePlotRenderer
                {
                    StrokeThickness = 3,
                    Stroke = TestPanelDefaultPlotBrush
                });
            }
        }

        /// <summary>
        /// gets or sets a value indicating whether [cursor has hidden]. 
        /// </summary>
        /// <value>
        /// <c>true</c> if [cursor has hidden]; otherwise, <c>false</c>.
        /// </value>
        public bool IsCursorHidden
        {
            get => _isCursorHidden;

            set
            {
                // The flag starts true from its field initializer; the setter raises a
                // notification only on an actual change.
                if (!_isCursorHidden.Equals(value))
                {
                    _isCursorHidden = value;
                    NotifyPropertyChanged(nameof(IsCursorHidden));
                }
            }
        }

        /// <summary>
        /// Whether the cursor is hidden.
        /// </summary>
        private bool _isCursorHidden = true;

        /// <summary>
        /// Gets or sets a value indicating whether the vertical axis is fixed.
        /// </summary>
        /// <value><c>true</c> if the vertical axis is fixed; otherwise, <c>false</c>.</value>
        public bool IsVerticalAxisFixed
        {
            get => _isVerticalAxisFixed;

            set
            {
                // Toggling the fixed-axis flag also notifies SignalOut, because SignalOut's getter
                // is where the vertical range is recomputed. Releasing the lock makes the next
                // read refit the range to the current start and end.
                if (!_isVerticalAxisFixed.Equals(value))
                {
                    _isVerticalAxisFixed = value;
                    NotifyPropertyChanged(nameof(IsVerticalAxisFixed));
                    NotifyPropertyChanged(nameof(SignalOut));
                }
            }
        }

        /// <summary>
        /// Gets the signal out.
        /// </summary>
        /// <value>The signal out.</value>
        public object SignalOut
        {
            get
            {
                // SignalOut reads start and end through the indexer on every access. Reading it
                // has side effects on VerticalRange and on the plot group, so each binding refresh
                // may adjust both.
                double begin = Convert.ToDouble(this[StartTerminalName], CultureInfo.InvariantCulture);
                double end = Convert.ToDouble(this[EndTerminalName], CultureInfo.InvariantCulture);
                // The range is refit only when start and end differ and the axis is not fixed.
                // With equal values the span would be zero, so the previous range is kept.
                if (!begin.Equals(end) && !IsVerticalAxisFixed)
                {
                    // Padding is 20 percent of the span on each side. Example: start 0 and end 10
                    // give an offset of 2 and a range of -2 to 12. Start 10 and end 0 give the
                    // same range, because Min and Max order the bounds.
                    double offset = 0.2 * Math.Abs(end - begin);
                    VerticalRange = new Range<double>(Math.Min(begin, end) - offset, Math.Max(begin, end) + offset);
                }

                // The output is either an AnalogWaveform<double> or a double array, matching what
                // Invoke and EmptyOutputSignal store. The sample count of either decides whether
                // point markers stay on the graph.
                Object returnValue = this[RampPatternTerminalName];

                if (returnValue != null)
                {
                    if (returnValue is AnalogWaveform<double>)
                    {
                        AdjustGraphPlot(((AnalogWaveform<double>)returnValue).SampleCount);
                    }
                    else
                    {
                        // Anything that is not a waveform is cast to double[], so a non-null ramp
                        // pattern terminal must hold one of those two types.
                        AdjustGraphPlot(((double[])returnValue).Length);
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Whether the vertical axis is fixed.
        /// </summary>
        private bool _isVerticalAxisFixed;

        /// <summary>
        /// Adjust the ploter for line and point.
        /// </summary>
        /// <param name="numberOfSamples">number of samples.</param>
        private void AdjustGraphPlot(int numberOfSamples)
        {
            // Above PointPlotSampleCountMax samples the point renderer is dropped, so only the
            // line is drawn. The Contains check keeps a repeat call from removing or notifying
            // twice.
            if (numberOfSamples > PointPlotSampleCountMax && GroupPlotRenderer.PlotRenderers.Contains(PointPlot))
            {
                GroupPlotRenderer.PlotRenderers.Remove(PointPlot);
                NotifyPropertyChanged(nameof(GroupPlotRenderer));
            }

            // At or below the limit, the point renderer is appended again when only one renderer,
            // the line, remains. The two branches cannot both run, because their sample-count
            // conditions exclude each other.
            if (numberOfSamples <= PointPlotSampleCountMax && GroupPlotRenderer.PlotRenderers.Count() == 1)
            {
                GroupPlotRenderer.PlotRenderers.Add(PointPlot);
                NotifyPropertyChanged(nameof(GroupPlotRenderer));
            }
        }

        /// <summary>
        /// Gets the this model has data terminal info, which describes an identifier, 
        /// an optional list of types supported and callbacks to update and restore terminal state.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // The panel exposes a single input menu entry with an empty type list and no
                // update or restore callbacks.
                yield return new DataTerminalInfo(
                    TPStrings.PATTERNGEN_InputMenuTitle,
                    Enumerable.Empty<NationalInstruments.DataTypes.ValriTor>(),
                    null,
                    null);
            }
        }

        /// <summary>
        /// Gets the output for preview.
        /// </summary>
        /// <value>The output for preview.</value>
        public override IDataElement OutputDataElement => new NativeDataElement(() => SignalOut, TPStrings.PATTERNGEN_RampPatternElementName, TestPanelTitle, true, IsWaveform ? NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform : NationalInstruments.DataTypes.SolvaNia.DoubleArray1D);

        /// <summary>
        /// Gets or sets the sample rate, derived from the time interval.
        /// </summary>
        /// <value>The sample rate.</value>
        public override double SampleRate
        {
            get
            {
                // A missing dt terminal value is treated as 0, and a 0 interval yields a rate of 0
                // instead of a division by zero. Example: dt 0.001 gives a rate of 1000.
                double interval = Convert.ToDouble(this[DtTerminalName] ?? 0d, CultureInfo.InvariantCulture);
                return interval.Equals(0d) ? 0d : 1d / interval;
            }

            // The setter stores the reciprocal into the dt terminal, so setting 1000 writes an
            // interval of 0.001, and setting 0 writes 0.
            set => this[DtTerminalName] = value.Equals(0d) ? 0d : 1d / value;
        }

        #endregion

        #region Constant Terminal names
        /// <summary>
        /// These strings serve as keys for the terminal indexer and the Invoke dictionaries, and as
        /// property names matched in HandlePropertyChanged. Changing one changes which
        /// notifications are matched as well as which terminal is read.
        /// </summary>
        internal const string TypeTerminalName = "type";
        internal const string StartTerminalName = "start";
        internal const string EndTerminalName = "end";
        internal const string IncrementTerminalName = "increment";
        internal const string RampPatternTerminalName = "ramp pattern";
        internal const string ExcludeEndTerminalName = "exclude end";
        #endregion

        #region Preview

        /// <summary>
        /// Gets the name of the preview source file.
        /// </summary>
        /// <value>The name of the preview source file.</value>
        public override QualifiedName PreviewSourceFileName => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];

        /// <summary>
        /// The _function identifier to qualified name map.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>()
        {
            {
                PatternGeneratorRampBySamplesWaveformFunctionIdentifier,
                new QualifiedName("PatternGeneratorTestPanelPreview_RampBySamples_Waveform.gvi")
            },
            {
                PatternGeneratorRampByIncrementWaveformFunctionIdentifier,
                new QualifiedName("PatternGeneratorTestPanelPreview_RampByIncrement_Waveform.gvi")
            },
            {
                PatternGeneratorRampBySamplesArrayFunctionIdentifier,
                new QualifiedName("PatternGeneratorTestPanelPreview_RampBySamples_DBLArray.gvi")
            },
            {
                PatternGeneratorRampByIncrementArrayFunctionIdentifier,
                new QualifiedName("PatternGeneratorTestPanelPreview_RampByIncrement_DBLArray.gvi")
            }
        };

        #endregion

        #region NumberOfSamples

        /// <summary>
        /// gets the number of samples description.
        /// </summary>
        public string NumberOfSamplesDescription
        {
            get
            {
                // A count is shown only in increment mode; in samples mode the description is
                // empty.
                if (IsRampByIncrement)
                {
                    double end = Convert.ToDouble(this[EndTerminalName], CultureInfo.InvariantCulture);
                    double begin = Convert.ToDouble(this[StartTerminalName], CultureInfo.InvariantCulture);
                    double increment = Convert.ToDouble(this[IncrementTerminalName], CultureInfo.InvariantCulture);

                    // The quotient is truncated toward zero before the end point is added back.
                    // Example: start 0, end 10 and increment 2 give 5 steps and a count of 6. A
                    // non-positive quotient, such as start 10, end 0 and increment 2, shows 0.
                    int numberOfSamples = (int)((end - begin) / increment);
                    int count = numberOfSamples <= 0 ? 0 : numberOfSamples + 1;

                    // N0 formatting uses the current culture, so the count gets that culture's
                    // group separators and no decimals.
                    return string.Format(CultureInfo.CurrentCulture, "{0:N0}", count);
                }

                return string.Empty;
            }
        }

        #endregion

        #region Increment Slider

        /// <summary>
        /// The selected increment.
        /// </summary>
        private double _selectedIncrement;

        /// <summary>
        /// The minimum increment
        /// </summary>
        private double _minIncrement = 0.005;

        /// <summary>
        /// The maximum increment
        /// </summary>
        private double _maxIncrement = 0.0117;

        /// <summary>
        /// The collection of RangeSliderOptions for the increment slider.
        /// </summary>
        private Collection<RangeSliderOption> _incrementRangeSliderOptions;

        /// <summary>
        /// Gets or sets the collection of RangeSliderOptions for the increment slider.
        /// </summary>
        /// <value>The collection of RangeSliderOptions for the increment slider.</value>
        public Collection<RangeSliderOption> IncrementRangeSliderOptions
        {
            // On first access the options are built around the increment terminal's current value.
            // This can widen _minIncrement and _maxIncrement before the cached collection is
            // returned.
            get => _incrementRangeSliderOptions ?? (_incrementRangeSliderOptions = GetIncrementRangeSliderOptions(Convert.ToDouble(this[IncrementTerminalName], CultureInfo.InvariantCulture)));
            set
            {
                // The setter reads value[0], so a replacement must hold at least one option. It is
                // ignored when the current collection already contains that first option, which
                // avoids a redundant notification.
                if (_incrementRangeSliderOptions == null || !_incrementRangeSliderOptions.Contains(value[0]))
                {
                    _incrementRangeSliderOptions = value;
                    NotifyPropertyChanged(nameof(IncrementRangeSliderOptions));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected increment. 
        /// </summary>
        /// <value>increment.</value>
        public double SelectedIncrement
        {
            get => _selectedIncrement;
            set
            {
                // Equal values return early, which also ends the round trip between this setter
                // and UpdateIncrementSlider.
                if (_selectedIncrement.Equals(value))
                {
                    return;
                }

                _selectedIncrement = value;

                NotifyPropertyChanged(nameof(SelectedIncrement));
                // The value is written back only when the terminal differs. This stops the slider
                // from rewriting a terminal whose change started this update through
                // UpdateIncrementSlider.
                if (!Convert.ToDouble(this[IncrementTerminalName], CultureInfo.InvariantCulture).Equals(value))
                {
                    this[IncrementTerminalName] = _selectedIncrement;
                }

                // A value outside the current slider bounds rebuilds the options so the slider can
                // show it; GetIncrementRangeSliderOptions moves the stored bounds as a side
                // effect.
                if (_selectedIncrement > _maxIncrement || _selectedIncrement < _minIncrement)
                {
                    IncrementRangeSliderOptions = GetIncrementRangeSliderOptions(_selectedIncrement);
                }
            }
        }

        /// <summary>
        /// Gets the range slider options.
        /// </summary>
        /// <returns>The RangeSliderOption collection.</returns>
        private Collection<RangeSliderOption> GetIncrementRangeSliderOptions(double incrementValue)
        {
            // The stored bounds move only when the value falls outside them. A value inside keeps
            // the existing bounds, and only the option object is rebuilt.
            if (_minIncrement > incrementValue || _maxIncrement < incrementValue)
            {
                if (incrementValue < 0)
                {
                    // For a negative value, doubling gives the more negative lower bound and 0.67
                    // gives the upper one. Example: -0.02 gives bounds of -0.04 to -0.0134.
                    _minIncrement = incrementValue * 2;
                    _maxIncrement = incrementValue * .67;
                }
                else
                {
                    // Otherwise the bounds run from half the value to 1.17 times it. Example: 0.02
                    // gives 0.01 to 0.0234.
                    _minIncrement = incrementValue / 2;
                    _maxIncrement = incrementValue * 1.17;
                }
            }

            // The slider step is one percent of the bound width; for 0.01 to 0.0234 that is
            // 0.000134.
            var rate = (_maxIncrement - _minIncrement) * .01;

            // A single option is returned, labelled with both bounds in invariant G format joined
            // by " - ", for example 0.01 - 0.0234.
            return new Collection<RangeSliderOption>(
                new List<RangeSliderOption>
                {
                    new RangeSliderOption(string.Format(CultureInfo.InvariantCulture, "{0:G}", _minIncrement) + " - " + string.Format(CultureInfo.InvariantCulture, "{0:G}", _maxIncrement), _minIncrement, _maxIncrement, rate)
                });
        }

        /// <summary>
        /// Update the increment Slider.
        /// </summary>
        private void UpdateIncrementSlider()
        {
            // Runs when the increment terminal changes and brings SelectedIncrement in line with
            // the terminal.
            double terminalValue = Convert.ToDouble(this[IncrementTerminalName], CultureInfo.InvariantCulture);
            // Object.Equals boxes both doubles and compares them by value, so a matching value
            // skips the update.
            if (!Equals(SelectedIncrement, terminalValue))
            {
                // The bounds are rebuilt here before SelectedIncrement is set. As a result the
                // setter's own range check then finds the value inside and does not rebuild a
                // second time.
                if (terminalValue > _maxIncrement || terminalValue < _minIncrement)
                {
                    IncrementRangeSliderOptions = GetIncrementRangeSliderOptions(terminalValue);
                }

                // SelectedIncrement's setter finds that the terminal already holds this value, so
                // it does not write it back.
                SelectedIncrement = terminalValue;
            }
        }

        #endregion


        #region TestPanelMode-Identifier
        /// <summary>
        /// The PatternGenerator RampBySamples mode identifier.
        /// </summary>
        private static readonly string _rampPatternBySamplesModeIdentifier = "RampPatternBySamples";

        /// <summary>
        /// The PatternGenerator RampByIncrement mode identifier.
        /// </summary>
        private static readonly string _rampPatternByIncrementModeIdentifier = "RampPatternByIncrement";

        /// <summary>
        /// The PatternGenerator RampBySamplesWaveform FunctionIdentifier.
        /// </summary>
        internal static readonly string PatternGeneratorRampBySamplesWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PatternGeneratorRampBySamplesWaveform);

        /// <summary>
        /// The PatternGenerator RampBySamplesArray FunctionIdentifier.
        /// </summary>
        private static readonly string PatternGeneratorRampBySamplesArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PatternGeneratorRampBySamplesArray);

        /// <summary>
        /// The PatternGenerator RampByIncrementWaveform FunctionIdentifier.
        /// </summary>
        internal static readonly string PatternGeneratorRampByIncrementWaveformFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PatternGeneratorRampByIncrementWaveform);

        /// <summary>
        /// The PatternGenerator RampByIncrementArray FunctionIdentifier.
        /// </summary>
        private static readonly string PatternGeneratorRampByIncrementArrayFunctionIdentifier =
            PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.PatternGeneratorRampByIncrementArray);
        #endregion

        /// <summary>
        /// Default time interval.
        /// </summary>
        private const double DefaultTimeInterval = 1d;

        /// <summary>
        /// The _mode selections.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections;

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternGeneratorTestPanelViewModel"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="testPanelHost">The test panel host.</param>
        public PatternGeneratorTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost)
        {
        }

        #endregion

        /// <summary>
        /// Determines whether [contains invalid value for] [the specified constant name].
        /// </summary>
        /// <param name="constantName">Name of the constant.</param>
        /// <param name="message">The message.</param>
        /// <param name="suggestedValue">The suggested value.</param>
        /// <returns>The validation result.</returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            // Each block handles one terminal name. The first failed check sets message and
            // suggestedValue and returns true. A name that passes, or that has no block here,
            // falls through to the base check.
            if (constantName == TypeTerminalName)
            {
                // The type terminal accepts only 0 or 1; any higher value suggests 0.
                ushort type = Convert.ToUInt16(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                double begin = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                double end = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);

                if (type > 1)
                {
                    message = ErrMsg.ErrMsg_RampPattern_Type;
                    suggestedValue = (ushort)0;
                    return true;
                }

                // Type 1, the value IsLogarithm tests for, needs both start and end above 0;
                // otherwise 0 is suggested.
                if (type == 1)
                {
                    if (begin <= 0 || end <= 0)
                    {
                        message = ErrMsg.ErrMsg_RampPattern_CanNotSelectLogType;
                        suggestedValue = (ushort)0;
                        return true;
                    }
                }
            }

            if (constantName == DtTerminalName)
            {
                // The dt terminal holds an interval in seconds, and value is its reciprocal rate,
                // with 0 kept as 0.
                double terminalValue = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                double value = terminalValue.Equals(0) ? 0d : 1 / terminalValue;

                // The interval is converted to ticks. It is rejected when the ticks are negative
                // or exceed DateTime.MaxValue, or when the rate is a special value, not positive,
                // above MaxValidSampleRate, or so small that its interval exceeds
                // PrecisionTimeSpan.MaxValue. Example: an interval of 0 gives a rate of 0, fails
                // the positive test and suggests 0.001.
                long intervalTicks = (long)(TimeSpan.TicksPerSecond * terminalValue);
                bool isValidInterval = intervalTicks <= DateTime.MaxValue.Ticks && intervalTicks >= 0 &&
                    !(value.IsSpecialValue()) &&
                    !(value <= 0.0) &&
                    !(value > MaxValidSampleRate) &&
                    !(value < 1 / PrecisionTimeSpan.MaxValue.TotalSeconds && value > 0.0);

                if (!isValidInterval)
                {
                    message = ErrMsg.ErrMsg_RampPattern_TimeIntervalSpecialValue;
                    suggestedValue = 0.001;
                    return true;
                }
            }

            if (constantName == SamplesTerminalName)
            {
                int samples = Convert.ToInt32((PreviewProvider[constantName]), CultureInfo.InvariantCulture);

                // Only a negative sample count is rejected here, with 1000 suggested. Large counts
                // are limited separately by IsInvalidInputIncluded against SampleCountLimit.
                if (samples < 0)
                {
                    suggestedValue = 1000;
                    message = ErrMsg.ErrMsg_RampPattern_NumberOfSamples;
                    return true;
                }
            }

            if (constantName == StartTerminalName)
            {
                double terminalValue = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);

                // A special start value gets a suggested replacement. In increment mode it is the
                // point 100 increments before end, so end 1 with increment 0.01 gives 0. Otherwise
                // it is 0 for a linear ramp or 1e-9 for a logarithmic one.
                if (terminalValue.IsSpecialValue())
                {
                    if (IsRampByIncrement)
                    {
                        double end = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);
                        double increment = Convert.ToDouble(PreviewProvider[IncrementTerminalName], CultureInfo.InvariantCulture);
                        suggestedValue = end - 100 * increment;
                    }
                    else
                    {
                        suggestedValue = IsLinear ? 0.0 : 1e-9;
                    }

                    message = ErrMsg.ErrMsg_RampPattern_Start;
                    return true;
                }

                // A logarithmic ramp needs a positive start, so zero or less suggests 1e-9.
                if (terminalValue <= 0.0 && IsLogarithm)
                {
                    suggestedValue = 1e-9;
                    message = ErrMsg.ErrMsg_RampPattern_StartForLog;
                    return true;
                }

                // In increment mode, start, end and increment must agree: the increment's sign
                // must point from start toward end, and the span must cover at least one
                // increment. Example: start 5, end 0 and increment 1 fail, because a positive
                // increment cannot descend.
                if (IsRampByIncrement)
                {
                    double terminalValue2 = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);
                    double increment = Convert.ToDouble(PreviewProvider[IncrementTerminalName], CultureInfo.InvariantCulture);

                    if (((increment < 0) && (terminalValue < terminalValue2)) || ((increment > 0) && (terminalValue > terminalValue2)) ||
                        (Math.Abs(terminalValue2 - terminalValue) < Math.Abs(increment)))
                    {
                        // The suggestion is the current start, so the message reports the
                        // combination while leaving the value as typed. The output is emptied so
                        // the previous ramp is not shown, and the ascending flag is re-notified.
                        suggestedValue = terminalValue;
                        message = ErrMsg.ErrMsg_RampPattern_ByIncrementInvalidCombination;

                        NotifyPropertyChanged(nameof(IsRampSignalAscending));
                        EmptyOutputSignal();
                        return true;
                    }

                    // The implied sample count, span over increment plus 1, must not exceed
                    // 1000000. Example: start 0, end 1 and increment 0.0000001 give about 10000001
                    // samples and are rejected.
                    if (((terminalValue2 - terminalValue) / increment) + 1 > 1000000)
                    {
                        suggestedValue = terminalValue;
                        message = ErrMsg.ErrMsg_Generation_InvalidSampleNum;
                        EmptyOutputSignal();
                        return true;
                    }
                }
            }

            if (constantName == EndTerminalName)
            {
                double terminalValue = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);

                // A special end value suggests the point 100 increments past start in increment
                // mode, so start 0 with increment 0.01 gives 1. Otherwise the suggestion is 1.0.
                if (terminalValue.IsSpecialValue())
                {
                    if (IsRampByIncrement)
                    {
                        double start = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                        double increment = Convert.ToDouble(PreviewProvider[IncrementTerminalName], CultureInfo.InvariantCulture);
                        suggestedValue = start + 100 * increment;
                    }
                    else
                    {
                        suggestedValue = 1.0;
                    }

                    message = ErrMsg.ErrMsg_RampPattern_End;
                    return true;
                }

                // A logarithmic ramp also needs a positive end, and 1.0 is suggested.
                if (terminalValue <= 0.0 && IsLogarithm)
                {
                    suggestedValue = 1.0;
                    message = ErrMsg.ErrMsg_RampPattern_EndForLog;
                    return true;
                }

                if (IsRampByIncrement)
                {
                    double terminalValue2 = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                    double increment = Convert.ToDouble(PreviewProvider[IncrementTerminalName], CultureInfo.InvariantCulture);

                    // Same combination test, seen from the end's side. Here equal start and end
                    // also fail the sign checks, and the span test catches them anyway for any
                    // nonzero increment.
                    if (((increment < 0) && (terminalValue2 <= terminalValue)) || ((increment > 0) && (terminalValue2 >= terminalValue)) ||
                        (Math.Abs(terminalValue - terminalValue2) < Math.Abs(increment)))
                    {
                        suggestedValue = terminalValue;
                        message = ErrMsg.ErrMsg_RampPattern_ByIncrementInvalidCombination;

                        NotifyPropertyChanged(nameof(IsRampSignalAscending));
                        EmptyOutputSignal();
                        return true;
                    }

                    // Same 1000000-sample ceiling, computed from end minus start over the
                    // increment.
                    if (((terminalValue - terminalValue2) / increment) + 1 > 1000000)
                    {
                        suggestedValue = terminalValue;
                        message = ErrMsg.ErrMsg_Generation_InvalidSampleNum;
                        EmptyOutputSignal();
                        return true;
                    }
                }
            }

            if (constantName == IncrementTerminalName)
            {
                // For the increment terminal, start and end are read first, because both the
                // suggestion and the checks depend on the span between them.
                double terminalValue = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                double terminalValue2 = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);
                double value = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);

                if (value.IsSpecialValue() || value.Equals(0))
                {
                    // A special or zero increment suggests the power of ten at or above one
                    // percent of the span, signed toward end. Example: start 0 and end 5 give
                    // 0.05; log10 is about -1.3, which rounds up to -1, giving 0.1. Start 5 and
                    // end 0 give -0.1.
                    double increment = Math.Pow(10, Math.Ceiling(Math.Log10(Math.Abs(terminalValue2 - terminalValue) * 0.01)));
                    suggestedValue = terminalValue < terminalValue2 ? increment : increment * -1;
                    message = ErrMsg.ErrMsg_RampPattern_Increment;
                    return true;
                }

                // A nonzero increment fails when its sign points away from end, or when it is
                // larger than the whole span. The typed value is kept as the suggestion and the
                // output is emptied.
                if (((value < 0) && (terminalValue < terminalValue2)) || ((value > 0) && (terminalValue > terminalValue2)) ||
                    (Math.Abs(terminalValue2 - terminalValue) < Math.Abs(value)))
                {
                    suggestedValue = value;
                    message = ErrMsg.ErrMsg_RampPattern_ByIncrementInvalidCombination;

                    EmptyOutputSignal();
                    return true;
                }

                // Finally, the implied count must stay within 1000000 samples, as for start and
                // end.
                if (((terminalValue2 - terminalValue) / value) + 1 > 1000000)
                {
                    suggestedValue = value;
                    message = ErrMsg.ErrMsg_Generation_InvalidSampleNum;
                    EmptyOutputSignal();
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        #region Handle RuntimeError and PropertyChanged
        /// <summary>
        /// Handles the runtime error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        protected override void HandleRuntimeError(int errorCode)
        {
            // The base handler always runs first. Only error code -20001 gets the extra handling
            // below, which resets the input that determines the output size.
            base.HandleRuntimeError(errorCode);

            if (errorCode == -20001)
            {
                if (IsRampBySamples)
                {
                    // In samples mode the sample count is set back to 1000, with a message.
                    PreviewProvider.SetValueWithinRange(SamplesTerminalName, 1000, ErrMsg.ErrMsg_RampPattern_BySamplesOutOfMemory);
                }

                if (IsRampByIncrement)
                {
                    double begin = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                    double end = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);

                    // In increment mode the increment is replaced using the same power-of-ten rule
                    // as IsValueOutOfRange, signed from start toward end, so a span of 5 gives
                    // 0.1.
                    double increment = Math.Pow(10, Math.Ceiling(Math.Log10(Math.Abs(end - begin) * 0.01)));
                    PreviewProvider.SetValueWithinRange(
                        IncrementTerminalName,
                        begin < end ? increment : increment * -1,
                        ErrMsg.ErrMsg_RampPattern_ByIncrementOutOfMemory);
                }
            }
        }

        /// <summary>
        /// Handles the property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Terminal names appear here as property names, so a change to a terminal value maps
            // to the dependent view properties. The base handler runs afterwards for every name,
            // including the unmatched ones.
            switch (e.PropertyName)
            {
                // Switching function changes both mode flags the view binds to.
                case nameof(SelectedFunctionIdentifier):
                    NotifyPropertyChanged(nameof(IsRampBySamples));
                    NotifyPropertyChanged(nameof(IsRampByIncrement));
                    break;

                // An increment change refreshes the count text and resynchronises the slider
                // through UpdateIncrementSlider.
                case IncrementTerminalName:
                    NotifyPropertyChanged(nameof(NumberOfSamplesDescription));
                    UpdateIncrementSlider();
                    break;

                case DtTerminalName:
                case SamplesTerminalName:
                    NotifyPropertyChanged(nameof(SelectedSampleRateDescription));
                    UpdateDurationSlider(false);
                    break;

                // A new ramp output triggers a SignalOut read, which is where the vertical range
                // and the point renderer are adjusted.
                case RampPatternTerminalName:
                    NotifyPropertyChanged(nameof(SignalOut));
                    break;

                // Start or end can flip the ramp direction, and in increment mode they also change
                // the sample count.
                case StartTerminalName:
                case EndTerminalName:
                    NotifyPropertyChanged(nameof(IsRampSignalAscending));
                    if (IsRampByIncrement)
                    {
                        NotifyPropertyChanged(nameof(NumberOfSamplesDescription));
                    }

                    break;
            }

            base.HandlePropertyChanged(sender, e);
        }

        #endregion

        #region Invoke

        /// <summary>
        /// Invokes the specified vi name.
        /// </summary>
        /// <param name="viName">Name of the vi.</param>
        /// <param name="inputs">The inputs.</param>
        /// <param name="outputs">The outputs.</param>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // Invoke receives terminal values in inputs and adds the ramp pattern to outputs, plus
            // the sample count in increment mode. A waveform with a zero interval short-circuits
            // to an empty waveform.
            if (IsWaveform)
            {
                if (Convert.ToDouble(inputs[DtTerminalName], CultureInfo.InvariantCulture).Equals(0.0))
                {
                    outputs.Add(RampPatternTerminalName, GetEmptyWaveform());
                    return;
                }
            }

            // Invalid combinations or too many samples produce an empty result of the current type
            // instead of calling the native routines. The check reads the values from
            // PreviewProvider.
            if (IsInvalidInputIncluded())
            {
                if (IsWaveform)
                {
                    outputs.Add(RampPatternTerminalName, GetEmptyWaveform());
                }
                else
                {
                    outputs.Add(RampPatternTerminalName, new double[0]);
                }

                return;
            }

            // These are unboxing casts, so the inputs must hold exactly double values. Array mode
            // uses a fixed dt of 1 in place of the dt terminal.
            double end = (double)inputs[EndTerminalName];
            double begin = (double)inputs[StartTerminalName];
            double dt = IsWaveform ? (double)inputs[DtTerminalName] : 1;

            int length = 0;
            double[] rampPattern;
            double t0, dtEnd;

            // The viName argument, not SelectedFunctionIdentifier, chooses the native routine. Any
            // name other than the two samples identifiers takes the increment path.
            if (viName == PatternGeneratorRampBySamplesWaveformFunctionIdentifier ||
                viName == PatternGeneratorRampBySamplesArrayFunctionIdentifier)
            {
                // Samples mode also needs exactly ushort, bool and int inputs. The buffer is
                // allocated to the requested length, and that size is passed along with it.
                ushort type = (ushort)inputs[TypeTerminalName];
                bool excludeEnd = (bool)inputs[ExcludeEndTerminalName];
                length = (int)inputs[SamplesTerminalName];
                rampPattern = new double[length];
                SafeNativeMethods.RampPatternBySamples.Invoke(
                    begin,
                    end,
                    ref excludeEnd,
                    type,
                    dt,
                    length,
                    rampPattern,
                    length,
                    out t0,
                    out dtEnd);
            }
            else
            {
                // Increment mode calls the routine twice. The first call passes no buffer and a
                // size of 0 and reads back length; the second fills an array of that length.
                double increment = (double)inputs[IncrementTerminalName];
                SafeNativeMethods.RampPatternByIncrement.Invoke(
                    begin,
                    end,
                    increment,
                    dt,
                    out length,
                    out dtEnd,
                    out t0,
                    null,
                    length);

                // The computed count is published under the samples terminal so the panel can show
                // it.
                outputs.Add(SamplesTerminalName, length);

                rampPattern = new double[length];
                // The second call receives the allocated array together with its length, and it
                // overwrites length, t0 and dtEnd again through its out parameters.
                SafeNativeMethods.RampPatternByIncrement.Invoke(
                    begin,
                    end,
                    increment,
                    dt,
                    out length,
                    out dtEnd,
                    out t0,
                    rampPattern,
                    length);
            }

            // A non-positive dt or an empty result yields a null output, which SignalOut passes
            // through without adjusting the plot.
            if (dt <= 0.0 || length < 1)
            {
                outputs.Add(RampPatternTerminalName, null);
                return;
            }

            if (IsWaveform)
            {
                // The waveform takes dtEnd, returned by the native call, as its regular interval
                // and starts at LabVIEW time zero in UTC.
                AnalogWaveform<double> waveform = AnalogWaveform<double>.FromArray1D(rampPattern);
                waveform.PrecisionTiming =
                    PrecisionWaveformTiming.CreateWithRegularInterval(
                        PrecisionTimeSpan.FromSeconds(dtEnd),
                        PrecisionDateTime.FromLabViewTime(0L, 0L, DateTimeKind.Utc));
                outputs.Add(RampPatternTerminalName, waveform);
            }
            else
            {
                outputs.Add(RampPatternTerminalName, rampPattern);
            }
        }

        /// <summary>
        /// Empties the output waveform.
        /// </summary>
        public override void EmptyOutputSignal()
        {
            // Replaces the ramp output with an empty value of the current type, either a
            // zero-sample waveform or an empty array, so the preview no longer holds the previous
            // ramp.
            if (IsWaveform)
            {
                this[RampPatternTerminalName] = GetEmptyWaveform();
            }
            else
            {
                this[RampPatternTerminalName] = new double[0];
            }
        }

        /// <summary>
        /// Determines whether [is invalid input included].
        /// </summary>
        /// <returns>True/false indicating whether invalid input is included</returns>
        private bool IsInvalidInputIncluded()
        {
            // Increment mode repeats the combination and 1000000-sample checks from
            // IsValueOutOfRange. Samples mode only compares the sample count against
            // SampleCountLimit.
            if (IsRampByIncrement)
            {
                double begin = Convert.ToDouble(PreviewProvider[StartTerminalName], CultureInfo.InvariantCulture);
                double end = Convert.ToDouble(PreviewProvider[EndTerminalName], CultureInfo.InvariantCulture);
                double increment = Convert.ToDouble(PreviewProvider[IncrementTerminalName], CultureInfo.InvariantCulture);

                return ((increment < 0) && (begin < end))
                       || ((increment > 0) && (begin > end))
                       || (Math.Abs(end - begin) < Math.Abs(increment))
                       || ((((end - begin) / increment) + 1) > 1000000);
            }

            return Convert.ToInt32(PreviewProvider[SamplesTerminalName], CultureInfo.InvariantCulture) > SampleCountLimit;
        }

        /// <summary>
        /// Gets the empty waveform.
        /// </summary>
        /// <returns>The empty waveform.</returns>
        private AnalogWaveform<double> GetEmptyWaveform()
        {
            // A zero-length waveform still gets timing, an interval of 0 seconds at LabVIEW time
            // zero, so consumers see the same timing shape as in generated waveforms.
            return new AnalogWaveform<double>(0)
            {
                PrecisionTiming =
                    PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(0.0),
                        PrecisionDateTime.FromLabViewTime(0L, 0L, DateTimeKind.Utc))
            };
        }
        #endregion
    }
}
