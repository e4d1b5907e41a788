/*
 * View model for a dialog that tries to identify a serial instrument on a port with chosen serial
 * settings. The constructors turn system model content into port choices, select the first one and
 * copy that port's stored baud rate, data bits, parity, stop bits and flow control into the
 * Current* properties through UpdatePortSettingControls; choosing another port repeats that copy.
 * IdentifyCommand runs OnIdentifyAsync, which checks the baud rate text, disables the controls and
 * runs the identify delegate on a background thread behind a spinning progress display. On success
 * it writes any changed settings back to the port content, otherwise it sets a warning, and in
 * both cases it raises OperationComplete with the result.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Visa.SystemDesigner;
using NationalInstruments.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    internal class VisaIdentifySerialInstrumentViewModel : INotifyPropertyChanged
    {
        private string _portLocation;
        /// <summary>
        /// Starts as the general identify warning and is replaced by the baud-rate or not-found
        /// message; no shown code sets it back to the initial text.
        /// </summary>
        private string _warningText = LocalizedStrings.IdentifySerialWarning;

        private NationalInstruments.Composition.ICompositionHost _host;

        /// <summary>
        /// Called with the port's VISA resource name, the baud rate and the other four settings
        /// each narrowed to UInt16, and reports success through its out bool.
        /// </summary>
        private VisaHardwareDiscoveryWrapper.IdentifySerialInstrumentDelegate _identifyFunc;

        /// <summary>
        /// One choice per content item, in enumeration order; each choice's Value is the content
        /// item itself, which later code casts back to ISystemModelContent.
        /// </summary>
        private ChoiceCommandParameterChoice[] _supportedPorts;
        private ChoiceCommandParameterChoice _currentPort;

        /// <summary>
        /// Kept as text because the user can type any value; it is only parsed and range-checked in
        /// OnIdentifyAsync.
        /// </summary>
        private string _currentBaudRate;

        private ChoiceCommandParameterChoice _currentDataBits;
        private ChoiceCommandParameterChoice _currentParity;
        private ChoiceCommandParameterChoice _currentStopBits;
        private ChoiceCommandParameterChoice _currentFlowControl;

        private bool _areControlsEnabled;

        /// <summary>
        /// Single-port form: the port is fixed and shown in the text box, and the location is null,
        /// so PortLocation is null too.
        /// </summary>
        public VisaIdentifySerialInstrumentViewModel(ISystemModelContent content, Composition.ICompositionHost host, VisaHardwareDiscoveryWrapper.IdentifySerialInstrumentDelegate identifyFunc)
            : this (content.ToEnumerable(), null, host, identifyFunc, false)
        {
        }

        /// <summary>
        /// Multi-port form: the user picks the port from the drop-down, and the location is shown
        /// as given.
        /// </summary>
        public VisaIdentifySerialInstrumentViewModel(System.Collections.Generic.IEnumerable<ISystemModelContent> content, string location, Composition.ICompositionHost host, VisaHardwareDiscoveryWrapper.IdentifySerialInstrumentDelegate identifyFunc) :
            this(content, location, host, identifyFunc, true)
        {
        }

        private VisaIdentifySerialInstrumentViewModel(System.Collections.Generic.IEnumerable<ISystemModelContent> content, string location, Composition.ICompositionHost host, VisaHardwareDiscoveryWrapper.IdentifySerialInstrumentDelegate identifyFunc, bool canSelectPort)
        {
            _portLocation = location;

            _host = host;
            _identifyFunc = identifyFunc;

            // content is enumerated twice, once by Count() and once by the loop, so it must yield
            // the same items both times; it must also hold at least one item, since reading
            // element 0 of an empty array throws IndexOutOfRangeException.
            _supportedPorts = new ChoiceCommandParameterChoice[content.Count()];

            uint i = 0;
            foreach (ISystemModelContent port in content)
            {
                _supportedPorts[i++] = new ChoiceCommandParameterChoice(port, null, GetLabelForPort(canSelectPort, port));
            }

            // Assigned to the field rather than through CurrentPort, so no PropertyChanged is
            // raised and the settings must be loaded by the explicit UpdatePortSettingControls
            // call below.
            _currentPort = _supportedPorts[0];

            // Exactly one of the drop-down and the text box is visible; Hidden keeps the other's
            // layout space.
            PortDropDownVisibility = canSelectPort ? Visibility.Visible : Visibility.Hidden;
            PortTextBoxVisibility = canSelectPort ? Visibility.Hidden : Visibility.Visible;

            // The returned task is discarded, so the outcome reaches the view only through
            // WarningText and OperationComplete.
            IdentifyCommand = new RelayCommandEx(o => AsyncHelpers.IgnoreAwait(OnIdentifyAsync()));

            UpdatePortSettingControls();
            // The field starts false, so this assignment passes the equality guard and notifies
            // the view.
            AreControlsEnabled = true;
        }

        /// <summary>
        /// A <see cref="Visibility"/> value for the Port Drop down and serial settings. If a device model is detected, these values are shown.
        /// </summary>
        public Visibility PortDropDownVisibility { get; }

        /// <summary>
        /// A <see cref="Visibility"/> value for the Port TextBox and serial settings. If item is being dropped from the toolbox, these values are shown.
        /// </summary>
        public Visibility PortTextBoxVisibility { get; }

        /// <summary>
        /// A value representing whether the controls should be enabled or not
        /// </summary>
        public bool AreControlsEnabled
        {
            get { return _areControlsEnabled; }
            set
            {
                if (_areControlsEnabled == value)
                    return;

                _areControlsEnabled = value;
                RaisePropertyChanged();
            }
        }

        private void UpdatePortSettingControls()
        {
            // Reads the selected port's stored settings; each match below uses FirstOrDefault, so
            // a stored value that matches no choice leaves that Current* property null.
            ISystemModelContent port = (ISystemModelContent)_currentPort.Value;

            // port session
            CurrentBaudRate = port.GetValue<uint>(VisaSymbols.BaudRate).ToString();

            uint dataBits = port.GetValue<uint>(VisaSymbols.DataBits);
            // The cast requires the data-bits choices to box uint values; for example a stored 8
            // selects the choice whose Value is 8u.
            CurrentDataBits = SupportedDataBits.FirstOrDefault(v => (uint)v.Value == dataBits);

            SerialParity parity = port.GetValue<SerialParity>(VisaSymbols.Parity);
            CurrentParity = SupportedParity.FirstOrDefault(v => (SerialParity)v.Value == parity);

            SerialStopBits stopBits = port.GetValue<SerialStopBits>(VisaSymbols.StopBits);
            CurrentStopBits = SupportedStopBits.FirstOrDefault(v => (SerialStopBits)v.Value == stopBits);

            SerialFlowControlModes flowControl = port.GetValue<SerialFlowControlModes>(VisaSymbols.FlowControl);
            CurrentFlowControl = SupportedFlowControl.FirstOrDefault(v => (SerialFlowControlModes)v.Value == flowControl);
        }

        /// <summary>
        /// A fixed port is labelled by its port binding, while ports in the drop-down get the
        /// formatted serial-port label.
        /// </summary>
        private string GetLabelForPort(bool canSelectPort, ISystemModelContent content)
        {
            if (!canSelectPort)
            {
                string labelFromBinding = VisaSerialPortCommandContentService.GetVisaPortBindingOrDefault(content);
                return labelFromBinding;
            }

            return VisaSerialPortCommandContentService.GetFormattedLabelForSerialPort(content);
        }

        #region UI Bindings 
        public string PortLocation
        {
            get
            {
                return _portLocation;
            }
        }

        public string PortBindingLabel
        {
            get { return LocalizedStrings.PortBinding; }
        }

        public string PortSettingsLabel
        {
            get { return LocalizedStrings.PortSettings; }
        }

        public string BaudRateLabel
        {
            get { return LocalizedStrings.BaudRate; }
        }

        public string BaudRateToolTip
        {
            get { return LocalizedStrings.BaudRateCommand_ToolTip; }
        }

        public string DataBitsLabel
        {
            get { return LocalizedStrings.DataBits; }
        }

        public string DataBitsToolTip
        {
            get { return LocalizedStrings.DataBitsCommand_ToolTip; }
        }

        public string ParityLabel
        {
            get { return LocalizedStrings.Parity; }
        }

        public string ParityToolTip
        {
            get { return LocalizedStrings.ParityCommand_ToolTip; }
        }

        public string StopBitsLabel
        {
            get { return LocalizedStrings.StopBits; }
        }

        public string StopBitsToolTip
        {
            get { return LocalizedStrings.StopBitsCommand_ToolTip; }
        }

        public string FlowControlLabel
        {
            get { return LocalizedStrings.FlowControl; }
        }

        public string FlowControlToolTip
        {
            get { return LocalizedStrings.FlowControlCommand_ToolTip; }
        }

        /// <summary>
        /// Label tp display on UI
        /// </summary>
        public string IdentifyLabel
        {
            get { return LocalizedStrings.IdentifyButtonText; }
        }

        public string WarningText
        {
            get { return _warningText; }
            set
            {
                _warningText = value;
                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedPorts
        {
            get { return _supportedPorts; }
        }

        public ChoiceCommandParameterChoice CurrentPort
        {
            get { return _currentPort; }
            set
            {
                // Reference comparison, so re-selecting the same choice neither reloads settings
                // nor notifies.
                if (_currentPort == value)
                    return;

                _currentPort = value;

                // Reloads all five settings from the newly selected port before notifying,
                // replacing any edits the user made for the previous port.
                UpdatePortSettingControls();

                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedBaudRates
        {
            get { return VisaSerialPortCommandContentService.SerialBaudRateChoices; }
        }

        public string CurrentBaudRate
        {
            get { return _currentBaudRate; }
            set
            {
                if (_currentBaudRate == value)
                    return;

                _currentBaudRate = value;
                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedDataBits
        {
            get { return VisaSerialPortCommandContentService.SerialDataBitsChoices; }
        }

        public ChoiceCommandParameterChoice CurrentDataBits
        {
            get { return _currentDataBits; }
            set
            {
                if (_currentDataBits == value)
                    return;

                _currentDataBits = value;

                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedParity
        {
            get { return VisaSerialPortCommandContentService.SerialParityChoices; }
        }

        public ChoiceCommandParameterChoice CurrentParity
        {
            get { return _currentParity; }
            set
            {
                if (_currentParity == value)
                    return;

                _currentParity = value;
                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedStopBits
        {
            get { return VisaSerialPortCommandContentService.SerialStopBitsChoices; }
        }

        public ChoiceCommandParameterChoice CurrentStopBits
        {
            get { return _currentStopBits; }
            set
            {
                if (_currentStopBits == value)
                    return;

                _currentStopBits = value;

                RaisePropertyChanged();
            }
        }

        public ChoiceCommandParameterChoice[] SupportedFlowControl
        {
            get { return VisaSerialPortCommandContentService.SerialFlowControlChoices; }
        }

        public ChoiceCommandParameterChoice CurrentFlowControl
        {
            get { return _currentFlowControl; }
            set
            {
                if (_currentFlowControl == value)
                    return;

                _currentFlowControl = value;

                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Command to start identification
        /// </summary>
        public ICommandEx IdentifyCommand { get; }
        #endregion

        /// <summary>
        /// Runs when IdentifyCommand executes; it raises OperationComplete once on every path that
        /// returns normally.
        /// </summary>
        internal async Task OnIdentifyAsync()
        {
            uint currentBaudRateAsUInt;

            // Fails for empty, non-numeric or negative text and for values above UInt32.MaxValue,
            // so "5000000000" shows the out-of-range warning with 4294967295 filled in and the
            // controls stay enabled.
            if (!UInt32.TryParse(CurrentBaudRate, out currentBaudRateAsUInt))
            {
                string warningText = string.Format(LocalizedStrings.IdentifySerialBaudRateOutOfRange, UInt32.MaxValue);
                WarningText = warningText;
                RaiseOperationComplete(false);
                return;
            }

            // Disabled because IdentifySerialAsync reads the Current* properties from the
            // background thread, so they must not change while the scan runs.
            AreControlsEnabled = false;
            // The identify task is started first and handed to the progress helper, which shows
            // the scanning message under the Identify caption.
            var identifyTask = IdentifySerialAsync();
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(identifyTask)
            {
                ProgressCaption = IdentifyLabel,
                ProgressMessage = LocalizedStrings.IdentifySerialScanning,
                ShowProgressImmediately = false
            });
            AreControlsEnabled = true;

            // On success the dialog's settings are persisted to the port content and the warning
            // text is left as it was.
            if (identifyTask.Result)
            {
                await UpdateContentForSelectedPortAsync();
            }
            else
            {
                WarningText = LocalizedStrings.IdentifyNotFound;
            }
            // The same result is reported on both branches, after the content update has finished.
            RaiseOperationComplete(identifyTask.Result);
        }

        /// <summary>
        /// Returns the delegate's out flag; the method hops to the background thread for the
        /// blocking call and back to the UI thread before returning.
        /// </summary>
        private async Task<bool> IdentifySerialAsync()
        {
            // Switch off UI.
            await ActivityHelpers.ContinueOnBackground(_host, priorityToken: AsyncTaskPriority.UserInitiatedLowPriority);

            // This call will block for a while so execute on a background thread to prevent the UI from hanging.
            bool isValid;
            // The baud rate was already validated by TryParse, so Parse succeeds here; each choice
            // Value is unboxed to its own type and then narrowed, for example data bits 8u becomes
            // (UInt16)8, and a null Current* choice would throw NullReferenceException.
            _identifyFunc(((ISystemModelContent)CurrentPort.Value).GetValue<string>(VisaSymbols.VisaResourceName), UInt32.Parse(CurrentBaudRate),
                (UInt16)(UInt32)CurrentDataBits.Value,
                (UInt16)(SerialParity)CurrentParity.Value,
                (UInt16)(SerialStopBits)CurrentStopBits.Value,
                (UInt16)(SerialFlowControlModes)CurrentFlowControl.Value, out isValid);
            // Returning on the UI thread lets OnIdentifyAsync update bound properties after the
            // await.
            await ActivityHelpers.ContinueOnUI(_host, priorityToken: AsyncTaskPriority.UserInitiatedLowPriority);
            return isValid;
        }

        private async Task UpdateContentForSelectedPortAsync()
        {
            // Note: All values must be checked or saved file will be overwritten, negating the Identify command.
            ISystemModelContent content = (ISystemModelContent)CurrentPort.Value;

            uint baudRate;
            // The parse result is ignored because OnIdentifyAsync only reaches this method after
            // the same text parsed successfully.
            UInt32.TryParse(CurrentBaudRate, out baudRate);
            // Each setting is written only when it differs from the stored value, and each write
            // is awaited before the next comparison, so unchanged settings produce no command.
            if (content.GetValue<uint>(VisaSymbols.BaudRate) != baudRate)
            {
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(content,
                    VisaSymbols.BaudRate, baudRate);
            }

            if (content.GetValue<uint>(VisaSymbols.DataBits) != (uint)CurrentDataBits.Value)
            {
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(content,
                    VisaSymbols.DataBits, (uint)CurrentDataBits.Value);
            }

            if (content.GetValue<SerialParity>(VisaSymbols.Parity) != (SerialParity)CurrentParity.Value)
            {
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(content,
                    VisaSymbols.Parity, (SerialParity)CurrentParity.Value);
            }

            if (content.GetValue<SerialStopBits>(VisaSymbols.StopBits) != (SerialStopBits)CurrentStopBits.Value)
            {
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(content,
                    VisaSymbols.StopBits, (SerialStopBits)CurrentStopBits.Value);
            }

            if (content.GetValue<SerialFlowControlModes>(VisaSymbols.FlowControl) != (SerialFlowControlModes)CurrentFlowControl.Value)
            {
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(content,
                    VisaSymbols.FlowControl, (SerialFlowControlModes)CurrentFlowControl.Value);
            }
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Handlers receive EventArgs and must cast to OperationCompleteEventArgs to read the
        /// result.
        /// </summary>
        internal event EventHandler OperationComplete;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property setter, so setters call this
        /// without arguments.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string property = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }

        private void RaiseOperationComplete(bool result)
        {
            OperationComplete?.Invoke(this, new OperationCompleteEventArgs(result));
        }
        #endregion
    }

    /// <summary>
    /// Carries the bool outcome of one identify attempt: true only when the delegate reported a
    /// valid instrument.
    /// </summary>
    internal sealed class OperationCompleteEventArgs : EventArgs
    {
        public OperationCompleteEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; }
    }
}
