/*
 * View model for a curve-fitting test panel: the user loads a regularly sampled waveform, narrows
 * it to a time range in seconds, and runs either a linear fit or a general polynomial fit over
 * that range. Setting InputSignal resets the range to the whole signal; each range change raises
 * CroppedInputSignal, which HandlePropertyChanged writes into the "signal" terminal through the
 * indexer. Invoke reads the terminal inputs, calls LinearFit or PolynomialFit, and adds the slope
 * and intercept or the coefficients, the residue and a best-fit waveform to the outputs. Getters
 * such as OutputSignal, FittingModel and Residue read those terminal values back through the
 * indexer and are re-raised when the indexer changes. The algorithm terminal caps the polynomial
 * order at 14 for algorithm 5 and 25 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static NationalInstruments.Analysis.Design.SafeNativeMethods;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;

#pragma warning disable 419

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Keeps the input waveform and fitting range locally, and keeps every fit parameter and result
    /// in terminals reached through the base indexer, PreviewProvider and the inputs and outputs
    /// dictionaries of Invoke.
    /// </summary>
    internal class CurveFittingTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        /// <summary>
        /// Built on the first read of ModeSelections and reused afterwards, so the mode menu tree
        /// is created at most once per instance.
        /// </summary>
        private TestPanelModeSelectionInfo _modeSelections = null;
        /// <summary>
        /// The single-channel identifiers select the mode and the preview file; the
        /// multiple-channel identifiers are only mapped back to these by
        /// TranslateToEquivalentSingleChannelFunctionIdentifier.
        /// </summary>
        private static readonly string _curveFittingLinearWaveformSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearFitWaveformSingleChannel);
        private static readonly string _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.GeneralPolynomialFitWaveformSingleChannel);
        private static readonly string _curveFittingLinearWaveformMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.LinearFitWaveformMultipleChannel);
        private static readonly string _curveFittingGeneralPolynomialWaveformMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.GeneralPolynomialFitWaveformMultipleChannel);
        /// <summary>
        /// Compared against the algorithm terminal: when it equals 5, the order limit is 14; for
        /// any other value, MaximumOrderForAlgorithm allows 25.
        /// </summary>
        private const ushort CholeskyAlgorithm = 5;
        private const int MaximumPolynomialOrderForCholeskyAlgorithm = 14;

        /// <summary>
        /// Only ever null or a waveform with a regular sample interval, because the InputSignal
        /// setter rejects anything else.
        /// </summary>
        private AnalogWaveform<double> _inputSignal;
        /// <summary>
        /// Offsets in seconds from the first sample; SetMinimumFittingRange and
        /// SetMaximumFittingRange keep the minimum no greater than the maximum.
        /// </summary>
        private double _fittingRangeMinimum;
        private double _fittingRangeMaximum;

        // Terminal Names
        private const string ToleranceTerminalName = "tolerance";
        private const string SlopeTerminalName = "slope";
        private const string ResidueTerminalName = "residue";
        private const string InterceptTerminalName = "intercept";
        private const string PolynomialCoefficientsTerminalName = "polynomial coefficients";
        private const string MethodTerminalName = "method";
        private const string AlgorithmTerminalName = "algorithm";
        private const string SignalTerminalName = "signal";
        private const string WeightTerminalName = "weight";
        private const string ParameterBoundsTerminalName = "parameter bounds";
        private const string CoefficientConstraintTerminalName = "coefficient constraint";
        internal const string BestLinearFitTerminalName = "best linear fit";
        internal const string BestPolynomialFitTerminalName = "best polynomial fit";
        internal const string PolynomialOrderTerminalName = "polynomial order";

        /// <summary>
        /// Static and created lazily by LineRenderer and PointRenderer, so every panel instance
        /// shares the same two renderer objects.
        /// </summary>
        private static PlotRenderer _linePlotRenderer = null;
        private static PlotRenderer _pointPlotRenderer = null;
        /// <summary>
        /// Starts as the shared point renderer; AdjustGraphPlot swaps it for the line renderer once
        /// a long signal is loaded.
        /// </summary>
        private PlotRenderer _renderer = PointRenderer;

        /// <summary>
        /// PreviewSourceFileName looks up SelectedFunctionIdentifier here, so it needs one of these
        /// two single-channel keys; any other key makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>()
        {
            {
                _curveFittingLinearWaveformSingleChannelFunctionIdentifier,
                new QualifiedName("CurveFittingTestPanelPreview_LinearFit.gvi")
            },
            {
                _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier,
                new QualifiedName("CurveFittingTestPanelPreview_PolynomialFit.gvi")
            }
        };

        /// <summary>
        /// Constructor for CurveFittingTestPanelViewModel.
        /// </summary>
        /// <param name="view">The PlatformVisual hosting the main view control.</param>
        /// <param name="testPanelHost">The composition host for the test panel.</param>
        public CurveFittingTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Returns a collection of RangeSliderOptions that can be bound to a RangeSlider.
        /// </summary>
        public Collection<RangeSliderOption> PolynomialOrderRangeSet
        {
            // Builds a new collection on each read; HandlePropertyChanged raises this property
            // whenever the indexer changes, so the slider rebinds after the algorithm terminal
            // changes.
            get
            {
                // The upper option ends at 14 for algorithm 5 and at 25 otherwise, matching the
                // limits from MaximumOrderForAlgorithm that IsValueOutOfRange enforces.
                if (Algorithm == CholeskyAlgorithm)
                {
                    return
                        new Collection<RangeSliderOption>(new List<RangeSliderOption>
                        {
                            new RangeSliderOption("0 - 5", 0d, 5d, 1d),
                            new RangeSliderOption("5 - 14", 5d, 14d, 1d)
                        });
                }
                else
                {
                    return
                        new Collection<RangeSliderOption>(new List<RangeSliderOption>
                        {
                            new RangeSliderOption("0 - 5", 0d, 5d, 1d),
                            new RangeSliderOption("5 - 25", 5d, 25d, 1d)
                        });
                }
            }
        }

        /// <summary>
        /// True only when the selected identifier is the single-channel linear one; for any other
        /// identifier both this and IsPolynomialFitting are false.
        /// </summary>
        public bool IsLinearFitting => SelectedFunctionIdentifier == _curveFittingLinearWaveformSingleChannelFunctionIdentifier;

        public bool IsPolynomialFitting => SelectedFunctionIdentifier == _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier;

        public PlotRenderer InputPlotRenderer
        {
            get { return _renderer; }
            set
            {
                // Skipping the notification when the same renderer is assigned avoids redundant
                // rebinding of the graph plot.
                if (_renderer != value)
                {
                    _renderer = value;
                    NotifyPropertyChanged(nameof(InputPlotRenderer));
                }
            }
        }

        private static PlotRenderer LineRenderer
        {
            get
            {
                // Created on the first read with a stroke thickness of 2 and the default test
                // panel brush, then reused.
                if (_linePlotRenderer == null)
                {
                    _linePlotRenderer = new LinePlotRenderer { StrokeThickness = 2, Stroke = TestPanelDefaultPlotBrush };
                }
                return _linePlotRenderer;
            }
        }

        private static PlotRenderer PointRenderer
        {
            get
            {
                if (_pointPlotRenderer == null)
                {
                    // Created on the first read as 3 by 3 ellipses filled with the default test
                    // panel brush, then reused.
                    _pointPlotRenderer = new PointPlotRenderer { Fill = TestPanelDefaultPlotBrush, Shape = PointShape.Ellipse, Size = new Size(3, 3) };
                }
                return _pointPlotRenderer;
            }
        }

        /// <summary>
        /// Gets or sets the fitting minimum range of the input signal in seconds.
        /// </summary>
        public double FittingRangeMinimum
        {
            get { return _fittingRangeMinimum; }
            set
            {
                // SetMinimumFittingRange may also raise the maximum. CroppedInputSignal is raised
                // afterwards so HandlePropertyChanged pushes the re-cropped data into the signal
                // terminal.
                SetMinimumFittingRange(value);
                NotifyPropertyChanged(nameof(CroppedInputSignal));
            }
        }

        /// <summary>
        /// Gets or sets the fitting maximum range of the input signal in seconds.
        /// </summary>
        public double FittingRangeMaximum
        {
            get { return _fittingRangeMaximum; }
            set
            {
                // SetMaximumFittingRange may also lower the minimum; the crop notification then
                // refreshes the signal terminal with the new range.
                SetMaximumFittingRange(value);
                NotifyPropertyChanged(nameof(CroppedInputSignal));
            }
        }

        /// <summary>
        /// Determines if the InputSignal is valid.
        /// </summary>
        public bool IsInputSignalValid => InputSignal != null;

        /// <summary>
        /// Gets the collection of IDataTerminalInfo for the current data terminals.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // Because this getter is an iterator, every enumeration builds a new terminal info
                // whose setter and getter lambdas route straight to the InputSignal property, so
                // loading data into the terminal runs the full InputSignal validation.
                var info = InitializeDataTerminalInfo(TPStrings.CF_InputSignalTerminalName, signal =>
                {
                    InputSignal = signal;
                }, () =>
                {
                    return InputSignal;
                });

                // Gives the terminal a sample-data menu entry typed as a double analog waveform,
                // whose data comes from GenerateSampleInputSignal when chosen.
                info.AddSampleDataSet(TPStrings.CF_InputMenuSampleInputLabel, NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform,
                    null, GenerateSampleInputSignal);
                yield return info;
            }
        }

        /// <summary>
        /// InputSignal
        /// </summary>
        /// <value>The Input Signal</value>
        public AnalogWaveform<double> InputSignal
        {
            get { return _inputSignal; }
            set
            {
                // Irregularly sampled or null waveforms fall to the else branch and clear the
                // input, because the range-to-sample conversion divides by one fixed sample
                // interval.
                if (value != null &&
                    value.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
                {
                    _inputSignal = value;
                    AdjustGraphPlot();
                    NotifyPropertyChanged(nameof(InputSignal));
                    NotifyPropertyChanged(nameof(IsInputSignalValid));
                    // The minimum is reset to 0 before the maximum is computed. Since 0 is not
                    // above any non-negative maximum, SetMaximumFittingRange then leaves the
                    // minimum at 0.
                    SetMinimumFittingRange(0);
                    // The span covers SampleCount - 1 intervals, from the first sample to the
                    // last; for example, 100 samples at 1 ms give a maximum of 0.099 s.
                    PrecisionTimeSpan totalTime = _inputSignal.PrecisionTiming.SampleInterval;
                    totalTime = totalTime.Multiply(_inputSignal.SampleCount - 1);
                    SetMaximumFittingRange(totalTime.TotalSeconds);
                    // Raised only once both range ends are settled, so the signal terminal
                    // receives a single full-range crop.
                    NotifyPropertyChanged(nameof(CroppedInputSignal));
                }
                else
                {
                    // Clearing the input and raising CroppedInputSignal makes
                    // HandlePropertyChanged write null into the signal terminal, because
                    // CroppedInputSignal returns null without an input.
                    _inputSignal = null;
                    NotifyPropertyChanged(nameof(InputSignal));
                    NotifyPropertyChanged(nameof(IsInputSignalValid));
                    NotifyPropertyChanged(nameof(CroppedInputSignal));
                }
            }
        }

        /// <summary>
        /// Called only after _inputSignal is set to a non-null waveform; a signal longer than
        /// PointPlotSampleCountMax uses the line renderer, a shorter one the point renderer, and a
        /// renderer already of the right kind is left alone.
        /// </summary>
        private void AdjustGraphPlot()
        {
            if (_inputSignal.SampleCount > PointPlotSampleCountMax &&
                InputPlotRenderer is PointPlotRenderer)
            {
                InputPlotRenderer = LineRenderer;
            }
            else if (_inputSignal.SampleCount <= PointPlotSampleCountMax &&
                     InputPlotRenderer is LinePlotRenderer)
            {
                InputPlotRenderer = PointRenderer;
            }
        }

        /// <summary>
        /// OutputSignal
        /// </summary>
        /// <value>The best fit signal</value>
        public AnalogWaveform<double> OutputSignal
        {
            // Reads the best-fit output for the current mode from the indexer; the as cast yields
            // null when the terminal holds no waveform, and the result is also null when neither
            // mode is selected.
            get
            {
                if (IsLinearFitting)
                    return this[BestLinearFitTerminalName] as AnalogWaveform<double>;
                if (IsPolynomialFitting)
                    return this[BestPolynomialFitTerminalName] as AnalogWaveform<double>;

                return null;
            }
        }

        /// <summary>
        /// Signals
        /// </summary>
        public AnalogWaveform<double>[] Signals => new[] { InputSignal, OutputSignal ?? InputSignal };

        public double Residue
        {
            get
            {
                if (IsLinearFitting || IsPolynomialFitting)
                    return Convert.ToDouble(this[ResidueTerminalName], CultureInfo.InvariantCulture);
                else
                    return 0d;
            }
        }

        public string FittingModel
        {
            get
            {
                // For example, slope 2.5 and intercept -0.3 give " y=2.5*x-0.3": a plus sign is
                // added only for a non-negative intercept, and a negative one supplies its own
                // minus sign.
                if (IsLinearFitting)
                {
                    var slope = this[SlopeTerminalName];
                    var intercept = this[InterceptTerminalName];
                    if (slope == null || intercept == null)
                        return string.Empty;
                    return " y=" + ((double)slope).ToString("G3", CultureInfo.CurrentCulture) +
                           "*x" + ((double)intercept < 0 ? string.Empty : "+") +
                           ((double)intercept).ToString("G3", CultureInfo.CurrentCulture);
                }
                else
                {
                    // This branch also runs when neither mode is selected; it returns an empty
                    // string unless the terminal holds a double array.
                    double[] coefficients = this[PolynomialCoefficientsTerminalName] as double[];
                    if (coefficients == null)
                        return string.Empty;

                    string model = " y=";
                    // Term i is coefficient i times x to the power i, with no x for i = 0 and a
                    // bare x for i = 1; an empty array leaves just " y=".
                    for (int i = 0; i < coefficients.Count(); i++)
                    {
                        // A plus sign is placed before each non-first, non-negative coefficient;
                        // negative ones carry their own minus sign from formatting.
                        model += (i != 0 && coefficients[i] >= 0) ? "+" : string.Empty;
                        string coefficientString = coefficients[i].ToString("G3", CultureInfo.CurrentCulture);

                        //Removing leading zero from coefficients such as 3E-05
                        int exponentIndex = coefficientString.IndexOf('E');
                        if (exponentIndex >= 0)
                        {
                            // The character two places after E is the first exponent digit after
                            // its sign, so "3E-05" becomes "3E-5".
                            if (coefficientString[exponentIndex + 2] == '0')
                            {
                                coefficientString = coefficientString.Remove(exponentIndex + 2, 1);
                            }
                            // For negative values in exponent form the minus sign is moved outside
                            // the parentheses. For example, coefficients [1, -0.5, 3E-05] give "
                            // y=1-0.5*x+(3E-5)*x^2", and -3E-05 gives "-(3E-5)".
                            if (coefficients[i] < 0)
                            {
                                coefficientString = coefficientString.Remove(0, 1);
                                model += "-(" + coefficientString + ")";
                            }
                            else
                            {
                                model += "(" + coefficientString + ")";
                            }
                        }
                        else
                        {
                            model += coefficientString;
                        }
                        
                        if (i != 0)
                        {
                            if (i == 1)
                                model += "*x";
                            else
                                model += "*x^" + i.ToString(CultureInfo.CurrentCulture);
                        }
                    }
                    return model;
                }
            }
        }

        public IEnumerable<IDataElement> GraphDataElements
        {
            get
            {
                //The order of these elements determines the order will be preferred during automatic selection in graph
                //property dialog. Best signal should be the first one, which is a signal to be displayed by default.
                string bestSignalElementName = (IsLinearFitting ? TPStrings.CF_BestLinearFitSignalElementName : TPStrings.CF_BestPolynomialFitSignalElementName);
                // The lambda reads OutputSignal each time it is evaluated, so the element follows
                // later runs. Any mode other than linear gets the polynomial element name.
                yield return new NativeDataElement(
                        () => { return OutputSignal; },
                        bestSignalElementName,
                        TestPanelTitle,
                        NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
            }
        }

        public IEnumerable<IDataElement> CoefficientsDataElement
        {
            get
            {
                if (IsLinearFitting) 
                {
                    // The terminal values are read when the sequence is enumerated and captured by
                    // the lambdas, so these elements keep that snapshot rather than tracking later
                    // runs.
                    var slope = this[SlopeTerminalName];
                    var intercept = this[InterceptTerminalName];

                    yield return new NativeDataElement(() => { return slope; }, TPStrings.CF_SlopeElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.Double);
                    yield return new NativeDataElement(() => { return intercept; }, TPStrings.CF_InterceptElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.Double);
                }
                else if (IsPolynomialFitting)
                {
                    // Nothing is yielded when neither mode is selected. The order value comes from
                    // the input terminal, since Invoke adds no order output.
                    double[] coefficients = this[PolynomialCoefficientsTerminalName] as double[];
                    var order = this[PolynomialOrderTerminalName];

                    yield return new NativeDataElement(() => { return coefficients; }, TPStrings.CF_CoefficientsElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.DoubleArray1D);
                    yield return new NativeDataElement(() => { return order; }, TPStrings.CF_PolynomialOrderElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.Int32);
                }
            }
        }

        /// <summary>
        /// Unlike the coefficient elements, this lambda reads the residue terminal each time it is
        /// evaluated.
        /// </summary>
        public IDataElement ResidueDataElement => new NativeDataElement(() => { return this[ResidueTerminalName]; }, TPStrings.CF_ResidueElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.Double);

        /// <summary>
        /// Gets the value displayed on the tab for this test panel.
        /// </summary>
        public override string TestPanelTitle => TPStrings.CF_TestPanelTitle;

        /// <summary>
        /// Handles unsuccessful run of the analysis functions used in the test panel
        /// </summary>
        /// <param name="errorCode"></param>
        protected override void HandleRuntimeError(int errorCode)
        {
            // The base handler runs first. Replacing the input through the InputSignal setter then
            // resets the fitting range and the signal terminal just as loading a new waveform
            // would.
            base.HandleRuntimeError(errorCode);
            //Input or sampling rate is zero
            if (errorCode == -20001)
            {
                InputSignal = DefaultWaveform(InputSignal);
            }
        }

        /// <summary>
        /// Gets the ModeSelections object
        /// </summary>
        /// <returns>ModeSelections representing options for selection in the Mode menu.</returns>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                // The root node has an empty label and identifier; its two children carry the
                // single-channel linear and polynomial identifiers, so the menu only ever selects
                // single-channel modes.
                if (_modeSelections == null)
                {
                    // make a root node identical to the root created by DefaultModeSelectionInfoProvider
                    // so that the rest looks reasonable, no matter which provider is used.
                    var modeSelections = new TestPanelModeSelectionInfo(string.Empty, string.Empty);
                    // make mode menu item for linear fitting
                    TestPanelModeSelectionInfo curveFittingLinearModeSelection =
                        new TestPanelModeSelectionInfo(TPStrings.CF_LinearModeCommandLabel, _curveFittingLinearWaveformSingleChannelFunctionIdentifier);
                    modeSelections.AddChild(curveFittingLinearModeSelection);
                    // make mode menu item for polynomial fitting
                    curveFittingLinearModeSelection = new TestPanelModeSelectionInfo(
                        TPStrings.CF_PolynomialModeCommandLabel, _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier);
                    modeSelections.AddChild(curveFittingLinearModeSelection);
                    _modeSelections = modeSelections;
                }
                return _modeSelections;
            }
        }

        /// <summary>
        /// Returns the equivalent single channel function identifier from a multiple channel function identifier.
        /// </summary>
        /// <param name="selectedFunctionIdentifier">The currently selected function identifier.</param>
        /// <returns>A string representation of a function identifier.</returns>
        protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
        {
            // Maps each multiple-channel fit to its single-channel counterpart; any other
            // identifier, including the single-channel ones, is returned unchanged.
            if (selectedFunctionIdentifier == _curveFittingLinearWaveformMultipleChannelFunctionIdentifier)
            {
                return _curveFittingLinearWaveformSingleChannelFunctionIdentifier;
            }
            if (selectedFunctionIdentifier == _curveFittingGeneralPolynomialWaveformMultipleChannelFunctionIdentifier)
            {
                return _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier;
            }
            
            return selectedFunctionIdentifier;
        }

        /// <summary>
        /// Returns the qualified name of the preview code to be used.
        /// </summary>
        public override QualifiedName PreviewSourceFileName => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];

        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            // The order is read from the indexer rather than from constantName. The suggestion is
            // clamped to whichever bound was crossed: with algorithm 5, an order of 20 suggests 14
            // and an order of -1 suggests 0.
            if (constantName == PolynomialOrderTerminalName)
            {
                double polynomialOrder = PolynomialOrder;
                double maximumOrderForAlgorithm = MaximumOrderForAlgorithm;

                if (polynomialOrder < 0d ||
                    polynomialOrder > maximumOrderForAlgorithm)
                {
                    suggestedValue = polynomialOrder > maximumOrderForAlgorithm ?
                        maximumOrderForAlgorithm : 0d;

                    message = string.Format(CultureInfo.InvariantCulture, ErrMsg.ErrMsg_CurveFitting_Order_Format, maximumOrderForAlgorithm);
                    return true;
                }
            }

            // A method value above 2 is rejected with 2 as the suggested value.
            if (constantName == MethodTerminalName &&
                Convert.ToUInt16(this[constantName], CultureInfo.InvariantCulture) > 2)
            {
                suggestedValue = 2;
                message = ErrMsg.ErrMsg_CurveFitting_Method;
                return true;
            }

            // The algorithm is read from PreviewProvider instead of the indexer; any value above 6
            // suggests 6.
            if (constantName == AlgorithmTerminalName &&
                Convert.ToUInt16(PreviewProvider[constantName], CultureInfo.InvariantCulture) > 6)
            {
                suggestedValue = 6;
                message = ErrMsg.ErrMsg_CurveFitting_Algorithm;
                return true;
            }

            // Constants not handled above, and handled constants that are within range, fall
            // through to the base check.
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Virtual method called by BasePanelHandler to notify subclasses of changed properties
        /// </summary>
        /// <remarks>
        ///This method is to let you know that the panel 
        ///changed the data locally. If a user alters a terminal from outside the panel, it notifies 
        ///that the terminal changed, but not this method.
        ///</remarks>
        /// <param name="sender">The object on which the property was changed</param>
        /// <param name="e">This event contains the name of the changed property.</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // A mode change re-raises both mode flags so bindings that depend on them refresh.
                case nameof(SelectedFunctionIdentifier):
                    NotifyPropertyChanged(nameof(IsLinearFitting));
                    NotifyPropertyChanged(nameof(IsPolynomialFitting));
                    break;
                case nameof(CroppedInputSignal):
                    // Copying the crop into the signal terminal makes it the signal passed to
                    // Invoke on the next run.
                    this[SignalTerminalName] = CroppedInputSignal;
                    break;
                // Any terminal change re-raises every value derived from terminal reads, including
                // the order slider options that depend on the algorithm.
                case ItemIndexerPropertyName:
                    NotifyPropertyChanged(nameof(OutputSignal));
                    NotifyPropertyChanged(nameof(FittingModel));
                    NotifyPropertyChanged(nameof(Residue));
                    NotifyPropertyChanged(nameof(PolynomialOrderRangeSet));
                    break;
                case BestPolynomialFitTerminalName:
                case BestLinearFitTerminalName:
                    NotifyPropertyChanged(nameof(Signals));
                    break;
                // When the algorithm changes, an order above the new limit is forced down. For
                // example, switching to algorithm 5 with order 20 sets the order terminal to 14
                // with the range message.
                case AlgorithmTerminalName:
                    int maximumOrderForAlgorithm = MaximumOrderForAlgorithm;
                    if (PolynomialOrder > maximumOrderForAlgorithm)
                    {
                        string message = string.Format(CultureInfo.InvariantCulture, ErrMsg.ErrMsg_CurveFitting_Order_Format, maximumOrderForAlgorithm);
                        PreviewProvider.SetValueWithinRange(PolynomialOrderTerminalName, maximumOrderForAlgorithm, message);
                    }
                    break;
            }
            // The base handler runs last, for every property name, whichever case matched.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Every call first reads the signal input, so it must be present even when viName matches
        /// neither fit; for any other viName nothing is added to outputs.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            var signal = IsLinearFitting 
                ? (AnalogWaveform<double>)inputs[SignalTerminalName] 
                : (AnalogWaveform<double>)inputs[SignalTerminalName];

            // The sample count and the interval in seconds come from the cropped signal, so the
            // fit covers only the selected range.
            double[] signalRawData=signal.GetRawData();
            int npoints = signalRawData.Count();
            double dt = signal.PrecisionTiming.SampleInterval.TotalSeconds;

            if (viName == _curveFittingLinearWaveformSingleChannelFunctionIdentifier)
            {
                double tolerance = Convert.ToDouble(inputs[ToleranceTerminalName], CultureInfo.InvariantCulture);
                ushort method = Convert.ToUInt16(inputs[MethodTerminalName], CultureInfo.InvariantCulture);
                // A null weight becomes an empty array, and its length of 0 is passed along with
                // it.
                double[] weight = inputs[WeightTerminalName] != null ? (double[])inputs[WeightTerminalName] : new double[0];
                int numberOfWeightValues = weight.Length;
                ICluster boundParameters;
                // Without bounds, infinite limits on both ends leave the slope and intercept
                // unconstrained. The cluster is read by position: index 0 and 1 bound the slope, 2
                // and 3 bound the intercept.
                if (inputs[ParameterBoundsTerminalName] == null )
                {
                    boundParameters = new DynamicCluster(new[] {"slopeMin", "slopeMax", "interceptMin", "interceptMax"}, 
                        new object[] {double.NegativeInfinity, double.PositiveInfinity, double.NegativeInfinity, double.PositiveInfinity});
                }
                else
                {
                    boundParameters = (ICluster)inputs[ParameterBoundsTerminalName];
                }

                double slope;
                double intercept;
                // The output buffer is sized to the input sample count and passed with that
                // length, so the best fit has one value per input sample.
                double[] y = new double[npoints];
                LinearFit.Invoke(signalRawData, npoints, 0, dt, weight, numberOfWeightValues, tolerance, method,
                        (double)boundParameters[0], (double)boundParameters[1], (double)boundParameters[2], (double)boundParameters[3],
                        y, npoints, out slope, out intercept, out double residue);
                outputs.Add(SlopeTerminalName, slope);
                outputs.Add(InterceptTerminalName, intercept);
                outputs.Add(ResidueTerminalName, residue);
                var bestFit = AnalogWaveform<double>.FromArray1D(y);
                // The best fit takes the cropped signal's interval and start time so it lines up
                // with the input on the graph.
                bestFit.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(signal.PrecisionTiming.SampleInterval, signal.PrecisionTiming.StartTime);
                outputs.Add(BestLinearFitTerminalName, bestFit);
            }
            else if (viName == _curveFittingGeneralPolynomialWaveformSingleChannelFunctionIdentifier)
            {
                int order = Convert.ToInt32(inputs[PolynomialOrderTerminalName], CultureInfo.InvariantCulture);
                double residue;
                // The coefficient count is order + 1, so order 3 gives four coefficients for x^0
                // through x^3.
                double[] coefficients = new double[order + 1];
                double[] weight = inputs[WeightTerminalName] != null ? (double[])inputs[WeightTerminalName] : new double[0];
                ushort method = Convert.ToUInt16(inputs[MethodTerminalName], CultureInfo.InvariantCulture);
                ushort algorithm = Convert.ToUInt16(inputs[AlgorithmTerminalName], CultureInfo.InvariantCulture);
                double tolerance = Convert.ToDouble(inputs[ToleranceTerminalName], CultureInfo.InvariantCulture);
                // Without a constraint, an empty order array and an empty value array are passed,
                // giving zero constraints.
                var coefficientConstraint = inputs[CoefficientConstraintTerminalName] != null
                    ? (DynamicCluster)inputs[CoefficientConstraintTerminalName]
                    : new DynamicCluster(new[] { "order", "coefficient" }, new object[] { new int[] { }, new double[] { } });
                // The constraint cluster is read by position: index 0 holds the constrained orders
                // and index 1 their values, with both lengths passed separately.
                int[] coefficientOrderConstraint = (int[])coefficientConstraint[0];
                double[] constraintValue = (double[])coefficientConstraint[1];

                double[] y = new double[npoints];
                PolynomialFit.Invoke(signalRawData, npoints, 0, dt, weight, weight.Length, tolerance, order, algorithm, method,
                     coefficientOrderConstraint, coefficientOrderConstraint.Length, constraintValue, constraintValue.Length, y, npoints,
                    coefficients, coefficients.Length, out residue);
                outputs.Add(PolynomialCoefficientsTerminalName, coefficients);
                outputs.Add(ResidueTerminalName, residue);
                var bestFit = AnalogWaveform<double>.FromArray1D(y);
                bestFit.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(signal.PrecisionTiming.SampleInterval, signal.PrecisionTiming.StartTime);
                outputs.Add(BestPolynomialFitTerminalName, bestFit);
            }
        }

        private AnalogWaveform<double> CroppedInputSignal
        {
            get
            {
                // Null without an input, which HandlePropertyChanged then writes into the signal
                // terminal.
                if (InputSignal == null)
                    return null;
                GetRangeInSamples(out int minimum, out int maximum);
                // Sample indices are inclusive at both ends. For example, with a 1 ms interval and
                // a range of 0.010 to 0.020 s, indices 10 to 20 give 11 samples; if the clamped
                // maximum ends up below the minimum, Take receives a negative count and the crop
                // is empty.
                AnalogWaveform<double> waveform = AnalogWaveform<double>.FromArray1D(InputSignal.GetBuffer(false).Skip(minimum).Take(maximum - minimum + 1).ToArray());
                // The start time moves forward by minimum intervals, so the 10 to 20 example
                // starts 10 ms after the original start.
                waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(InputSignal.PrecisionTiming.SampleInterval, InputSignal.PrecisionTiming.StartTime + InputSignal.PrecisionTiming.SampleInterval.Multiply(minimum));
                return waveform;
            }
        }

        /// <summary>
        /// Sets the minimum fitting range of the input signal, updating dependencies.
        /// </summary>
        /// <param name="minimum">The new range minimum.</param>
        private void SetMinimumFittingRange(double minimum)
        {
            // Setting an equal value does nothing. A minimum above the current maximum pulls the
            // maximum up first: with a maximum of 0.05, setting a minimum of 0.08 makes both 0.08.
            if (!_fittingRangeMinimum.Equals(minimum))
            {
                if (minimum > _fittingRangeMaximum)
                {
                    _fittingRangeMaximum = minimum;
                    NotifyPropertyChanged(nameof(FittingRangeMaximum));
                }
                _fittingRangeMinimum = minimum;
                NotifyPropertyChanged(nameof(FittingRangeMinimum));
            }
        }

        /// <summary>
        /// Sets the maximum fitting range of the input signal, updating dependencies.
        /// </summary>
        /// <param name="maximum">The new range maximum.</param>
        private void SetMaximumFittingRange(double maximum)
        {
            if (!_fittingRangeMaximum.Equals(maximum))
            {
                // This mirrors SetMinimumFittingRange: a maximum below the current minimum pulls
                // the minimum down to it, keeping the minimum no greater than the maximum.
                if (maximum < _fittingRangeMinimum)
                {
                    _fittingRangeMinimum = maximum;
                    NotifyPropertyChanged(nameof(FittingRangeMinimum));
                }
                _fittingRangeMaximum = maximum;
                NotifyPropertyChanged(nameof(FittingRangeMaximum));
            }
        }

        /// <summary>
        /// Converts the range in seconds to sample indices by dividing by the sample interval.
        /// Convert.ToInt32 rounds to the nearest integer rather than truncating, so 0.01 / 0.001
        /// evaluated as 9.999 still gives index 10.
        /// </summary>
        private void GetRangeInSamples(out int minimum, out int maximum)
        {
            if (InputSignal.PrecisionTiming.HasTimeStamp)
            {
                minimum = Convert.ToInt32(FittingRangeMinimum / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds, CultureInfo.InvariantCulture);
                maximum = Convert.ToInt32(FittingRangeMaximum / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds, CultureInfo.InvariantCulture);
                minimum = Math.Max(0, minimum);
                // The indices are clamped to 0 through SampleCount - 1, so a range reaching past
                // the end of the signal stops at its last sample.
                maximum = Math.Min(InputSignal.SampleCount - 1, maximum);
            }
            else
            {
                // Without a time stamp the range is still in seconds from the first sample, so it
                // is converted to sample indices and clamped the same way.
                minimum = Convert.ToInt32(FittingRangeMinimum / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds, CultureInfo.InvariantCulture);
                maximum = Convert.ToInt32(FittingRangeMaximum / InputSignal.PrecisionTiming.SampleInterval.TotalSeconds, CultureInfo.InvariantCulture);
                minimum = Math.Max(0, minimum);
                maximum = Math.Min(InputSignal.SampleCount - 1, maximum);
            }
        }

        /// <summary>
        /// Convert.ToUInt16 of a null terminal value returns 0, which counts as a non-Cholesky
        /// algorithm and allows order 25.
        /// </summary>
        private ushort Algorithm =>Convert.ToUInt16(this[AlgorithmTerminalName], CultureInfo.InvariantCulture);

        private int MaximumOrderForAlgorithm => Algorithm == CholeskyAlgorithm ? MaximumPolynomialOrderForCholeskyAlgorithm : 25;

        /// <summary>
        /// Read from the indexer, so IsValueOutOfRange and the algorithm-change handling see the
        /// current terminal value, with null read as 0.
        /// </summary>
        private int PolynomialOrder => Convert.ToInt32(this[PolynomialOrderTerminalName], CultureInfo.InvariantCulture);

        /// <summary>
        /// Provides the sample input offered by DataTerminalInfo as a fixed table of values with
        /// regular timing.
        /// </summary>
        private AnalogWaveform<double> GenerateSampleInputSignal()
        {
            AnalogWaveform<double> waveform = AnalogWaveform<double>.FromArray1D(new double[]
        {
            -1.61449, -1.31977, -1.379, -1.3378, -1.30119, -1.50325, -1.42883, -1.28742, -1.51111, -1.28855, -1.41957,
            -1.49921, -1.46287, -1.31864, -1.56877, -1.4338, -1.29736, -1.36756, -1.29748, -1.29286, -1.28504, -1.38599,
            -1.16494, -1.39375, -1.44702, -1.23599, -1.38073, -1.32937, -1.29223, -1.3242, -1.04585, -0.992014, -1.12187,
            -1.14199, -1.24602, -0.949167, -1.1359, -1.07862, -0.868339, -0.915984, -0.931767, -0.804272, -0.710223,
            -0.800848, -0.642263, -0.602814, -0.509656, -0.358196, -0.282443, -0.0298838, 0.249812, 0.164792, 0.518729,
            0.684925, 0.511135, 0.524436, 0.855222, 0.929591, 0.900006, 1.02273, 1.09327, 1.11603, 0.965454, 1.16987,
            1.16235, 1.11902, 1.13654, 1.34856, 1.36457, 1.32434, 1.26613, 1.21672, 1.26882, 1.60436, 1.1774, 1.33372,
            1.3246, 1.27912, 1.3, 1.22336, 1.25734, 1.32609, 1.26664, 1.21844, 1.35659, 1.31006, 1.52241, 1.56344,
            1.20673, 1.44768, 1.45232, 1.33723, 1.30728, 1.29368, 1.42861, 1.30138, 1.456, 1.55733, 1.24752, 1.3226
        });
            // A regular 1 ms interval is required, because the InputSignal setter rejects
            // irregular timing; the start time is built from zero LabVIEW time values in UTC.
            waveform.PrecisionTiming =
                PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            return waveform;
        }
    }
}
