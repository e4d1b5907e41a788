/*
 * Drives a dialog that identifies a GPIB instrument at a given port. The identify command disables
 * the controls, hands the supplied identify function to a background activity while a spinning
 * progress display tracks it, and then re-enables the controls. A non-negative identify result
 * leads to the supplied check function, whose answer becomes the outcome; a negative result counts
 * as failure. On failure the warning text is replaced with a not-found message, and in every case
 * the outcome is reported through OperationComplete after the property changes are raised.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemDiagram;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    internal class VisaIdentifyGpibInstrumentViewModel : INotifyPropertyChanged
    {
        private String _portLocation;
        private NationalInstruments.Composition.ICompositionHost _host;
        private Func<int> _identifyFunc;
        private Func<Task<bool>> _checkResultFunc;
        private String _warningText;
        private bool _areControlsEnabled;
        private readonly string _systemId;

        internal VisaIdentifyGpibInstrumentViewModel(string location, String warning, ICompositionHost host, Func<int> identifyFunc, Func<Task<bool>> checkResultFunc, string systemId)
        {
            _portLocation = location;
            _host = host;
            _identifyFunc = identifyFunc;
            _checkResultFunc = checkResultFunc;
            _warningText = warning;
            _systemId = systemId;

            // The command starts the identify run without awaiting it, so Execute returns at once;
            // overlapping runs are limited only through AreControlsEnabled.
            IdentifyCommand = new RelayCommandEx(o =>
            {
                AsyncHelpers.IgnoreAwait(OnIdentifyAsync());
            });

            _areControlsEnabled = true;
        }

        public bool AreControlsEnabled
        {
            get { return _areControlsEnabled; }
            set
            {
                // Raises PropertyChanged only on an actual change, unlike WarningText, whose
                // setter raises it on every assignment.
                if (_areControlsEnabled == value)
                    return;

                _areControlsEnabled = value;
                RaisePropertyChanged("AreControlsEnabled");
            }
        }

        public string PortLocation
        {
            get { return _portLocation; }
        }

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
                RaisePropertyChanged("WarningText");
            }
        }

        public ICommandEx IdentifyCommand { get; }

        internal async Task OnIdentifyAsync()
        {
            // Bindings to AreControlsEnabled see false for the whole run, and it goes back to true
            // only after the progress display's task completes.
            AreControlsEnabled = false;

            var identifyTask = IdentifyGpibAsync();
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(null, identifyTask, null, _systemId))
            {
                ProgressCaption = IdentifyLabel,
                ProgressMessage = LocalizedStrings.IdentifyGpibScanning,
                ShowProgressImmediately = false
            });

            AreControlsEnabled = true;

            // Result waits for the identify task if it has not finished yet, so the warning and
            // the event both use its final outcome.
            if (!identifyTask.Result)
                WarningText = LocalizedStrings.IdentifyNotFound;

            RaiseOperationComplete(identifyTask.Result);
        }

        private async Task<bool> IdentifyGpibAsync()
        {
            // The identify function is handed to the shared IScheduledActivityManager as a named
            // background activity at normal priority, and its integer result is awaited here.
            var result = await _host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync(AsyncTaskPriority.Normal,
                "IdentifyGpibAsync",
                () => _identifyFunc());

            // Any result of 0 or more passes the scan step, and the outcome then comes from the
            // check function; a result of -1 returns false without calling it.
            if (result >= 0)
                return await _checkResultFunc();

            return false;
        }

        internal event EventHandler OperationComplete;

        /// <summary>
        /// Raises an event that indicates the IDN scan is complete.
        /// </summary>
        /// <param name="result">The result of the IDN scan.</param>
        private void RaiseOperationComplete(bool result)
        {
            // Copying the handler first means a subscriber that unsubscribes on another thread
            // between the null check and the call cannot cause a null dereference.
            var evtHandler = OperationComplete;
            if (evtHandler != null)
                evtHandler(this, new VisaOperationCompleteEventArgs(result));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises a PropertyChanged event that communicates to WPF that a property has changed its value.
        /// </summary>
        /// <param name="property">The property name.</param>
        private void RaisePropertyChanged([CallerMemberName] string property = "")
        {
            var evtHandler = PropertyChanged;
            if (evtHandler != null)
                evtHandler(this, new PropertyChangedEventArgs(property));
        }
    }
}
