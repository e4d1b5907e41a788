using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class contains both the static and dynamic analysis results needed to generate fixed point 
    /// suggestions for a source node.  Static analysis is done by LabVIEW immediatly after a node is 
    /// dragged onto a block diagram.  Dynamic analysis is done by LabVIEW after the user calls Run VI.
    /// </summary>
    public sealed class FloatToFixedAnalysisViewModel : ViewModelBase, IFixedPointConfiguratorAnalysisData
    {
        /// <summary>
        /// Held through a weak listener, so this view model does not keep the fixed point view
        /// model alive; the setter swaps the subscription whenever the instance changes.
        /// </summary>
        private IFixedPointViewModel _fixedPointViewModel;
        private readonly BitwiseErrors _errors;
        private readonly OverflowCounts _overflowCounts;
        private readonly DualChannelAnalysis _dualChannelAnalysis;
        /// <summary>
        /// Guards only the increment of _updateIndex; the later staleness checks read it without
        /// the lock.
        /// </summary>
        private readonly object _updateLock = new object();
        /// <summary>
        /// Incremented on every UpdateTheNumbers call. A run whose snapshot no longer matches is
        /// stale and must not overwrite newer results.
        /// </summary>
        private int _updateIndex;

        private readonly int _defaultWordLength;
        private readonly StrategyType _strategyType;
        private readonly uint _strategyValue;
        private readonly int _maximumWordLength;
        private readonly Terminal _terminal;

        /// <summary>
        /// This constructor creates a new view model for performing fixed point analysis.  The current type
        /// stored in <paramref name="fixedPointViewModel"/> is used as the basis for applying all the suggestions.
        /// </summary>
        /// <param name="terminal">This is the terminal of the VI for which the analysis will be performed.  If this terminal is incapable of
        /// performing any analysis, then this view model shows an empty analysis panel. </param>
        /// <param name="fixedPointViewModel">The fixed point view model containing the new suggestions to be analyzed.</param>
        /// <param name="useAccumulatorData">If true, then set the numeric profiler to use accumulator data when constructing the view model.</param>
        public FloatToFixedAnalysisViewModel(Terminal terminal, IFixedPointViewModel fixedPointViewModel, bool useAccumulatorData)
        {
            // We don't know what the defaults should be so just set a valid dummy value.  We need default values 
            // if the defaults later become valid (i.e. IsSigned and one non-zero tally count are true)
            _errors = null;
            // These stay null unless all three analyses are found; HasAnalysis and
            // UpdateTheNumbers depend on that.
            _overflowCounts = null;
            _dualChannelAnalysis = null;
            // Fallback parameters, used when no terminal is given or the terminal's definition
            // carries no fixed point parameters.
            _defaultWordLength = FixedPointParameters.ConversionDefaults1.DefaultWordLength;
            _strategyType = StrategyType.MaxSQNR;
            // Default SQNR target for the MaxSQNR strategy, replaced by the function's
            // StrategySNRValue when a terminal is found.
            _strategyValue = 50;
            _maximumWordLength = FixedPointParameters.ConversionDefaults1.MaximumWordLength;
            _terminal = null;

            // Set this up first because it is a dependency of all the calculations that follow
            this.FixedPointViewModel = fixedPointViewModel;

            // Initialize the proprties to something reasonable
            this.GraphData = new IList<Point>[]{new List<Point> (), new List<Point> ()};
            this.XRange = new Range<int> (0, 0);
            this.YRange = new Range<double> (0, 0);
            this.Maximum = 0;
            this.Minimum = 0;
            this.MinimumAbsolute = 0;
            this.OverflowPercentage = 0;
            this.UnderflowPercentage = 0;
            this.RoundingPercentage = 0;
            this.IsMeasuredDataAvailable = false;
            this.MeasuredSignalToQuantizationNoiseRatio = double.PositiveInfinity;
            this.MeasuredOverflowPercentage = 0;
            this.MeasuredUnderflowPercentage = 0;
            // Placeholder type until a strategy produces a real suggestion.
            this.SuggestedType = PFTypes.Factory.MakeFixedPoint(true, 1, 0);
            this.SignalToQuantizationNoiseRatio = double.PositiveInfinity;

            // Big check off terminal null value
            if(terminal != null)
            {
                _terminal = terminal;
                // Attempt to find the scalar literal, if one is connected
                var literalTerminal = FloatToFixedConverter.GetTheTerminalBeforeToFixedPointPrimitive(terminal);
                // When a literal feeds the to-fixed-point primitive, the literal's output terminal
                // holds the profiling data, so analysis is redirected there.
                if (literalTerminal != null)
                {
                    if (literalTerminal.Owner is Literal)
                    {
                        _terminal = ((Literal)literalTerminal.Owner).OutputTerminal;
                    }
                }
                
                // If the user has connected up a scalar literal, then get the information from the attached scalar 
                // literal's value.  The literal could also be an array, in which case nothing is done since the literal has no
                // semantics on arrays.
                // If the terminal is not connected to anything, then use the default settings of the function definition if there is one.
                if(terminal.Connected == false)
                {
                    // An unconnected terminal has no data of its own, so a connected configurable
                    // output on the same node is used instead.
                    var mirrorTerminal = GetMirrorTerminal(terminal);
                    if(mirrorTerminal != null)
                    {
                        _terminal = mirrorTerminal;
                    }
                }

                // Still null only when terminal was null; the block above always assigns it
                // otherwise.
                if(_terminal != null)
                {
                    var function = _terminal.Definition as FunctionDefinition;
                    // ConversionDefaults1 stays in use unless the terminal's definition is a
                    // FunctionDefinition that has its own parameters.
                    var fixedPointParameters = FixedPointParameters.ConversionDefaults1 as NationalInstruments.DataTypes.IFixedPointParameters;
                    if(function != null && function.FixedPointParameters != null)
                    {
                        fixedPointParameters = function.FixedPointParameters;
                    }

                    _defaultWordLength = fixedPointParameters.DefaultWordLength;
                    _strategyType = fixedPointParameters.StrategyModel;
                    _strategyValue = fixedPointParameters.StrategySNRValue;
                    _maximumWordLength = fixedPointParameters.MaximumWordLength;

                    // Get the front panel analysis
                    _errors = _terminal.GetBitwiseErrorsAfterRun(useAccumulatorData);
                    _overflowCounts = _terminal.GetOverflowCountsAfterRun(useAccumulatorData);
                    _dualChannelAnalysis = _terminal.GetDualChannelAnalysisAfterRun(useAccumulatorData);

                    // All three are needed; if any is missing HasAnalysis is false and the panel
                    // keeps the defaults set above.
                    if (_errors != null && _overflowCounts != null && _dualChannelAnalysis != null)
                    {
                        // Prep for weak event handlers before running the analysis
                        // Only hookup weak event handler if we don't have data ready at the VM level, otherwise no need to set up listener
                        if (!_errors.IsComplete)
                        {
                            ProgressChangedEventManager.AddHandler(_errors, OnProgressChanged);
                        }

                        if(!_overflowCounts.IsComplete)
                        {
                            ProgressChangedEventManager.AddHandler(_overflowCounts, OnProgressChanged);
                        }

                        if (!_dualChannelAnalysis.IsComplete)
                        {
                            ProgressChangedEventManager.AddHandler(_dualChannelAnalysis, OnProgressChanged);
                        }

                        // Go calculate all the numbers in the view model
                        UpdateTheNumbers();
                    }
                }
            }
        }

        /// <summary>
        /// Sets and gets the fixed point view model that is the basis for all the analysis results.
        /// </summary>
        public IFixedPointViewModel FixedPointViewModel
        {
            get { return _fixedPointViewModel; }
            set
            {
                // The listener uses an empty property name so every property change arrives in
                // ReceiveWeakEvent, which filters by name.
                if (_fixedPointViewModel != value)
                {
                    if (_fixedPointViewModel != null)
                    {
                        PropertyChangedEventManager.RemoveListener(_fixedPointViewModel, this, string.Empty);
                    }

                    _fixedPointViewModel = value;

                    if (_fixedPointViewModel != null)
                    {
                        PropertyChangedEventManager.AddListener(_fixedPointViewModel, this, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether or not this view model has an analysis
        /// </summary>
        public bool HasAnalysis
        {
            get
            {
                return _errors != null && _overflowCounts != null && _dualChannelAnalysis != null;
            }
        }

        /// <summary>
        /// Returns whether or not the analysis has finished
        /// </summary>
        public bool AnalysisIsComplete
        {
            get
            {
                // HasAnalysis is checked first, so the IsComplete calls never run on a null field.
                return this.HasAnalysis && _errors.IsComplete && _overflowCounts.IsComplete && _dualChannelAnalysis.IsComplete;
            }
        }

        /// <summary>
        /// Gets the graph data, including information about the GraphData and YRanges.
        /// </summary>
        public IList<IList<Point>> GraphData { get; private set; }
        /// <summary>
        /// Gets the XRange for the graph, which includes padding for the axes.
        /// </summary>
        public Range<int> XRange { get; private set; }
        /// <summary>
        /// Gets the YRange for the graph.
        /// </summary>
        public Range<double> YRange { get; private set; }
        /// <summary>
        /// Gets the maximum value seen in static analysis.
        /// </summary>
        public double Maximum { get; private set; }
        /// <summary>
        /// Gets the minimum value seen in static analysis.
        /// </summary>
        public double Minimum { get; private set; }
        /// <summary>
        /// Gets the minimum absolute value seen in static analysis.
        /// </summary>
        public double MinimumAbsolute { get; private set; }
        /// <summary>
        /// Gets the overflow percentage as calculated in static analysis.  
        /// </summary>
        public double OverflowPercentage { get; private set; }
        /// <summary>
        /// Gets the underflow percentage as calculated in static analysis.
        /// </summary>
        public double UnderflowPercentage { get; private set; }
        /// <summary>
        /// Gets the rounding percentage as calculated in static analysis.
        /// </summary>
        public double RoundingPercentage { get; private set; }
        /// <summary>
        /// Gets the SQNR as calculated in static analysis.
        /// </summary>
        public double SignalToQuantizationNoiseRatio { get; private set; }
        /// <summary>
        /// Gets the SQNR as measured with Run Continuously or numeric profiling
        /// </summary>
        public double MeasuredSignalToQuantizationNoiseRatio { get; private set; }
        /// <summary>
        /// Gets the overflow percentage as measured with Run Continuously or numeric profiling
        /// </summary>
        public double MeasuredOverflowPercentage { get; private set; }
        /// <summary>
        /// Gets the underflow percentage as measured with Run Continuously or numeric profiling
        /// </summary>
        public double MeasuredUnderflowPercentage { get; private set; }
        /// <summary>
        /// Returns whether or not any measured data is available.  This handles the case for the
        /// viewmodel being updated multiple times in numeric profiling (querying data).  During 
        /// any query, we also update the view model for null measured data.
        /// </summary>
        public bool IsMeasuredDataAvailable { get; private set; }
        /// <summary>
        /// Gets the suggested type after the strategy has been applied.
        /// </summary>
        public ValriTor SuggestedType { get; private set; }

        /// <summary>
        /// This event is raised when the analysis has completed and data is available.  This event is 
        /// raised in the UI thread.
        /// </summary>
        public event EventHandler AnalysisCompleted;
        private void OnAnalysisCompleted()
        {
            var handler = this.AnalysisCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This event is raised when the analysis progress changes.  This value goes from
        /// 0% to 100%.  This event is raised in the UI thread.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> AnalysisProgressChanged;
        private void OnAnalysisProgressChanged(ProgressChangedEventArgs e)
        {
            var handler = this.AnalysisProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Recomputes the graph, statistics and suggestion for the current fixed point type and
        /// publishes them. It can be re-entered from progress events and property changes, so
        /// results from an older call are dropped.
        /// </summary>
        private void UpdateTheNumbers()
        {
            var selectedType = this.FixedPointViewModel.FixedPointType;

            // Returns early, leaving the previous values in place, until the user picks a fixed
            // point type.
            if (!selectedType.IsAnyFixedPoint())
            {
                // A valid fixed point type hasn't been chosen yet.
                return;
            }

            if(this.HasAnalysis == false)
            {
                // No analysis is available
                return;
            }

            int updateSnapshotIndex;
            lock (_updateLock)
            {
                // Takes a snapshot of this call's sequence number, which is checked before each
                // save.
                updateSnapshotIndex = ++_updateIndex;
            }

            int mostSigBit, leastSigBit;
            FixedPointUtils.GetSignificantBitsForType(selectedType, out mostSigBit, out leastSigBit);

            // Store all the results locally so that we don't access the core class more than once
            var errorHistogram = _errors.Histogram;
            var upperBound = errorHistogram.UppermostIndex;
            var lowerBound = errorHistogram.LowermostIndex;

            // Find the maximum of the list
            var maxErrorCount = 0;

            // Array slot is i - lowerBound, so the histogram's Count must equal upperBound -
            // lowerBound + 1.
            var newGraphData = new[] { new Point[errorHistogram.Count], new Point[errorHistogram.Count] };
            for (var i = lowerBound; i <= upperBound; ++i)
            {
                var thisVal = errorHistogram[i];

                maxErrorCount = (thisVal > maxErrorCount) ? thisVal : maxErrorCount;

                // A bit is shown in series 0 when it lies in [leastSigBit, mostSigBit] for the
                // selected type, and in series 1 otherwise.
                var roundFlag = (mostSigBit >= i) && !(i < leastSigBit);
                newGraphData[0][i - lowerBound] = new Point(i, roundFlag ? thisVal : 0);
                newGraphData[1][i - lowerBound] = new Point(i, roundFlag ? 0 : thisVal);
            }

            // Calculate the XRange padding
            const int xRangePadding = 10;

            // Remainder of the bound mod 10, made non-negative for negative bounds. Example: -13 %
            // 10 = -3, then +10 gives 7.
            var xRangePaddingUpperBound = upperBound%xRangePadding + ((upperBound%xRangePadding < 0) ? xRangePadding : 0);
            var xRangePaddingLowerBound = lowerBound%xRangePadding + ((lowerBound < 0) ? xRangePadding : 0);

            // Rounds the upper bound up to the next multiple of 10, always adding at least one
            // step: 23 goes to 30 and 20 goes to 30.
            var upperRangeBound = upperBound + (xRangePadding - xRangePaddingUpperBound);
            // Rounds the lower bound down to a multiple of 10, always with at least one step of
            // space: 20 goes to 10, -13 goes to -20 (subtracting 7).
            var lowerRangeBound = lowerBound - ((xRangePaddingLowerBound == 0) ? xRangePadding : xRangePaddingLowerBound);

            var newXRange = Range.Create(lowerRangeBound, upperRangeBound);
            var newYRange = Range.Create(0.0, (double)maxErrorCount);

            // Check to see if saving no longer needed
            if (_updateIndex != updateSnapshotIndex)
                return;

            // Get these values once since they are properties and expensive to get
            var staticMax = _errors.Max;
            var staticMin = _errors.Min;
            var staticMinAbs = _errors.MinAbs;

            double staticOverflowPercentage;
            double staticUnderflowPercentage;
            double staticRoundingPercentage;
            _errors.CalculateAnalysisResults(mostSigBit, leastSigBit, out staticOverflowPercentage,
                out staticUnderflowPercentage, out staticRoundingPercentage);

            // Calculate all the suggestions once
            var newSuggestions = ValriTor.Unset;
            // Any other strategy leaves the suggestion as ValriTor.Unset.
            switch (_strategyType)
            {
                case StrategyType.MaxSQNR:
                    // MaxSQNR gives a type meeting the SNR target within 1 to _maximumWordLength
                    // bits, then adjusts it based on the selected type.
                    newSuggestions = _errors.SuggestType(_strategyValue, 1, _maximumWordLength).TransformBasedOn(selectedType);
                    break;
                case StrategyType.FixedBitWidth:
                    // FixedBitWidth keeps the word length at _defaultWordLength and lets the
                    // analysis place the bits.
                    newSuggestions = _errors.SuggestType(_defaultWordLength, selectedType);
                    break;
            }

            // Don't save results if no longer the latest update
            if (_updateIndex != updateSnapshotIndex)
                return;

            // Save all the results to the properties
            this.GraphData = newGraphData;
            this.XRange = newXRange;
            this.YRange = newYRange;

            NotifyPropertyChanged("GraphData");
            NotifyPropertyChanged("XRange");
            NotifyPropertyChanged("YRange");

            this.Maximum = staticMax;
            this.Minimum = staticMin;
            this.MinimumAbsolute = staticMinAbs;
            this.OverflowPercentage = staticOverflowPercentage;
            this.UnderflowPercentage = staticUnderflowPercentage;
            this.RoundingPercentage = staticRoundingPercentage;
            this.SuggestedType = newSuggestions;

            NotifyPropertyChanged("Maximum");
            NotifyPropertyChanged("Minimum");
            NotifyPropertyChanged("MinimumAbsolute");
            NotifyPropertyChanged("OverflowPercentage");
            NotifyPropertyChanged("UnderflowPercentage");
            NotifyPropertyChanged("RoundingPercentage");
            NotifyPropertyChanged("SuggestedType");

            // These values depend on the selected type
            this.SignalToQuantizationNoiseRatio = _errors.GetSQNRForType(selectedType);
            NotifyPropertyChanged("SignalToQuantizationNoiseRatio");

            this.MeasuredSignalToQuantizationNoiseRatio = _dualChannelAnalysis.SignalToNoiseRatio;
            this.MeasuredOverflowPercentage = _overflowCounts.OverflowPercentage;
            this.MeasuredUnderflowPercentage = _dualChannelAnalysis.UnderflowPercentage;
            // Measured data counts as available only after at least two profiling runs.
            this.IsMeasuredDataAvailable = (_terminal.GetNumericProfilingRunCount() >= 2);
            NotifyPropertyChanged("MeasuredSignalToQuantizationNoiseRatio");
            NotifyPropertyChanged("MeasuredOverflowPercentage");
            NotifyPropertyChanged("MeasuredUnderflowPercentage");
            NotifyPropertyChanged("IsMeasuredDataAvailable");
        }

        /// <summary>
        /// Recalculates only on progress values divisible by 5, limiting full updates to about 21
        /// per analysis. Progress and completion are forwarded on every event.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs eventArgs)
        {
            if (eventArgs.ProgressPercentage % 5 == 0)
            {
                UpdateTheNumbers();
            }

            OnAnalysisProgressChanged(eventArgs);

            // There are three analyses, each able to report 100, so AnalysisCompleted can be
            // raised more than once.
            if(eventArgs.ProgressPercentage >= 100)
            {
                OnAnalysisCompleted();
            }
        }

        /// <summary>
        /// Used when weak binding trick is used
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var propertyChangedEventArgs = e as PropertyChangedEventArgs;
                if (propertyChangedEventArgs != null)
                {
                    // Check for the four control changes, and update the numbers accordingly
                    switch (propertyChangedEventArgs.PropertyName)
                    {
                        case "IntegerBits":
                        case "IsSigned":
                        case "FractionalBits":
                        // Only these control properties change the selected type; other
                        // notifications are ignored.
                        case "WordLength": // When you call Apply, this property is sent
                            UpdateTheNumbers();
                            break;
                    }
                }
            }

            // Returns true for every event, including ones this method ignores.
            return true;
        }

        /// <summary>
        /// For some node, this method finds the other output terminal attached to the 
        /// node that is connected and returns it.  If not suitable terminal is found
        /// then this returns null.
        /// </summary>
        private Terminal GetMirrorTerminal(Terminal terminal)
        {
            Terminal returnValue = null;
            if(terminal == null)
            {
                return returnValue;
            }

            // The terminal we were given must be unconnected
            if(terminal.Connected == true)
            {
                return returnValue;
            }

            // Takes the first connected IConfigurableTerminal output in OutputTerminals order;
            // with none, the result is null.
            var node = terminal.Owner as Node;
            if(node != null)
            {
                // Look for other output terminals that have float to fixed semantics
                // And are connected
                foreach(var otherTerminal in node.OutputTerminals
                    .Where(t => (t is IConfigurableTerminal) && t.Connected == true))
                {
                    returnValue = otherTerminal;
                    break;
                }
            }
            return returnValue;
        }
    }
}
