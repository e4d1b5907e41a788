using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Analysis.Design;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI;
using NationalInstruments.Analysis.SourceModel;
using System.ComponentModel;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using Resources = NationalInstruments.Analysis.Design.TestPanel.Resources;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Analysis.Design
{
  internal class HistogramTestPanelViewModel : BaseAnalysisTestPanelViewModel
  {
    private TestPanelModeSelectionInfo _modeSelections;
    private static readonly string _histogramSingleShotModeIdentifier = "Histogram Single-Shot";
    private static readonly string _histogramContinuousModeIdentifier = "Histogram Continuous";
    private static readonly string _histogramSingleShotWfmSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramSingleShotWaveformSingleChannel);
    private static readonly string _histogramSingleShotDBLArraySingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramSingleShotDoubleArraySingleChannel);
    private static readonly string _histogramContinuousWfmSingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramContinuousWaveformSingleChannel);
    private static readonly string _histogramContinuousDBLArraySingleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramContinuousDoubleArraySingleChannel);
    private static readonly string _histogramSingleShotWfmMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramSingleShotWaveformMultipleChannel);
    private static readonly string _histogramSingleShotDBLArrayMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramSingleShotDoubleArrayMultipleChannel);
    private static readonly string _histogramContinuousWaveformMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramContinuousWaveformMultipleChannel);
    private static readonly string _histogramContinuousDBLArrayMultipleChannelFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.HistogramContinuousDoubleArrayMultipleChannel);

    private const string OutputRepresentationTerminalName = "output representation";
    private const string InclusionTerminalName = "inclusion";
    private const string SignalTerminalName = "signal";
    private const string ActualMaximumTerminalName = "actual maximum";
    private const string ActualMinimumTerminalName = "actual minimum";
    private const string ActualNumberOfBinsTerminalName = "actual number of bins";
    private const string SamplesOutsideTerminalName = "samples outside";
    internal const string NumberOfBinsTerminalName = "number of bins";
    internal const string HistogramTerminalName = "histogram";
    internal const string MinimumTerminalName = "minimum";
    internal const string MaximumTerminalName = "maximum";

    private AnalogWaveform<double> _inputSignal;
    private NationalInstruments.Controls.Range<double> _inputSignalRange;
    private bool _isDragging;

    /// <summary>
    /// Relationship between the targeted source code file and its corresponding function identifier.
    /// </summary>
    private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>
    {
      {_histogramSingleShotWfmSingleChannelFunctionIdentifier, new QualifiedName("HistogramTestPanelPreview_Manual.gvi")},
      {_histogramSingleShotDBLArraySingleChannelFunctionIdentifier, new QualifiedName("HistogramTestPanelPreview_ManualArray.gvi")},
      {_histogramContinuousWfmSingleChannelFunctionIdentifier, new QualifiedName("HistogramTestPanelPreview_Auto.gvi")},
      {_histogramContinuousDBLArraySingleChannelFunctionIdentifier, new QualifiedName("HistogramTestPanelPreview_AutoArray.gvi")}
    };

    /// <summary>
    /// Creates a new <see cref="HistogramTestPanelViewModel"/>.
    /// </summary>
    /// <param name="view">The view of the test panel.</param>
    /// <param name="testPanelHost">The composition host of the test panel.</param>
    public HistogramTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
      : base(view, testPanelHost)
    {
    }

    #region Propeties

    // Design-time properties for databinding from XAML...............................................
    #region Operation Properties

    /// <summary>
    /// Gets the test panel mode selection information associated with this <see cref="HistogramTestPanelViewModel"/>.
    /// </summary>
    public override TestPanelModeSelectionInfo ModeSelections
    {
      get
      {
        // The tree is built once and cached. The root is an unnamed container whose children are
        // the two modes, each offering a waveform overload and a double-array overload of the
        // input.
        if (_modeSelections == null)
        {
          var rootSelection = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

          var singleShotSelection = new TestPanelModeSelectionInfo(TPStrings.HIST_SingleShotModeCommandLabel, _histogramSingleShotModeIdentifier);
          rootSelection.AddChild(singleShotSelection);
          var overload = new TestPanelOverloadSelectionInfo(_histogramSingleShotWfmSingleChannelFunctionIdentifier,
            TPStrings.HIST_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);
          singleShotSelection.AddOverload(overload);

          overload = new TestPanelOverloadSelectionInfo(_histogramSingleShotDBLArraySingleChannelFunctionIdentifier,
            TPStrings.HIST_InputSignalTerminal, SolvaNia.DoubleArray1D);
          singleShotSelection.AddOverload(overload);

          var continuousSelection = new TestPanelModeSelectionInfo(TPStrings.HIST_ContinuousModeCommandLabel, _histogramContinuousModeIdentifier);
          rootSelection.AddChild(continuousSelection);

          overload = new TestPanelOverloadSelectionInfo(_histogramContinuousWfmSingleChannelFunctionIdentifier,
            TPStrings.HIST_InputSignalTerminal, SolvaNia.DoubleAnalogWaveform);
          continuousSelection.AddOverload(overload);

          overload = new TestPanelOverloadSelectionInfo(_histogramContinuousDBLArraySingleChannelFunctionIdentifier,
            TPStrings.HIST_InputSignalTerminal, SolvaNia.DoubleArray1D);
          continuousSelection.AddOverload(overload);

          _modeSelections = rootSelection;
        }
        return _modeSelections;
      }
    }

    /// <summary>
    /// Gets the qualified name of the preview source file that belongs to the selected function.
    /// </summary>
    public override NationalInstruments.Core.QualifiedName PreviewSourceFileName => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];
    #region Data Properties

    /// <summary>
    /// Translate function identifier of multiple-channel to that of single-channel.
    /// e.g. "HistogramSingleShotWaveformMultipleChannel" --> "HistogramSingleShotWaveformSingleChannel"
    /// </summary>
    /// <param name="selectedFunctionIdentifier">Selected function identifier to be translated.</param>
    /// <returns>Function identifier of single channel source code.</returns>
    protected override string TranslateToEquivalentSingleChannelFunctionIdentifier(string selectedFunctionIdentifier)
    {
      if (selectedFunctionIdentifier == _histogramSingleShotWfmMultipleChannelFunctionIdentifier)
        return _histogramSingleShotWfmSingleChannelFunctionIdentifier;
      if (selectedFunctionIdentifier == _histogramSingleShotDBLArrayMultipleChannelFunctionIdentifier)
        return _histogramSingleShotDBLArraySingleChannelFunctionIdentifier;
      if (selectedFunctionIdentifier == _histogramContinuousWaveformMultipleChannelFunctionIdentifier)
        return _histogramContinuousWfmSingleChannelFunctionIdentifier;
      if (selectedFunctionIdentifier == _histogramContinuousDBLArrayMultipleChannelFunctionIdentifier)
        return _histogramContinuousDBLArraySingleChannelFunctionIdentifier;
      // Identifiers that are not multiple-channel pass through unchanged, including ones already
      // single-channel.
      return selectedFunctionIdentifier;
    }

    /// <summary>
    /// Get the info of inputs and outputs of the preview.
    /// </summary>
    public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
    {
      get
      {
        // initialize input signal from preview manager
        var inputInfo = InitializeDataTerminalInfo(TPStrings.HIST_InputSignalTerminal, singal => InputSignal = singal, () => InputSignal);
        // The sample data set is declared as a waveform, and GenerateSampleInputSignal produces it
        // on demand rather than eagerly.
        inputInfo.AddSampleDataSet(TPStrings.HIST_InputMenuSampleInputLabel, SolvaNia.DoubleAnalogWaveform, null, GenerateSampleInputSignal);

        yield return inputInfo;
      }
    }

    /// <summary>
    /// Gets the list of range selections provided in the configuration UI.
    /// </summary>
    public Collection<RangeSliderOption> NumberOfBinsRangeSet => new Collection<RangeSliderOption>(new List<RangeSliderOption>
      {
        new RangeSliderOption("1 - 10", 1, 10, 1),
        new RangeSliderOption("10 - 100", 10, 100, 5),
        new RangeSliderOption("100 - 1,000", 100, 1000, 50)
      });

    /// <summary>
    /// Gets whether the test panel is single-shot or not.
    /// </summary>
    public bool IsSingleShot => SelectedFunctionIdentifier == _histogramSingleShotWfmSingleChannelFunctionIdentifier || SelectedFunctionIdentifier == _histogramSingleShotDBLArraySingleChannelFunctionIdentifier;

    /// <summary>
    /// Gets whether the test panel is valid, that is, it has a non-null input signal.
    /// </summary>
    public bool IsInputSignalValid => InputSignal != null;

    /// <summary>
    /// Gets or sets the input signal used in the test panel.
    /// </summary>
    public AnalogWaveform<double> InputSignal
    {
      get { return _inputSignal; }
      set
      {
        _inputSignal = value;
        NotifyPropertyChanged(nameof(InputSignal));
        // IsInputSignalValid is derived from InputSignal, so it must be re-announced on every set.
        NotifyPropertyChanged((nameof(IsInputSignalValid)));
      }
    }

    /// <summary>
    /// Gets the result of histogram calculation in clusters.
    /// </summary>
    public ICluster OutputSignal => this[HistogramTerminalName] as ICluster;

    /// <summary>
    /// Gets or sets whether whether the minimum/maximum slide bar is using by user.
    /// </summary>
    public bool IsDragging
    {
      get { return _isDragging; }
      set
      {
        _isDragging = value;
        NotifyPropertyChanged(nameof(IsDragging));
      }
    }

    /// <summary>
    /// Gets or sets the minimum values used in the test panel.
    /// </summary>
    public double MinimumValue
    {
      get
      {
        // Returns 0 when there is no provider or the mode has no minimum constant. The graph
        // padding in UpdateGraphYAxis then treats the range as [0, 0].
        if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(MinimumTerminalName))
        {
          return Convert.ToDouble(PreviewProvider[MinimumTerminalName], CultureInfo.InvariantCulture);
        }
        return 0.0;
      }
      set
      {
        if (PreviewProvider != null)
        {
          if (PreviewProvider.ConfigurableConstants.Contains(MaximumTerminalName))
          {
            // Raising the minimum past the current maximum first drags the maximum up to the same
            // value. This keeps minimum <= maximum at every step, so the pair never passes through
            // an inverted state that validation would reject.
            if (value > Convert.ToDouble(PreviewProvider[MaximumTerminalName], CultureInfo.InvariantCulture))
            {
              // The maximum is written before the minimum, so a reader that observes either
              // notification sees an ordered pair.
              PreviewProvider[MaximumTerminalName] = value; //We need to handle the case that users move minimum bar to right of current maximum value
              NotifyPropertyChanged(nameof(MaximumValue));
            }
          }
          if (PreviewProvider.ConfigurableConstants.Contains(MinimumTerminalName))
          {
            PreviewProvider[MinimumTerminalName] = value;
            NotifyPropertyChanged(nameof(MinimumValue));
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum values used in the test panel.
    /// </summary>
    public double MaximumValue
    {
      get
      {
        if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(MaximumTerminalName))
        {
          return Convert.ToDouble(PreviewProvider[MaximumTerminalName], CultureInfo.InvariantCulture);
        }
        return 0.0;
      }
      set
      {
        if (PreviewProvider != null)
        {
          if (PreviewProvider.ConfigurableConstants.Contains(MinimumTerminalName))
          {
            // Mirror of the MinimumValue setter: lowering the maximum below the current minimum
            // pulls the minimum down first, so minimum <= maximum still holds afterward.
            if (value < Convert.ToDouble(PreviewProvider[MinimumTerminalName], CultureInfo.InvariantCulture))
            {
              PreviewProvider[MinimumTerminalName] = value; //We need to handle the case that users move maximum bar to left of current minimum value
              NotifyPropertyChanged(nameof(MinimumValue));
            }
          }
          if (PreviewProvider.ConfigurableConstants.Contains(MaximumTerminalName))
          {
            PreviewProvider[MaximumTerminalName] = value;
            NotifyPropertyChanged(nameof(MaximumValue));
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the Y-axis range for the input signal graph to make sure the whole input signal can be seen even after histogram calculation.
    /// </summary>
    public NationalInstruments.Controls.Range<double> InputSignalRange
    {
      get { return _inputSignalRange; }
      set
      {
        _inputSignalRange = value;
        NotifyPropertyChanged(nameof(InputSignalRange));
      }
    }

    /// <summary>
    /// Gets the Y-axis title of histogram output graph.
    /// </summary>
    public string HistogramYAxisLabel => (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(OutputRepresentationTerminalName)) ? (Convert.ToInt32(PreviewProvider[OutputRepresentationTerminalName], CultureInfo.InvariantCulture) == 1 ? TPStrings.HIST_HistogramGraphYAxisLabelPercent : TPStrings.HIST_HistogramGraphYAxisLabelSamples) : null;

    /// <summary>
    /// Gets the data element for input signal.
    /// </summary>
    public IDataElement InputSignalElement => new NativeDataElement(() => InputSignal, TPStrings.HIST_InputSignalTerminal, TestPanelTitle, true, SolvaNia.DoubleAnalogWaveform);

    /// <summary>
    /// Gets the data element for output signal.
    /// </summary>
    public IDataElement OutputSignalElement
    {
      get
      {
        //Spy displays attempt to read all the values from the native type when it is a fundamental type and only return String.Empty. 
        //For a structured type, it reads the data values as an object and populates a tree otherwise. However, all the validations
        //for tuple/cluster would be a problem for our buffer output (x and h(x)), we will create a new 
        //tuple with two fields and the associated values (empty array data).
        //Note: The structure here should be kept as our histogram output (x and h(x)).
        var source = new DynamicCluster(new[] { "x values", "histogram h(x)" });
        // Zero-length arrays are enough here, since only GetValriTor of this template is used, not
        // its values.
        source[0] = new double[0];
        source[1] = new double[0];
        // The value is read lazily through the indexer, so the element always shows the latest
        // histogram result.
        return new NativeDataElement(() => this[HistogramTerminalName], TPStrings.HIST_HistogramElementName, TestPanelTitle, true, source.GetValriTor());
      }
    }

    /// <summary>
    /// Gets the title of this test panel.
    /// </summary>
    public override string TestPanelTitle => TPStrings.HIST_TestPanelTitle;

    #endregion

    #endregion

    #endregion
    #region Methods

    #region test panel preview hanlders

    /// <summary>
    /// Check if the initial input values is valid.
    /// </summary>
    /// <returns>Return true if the input values are valid.</returns>
    public override bool CheckInitialInputValues()
    {
      // This flag brackets the in-place corrections below, so that writes to PreviewProvider made
      // here can be told apart from user edits. It is cleared before the warning is posted.
      InitialValueCheckingInProcess = true;
      var retValue = true;
      var warningMessage = string.Empty;

      // Minimum and maximum are excluded here because they depend on each other. They are
      // corrected as a pair below, and only in single-shot mode, where the range is configurable.
      // IsValueOutOfRange alone would compare each against a possibly invalid partner.
      foreach (var name in PreviewProvider.ConfigurableConstants.Where(name => name != MaximumTerminalName && name != MinimumTerminalName))
      {
        var temp = string.Empty;
        // The out message is discarded here. Only the names of the corrected constants are
        // collected for the single combined warning.
        if (IsValueOutOfRange(name, out temp, out var adjustValue))
        {
          PreviewProvider[name] = adjustValue;
          warningMessage = warningMessage + name + "; ";
          retValue = false;
        }
      }
      if (IsSingleShot)
      {
        var newMaximum = Convert.ToDouble(PreviewProvider[MaximumTerminalName], CultureInfo.InvariantCulture);
        var newMinimum = Convert.ToDouble(PreviewProvider[MinimumTerminalName], CultureInfo.InvariantCulture);
        // When both bounds are NaN or infinite, neither can be derived from the other, so fixed
        // defaults of -3 and 3 are used. When only one is invalid, it is set equal to the valid
        // one, giving a zero-width range rather than guessing a width.
        if (newMinimum.IsSpecialValue() && newMaximum.IsSpecialValue())
        {
          PreviewProvider[MaximumTerminalName] = 3.0;
          PreviewProvider[MinimumTerminalName] = -3.0;
          warningMessage = warningMessage + "maximum; minimum; ";
          retValue = false;
        }
        else if (newMaximum.IsSpecialValue())
        {
          PreviewProvider[MaximumTerminalName] = newMinimum;
          warningMessage = warningMessage + "maximum; ";
          retValue = false;
        }
        else if (newMinimum.IsSpecialValue() || newMinimum > newMaximum)
        {
          PreviewProvider[MinimumTerminalName] = newMaximum;
          warningMessage = warningMessage + "minimum; ";
          retValue = false;
        }
      }
      InitialValueCheckingInProcess = false;

      // A warning is set only when at least one value was corrected. The return value is false in
      // exactly those cases.
      if (!retValue)
      {
        //Get rid of last ";" from string
        warningMessage = warningMessage.Remove(warningMessage.Length - "; ".Length);
        PreviewProvider.CheckInitialInputValuesWarning = string.Format(CultureInfo.InvariantCulture, ErrMsg.ErrMsg_InputValuesWarningPrefix, warningMessage);
      }

      return retValue;
    }

    /// <summary>
    /// Checks if input is out of range. Called by test panel preview framework.
    /// </summary>
    public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
    {
      // Zero or negative bin counts are replaced with 10. Invoke sizes both output arrays by this
      // count, so a non-positive value cannot be passed through.
      if (constantName == NumberOfBinsTerminalName && Convert.ToInt32(this[NumberOfBinsTerminalName], CultureInfo.InvariantCulture) <= 0)
      {
        message = ErrMsg.ErrMsg_Histogram_NumberOfBins;
        suggestedValue = 10;
        return true;
      }
      if (constantName == MinimumTerminalName)
      {
        var design_minimum = Convert.ToDouble(this[MinimumTerminalName], CultureInfo.InvariantCulture);
        var design_maximum = Convert.ToDouble(this[MaximumTerminalName], CultureInfo.InvariantCulture);
        // IsSpecialValue rejects NaN or infinite bounds as well as inversion. The suggested fix
        // collapses the range onto the other bound (minimum = maximum) instead of inventing a
        // width.
        if (design_minimum.IsSpecialValue() || design_minimum > design_maximum)
        {
          //Default is minimum = maximum
          message = ErrMsg.ErrMsg_Histogram_MinimumValue;
          suggestedValue = design_maximum;
          return true;
        }
      }
      if (constantName == MaximumTerminalName)
      {
        var design_maximum = Convert.ToDouble(this[MaximumTerminalName], CultureInfo.InvariantCulture);
        var design_mininum = Convert.ToDouble(this[MinimumTerminalName], CultureInfo.InvariantCulture);
        if (design_maximum.IsSpecialValue() || design_maximum < design_mininum)
        {
          //Default is minimum = maximum
          message = ErrMsg.ErrMsg_Histogram_MaximumValue;
          suggestedValue = design_mininum;
          return true;
        }
      }
      // Any constant not handled above, or a valid bin count or bound, falls back to the base
      // class rules.
      return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
    }

    /// <summary>
    /// Handle analysis input-related runtime errors.
    /// </summary>
    /// <param name="errorCode">Error code displayed in the test panel.</param>
    protected override void HandleRuntimeError(int errorCode)
    {
      base.HandleRuntimeError(errorCode);
      // After base handling, the input is reset to a default waveform and the bin count is pushed
      // back to 10, the same value used for invalid counts. The next run then starts from a
      // smaller workload.
      if (errorCode == -20001)
      {
        // Out of memory
        InputSignal = DefaultWaveform(InputSignal);
        // The bin-count constant may be absent from the configurable set, so it is only reset when
        // present.
        if (PreviewProvider.ConfigurableConstants.Contains(NumberOfBinsTerminalName))
        {
          PreviewProvider.SetValueWithinRange(NumberOfBinsTerminalName, 10, ErrMsg.ErrMsg_Histogram_OutOfMemory);
        }
      }
    }

    /// <summary>
    /// Handles model property change events.
    /// Interpret property changed event and/or properly update other properties. Called by test panel preview framework.
    /// </summary>
    protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      switch (e.PropertyName)
      {
        case nameof(SelectedFunctionIdentifier):
          // Both derived properties depend on the selected function, and the available terminals
          // change with it.
          NotifyPropertyChanged(nameof(IsSingleShot));
          NotifyPropertyChanged(nameof(HistogramYAxisLabel));
          break;
        case nameof(InputSignal):
          // Pushing the signal into the indexer is what feeds the preview framework's "signal"
          // input. Without this, a new waveform would never reach Invoke.
          this[SignalTerminalName] = InputSignal;
          break;
        case ItemIndexerPropertyName:
          // Any constant change through the indexer may alter the bounds or the representation.
          // The three derived properties are refreshed without checking which constant changed.
          NotifyPropertyChanged(nameof(MinimumValue));
          NotifyPropertyChanged(nameof(MaximumValue));
          NotifyPropertyChanged(nameof(HistogramYAxisLabel));
          break;
        case HistogramTerminalName:
          NotifyPropertyChanged(nameof(OutputSignal));
          // While a range slider is being dragged, each recomputed histogram would otherwise
          // rescale the axis and move the graph under the cursor. The rescale is deferred until
          // IsDragging goes false.
          if (IsDragging)
            break;
          UpdateGraphYAxis();
          break;
        case nameof(IsDragging):
          // This catches the end of a drag and applies the single axis update that was skipped
          // while dragging.
          if (!IsDragging) UpdateGraphYAxis();
          break;
      }
      // The local handling runs before the base handler. Derived notifications are therefore
      // raised before the base class reacts to the same change.
      base.HandlePropertyChanged(sender, e);
    }

    #endregion

    #region method invocation

    /// <summary>
    /// Invokes the histogram calculation. Called by test panel preview framework.
    /// </summary>
    /// <param name="viName">The VI path.</param>
    /// <param name="inputs">The input names and values.</param>
    /// <param name="outputs">The output names and values.</param>
    public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
    {
      // The cast assumes the framework always supplies a waveform on the signal terminal. Array
      // overloads are expected to arrive already converted to a waveform, and a null signal would
      // fail at SampleCount.
      var inputWfm = (AnalogWaveform<double>)inputs[SignalTerminalName];
      var inputSize = inputWfm.SampleCount;
      var numberOfBins = Convert.ToInt32(inputs[NumberOfBinsTerminalName], CultureInfo.InvariantCulture);
      var max = Convert.ToDouble(inputs[MaximumTerminalName], CultureInfo.InvariantCulture);
      var min = Convert.ToDouble(inputs[MinimumTerminalName], CultureInfo.InvariantCulture);
      var inclu = Convert.ToUInt32(inputs[InclusionTerminalName], CultureInfo.InvariantCulture);
      var percent = Convert.ToInt32(inputs[OutputRepresentationTerminalName], CultureInfo.InvariantCulture);

      //Init output pseudo terminals
      //Actual number of bins
      var actualNumberOfBin = 0;

      //Actual maximum
      double actualMaximum;
      //Actual minimum
      double actualMinimum;

      //Outside count
      var totalCount = 0;
      var belowCount = 0;
      var aboveCount = 0;

      //Axis array
      var xAxis = new double[numberOfBins];
      var value = new double[numberOfBins];

      // Call underlying VI
      SafeNativeMethods.Histogram.Invoke(inputWfm.GetRawData(), inputSize, numberOfBins, max, min, inclu, percent,
          value, value.Length, xAxis, xAxis.Length, out actualMaximum, out actualMinimum, out actualNumberOfBin, out totalCount, out aboveCount, out belowCount);

      // The field names and order must match the empty template in OutputSignalElement. Otherwise
      // the spy display type and the runtime value would disagree.
      var histogram_result = new DynamicCluster(new[] { "x values", "histogram h(x)" });

      histogram_result[0] = xAxis;
      histogram_result[1] = value;

      outputs.Add(HistogramTerminalName, histogram_result);
      outputs.Add(ActualMaximumTerminalName, actualMaximum);
      outputs.Add(ActualMinimumTerminalName, actualMinimum);
      outputs.Add(ActualNumberOfBinsTerminalName, actualNumberOfBin);

      // The cluster stores below before above, regardless of the order in which the native call
      // returns them.
      var sample_outside = new DynamicCluster(new[] { "total", "below", "above" });
      sample_outside[0] = totalCount;
      sample_outside[1] = belowCount;
      sample_outside[2] = aboveCount;
      outputs.Add(SamplesOutsideTerminalName, sample_outside);
    }

    #endregion

    #region misc private methods

    /// <summary>
    /// Generates a sample input signal for use in the configuration UI.
    /// </summary>
    /// <returns>The generated sample input signal.</returns>
    private AnalogWaveform<double> GenerateSampleInputSignal()
    {
      var sampleInput = AnalogWaveform<double>.FromArray1D(new[] { 0.0, 0.594856753, 1.162554954, 1.677175988, 2.115224516, 2.456701159, 2.686015591, 2.792698319, 2.771878677, 2.624507199, 2.357312222, 1.982492696, 1.51716124, 0.982562848, 0.403104942, -0.194756969, -0.783727131, -1.336915746, -1.829066645, -2.237710375, -2.544190053, -2.73451316, -2.799990377, -2.737632301, -2.550285928, -2.246504673, -1.840157858, -1.349797497, -0.797811296, -0.209400526, 0.388570553, 0.968801204, 1.504800637, 1.972097465, 2.349356963, 2.619355116, 2.76976499, 2.79371953, 2.690125076, 2.463711297, 2.124815255, 1.688909458, 1.175895454, 0.609195216, 0.014681793, -0.580501936, -1.14918249, -1.665396406, -2.105575619, -2.449623475, -2.681832255, -2.791600324, -2.773916153, -2.629587124, -2.365202667, -1.99283342, -1.52948013, -0.996297478, -0.417628248, 0.180108058, 0.769621419, 1.323997237, 1.817925143, 2.228854552, 2.538024227, 2.731318835, 2.799913393, 2.740676172, 2.556311684, 2.255237205, 1.851198476, 1.362642135, 0.811873525, 0.224038326, -0.374025481, -0.955012923, -1.49239866, -1.961648012, -2.34133711, -2.614131015, -2.76757515, -2.794663929, -2.694160598, -2.470653697, -2.134347574, -1.700596491, -1.189203623, -0.623516929, -0.029363182, 0.566131158, 1.13577843, 1.653571035, 2.095868831, 2.442478439, 2.677575183, 2.790425575, 2.775877361, 2.634594749, 2.373028083, 2.003119352, 1.541756967, 1.010004714, 0.432140071, -0.165454194, -0.755494546, -1.311042326, -1.806733659, -2.219937448, -2.531788619, -2.728049415, -2.799759426, -2.743644689, -2.562267156, -2.263907731, -1.862188197, -1.375449309, -0.825913432, -0.238669966, 0.359470125, 0.941198385, 1.47995565, 1.951144624, 2.333252884, 2.608835039, 2.765309217, 2.795531491, 2.698122045, 2.477528168, 2.14382121, 1.712236768, 1.202479096, 0.637821498, 0.044043765, -0.551744814, -1.122343142, -1.6417002, -2.086104419, -2.43526625, -2.673244493, -2.789174106, -2.777762248, -2.639529937, -2.380788253, -2.013350209, -1.553991415, -1.023684181, -0.446640013, 0.150795781, 0.741346901, 1.298051369, 1.795492499, 2.210959308, 2.525483401, 2.724704988, 2.799528482, 2.746537772, 2.56815218, 2.272516011, 1.873126718, 1.388218666, 0.839930631, 0.253295044, -0.344904885, -0.927357968, -1.46747195, -1.940587591, -2.325104506, -2.603467335, -2.762967253, -2.796322191, -2.702009309, -2.484334521, -2.153235903, -1.723829967, -1.215721508, -0.652108531, -0.058723136, 0.537343301, 1.108876996, 1.629784227, 2.07628265, 2.427987103, 2.668840304, 2.787845949, 2.779570763, 2.644392553, 2.388482965, 2.02352571, 1.566183137, 1.037335503, 0.461127675, -0.136133222, -0.727178873, -1.285024722, -1.784201973, -2.201920378, -2.519108747, -2.721285647, -2.799220567, -2.74935534, -2.573966594, -2.28106181, -1.884013738, -1.400949854, -0.853924737, -0.267913157, 0.330330163, 0.913492055, 1.454947902, 1.929977203, 2.3168922, 2.59802805, 2.760549323, 2.797036008, 2.705822283, 2.491072568, 2.162591393, 1.735375771, 1.228930494, 0.666377635, 0.073400892, -0.522927013, -1.095380362, -1.617823443, -2.066403794, -2.420641201, -2.664362736, -2.786441142, -2.781302854, -2.649182463, -2.396112007, -2.033645576, -1.578331797, -1.050958303, -0.475602658, 0.12146692, 0.712990852, 1.271962745, 1.772862391, 2.192820909, 2.512664831, 2.717791485, 2.798835688, 2.752097316, 2.579710237, 2.289544892, 1.894848959, 1.413642523, 0.867895364, 0.282523905, -0.315746358, -0.899601026, -1.442383852, -1.919313751, -2.308616193, -2.592517334, -2.758055493, -2.797672921, -2.709560862, -2.497742124, -2.171887425, -1.746873861, -1.242105691, -0.680628416, -0.088076631, 0.508496348, 1.081853612, 1.605818179, 2.056468124, 2.413228745, 2.659811913, 2.784959724, 2.782958475, 2.653899535, 2.403675169, 2.043709527, 1.590437062, 1.064552208, 0.490064565, -0.106797279, -0.698783227, -1.258865795, -1.761474066, -2.183661148, -2.50615183, -2.714222599, -2.798373857, -2.754763624, -2.585382954, -2.297965025, -1.905632081, -1.426296326, -0.881842129, -0.297126884, 0.301153872, 0.885685262, 1.429780144, 1.908597528, 2.300276711, 2.586935338, 2.755485832, 2.798232914, 2.713224942, 2.504343007, 2.181123742, 1.758323923, 1.255246737, 0.694860485, 0.102749947, -0.494051702, -1.068297116, -1.593768764, -2.046475913, -2.405749938, -2.655187961, -2.783401734, -2.78453758, -2.658543639, -2.411172244, -2.053717288, -1.602498598, -1.078116844, -0.504512998, 0.092124701, 0.68455639, 1.245734233, 1.75003731, 2.17444135, 2.499569924, 2.710579088, 2.797835086, 2.757354192, 2.590984586, 2.306321976, 1.91636281, 1.438910913, 0.895764649, 0.311721695, -0.286553106, -0.871745147, -1.417137124, -1.897828829, -2.291873985, -2.581282216, -2.75284041, -2.798715972, -2.716814424, -2.510875033, -2.190300089, -1.76972564, -1.268353271, -0.709073448, -0.117420439, 0.479593473, 1.054711248, 1.581675529, 2.036427435, 2.398204986, 2.650491005, 2.781767217, 2.786040125, 2.663114648, 2.418603024, 2.063668583, 1.614516075, 1.091651837, 0.518947559, -0.07744959, -0.670310731, -1.232568421, -1.738552437, -2.165161766, -2.492919294, -2.70686105, -2.79721939, -2.759868948, -2.596514981, -2.314615517, -1.927040848, -1.451485938, -0.909662539, -0.326307934, 0.271944461, 0.857781064, 1.404455142, 1.887007951, 2.283408245, 2.575558122, 2.7501193, 2.79912208, 2.720329209, 2.517338025, 2.199416216, 1.781078699, 1.281424932, 0.723266916, 0.132087703, -0.465122057, -1.041096381, -1.569538806, -2.026322966, -2.390594097, -2.645721175, -2.780056216, -2.787466071, -2.667612437, -2.425967307, -2.073563138, -1.626489162, -1.105156816, -0.533367853, 0.06277235, 0.656046643, 1.21936872, 1.727019764, 2.155822652, 2.486200123, 2.703068589, 2.796526786, 2.762307822, 2.601973986, 2.322845418, 1.937665904, 1.464021055, 0.923535419, 0.340885202, -0.25732834, -0.843793397, -1.391734545, -1.876135191, -2.274879724, -2.569763215, -2.747322578, -2.799451228, -2.7237692, -2.523731804, -2.208471871, -1.792382789, -1.294461361, -0.737440499, -0.146751334, 0.450637853, 1.02745289, 1.55735893, 2.016162785, 2.38291748, 2.640878603, 2.778268779, 2.788815376, 2.672036881, 2.433264888, 2.083400682, 1.638417529, 1.11863141, 0.547773481, -0.048093384, -0.641764517, -1.206135493, -1.715439607, -2.146424265, -2.479412594, -2.699201808, -2.795757293, -2.764670749, -2.607361451, -2.331011453, -1.948237685, -1.47651592, -0.937382907, -0.355453098, 0.242705143, 0.82978253, 1.378975682, 1.865210847, 2.266288656, 2.563897654, 2.744450319, 2.799703406, 2.727134302, 2.530056194, 2.217466805, 1.803637598, 1.307462199, 0.751593805, 0.161410931, -0.436141259, -1.01378115, -1.545136236, -2.00594717, -2.375175345, -2.635963421, -2.776404955, -2.790088004, -2.676387858, -2.440495569, -2.093180944, -1.650300849, -1.132075247, -0.562164049, 0.033413096, 0.562164049 });
      // Regular 1 ms spacing starting at time zero, in UTC, gives the sample a deterministic time
      // axis.
      sampleInput.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromMilliseconds(1), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
      return sampleInput;
    }

    /// <summary>
    /// Updates the Y-axis of the input and output signal graphs based on the minimum/maximum values.
    /// </summary>
    private void UpdateGraphYAxis()
    {
      // With no signal or zero samples, MinAndMax has nothing to scan, so the previous axis range
      // is kept unchanged.
      if (_inputSignal != null && _inputSignal.SampleCount > 0)
      {
        double lYMin, lYMax;
        double temp;
        _inputSignal.GetBuffer(false).MinAndMax(out lYMin, out lYMax);

        // Each side is padded by 20% of the signal's span. Separately, the configured
        // minimum/maximum are padded by 20% of their own span, and the wider of the two wins on
        // each side. For example, a signal over [-2.8, 2.8] gives a pad of 1.12, so [-3.92, 3.92].
        // A range of [-3, 3] gives a pad of 1.2, so [-4.2, 4.2]. The axis becomes [-4.2, 4.2],
        // keeping both the whole signal and the histogram limits visible.
        temp = 0.2 * Math.Abs(lYMax - lYMin);
        var tempError = 0.2 * Math.Abs(MaximumValue - MinimumValue);
        lYMin = Math.Min(lYMin - temp, MinimumValue - tempError);
        lYMax = Math.Max(lYMax + temp, MaximumValue + tempError);
        // A NaN or infinite bound can only come from the signal data or the configured range. In
        // that case the default range is assigned rather than an invalid one, leaving the axis
        // range to the graph's own default.
        InputSignalRange = lYMin.IsSpecialValue() || lYMax.IsSpecialValue() ? default(NationalInstruments.Controls.Range<double>) : new NationalInstruments.Controls.Range<double>(lYMin, lYMax);
      }
    }
    #endregion
    #endregion
  }
}
