using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using System.Linq;
using NationalInstruments.Restricted;
using NationalInstruments.Composition;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Analysis.Design.TestPanel;
using NationalInstruments.TestPanel.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Test Panel View Model for OnOff Controller analysis.
    /// </summary>
    internal class OnOffControllerTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        // On Off constraints for output max and min values
        private const double OnOffOutputMaximum = 1;
        /// <summary>
        /// Output waveform samples are written as either this value or OnOffOutputMaximum, and the
        /// falling-edge search matches on this exact value.
        /// </summary>
        private const double OnOffOutputMinimum = 0;
        /// <summary>
        /// Two decimal places, so a cursor dragged to 3.14159 s stores a minimum time of 3.14 and
        /// snaps back to that spot.
        /// </summary>
        private const int RoundDigit = 2; // Used for rounding cursor positions and time values
        /// <summary>
        /// Lower bound on the simulated span in seconds; with the default 300 points this matches a
        /// dt of 0.05 (15 / 0.05 = 300).
        /// </summary>
        private const double FinalTimeMinimum = 15;

        #region Terminal Names

        internal const string SetpointTerminalName = "setpoint";
        internal const string ControllerHysteresisTerminalName = "controller hysteresis";
        internal const string ActionTerminalName = "action";
        internal const string OutputTerminalName = "output";
        internal const string DtTerminalName = "dt";
        internal const string MinimumONTimeTerminalName = "minimum ON time";
        internal const string MinimumOFFTimeTerminalName = "minimum OFF time";

        #endregion

        /// <summary>
        /// Cursor positions computed during Invoke are applied through this manager so that
        /// property updates run at user interface priority.
        /// </summary>
        private NationalInstruments.Core.ScheduledActivityManager _scheduledActivityManager;
        private double _lowHysteresisValue = 0.0;
        private double _highHysteresisValue = 0.0;
        private double _processVariable = 0.0;
        private double _minimumOnTimeCursorPosition = 0.0;
        private double _minimumOffTimeCursorPosition = 0.0;
        private bool _isDragging = false;
        private bool _isHysteresisRangeDragging = false;
        private IRange _processVariableGraphVerticalRange = null;
        private AnalogWaveform<double> _setpointSignal = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _processVariableSignal = new AnalogWaveform<double>(0);
        private AnalogWaveform<double> _onOffOutputSignal = new AnalogWaveform<double>(0);
        private double _risingEdgeAxis = 0;
        private double _fallingEdgeAxis = 0;
        private double _originalRisingEdgeAxis = 0;
        private double _originalFallingEdgeAxis = 0;
        /// <summary>
        /// Set to true before each simulation and cleared after the first plant step, so the plant
        /// starts again from InitialState on every run.
        /// </summary>
        private bool _firstTimeInvoke = true;
        /// <summary>
        /// Starting process variable for the plant; the action check compares it with the setpoint
        /// to decide which direction is valid.
        /// </summary>
        private double _initialState = 30;
        private double _finalTime = FinalTimeMinimum;
        /// <summary>
        /// Recomputed as FinalTime / dt whenever either changes; for example 15 s at dt 0.05 gives
        /// 300 points.
        /// </summary>
        private long _oneShotPointsNumber = 300;

        public OnOffControllerTestPanelViewModel(ICompositionHost host, PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
            // Resolved once here; Invoke depends on it to schedule cursor updates.
            _scheduledActivityManager = host.GetSharedExportedValue<NationalInstruments.Core.ScheduledActivityManager>();
        }

        /// <summary>
        /// Gets the graph horizontal axis label for the process variable.
        /// </summary>
        public string GraphHorizontalAxisLabel
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat, TPStrings.TP_TimeAxisLabel, TPStrings.TP_SecondsUnitLabel);
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the position of the minimum on time cursor position (and hence the minimum final time).
        /// </summary>
        public double MinimumOnTimeCursorPosition
        {
            get
            {
                return _minimumOnTimeCursorPosition;
            }
            set
            {
                _minimumOnTimeCursorPosition = value;
                // While a cursor is dragged, FinalTime is left alone so the time axis does not
                // rescale under the mouse.
                if (!_isDragging)
                {
                    AdjustFinalTimeForMinimumOnOffTime();
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating the position of the minimum off time cursor position (and hence the minimum final time).
        /// </summary>
        public double MinimumOffTimeCursorPosition
        {
            get
            {
                return _minimumOffTimeCursorPosition;
            }
            set
            {
                _minimumOffTimeCursorPosition = value;
                if (!_isDragging)
                {
                    AdjustFinalTimeForMinimumOnOffTime();
                }
            }
        }

        private void AdjustFinalTimeForMinimumOnOffTime()
        {
            // The span is five times the off cursor position, so a cursor at 4 s gives a 20 s run;
            // it never drops below FinalTimeMinimum. Only the off cursor is used.
            double minimumFinalTimeForOnOffTimeCursor = _minimumOffTimeCursorPosition * 5;
            FinalTime = Math.Max(minimumFinalTimeForOnOffTimeCursor, FinalTimeMinimum);
        }

        /// <summary>
        /// Gets the total number of points in the waveform generation.
        /// </summary>
        private long OneShotPointsNumber
        {
            get
            {
                return _oneShotPointsNumber;
            }
        }
        /// <summary>
        ///  Gets the Setpoint.
        /// </summary>
        private double Setpoint
        {
            get
            {
                // Reads the current terminal value on every access, so callers see edits without
                // caching; PreviewProvider must be set before this is read.
                return Convert.ToDouble(PreviewProvider[SetpointTerminalName], CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        ///  Gets the controller hysteresis from PreviewProvider.
        /// </summary>
        private double Hysteresis
        {
            get
            {
                return Convert.ToDouble(PreviewProvider[ControllerHysteresisTerminalName], CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        ///  Gets the time interval used for One-Shot cycle.
        /// </summary>
        private double TimeInterval
        {
            get
            {
                return Convert.ToDouble(PreviewProvider[DtTerminalName], CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        ///  Gets and sets the Initial Process Variable state.
        /// </summary>
        public double InitialState
        {
            get
            {
                return this._initialState;
            }
            set
            {
                // Equal and NaN values are ignored, so no change notification, and therefore no
                // re-simulation, is raised for them.
                if (_initialState != value && !double.IsNaN(value))
                {
                    this._initialState = value;               
                    string message;
                    object suggestedValue;                    

                    // Changing the initial state can make the current action invalid, so the
                    // action terminal is corrected at once.
                    if (PreviewProvider != null)
                    {
                        if (IsValueOutOfRange("InitialState", out message, out suggestedValue))
                        {  
                            PreviewProvider.SetValueWithinRange(ActionTerminalName, suggestedValue, message);
                        }
                    }
                   
                    // HandlePropertyChanged reacts to this name by rerunning the simulation.
                    NotifyPropertyChanged("InitialState");      
                }
            }
        }

        /// <summary>
        ///  Gets and sets when the One-Shot will stop.
        /// </summary>
        public double FinalTime
        {
            get
            {
                return _finalTime;
            }
            set 
            {
                // Equal and NaN values are ignored; a new value is the only thing that starts a
                // re-simulation through HandlePropertyChanged.
                if (_finalTime != value && !double.IsNaN(value))
                {
                    _finalTime = value; 
                    // With dt of zero the point count is kept, which avoids dividing by zero.
                    if (PreviewProvider != null && TimeInterval != 0)
                    {  
                        // Rounds to the nearest count: 15 s / 0.04 gives 375 points.
                        _oneShotPointsNumber = Convert.ToInt64(_finalTime / TimeInterval, CultureInfo.InvariantCulture);
                    }
                    NotifyPropertyChanged("FinalTime"); 
                }
            }
        }

        /// <summary>
        /// Gets and sets the low hysteresis value.
        /// </summary>
        public double LowHysteresisValue
        {
            get
            {
                return _lowHysteresisValue;
            }
            set
            {                
                // The low band edge cannot go above the setpoint; such values are dropped
                // silently.
                if (value <= Setpoint)
                {
                    _lowHysteresisValue = value;
                    if (PreviewProvider != null)
                    {
                        // The band stays symmetric: setpoint 50 with low 47 writes hysteresis 3
                        // and sets high to 53.
                        double differenceBetweenSetpointValues = Setpoint - _lowHysteresisValue;
                        PreviewProvider[ControllerHysteresisTerminalName] = differenceBetweenSetpointValues;
                        _highHysteresisValue = Setpoint + differenceBetweenSetpointValues;
                    }

                    NotifyPropertyChanged("LowHysteresisValue");
                    NotifyPropertyChanged("HighHysteresisValue");
                }
            }
        }

        /// <summary>
        /// Gets and sets the high hysteresis value.
        /// </summary>
        public double HighHysteresisValue
        {
            get
            {
                return _highHysteresisValue;
            }
            set
            {
                // The high band edge cannot go below the setpoint; such values are dropped
                // silently.
                if (value >= Setpoint)
                {
                    _highHysteresisValue = value;
                    if (PreviewProvider != null)
                    {
                        // Mirrors the low setter: setpoint 50 with high 55 writes hysteresis 5 and
                        // sets low to 45.
                        double differenceBetweenSetpointValues = _highHysteresisValue - Setpoint;
                        PreviewProvider[ControllerHysteresisTerminalName] = differenceBetweenSetpointValues;
                        _lowHysteresisValue = Setpoint - (differenceBetweenSetpointValues);
                    }

                    NotifyPropertyChanged("HighHysteresisValue");
                    NotifyPropertyChanged("LowHysteresisValue");
                }
            }
        }

        /// <summary>
        /// Gets the analog waveform of both setpoint and process variable as an array
        /// </summary>
        public AnalogWaveform<double>[] SetpointAndProcessVariableSignals
        {
            get
            {
                // A new array on every get; it holds the current waveform objects, and those are
                // replaced by each simulation.
                return new AnalogWaveform<double>[2] { SetpointSignal, ProcessVariableSignal };
            }
        }

        /// <summary>
        ///  Gets the process variable waveform.
        /// </summary>
        public AnalogWaveform<double> ProcessVariableSignal
        {
            get
            {
                return _processVariableSignal;
            }
        }

        /// <summary>
        /// Gets the setpoint variable waveform.
        /// </summary>
        public AnalogWaveform<double> SetpointSignal
        {
            get
            {
                return _setpointSignal;
            }
        }

        /// <summary>
        ///  Gets the on/off controller output waveform.
        /// </summary>
        public AnalogWaveform<double> OnOffOutputSignal
        {
            get
            {
                return _onOffOutputSignal;
            }
        }

        /// <summary>
        /// Gets or sets the vertical range for the graph.
        /// </summary>
        public IRange ProcessVariableGraphVerticalRange
        {
            get
            {
                return this._processVariableGraphVerticalRange;
            }
            set
            {
                // Notifies only on a real change, so binding round trips do not loop.
                if (this._processVariableGraphVerticalRange == null || !this._processVariableGraphVerticalRange.Equals(value))
                {
                    this._processVariableGraphVerticalRange = value;
                    this.NotifyPropertyChanged("ProcessVariableGraphVerticalRange");
                }
            }
        }

        /// <summary>
        /// Gets the process variable data element passed to the graph.
        /// </summary>
        public IDataElement OnOffProcessVariableGraphDataElement
        {
            get
            {
                // The lambda reads the property when it runs, so the element always sees the
                // latest simulated waveform.
                return new NativeDataElement(() => ProcessVariableSignal,
                                                  TPStrings.ONOFF_ProcessVariableSignalElementName,
                                                  TestPanelTitle,
                                                  true,
                                                  SolvaNia.DoubleAnalogWaveform);
            }
        }

        /// <summary>
        /// Gets the on off output data element passed to the graph.
        /// </summary>
        public IDataElement OnOffOutputGraphDataElement
        {
            get
            {
                return new NativeDataElement(() => OnOffOutputSignal,
                                                  TPStrings.ONOFF_ActionSignalElementName,
                                                  TestPanelTitle,
                                                  true,
                                                  SolvaNia.DoubleAnalogWaveform);
            }
        }
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // No input types are listed, so any input type is accepted.
                yield return new DataTerminalInfo(TPStrings.ONOFF_TestPanelTitle, Enumerable.Empty<ValriTor>(), null, null); //Input can be anything, hence empty.
            }
        }
        public override string TestPanelTitle
        {
            get { return TPStrings.ONOFF_TestPanelTitle; }
        }
        public override QualifiedName PreviewSourceFileName
        {
            get
            {
                return new QualifiedName("OnOffControllerTestPanelPreview.gvi");
            }
        }

        /// <summary>
        /// Handles the property changed of the controller and calls the base implementation.
        /// Anything specific to a certain test panel can be handled on a protected method HandlePropertyChanged
        /// which would then be consistenly across all test panels supporting auto-invoke
        /// </summary>
        /// <param name="sender">The object sending the PropertyChanged event to the view model.</param>
        /// <param name="e">The event arguments from the PropertyChanged event</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case SetpointTerminalName:
                case ControllerHysteresisTerminalName:
                    // Band edges are rebuilt from the terminals whenever setpoint or hysteresis
                    // changes, keeping them centered on the setpoint.
                    _lowHysteresisValue = Setpoint - Hysteresis;
                    _highHysteresisValue = Setpoint + Hysteresis;
                    NotifyPropertyChanged("LowHysteresisValue");
                    NotifyPropertyChanged("HighHysteresisValue");
                    break;
                case DtTerminalName:
                    // A zero dt leaves the point count as it was rather than dividing by zero.
                    if (TimeInterval != 0)
                    {
                        _oneShotPointsNumber = Convert.ToInt64(FinalTime / TimeInterval, CultureInfo.InvariantCulture);
                    }
                    break;
                case "InitialState":
                case "FinalTime":
                    // The simulation runs asynchronously and its result is not awaited here.
                    NationalInstruments.Core.AsyncHelpers.IgnoreAwait(UpdateOutputsAsync(), "HandlePropertyChanged");
                    break;               
                case BaseAnalysisTestPanelViewModel.ItemIndexerPropertyName:
                    // Don't recalculate graph Y-Axis when the range is being manually modified or readonly 
                    if (sender == this && !_isHysteresisRangeDragging)
                    {
                        UpdateGraphYAxis();
                    }
                    break;
                default:
                    break;
            }

            // The base class is called last, after the local state is up to date.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Determines whether a constant is out of range and sets the suggested value.
        ///If the value is outside the suggested range or bounds, the message is set.
        /// </summary>
        /// <param name="constantName">The constant name.</param>
        /// <param name="message">The error message.</param>
        /// <param name="suggestedValue">The suggested value.</param>
        /// <returns> True if a constant is out of range.
        /// Else it sets the out parameter message to the error message and suggestValue to the constant
        ///  value within the bounds and returns false.</returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == ControllerHysteresisTerminalName)
            {
                double value = Convert.ToDouble(PreviewProvider[ControllerHysteresisTerminalName], CultureInfo.InvariantCulture);
                
                // Negative hysteresis would invert the band; NaN and infinity cannot be simulated.
                // In each case 0 is suggested.
                if (value < 0.0 || double.IsNaN(value) || double.IsInfinity(value))
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_ONOFF_HysteresisInvalidValue;
                    return true;
                }
            }
            else if (constantName == SetpointTerminalName)
            {
                // Retrieve the value directly from preview provider
                double value = Convert.ToDouble(PreviewProvider[SetpointTerminalName], CultureInfo.InvariantCulture);
                
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_TP_InfinityOrNanValueNotAllowed;
                    return true;
                }
            }
            else if (constantName == DtTerminalName)
            {
                //// Handle bad cases of DT terminal here 
                // The execution of the controller will hang with these values
                double value = Convert.ToDouble(PreviewProvider[DtTerminalName], CultureInfo.InvariantCulture);
                const double defaultSuggestedDtValue = 0.05;
                // A non-positive dt would stall the controller loop, and it would also break the
                // FinalTime / dt point count.
                if (value <= 0)
                {
                    suggestedValue = defaultSuggestedDtValue;
                    message = ErrMsg.ErrMsg_TP_TimeInterval_OutOfRange;
                    return true;
                }
                if (double.IsNaN(value) || double.IsInfinity(value))
                {
                    suggestedValue = defaultSuggestedDtValue;
                    message = ErrMsg.ErrMsg_TP_InfinityOrNanValueNotAllowed;
                    return true;
                }
                // Values above Int32.MaxValue are rejected.
                if (value > (double)int.MaxValue)
                {
                    suggestedValue = defaultSuggestedDtValue;
                    message = ErrMsg.ErrMsg_TP_TimeInterval_ExceedInt32Max;
                    return true;
                }
            }
            else if (constantName == MinimumONTimeTerminalName)
            {
                //// Handle bad cases of minimum ON time terminal here 
                double value = Convert.ToDouble(PreviewProvider[MinimumONTimeTerminalName], CultureInfo.InvariantCulture);
                const double defaultSuggestedValue = 0.0;
                if (value < 0 || double.IsNaN(value) || double.IsInfinity(value))
                {
                    suggestedValue = defaultSuggestedValue;
                    message = ErrMsg.ErrMsg_ONOFF_MinimumOnTimeInvalidValueMessage;
                    return true;
                }
            }
            else if (constantName == MinimumOFFTimeTerminalName)
            {
                //// Handle bad cases of minimum OFF time terminal here 
                double value = Convert.ToDouble(PreviewProvider[MinimumOFFTimeTerminalName], CultureInfo.InvariantCulture);
                const double defaultSuggestedValue = 0.0;
                if (value < 0 || double.IsNaN(value) || double.IsInfinity(value))
                {
                    suggestedValue = defaultSuggestedValue;
                    message = ErrMsg.ErrMsg_ONOFF_MinimumOffTimeInvalidValueMessage;
                    return true;
                }
            }

            // The action constant has to be used in conjunction with Setpoint and Initial State
            if (constantName == ActionTerminalName ||
                constantName == SetpointTerminalName ||
                constantName == "InitialState")
            {
                int errorOutputActionValue = Convert.ToInt32(PreviewProvider[ActionTerminalName], CultureInfo.InvariantCulture);
                if (errorOutputActionValue < 0 || errorOutputActionValue > 1)
                {
                    // Setpoint above initial state suggests 0, otherwise 1; this matches the
                    // corrections below, where 1 is rejected when the setpoint is higher and 0
                    // when it is lower.
                    suggestedValue = Setpoint > InitialState ? 0 : 1;
                    message = NationalInstruments.Analysis.Design.TestPanel.Resources.ErrMsg.ErrMsg_ONOFF_ActionValueOutOfRange;
                    return true;
                }
                else if (Setpoint > InitialState && errorOutputActionValue == 1)
                {
                    // The action is corrected in place and false is returned, so the caller does
                    // not treat this as an out-of-range error.
                    suggestedValue = 1;
                    message = ErrMsg.ErrMsg_ONOFF_ActionErrorIfSetpointGreaterThanInitialCondition;
                    PreviewProvider.SetValueWithinRange(ActionTerminalName, suggestedValue, message);
                    return false;
                }
                else if (Setpoint < InitialState && errorOutputActionValue == 0)
                {
                    suggestedValue = 0;
                    message = ErrMsg.ErrMsg_ONOFF_ActionErrorIfSetpointSmallerThanInitialCondition;
                    PreviewProvider.SetValueWithinRange(ActionTerminalName, suggestedValue, message);
                    return false;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        ///  Invokes the One-Shot simulation and updates the graphs.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            // Each run must restart the plant and controller from their initial states.
            _firstTimeInvoke = true;
            OneShotOnOffControllerCalculation(OneShotPointsNumber, inputs, outputs);

            // The edges are located in sample indices; multiplying by dt turns them into seconds
            // for the cursors.
            double timeIntervalInSeconds = Convert.ToDouble(PreviewProvider[DtTerminalName], CultureInfo.InvariantCulture);
            var risingEdgeIndex = FindRisingEdgeIndex(_processVariableSignal.GetRawData(), _onOffOutputSignal.GetRawData(), Setpoint);
            _risingEdgeAxis = (double)risingEdgeIndex * timeIntervalInSeconds;

            // The search starts just after the rising edge. With rising at index -1 (no crossing),
            // it starts at 0.
            var fallingEdgeIndex = FindFallingEdgeIndex(_onOffOutputSignal.GetRawData(), risingEdgeIndex + 1,
                                                                     (m) => m == OnOffOutputMinimum);
            // The edge time is taken one sample before the first OFF sample: an index of 41 at dt
            // 0.05 gives 2.0 s.
            _fallingEdgeAxis = ((double)fallingEdgeIndex - 1) * timeIntervalInSeconds;           

            // Each cursor sits at its edge time plus the current minimum ON or OFF time, rounded
            // to RoundDigit.
            double adjustedMinimumOnTimeCursorPosition = Math.Round((_risingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumONTimeTerminalName], CultureInfo.InvariantCulture)), RoundDigit);
            double adjustedMinimumOffTimeCursorPosition = Math.Round((_fallingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumOFFTimeTerminalName], CultureInfo.InvariantCulture)), RoundDigit);

            // The delegate captures values computed in this method and applies them on the
            // UI-priority queue, so the bound properties change in the scheduled activity rather
            // than on the invoking thread.
            var node = new NationalInstruments.Core.BasicActivity(NationalInstruments.Core.ActivityResourceAffinities.None,
                                                                  NationalInstruments.Core.AsyncTaskPriority.UI,
                                                                  "Update properties", delegate { return true; }, () =>
                {
                    MinimumOnTimeCursorPosition = adjustedMinimumOnTimeCursorPosition;
                    MinimumOffTimeCursorPosition = adjustedMinimumOffTimeCursorPosition;

                    if (!_isDragging)
                    {
                        NotifyPropertyChanged("MinimumOnTimeCursorPosition");
                        NotifyPropertyChanged("MinimumOffTimeCursorPosition");
                    }
                });

            _scheduledActivityManager.Enqueue(node);
        }

        /// <summary>
        /// Mouse down event on cursor.
        /// </summary>
        public void MouseInteractionOnDragStarted(string terminal)
        {
            // The edge positions are recorded at drag start; each move measures from this fixed
            // anchor.
            _isDragging = true;
            if (terminal == MinimumONTimeTerminalName)
            {
                _originalRisingEdgeAxis = _risingEdgeAxis;
            }
            if (terminal == MinimumOFFTimeTerminalName)
            {
                _originalFallingEdgeAxis = _fallingEdgeAxis;
            }
        }

        /// <summary>
        /// Mouse move event on cursor.
        /// </summary>
        public void MouseInteractionOnDragMove(string terminal)
        {            
            double timeIntervalVariation = 0.0;
            if (terminal == MinimumONTimeTerminalName)
            {
                timeIntervalVariation = MinimumOnTimeCursorPosition - _originalRisingEdgeAxis;
                // A drag to the left of the edge clamps the minimum time to 0 and pins the cursor
                // back on the edge.
                PreviewProvider[MinimumONTimeTerminalName] = Math.Round(Math.Max(timeIntervalVariation, 0), RoundDigit);

                if (timeIntervalVariation < 0)
                {
                    MinimumOnTimeCursorPosition = _originalRisingEdgeAxis;
                }
                // The other cursor is re-derived from its terminal so both stay consistent during
                // the drag.
                MinimumOffTimeCursorPosition = _fallingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumOFFTimeTerminalName], CultureInfo.InvariantCulture);
            }
            else if (terminal == MinimumOFFTimeTerminalName)
            {
                timeIntervalVariation = MinimumOffTimeCursorPosition - _originalFallingEdgeAxis;
                PreviewProvider[MinimumOFFTimeTerminalName] = Math.Round(Math.Max(timeIntervalVariation, 0), RoundDigit);

                if (timeIntervalVariation < 0)
                {
                    MinimumOffTimeCursorPosition = _originalFallingEdgeAxis;
                }
                MinimumOnTimeCursorPosition = _risingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumONTimeTerminalName], CultureInfo.InvariantCulture);                
            }

            NotifyPropertyChanged("MinimumOnTimeCursorPosition");
            NotifyPropertyChanged("MinimumOffTimeCursorPosition");
        }

        /// <summary>
        /// Mouse up event on cursor.
        /// </summary>
        public void MouseInteractionOnDragCompleted(string terminal)
        {
            // Cleared first so that the setters below adjust FinalTime again.
            _isDragging = false;
            if (terminal == MinimumONTimeTerminalName)
            {
                // Snaps the cursor to the rounded terminal value written during the drag.
                MinimumOnTimeCursorPosition = _risingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumONTimeTerminalName], CultureInfo.InvariantCulture);
            }
            else if (terminal == MinimumOFFTimeTerminalName)
            {
                MinimumOffTimeCursorPosition = _fallingEdgeAxis + Convert.ToDouble(PreviewProvider[MinimumOFFTimeTerminalName], CultureInfo.InvariantCulture);
            }

            NotifyPropertyChanged("MinimumOnTimeCursorPosition");
            NotifyPropertyChanged("MinimumOffTimeCursorPosition");
        }

        /// <summary>
        /// The mouse event for dragging the hysteresis range and using it to set the axis range.
        /// </summary>
        public void HysteresisRangeOnDragStarted()
        {
            _isHysteresisRangeDragging = true;
        }
        
        /// <summary>
        /// Updates the graph range once the mouse up (drag completed) event happens.
        /// </summary>
        public void HysteresisRangeOnDragCompleted()
        {
            _isHysteresisRangeDragging = false;
            UpdateGraphYAxis();
        }

        /// <summary>
        /// Update the ProcessVariableGraphVerticalRange property if needed.
        /// </summary>
        private void UpdateGraphYAxis()
        {
            // Both signals must hold samples, because an empty buffer gives no usable min and max.
            if ((SetpointSignal.SampleCount > 0) && (ProcessVariableSignal.SampleCount > 0))
            {
                double min;
                double max;
                SetpointSignal.GetBuffer(false).MinAndMax(out min, out max);
                double processVariableSignalMin;
                double processVariableSignalMax;
                ProcessVariableSignal.GetBuffer(false).MinAndMax(out processVariableSignalMin, out processVariableSignalMax);

                double graphMin = Math.Min(min, processVariableSignalMin);
                double graphMax = Math.Max(max, processVariableSignalMax);

                if (!double.IsNaN(graphMin) && !double.IsNaN(graphMax))
                {
                    // A flat signal gets a padding of 1. Otherwise there is a 20% margin: data
                    // from 0 to 10 gives a range of -2 to 12.
                    var yAxisPadding = (graphMax - graphMin).Equals(0.0) ? 1.0 : (graphMax - graphMin);
                    ProcessVariableGraphVerticalRange = new Range<double>(Math.Floor(graphMin - (yAxisPadding * 0.2)), Math.Ceiling(graphMax + (yAxisPadding * 0.2)));
                }
            }
        }

       
        /// <summary>
        /// Find when the rising edge happens.
        /// </summary>
        /// Rising edge is defined as when the process variable transitions to the setpoint and  when the output is off.
        /// In the scenario where the process variable transition happens concurrently with the output transition then there is one transition look
        /// ahead on the output waveform.
        /// <returns></returns>
        private long FindRisingEdgeIndex(double[] processVariableArray, double[] outputArray, double setpoint)
        {
            // -1 means no rising edge was found.
            if (processVariableArray.Length == 0)
                return -1;
            long risingEdgeIndex = 0;
            long processVariableTransitionIndex = -1;
            double initialPointSign = processVariableArray[0];
            // The loop is bounded by OneShotPointsNumber, not by the array length; FinalTime or dt
            // changes after a run can make these two differ.
            for (long i = 0; i < OneShotPointsNumber - 1; i++)
            {
                if (initialPointSign > setpoint)
                {
                    if (processVariableArray[i] > setpoint && processVariableArray[i + 1] < setpoint)
                    {
                        processVariableTransitionIndex = i;
                        break;
                    }
                    continue;
                }
                if (initialPointSign < setpoint && processVariableArray[i] < setpoint && processVariableArray[i + 1] > setpoint)
                {
                    processVariableTransitionIndex = i;
                    break;
                }
            }
            // A process variable that starts exactly at the setpoint counts as a crossing at index
            // 0.
            if (initialPointSign == setpoint)
                processVariableTransitionIndex = 0;

            if (processVariableTransitionIndex == -1)
                return processVariableTransitionIndex;
            for (long i = processVariableTransitionIndex; i < OneShotPointsNumber - 1; i++)
            {
                // The first OFF to ON output step at or after the crossing. If none is found, 0 is
                // returned and not -1.
                if (outputArray[i] == 0.0 && outputArray[i + 1] == 1.0)
                {
                    risingEdgeIndex = i;
                    break;
                }
            }
            return risingEdgeIndex;
        }

        /// <summary>
        /// Find when the falling edge happens.
        /// </summary>
        private long FindFallingEdgeIndex(double[] outputSignalArray, long startIndex, Predicate<double> match)
        {
            // Returns -1 when nothing matches; a negative start index would throw.
            for (long index = startIndex, count = outputSignalArray.Length; index < count; index++)
            {
                if (match(outputSignalArray[index]))
                {
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        ///  Calculates a NumberOfPoints-Shot cycle and creates waveforms containing the process variable and the output values.
        /// </summary>
        /// <param name="numberOfPoints">Number of points in the waveform generation.</param>
        private void OneShotOnOffControllerCalculation(long numberOfPoints, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            /// A controller setpoint waveform holds the value of the setpoint which is used to drive the controller
            /// A controller processVariable holds the value of the process variable which is used in the feedback path of a controller
            /// A controller output waveform holds the calculated controller value.
            var localNumberOfPoints = numberOfPoints > int.MaxValue ? int.MaxValue : Convert.ToInt32(numberOfPoints, CultureInfo.InvariantCulture);
            var setpointWaveform = new double[localNumberOfPoints];
            var processVariableWaveform = new double[localNumberOfPoints];
            var controllerOutputWaveform = new double[localNumberOfPoints];
            double dt = Convert.ToDouble(inputs[DtTerminalName], CultureInfo.InvariantCulture);
            // The plant is reset each run so that the first controller step sees 0 as the process
            // variable.
            _processVariable = 0;
            for (int i = 0; i < localNumberOfPoints; i++)
            {
                //For a positive action we have the following control block diagram:
                //           |---------|				  |---------|                |
                //  SetPoint > E(k) --> | PID/OnOff | U(k) --> |  Plant  |--> Y(k) -----+
                //           |---------|         |        |---------|     |          |
                //                ^          |---------|                  |          |
                //                |  OutRange>|Saturation/|                  |          |
                //                |           |Dead Zone.|<----------------+           |
                //                |           |---------|                              |
                //                |                                                  |
                //                +--------------------------------------------------+
               
                //First we need to invoke the on off controller to get the system output and set the observed variables
                CalculateOnOffControllerOneSinglePoint(inputs, outputs);

                //Then we need to connect it with the plant input and run the simulation for one point
                bool onOffController = Convert.ToBoolean(outputs[OutputTerminalName]);// = u[k]
                ushort action = Convert.ToUInt16(inputs[ActionTerminalName]);
                // The plant is advanced one dt using the controller's output; it writes the
                // process variable that the next controller call reads.
                NationalInstruments.Analysis.Design.SafeNativeMethods.OnOffPlant.Invoke(action, ref onOffController, InitialState, ref _firstTimeInvoke, dt, out _processVariable);
                // Only the first step passes true, so later steps carry on from the plant's state.
                _firstTimeInvoke = false;

                setpointWaveform[i] = Convert.ToDouble(inputs[SetpointTerminalName], CultureInfo.InvariantCulture);
                processVariableWaveform[i] = _processVariable;
                // The boolean output is mapped to 1 or 0 for graphing and for the edge searches.
                controllerOutputWaveform[i] = Convert.ToBoolean(outputs[OutputTerminalName], CultureInfo.InvariantCulture) ? OnOffOutputMaximum : OnOffOutputMinimum;
            }

            // The waveforms are replaced, not updated, so the data elements pick up new instances.
            // All three start at time zero with spacing dt.
            _setpointSignal = AnalogWaveform<double>.FromArray1D(setpointWaveform);
            _setpointSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(dt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            _processVariableSignal = AnalogWaveform<double>.FromArray1D(processVariableWaveform);
            _processVariableSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(dt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
            _onOffOutputSignal = AnalogWaveform<double>.FromArray1D(controllerOutputWaveform);
            _onOffOutputSignal.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(dt), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            NotifyPropertyChanged("SetpointAndProcessVariableSignals");
            NotifyPropertyChanged("OnOffOutputSignal");
        }

        /// <summary>
        /// Run the on/off controller algorithm for a single point
        /// </summary>
        private void CalculateOnOffControllerOneSinglePoint(Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            //Initialize the output 
            if (!inputs.ContainsKey(SetpointTerminalName) || 
                !inputs.ContainsKey(ControllerHysteresisTerminalName) ||
                !inputs.ContainsKey(MinimumONTimeTerminalName) ||
                !inputs.ContainsKey(MinimumOFFTimeTerminalName) ||
                !inputs.ContainsKey(DtTerminalName) ||
                !inputs.ContainsKey(ActionTerminalName)) 
            {
                // Add throws if the output key already exists, for example when this runs again on
                // the same outputs dictionary.
                outputs.Add(OutputTerminalName, false);
                return;
            }

            //Init run-time values
            double setpoint = Convert.ToDouble(inputs[SetpointTerminalName], CultureInfo.InvariantCulture);
            double hysteresis = Convert.ToDouble(inputs[ControllerHysteresisTerminalName], CultureInfo.InvariantCulture);
            double minimumOnTime = Convert.ToDouble(inputs[MinimumONTimeTerminalName], CultureInfo.InvariantCulture);
            double minimumOffTime = Convert.ToDouble(inputs[MinimumOFFTimeTerminalName], CultureInfo.InvariantCulture);
            double deltaTime = Convert.ToDouble(inputs[DtTerminalName], CultureInfo.InvariantCulture);
            ushort action = Convert.ToUInt16(inputs[ActionTerminalName], CultureInfo.InvariantCulture);

            // A copy is passed, so the controller cannot clear the shared flag; it is cleared
            // after the plant call.
            bool firstTimeInvokeOnOff = _firstTimeInvoke;
            bool output = false;

           NationalInstruments.Analysis.Design.SafeNativeMethods.OnOffController.Invoke(setpoint, _processVariable,
                                                hysteresis, minimumOnTime, minimumOffTime, deltaTime, action,
                                                ref firstTimeInvokeOnOff, out output);
            outputs[OutputTerminalName] = output;                                 
        }
    }
}
