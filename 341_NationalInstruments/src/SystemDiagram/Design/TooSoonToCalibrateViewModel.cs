/*
 * Supplies the dialog's text and button state from a warm-up length in minutes and the time the
 * device becomes ready. The countdown label and the wait button's enabled state are read against
 * DateTime.Now each time they are read. While the dialog is open, a one-second timer raises change
 * notifications so bindings refresh them, and the timer stops itself once the ready time has
 * passed. Show runs that timer around the modal dialog and returns the dialog's Result. In NoOp
 * mode, Show instead counts the call and returns a preset result. Mode, NoOpResult and the hit
 * count are static, so they are shared by every instance.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A view model controlling the "Too Soon to Calibrate" dialog
    /// </summary>
    public class TooSoonToCalibrateViewModel : ViewModelBase
    {
        /// <summary>
        /// Runs only during Show. It is subscribed there, and unsubscribed either there or by the
        /// tick handler once the ready time passes.
        /// </summary>
        private readonly DispatcherTimer _secondsTimer;
        private readonly int _warmUpDurationMinutes;
        private readonly DateTime _readyToCalibrateTime;
        /// <summary>
        /// Static, so a mode set once applies to every instance's Show.
        /// </summary>
        private static NIMessageBoxModes _mode;

        /// <summary>
        /// Instantiates a new instance of <see cref="TooSoonToCalibrateViewModel"/>
        /// </summary>
        /// <param name="warmUpDurationMinutes">The recommended time to warm up a device before performing calibration in minutes</param>
        /// <param name="readyToCalibrateTime">The <see cref="DateTime"/> describing when a device is ready to be calibrated as a result of its previous warm up</param>
        public TooSoonToCalibrateViewModel(int warmUpDurationMinutes, DateTime readyToCalibrateTime)
        {
            _warmUpDurationMinutes = warmUpDurationMinutes;
            _readyToCalibrateTime = readyToCalibrateTime;
            // Only the interval is set here; the timer is started in Show, not on construction.
            _secondsTimer = new DispatcherTimer{Interval = new TimeSpan(0,0,1)};
        }

        [SuppressMessage("MSUnitTest.Compliance.Downlevel", "T57:CallResolveResourceInvariantMethodsInsteadOfResolveResourceDirectly", Justification = "Localized resource")]
        [SuppressMessage("NationalInstruments.Localization", "NI3001:LocalizedStringParameterCheck", Justification = "Localized resource")]
        [SuppressMessage("MSUnitTest.Compliance.Downlevel", "T57:Specify culture for failing string formatting calls", Justification = "Localized resource")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "Localized resource")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)", Justification = "Localized resource")]
        public string DialogMessageText => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TooSoonToCalibrateDialog_Message, _warmUpDurationMinutes, _readyToCalibrateTime.ToString("t", CultureInfo.CurrentCulture));

        [SuppressMessage("MSUnitTest.Compliance.Downlevel", "T57:CallResolveResourceInvariantMethodsInsteadOfResolveResourceDirectly", Justification = "Localized resource")]
        [SuppressMessage("NationalInstruments.Localization", "NI3001:LocalizedStringParameterCheck", Justification = "Localized resource")]
        [SuppressMessage("MSUnitTest.Compliance.Downlevel", "T57:Specify culture for failing string formatting calls", Justification = "Localized resource")]
        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)", Justification = "Localized resource")]
        [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.Format(System.String,System.Object)", Justification = "Localized resource")]
        public string CountdownButtonText => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.TooSoonToCalibrateDialog_WaitButton, CalibrationCountdownTracker.BuildCountdownString(_readyToCalibrateTime, DateTime.Now));

        /// <summary>
        /// True only while the ready time is strictly in the future. For example, with a ready time
        /// of 10:05:00 it is true at 10:04:59 and false from 10:05:00 on.
        /// </summary>
        public bool WaitForWarmUpButtonIsEnabled => _readyToCalibrateTime > DateTime.Now;

        internal static int TestNoOpHitCount { get; set; }

        /// <summary>
        /// Assigning NoOp resets TestNoOpHitCount to zero, so the count covers only Show calls made
        /// after that assignment; other modes leave the count unchanged.
        /// </summary>
        internal static NIMessageBoxModes Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;

                if (_mode == NIMessageBoxModes.NoOp)
                {
                    TestNoOpHitCount = 0;
                }
            }
        }

        internal static TooSoonToCalibrateResult NoOpResult { get; set; }

        internal TooSoonToCalibrateResult Show()
        {
            // In NoOp mode no timer starts and no dialog is created.
            if (Mode == NIMessageBoxModes.NoOp)
            {
                TestNoOpHitCount += 1;
                return NoOpResult;
            }

            // The handler is attached before Start so that the first tick is handled.
            _secondsTimer.Tick += SecondsTimer_Tick;
            _secondsTimer.Start();
            var dialog = new TooSoonToCalibrateDialog(this);
            dialog.ShowModal();
            // Stopping and detaching after the dialog returns keeps the handler from staying
            // attached for a later Show; removing a handler the tick already removed has no
            // effect.
            _secondsTimer.Stop();
            _secondsTimer.Tick -= SecondsTimer_Tick;

            // Still CancelCalibration unless one of the dialog's calibrate handlers set it.
            return dialog.Result;
        }

        private void SecondsTimer_Tick(object sender, EventArgs e)
        {
            NotifyPropertyChanged(nameof(CountdownButtonText));
            NotifyPropertyChanged(nameof(WaitForWarmUpButtonIsEnabled));

            // Notifications are raised before this check, so the tick that first finds the ready
            // time passed still refreshes the label and disables the wait button before the timer
            // stops. At exactly the ready time the timer keeps running for one more tick.
            if (_readyToCalibrateTime >= DateTime.Now)
            {
                return;
            }

            _secondsTimer.Stop();
            _secondsTimer.Tick -= SecondsTimer_Tick;
        }
    }
}
