/*
 * Abstract view model for signal generator test panels that turns the generated signal terminal
 * into waveforms for the graph. A change to the signal terminal builds an analog waveform, either
 * taken directly or made from a raw double array with regular timing from the sample rate
 * terminal. That waveform goes to SimulateSignalFront while a drag is in progress and to
 * SimulateSignalBack otherwise. A SimulateSignalBack notification copies it into
 * SimulateSignalMiddle and refreshes the duration slider, and SignalOut pairs Middle with Front
 * for plotting. Ending a drag clears IsDragging, awaits the output update and then redraws the
 * cursors, while IsValueOutOfRange checks sample rate, sample count and offset and proposes
 * replacement values.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI;
using NationalInstruments.Analysis.Design.TestPanel.Resources;


namespace NationalInstruments.Restricted.Analysis.Design
{
    internal abstract class SignalGeneratorTestPanelViewModel : GenerationAnalysisTestPanelViewModel
    {
        #region Private Fields

        private AnalogWaveform<double> _simulateSignalFront;
        private bool _showSignalHandler;
        private IRange _signalGraphTimeSpan;
        private IRange _signalGraphVerticalRange;

        #endregion

        /// <summary>
        /// These names match the public properties below; they are passed to NotifyPropertyChanged
        /// and compared against in HandlePropertyChanged.
        /// </summary>
        public static readonly string ShowSignalHandlerPropertyName = "ShowSignalHandler";
        public static readonly string SimulateSignalBackPropertyName = "SimulateSignalBack";
        public static readonly string SimulateSignalFrontPropertyName = "SimulateSignalFront";
        public static readonly string SimulateSignalMiddlePropertyName = "SimulateSignalMiddle";
        public static readonly string SignalOutPropertyName = "SignalOut";
        public static readonly string SignalGraphVerticalRangePropertyName = "SignalGraphVerticalRange";
        public static readonly string SignalGraphTimeSpanPropertyName = "SignalGraphTimeSpan";

        public static readonly string MedianPointPositionPropertyName = "MedianPointPosition";

        /// <summary>
        /// Each view model has its own converter instance, which is used only by
        /// RoundDoubleTypeValueByScale.
        /// </summary>
        ObjectToDoubleConverter _objectToDoubleConverter = new ObjectToDoubleConverter();

        protected const double GraphFillRatio = 0.8;
        protected const double DefaultSampleRate = 1.0;

        /// <summary>
        /// This is the configurable constant checked for NaN or infinite values in
        /// IsValueOutOfRange.
        /// </summary>
        internal const string OffsetTerminalName = "offset";

        #region Constructors

        public SignalGeneratorTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
            : base(view, testPanelHost) { }

        #endregion

        #region Override Methods

        /// <summary>
        /// Handle the property changed for the PreviewProvider
        /// </summary>
        /// <param name="sender"> PreviewProvider</param>
        /// <param name="e"> EventArgs of property changed</param>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(SignalTerminalName))
            {
                //Assume the source to be double raw array
                AnalogWaveform<double> signalInput;

                if (IsWaveform)
                {
                    // In waveform mode the terminal value is cast straight to a waveform and keeps
                    // whatever timing it already carries.
                    signalInput = (AnalogWaveform<double>)this[SignalTerminalName];
                }
                else
                {
                    // A missing sample rate falls back to DefaultSampleRate, so samples are spaced
                    // 1 s apart. For example, a rate of 1000 gives a 0.001 s interval, and every
                    // waveform starts at LabVIEW time zero in UTC.
                    double localSampleRate = Convert.ToDouble(this[SampleRateTerminalName] ?? DefaultSampleRate, CultureInfo.InvariantCulture);
                    signalInput = AnalogWaveform<double>.FromArray1D((double[])this[SignalTerminalName]);
                    signalInput.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                        PrecisionTimeSpan.FromSeconds(1.0 / localSampleRate),
                        PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                }

                // While dragging, only Front is replaced, so Back and the Middle copy made from it
                // keep the last committed signal.
                if (IsDragging)
                {
                    SimulateSignalFront = signalInput;
                }
                else
                {
                    SimulateSignalBack = signalInput;
                }
            }
            else if (e.PropertyName.Equals(SimulateSignalBackPropertyName))
            {
                // This branch runs when a SimulateSignalBack change notification arrives, keeping
                // Middle equal to Back.
                SimulateSignalMiddle = SimulateSignalBack;
                UpdateDurationSlider(false);
            }
            // The base handler runs after both branches and for every other property name.
            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Checks whether a configurable constant's value is outside of the valid range.
        /// </summary>
        /// <param name="constantName">The constant whose value should be checked</param>
        /// <param name="message">A message detailing why the value is invalid</param>
        /// <param name="suggestedValue">A recommended value for the constant's value</param>
        /// <returns>True if the given value is out of range and false otherwise.</returns>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {

            // The sample rate is rejected when it is NaN or infinite, zero or negative, above
            // MaxValidSampleRate, or so small that one sample period would exceed
            // PrecisionTimeSpan.MaxValue. The suggestion is max(1000, 2.1 × frequency): a
            // frequency of 800 gives 1680, while 100 or a missing frequency (read as 0) gives
            // 1000.
            if (constantName == SampleRateTerminalName)
            {
                // Special handling for special values `NaN` , `Inf` , `-Inf`
                double testSampleRate = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                double testFrequency = Convert.ToDouble(PreviewProvider[FrequencyTerminalName] ?? 0.0, CultureInfo.InvariantCulture);
                if (testSampleRate.IsSpecialValue() || testSampleRate <= 0.0 || testSampleRate > MaxValidSampleRate
                    || (testSampleRate < (1.0 / PrecisionTimeSpan.MaxValue.TotalSeconds) && testSampleRate > 0.0))
                {
                    message = ErrMsg.ErrMsg_SimulateSignal_SamplesPerSecondSpecialValue;
                    suggestedValue = Math.Max(1000.0, testFrequency * 2.1);
                    return true;
                }
            }
            // Only negative counts are rejected, so zero samples passes to the base check.
            if (constantName == SamplesTerminalName && Convert.ToInt32(PreviewProvider[constantName], CultureInfo.InvariantCulture) < 0)
            {
                suggestedValue = 1000;
                message = ErrMsg.ErrMsg_SimulateSignal_NumberOfSamples;
                return true;
            }
            // Any finite offset is accepted here; only a special value is replaced with 0.0.
            if (constantName == OffsetTerminalName)
            {
                if (Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture).IsSpecialValue())
                {
                    suggestedValue = 0.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_Offset;
                    return true;
                }
            }
            // Constants not rejected above, including ones that passed these checks, are checked
            // by the base class.
            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// Each read creates a new element whose delegate reads SimulateSignalBack when it is
        /// called, not when the element is created. In array mode it yields the raw samples, or
        /// null when no signal exists yet.
        /// </summary>
        public override IDataElement OutputDataElement
        {
            get
            {
                if (!IsWaveform)
                {
                    return new NativeDataElement(() => SimulateSignalBack == null ? null : SimulateSignalBack.GetRawData(), SignalElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.DoubleArray1D);
                }
                else
                {
                    return new NativeDataElement(() => SimulateSignalBack, SignalElementName, TestPanelTitle, NationalInstruments.DataTypes.SolvaNia.DoubleAnalogWaveform);
                }
            }
        }

        /// <summary>
        /// A single output terminal is reported, with an empty list of data types.
        /// </summary>
        public override IEnumerable<IDataTerminalInfo> DataTerminalInfo
        {
            get
            {
                // Primary output terminal
                yield return new DataTerminalInfo(TPStrings.SIGNALGEN_InputMenuTitle, Enumerable.Empty<NationalInstruments.DataTypes.ValriTor>(), null, null);
            }
        }

        /// <summary>
        /// Handles the 1000 constant value when the sample is too large. 
        /// </summary>
        /// <param name="errorCode">
        /// Passes from PreviewProvider_RunFinished with error code.
        /// </param>
        protected override void HandleRuntimeError(int errorCode)
        {
            // The base handling always runs first. Only error code -20001, and only when the
            // sample count is configurable, resets that count to 1000 with the matching message.
            base.HandleRuntimeError(errorCode);
            if (errorCode == -20001 && PreviewProvider.ConfigurableConstants.Contains(SamplesTerminalName))
            {
                PreviewProvider.SetValueWithinRange(SamplesTerminalName, 1000,
                    ErrMsg.ErrMsg_SimulateSignal_OutOfMemory);
            }
        }

        #endregion // Override Methods

        #region Virtual and Abstract Methods

        protected abstract void DrawCursorsOnGraph();

        public abstract string SignalTerminalName { get; }

        public abstract AnalogWaveform<double> SimulateSignalBack { get; set; }

        public abstract AnalogWaveform<double> SimulateSignalMiddle { get; set; }
        public abstract string SignalElementName { get; }
       
        #endregion

        #region Helper Methods

        /// <summary>
        /// The value is rounded through the converter against an axis built on the given scale, so
        /// the scale must be a Range&lt;double&gt; or the cast fails.
        /// </summary>
        protected double RoundDoubleTypeValueByScale(double value, IRange scale)
        {
            return (double)_objectToDoubleConverter.Convert(value, null,
                new Axis<double>() { Range = (Range<double>)scale }, null);
        }

        /// <summary>
        /// A null terminal value yields defaultValue instead of being passed to the conversion.
        /// </summary>
        protected double ConvertToDouble(string terminalName, double defaultValue = 0.0)
        {
            return Convert.ToDouble(
                               this[terminalName] ?? defaultValue, CultureInfo.InvariantCulture);
        }
        protected AnalogWaveform<double> GetEmptySignal()
        {
            double localSampleRate = Convert.ToDouble(this[SampleRateTerminalName], CultureInfo.InvariantCulture);
            AnalogWaveform<double> result = AnalogWaveform<double>.FromArray1D(new double[0]);
            result.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(
                        PrecisionTimeSpan.FromSeconds(localSampleRate.Equals(0) ? 0 : 1.0 / localSampleRate),
                        PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));

            return result;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The position is relative to the graph, from 0 to 1 on each axis. Cursors are redrawn
        /// only inside that square, only when both Back and Middle exist, and never during a drag.
        /// </summary>
        public void GraphOnMouseMoveCore(Point mouseRelativePosition)
        {
            if (SimulateSignalBack == null || SimulateSignalMiddle == null || IsDragging == true
                || mouseRelativePosition.X < 0 || mouseRelativePosition.X > 1 || mouseRelativePosition.Y < 0
                || mouseRelativePosition.Y > 1)
                return;
            DrawCursorsOnGraph();
        }

        public void MouseInteractionHandlerOnDragCompletedCore()
        {
            // IsDragging is cleared before the update, so the regenerated signal is routed to
            // SimulateSignalBack rather than Front.
            IsDragging = false;
            // The task is not awaited, so this method returns before the outputs and cursors are
            // refreshed.
            AsyncHelpers.IgnoreAwait(UpdateGraphAndCursorsAsync());
        }

        /// <summary>
        /// Calls for the UpdateOutputsAsync(); and DrawCursorsOnGraph();
        /// to make sure these two are in sync. 
        /// </summary>
        private async Task UpdateGraphAndCursorsAsync()
        {
            // Drawing waits for the outputs, so the cursors are placed on the updated signal.
            await UpdateOutputsAsync();
            DrawCursorsOnGraph();
        }
        #endregion

        #region Protected Properties

        /// <summary>
        /// This flag decides where HandlePropertyChanged routes a new signal and suppresses cursor
        /// drawing on mouse move.
        /// </summary>
        protected bool IsDragging
        {
            get;
            set;
        }

        #endregion

        #region Public Properties

        public bool ShowSignalHandler
        {
            get
            {
                return _showSignalHandler;
            }
            set
            {
                // A notification is raised only when the value actually changes.
                if (!ShowSignalHandler.Equals(value))
                {
                    _showSignalHandler = value;
                    NotifyPropertyChanged(ShowSignalHandlerPropertyName);
                }
            }
        }

        public AnalogWaveform<double> SimulateSignalFront
        {
            get
            {
                return _simulateSignalFront;
            }
            set
            {
                // Unlike the other setters, this one always notifies, even for an identical value.
                // It also raises SignalOut, because SignalOut is computed from Front.
                _simulateSignalFront = value;
                NotifyPropertyChanged(SimulateSignalFrontPropertyName);
                NotifyPropertyChanged(SignalOutPropertyName);
            }
        }

        public object SignalOut
        {
            get
            {
                // With a sample rate terminal the graph gets two waveforms, Middle then Front, and
                // a missing one is replaced by DefaultWaveform(null).
                if (HasSampleRateTerminal)
                {
                    return new[]
                    {
                        SimulateSignalMiddle ?? DefaultWaveform(null),
                        SimulateSignalFront ?? DefaultWaveform(null)
                    };
                }
                // Without a sample rate terminal the graph gets raw arrays in the same order, with
                // a null entry for each missing signal.
                return new[]
                {
                    SimulateSignalMiddle?.GetRawData(),
                    SimulateSignalFront?.GetRawData()
                };
            }
        }

        public IRange SignalGraphVerticalRange
        {
            get
            {
                return _signalGraphVerticalRange;
            }
            set
            {
                // While the field is still null, any assignment stores the value and notifies,
                // including null over null.
                if (_signalGraphVerticalRange == null || !_signalGraphVerticalRange.Equals(value))
                {
                    _signalGraphVerticalRange = value;
                    NotifyPropertyChanged(SignalGraphVerticalRangePropertyName);
                }
            }
        }

        public IRange SignalGraphTimeSpan
        {
            get
            {
                return _signalGraphTimeSpan;
            }
            set
            {
                // This uses the same rule as the vertical range: it notifies on the first
                // assignment or on any value that is not equal to the current one.
                if (_signalGraphTimeSpan == null || !_signalGraphTimeSpan.Equals(value))
                {
                    _signalGraphTimeSpan = value;
                    NotifyPropertyChanged(SignalGraphTimeSpanPropertyName);
                }
            }
        }
        public override double SampleRate
        {
            get
            {
                // A missing terminal value reads as 1.0, the same default HandlePropertyChanged
                // uses, and the setter writes straight back through the indexer.
                return Convert.ToDouble(this[SampleRateTerminalName] ?? 1.0, CultureInfo.InvariantCulture);
            }
            set
            {
                this[SampleRateTerminalName] = value;
            }
        }
        #endregion
    }
}
