/*
 * Implements a WPF dialog that reads a target system's current date, time and time zone, lets the
 * user change them, and exposes the result as UTC through DataToSave. The constructor starts an
 * asynchronous read through the deployment manager; when it returns, the reported time plus its
 * offset becomes the shown date and time, and the entry of the built-in time zone list whose
 * OlsonTimeZone matches the reported one is selected. A one-second DispatcherTimer then advances
 * the shown time, counting skipped seconds while the time box has focus, and stops when the user
 * sets the time. Automatic updates write backing fields directly, while user changes go through
 * setters that mark the dialog dirty once loading is done, and CanSave needs both. On Apply, the
 * date and time of day are combined and the zone offset is subtracted to give UTC.
 */
using System;
using System.Windows;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Windows.Controls;
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using System.Windows.Input;
using System.Globalization;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal partial class DateTimeDialog : BaseWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Advances the shown time by one second per tick. It is started once the read succeeds,
        /// stopped by the SelectedTime setter, restarted by AutoUpdateSelectedTime, and stopped and
        /// unhooked when the window closes.
        /// </summary>
        private readonly DispatcherTimer _secondsTimer;
        private bool _dataLoaded;
        private string _statusText;
        /// <summary>
        /// Calendar selection. Only its date part is used when building the result, and it is kept
        /// one day ahead or behind when the ticking time crosses midnight.
        /// </summary>
        private DateTime _selectedDate;
        /// <summary>
        /// Month the calendar shows. It is moved along with every automatic date change so the
        /// calendar keeps the selected day in view.
        /// </summary>
        private DateTime _displayDate;
        /// <summary>
        /// Holds the target's wall-clock time, with the UTC offset already added. Only its time of
        /// day goes into the result. Its date part is compared to detect a crossing of midnight.
        /// </summary>
        private DateTime _selectedTime;
        private TimeZone _selectedTimeZone;
        /// <summary>
        /// Offset in effect for the selected zone on SelectedDate. Apply subtracts it to get UTC,
        /// and a zone change uses the difference between old and new values to shift the shown
        /// time.
        /// </summary>
        private TimeSpan _selectedTimeZoneUtcOffset;
        /// <summary>
        /// Zone name reported by the target. ReferenceLocation falls back to it when no supported
        /// zone matched.
        /// </summary>
        private string _referenceLocationOnLoad;
        /// <summary>
        /// Ticks counted while the time box had focus. They are added back on focus loss unless the
        /// user edited the time, and then reset to zero.
        /// </summary>
        private int _elapsedSecondsWhileFocused;
        private bool _timeBoxFocused;
        /// <summary>
        /// True from a user edit of the time until the next automatic update. While set, zone
        /// changes and focus loss leave the time alone.
        /// </summary>
        private bool _manuallyModifiedTime;
        /// <summary>
        /// Set to true on user changes after loading. No code in this class sets it back to false.
        /// </summary>
        private bool _isDirty;

        public DateTimeDialog(string hostname, ISystemModelContent content, IDeploymentManager deploymentManager, ISystemDeploymentOperations operations)
        {
            // A one-second interval means each tick adds exactly one second through
            // AutoUpdateSelectedTime(1).
            _secondsTimer = new DispatcherTimer();
            _secondsTimer.Interval = new TimeSpan(0, 0, 1);
            _secondsTimer.Tick += SecondsTimer_Tick;
            // Stopping and unhooking the timer on close ends the ticks that would otherwise keep
            // updating a closed window.
            Closed += (sender, e) =>
            {
                _secondsTimer.Stop();
                _secondsTimer.Tick -= SecondsTimer_Tick;
            };
            // The dialog title is a localized format string with the host name inserted.
            Title = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_DateTimeDialogTitle, hostname);
            // These run before InitializeComponent and before the DataContext is set, so no
            // binding listens yet. The UI picks the values up when the DataContext is assigned
            // below.
            StatusText = LocalizedStrings.SystemDiagramCommands_Loading;
            DataLoaded = false;

            InitializeComponent();

            // Shows the time in the current culture's long time pattern, so seconds show as the
            // clock ticks.
            TimeDisplay.ValueFormatter = new NationalInstruments.Controls.Primitives.TimeValueFormatter { Format = CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern };

            // The times in SelectedTime are already the target's wall-clock values, and
            // CombineDateAndTime stamps its results Utc. The display kind is set to that same
            // kind.
            TimeDisplay.DisplayKind = DateTimeKind.Utc;

            // Bindings inside the panel read this dialog's properties and refresh through its
            // PropertyChanged event.
            MainStackPanel.DataContext = this;

            // The read is started and not awaited, so the constructor returns while loading
            // continues. Its continuation looks up SupportedTimeZones, so that list must be filled
            // before the continuation runs.
            ReadCurrentDateTimeAsync(content, deploymentManager, operations).IgnoreAwait();

            PopulateSupportedTimeZones();
        }

        /// <summary>
        /// Assigned only by a successful Apply. After Cancel, or when Apply hits an out-of-range
        /// date, it keeps its default of null.
        /// </summary>
        public NationalInstruments.SystemModel.DateTimeData DataToSave { get; private set; }

        public IEnumerable<TimeZone> SupportedTimeZones { get; private set; }

        /// <summary>
        /// CanSave depends on this flag, so a change also raises CanSave for bindings.
        /// </summary>
        public bool DataLoaded
        {
            get { return _dataLoaded; }
            set
            {
                if (_dataLoaded != value)
                {
                    _dataLoaded = value;
                    OnPropertyChanged(nameof(DataLoaded));
                    OnPropertyChanged(nameof(CanSave));
                }
            }
        }

        public string StatusText
        {
            get { return _statusText; }

            set
            {
                if (_statusText != value)
                {
                    _statusText = value;
                    OnPropertyChanged(nameof(StatusText));
                }
            }
        }

        /// <summary>
        /// After loading, a new date marks the dialog dirty and recomputes the zone offset for that
        /// date, since a zone's offset can differ by date. The shown time is not shifted. Before
        /// loading, only the change notice is raised.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                if (_selectedDate != value)
                {
                    _selectedDate = value;
                    OnPropertyChanged(nameof(SelectedDate));

                    // We don't want the user to mistake an automatic update for a change they made,
                    // so we defer the transition to "dirty" until the dialog has been populated.
                    if (DataLoaded)
                    {
                        IsDirty = true;

                        // Update time zone information based on current datetime data.
                        if (_selectedTimeZone != null)
                        {
                            _selectedTimeZoneUtcOffset = _selectedTimeZone.GetUtcOffset(SelectedDate);
                        }
                    }
                }
            }
        }

        public DateTime DisplayDate
        {
            get { return _displayDate; }
            set
            {
                if (_displayDate != value)
                {
                    _displayDate = value;
                    OnPropertyChanged(nameof(DisplayDate));
                }
            }
        }

        /// <summary>
        /// This setter is the path for user edits. It stops the ticking clock and flags the time as
        /// manual so the clock does not overwrite the value. Automatic updates write _selectedTime
        /// directly to avoid this.
        /// </summary>
        public DateTime SelectedTime
        {
            get { return _selectedTime; }
            set
            {
                if (_selectedTime != value)
                {
                    _secondsTimer.Stop();
                    _manuallyModifiedTime = true;
                    _selectedTime = value;
                    OnPropertyChanged(nameof(SelectedTime));

                    // We don't want the user to mistake an automatic update for a change they made,
                    // so we defer the transition to "dirty" until the dialog has been populated.
                    if (DataLoaded)
                    {
                        IsDirty = true;
                    }
                }
            }
        }

        /// <summary>
        /// Items come from SupportedTimeZones, so instances are compared by reference.
        /// ReferenceLocation is derived from the selection, so its notice is raised as well.
        /// </summary>
        public TimeZone SelectedTimeZone
        {
            get { return _selectedTimeZone; }
            set
            {
                if (!ReferenceEquals(_selectedTimeZone, value))
                {
                    _selectedTimeZone = value;
                    TimeZoneDropDown.InvalidateVisual();
                    OnPropertyChanged(nameof(SelectedTimeZone));
                    OnPropertyChanged(nameof(ReferenceLocation));

                    // The load sets the zone while DataLoaded is still false, so that first
                    // selection neither marks dirty nor shifts the time. A null selection changes
                    // nothing but the notices.
                    if (DataLoaded && _selectedTimeZone != null)
                    {
                        IsDirty = true;

                        var oldOffset = _selectedTimeZoneUtcOffset;
                        _selectedTimeZoneUtcOffset = _selectedTimeZone.GetUtcOffset(SelectedDate);

                        // Change in time zone should only auto-update the selected time if the user didn't manually change it.
                        if (!_manuallyModifiedTime && oldOffset != _selectedTimeZoneUtcOffset)
                        {
                            // Moves the shown time by the offset difference so the same instant is
                            // shown in the new zone. For example, going from an old offset of -5 h
                            // to +1 h adds 6 hours.
                            AutoUpdateSelectedTime(_selectedTimeZoneUtcOffset - oldOffset);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected zone's name, or the name reported at load when no supported entry
        /// matched or nothing is selected.
        /// </summary>
        public string ReferenceLocation
        {
            get
            {
                return SelectedTimeZone != null ? SelectedTimeZone.OlsonTimeZone : ReferenceLocationOnLoad;
            }
        }

        /// <summary>
        /// True only once the read has succeeded and the user has changed something. Both
        /// DataLoaded and IsDirty raise this property's notice.
        /// </summary>
        public bool CanSave => DataLoaded && IsDirty;

        private bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                if (_isDirty != value)
                {
                    _isDirty = value;
                    OnPropertyChanged(nameof(CanSave));
                }
            }
        }

        /// <summary>
        /// Raises ReferenceLocation because that property falls back to this value.
        /// </summary>
        private string ReferenceLocationOnLoad
        {
            get { return _referenceLocationOnLoad; }
            set
            {
                if (_referenceLocationOnLoad != value)
                {
                    _referenceLocationOnLoad = value;
                    OnPropertyChanged(nameof(ReferenceLocation));
                }
            }
        }

        /// <summary>
        /// Takes year, month and day from the first argument and hour, minute and second from the
        /// second, dropping milliseconds and stamping the result Utc. For example, day 31 of the
        /// date plus 23:59:59 of the time gives day 31 at 23:59:59. An invalid component throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static DateTime CombineDateAndTime(DateTime date, DateTime time) => new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second, DateTimeKind.Utc);

        /// <summary>
        /// Fills the dialog from the target's reported date and time. On success it leaves
        /// DataLoaded true and the clock running. On any failure it sets only the failure status,
        /// so DataLoaded stays false and CanSave stays false.
        /// </summary>
        private async Task ReadCurrentDateTimeAsync(ISystemModelContent content, IDeploymentManager deploymentManager, ISystemDeploymentOperations operations)
        {
            DateTimeData currentDateTimeData = null;
            try
            {
                // ConfigureAwait(true) resumes on the captured context. The code that follows sets
                // bound properties and starts a DispatcherTimer, which belong to the dialog's
                // dispatcher.
                currentDateTimeData = await deploymentManager.ExecuteAsync(operations.ReadSystemDateTime, content).ConfigureAwait(true);
            }
            catch (InvalidStateException)
            {
            }

            if (currentDateTimeData != null)
            {
                try
                {
                    // CurrentOffset is used as seconds, for example 3600 gives one hour.
                    // CurrentTime plus that offset is the target's wall-clock time.
                    _selectedTimeZoneUtcOffset = new TimeSpan(0, 0, 0, currentDateTimeData.CurrentOffset);
                    var currentDateTime = currentDateTimeData.CurrentTime + _selectedTimeZoneUtcOffset;

                    // DataLoaded is still false here, so setting the date does not mark dirty.
                    // AutoUpdateSelectedTime skips its midnight check for the same reason and
                    // writes the time without flagging it as manual.
                    DisplayDate = SelectedDate = currentDateTime;
                    AutoUpdateSelectedTime(currentDateTime);

                    ReferenceLocationOnLoad = currentDateTimeData.OlsonTimeZone;
                    // FirstOrDefault gives null when no supported entry has the reported name. The
                    // selection then stays empty and ReferenceLocation uses the name reported at
                    // load.
                    SelectedTimeZone = SupportedTimeZones.FirstOrDefault(x => x.OlsonTimeZone == _referenceLocationOnLoad);

                    // Only after this do user changes count as dirty. IsDirty is still false, so
                    // CanSave stays false until the user edits something.
                    DataLoaded = true;
                    _secondsTimer.Start();
                }
                catch (ArgumentOutOfRangeException)
                {
                    StatusText = LocalizedStrings.DateTimeDialog_LoadFailed;
                }
            }
            else
            {
                StatusText = LocalizedStrings.DateTimeDialog_LoadFailed;
            }
        }

        /// <summary>
        /// While the time box has focus, the shown time is left alone so it does not change under
        /// the user. The skipped seconds are counted and applied when focus leaves.
        /// </summary>
        private void SecondsTimer_Tick(object sender, EventArgs e)
        {
            if (_timeBoxFocused)
            {
                _elapsedSecondsWhileFocused++;
                return;
            }

            AutoUpdateSelectedTime(1);
        }

        /// <summary>
        /// Convenience overload for the timer and focus catch-up paths. Zero seconds gives the same
        /// time but still restarts the clock and clears the manual flag.
        /// </summary>
        private void AutoUpdateSelectedTime(int secondsToAdd)
        {
            AutoUpdateSelectedTime(_selectedTime.AddSeconds(secondsToAdd));
        }

        /// <summary>
        /// Used for zone changes, where the shift is the difference between two offsets and can be
        /// negative.
        /// </summary>
        private void AutoUpdateSelectedTime(TimeSpan timeToAdd)
        {
            AutoUpdateSelectedTime(_selectedTime + timeToAdd);
        }

        /// <summary>
        /// Applies a time computed by the dialog rather than typed by the user. It writes the
        /// backing field so the SelectedTime setter does not stop the clock or mark dirty, clears
        /// the manual flag, makes sure the clock runs, and raises the change notice itself.
        /// </summary>
        private void AutoUpdateSelectedTime(DateTime newTime)
        {
            if (DataLoaded)
            {
                // If selected time crosses over a date boundary, need to update the date as well.
                if (SelectedTime.Date < newTime.Date)
                {
                    AutoUpdateSelectedDate(1);
                }
                else if (SelectedTime.Date > newTime.Date)
                {
                    AutoUpdateSelectedDate(-1);
                }
            }

            _selectedTime = newTime;
            _manuallyModifiedTime = false;

            // Seconds clock may have been paused by manually editing the time.
            if (!_secondsTimer.IsEnabled)
            {
                _secondsTimer.Start();
            }

            OnPropertyChanged(nameof(SelectedTime));
        }

        /// <summary>
        /// Writes the backing field and raises the notice itself, so the SelectedDate setter does
        /// not mark dirty or recompute the offset. DisplayDate follows so the calendar shows the
        /// new day.
        /// </summary>
        private void AutoUpdateSelectedDate(int dayAdjustment)
        {
            var updatedDate = _selectedDate + new TimeSpan(dayAdjustment, 0, 0, 0);
            DisplayDate = _selectedDate = updatedDate;
            OnPropertyChanged(nameof(SelectedDate));
        }

        /// <summary>
        /// Builds the fixed list shown in the zone drop-down, in display order. Each entry has a
        /// localized display name and the zone name compared with what the target reports. It also
        /// has either system time zone ids, for offsets that follow daylight saving, or a fixed
        /// offset in hours.
        /// </summary>
        private void PopulateSupportedTimeZones()
        {
            var timeZones = new List<TimeZone>();
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone00, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Midway"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Samoa Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone01, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Honolulu"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Hawaiian Standard Time")));
            // A fractional offset keeps its sign in both parts: -9.5 gives -9 hours and -30
            // minutes in the fixed-offset constructor.
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone02, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Marquesas"), -9.5));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone03, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Anchorage"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Alaskan Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone04, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Los_Angeles"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone05, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Denver"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Mountain Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone06, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Phoenix"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("US Mountain Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone07, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Chihuahua"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Mountain Standard Time (Mexico)")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone08, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Chicago"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone09, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Regina"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Canada Central Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone10, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Mexico_City"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central Standard Time (Mexico)")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone11, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Guatemala"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central America Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone12, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/New_York"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Eastern Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone13, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Lima"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("SA Pacific Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone14, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Halifax"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Atlantic Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone15, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Caracas"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Venezuela Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone16, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Manaus"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("SA Western Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone17, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Santiago"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific SA Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone18, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/St_Johns"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Newfoundland Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone19, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Sao_Paulo"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("E. South America Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone20, NationalInstruments.Core.LocalizationHelpers.NotLocalized("America/Fortaleza"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("SA Eastern Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone21, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Atlantic/South_Georgia"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Mid-Atlantic Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone22, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Atlantic/Azores"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Azores Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone23, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Atlantic/Cape_Verde"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Cape Verde Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone24, NationalInstruments.Core.LocalizationHelpers.NotLocalized("UTC"), 0));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone25, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Europe/London"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("GMT Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone26, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Africa/Monrovia"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Greenwich Standard Time")));
            // Several ids may be given, but GetUtcOffset consults only the first.
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone27, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Europe/Paris"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central Europe Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central European Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Romance Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("W. Europe Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone28, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Africa/Lagos"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("W. Central Africa Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone29, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Europe/Bucharest"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("E. Europe Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("FLE Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("GTB Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone30, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Africa/Cairo"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Egypt Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone31, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Jerusalem"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Israel Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone32, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Africa/Harare"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("South Africa Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone33, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Europe/Moscow"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Russian Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone34, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Kuwait"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Arab Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Arabic Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone35, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Africa/Nairobi"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("E. Africa Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone36, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Tehran"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Iran Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone37, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Muscat"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Arabian Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone38, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Baku"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Caucasus Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone39, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Tbilisi"), 4));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone40, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Yerevan"), 4));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone41, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Kabul"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Afghanistan Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone42, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Yekaterinburg"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Ekaterinburg Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone43, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Karachi"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("West Asia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone44, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Kolkata"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("India Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone45, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Kathmandu"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Nepal Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone46, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Dhaka"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central Asia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone47, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Novosibirsk"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("N. Central Asia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone48, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Rangoon"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Myanmar Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone49, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Bangkok"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("SE Asia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone50, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Jakarta"), 7));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone51, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Krasnoyarsk"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("North Asia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone52, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Chongqing"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("China Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Taipei Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone53, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Hong_Kong"), 8));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone54, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Singapore"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Singapore Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone55, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Kuala_Lumpur"), 8));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone56, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Australia/Perth"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("W. Australia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone57, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Ulaanbaatar"), 8));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone58, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Irkutsk"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("North Asia East Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone59, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Seoul"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Korea Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone60, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Tokyo"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Tokyo Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone61, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Yakutsk"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Yakutsk Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone62, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Australia/Darwin"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("AUS Central Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone63, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Australia/Adelaide"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Cen. Australia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone64, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Australia/Brisbane"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("E. Australia Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone65, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Australia/Sydney"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("AUS Eastern Standard Time"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Tasmania Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone66, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Vladivostok"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Vladivostok Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone67, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Guam"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("West Pacific Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone68, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Asia/Magadan"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Central Pacific Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone69, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Fiji"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Fiji Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone70, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Auckland"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("New Zealand Standard Time")));
            timeZones.Add(new TimeZone(LocalizedStrings.DateTimeDialog_TimeZone71, NationalInstruments.Core.LocalizationHelpers.NotLocalized("Pacific/Tongatapu"), NationalInstruments.Core.LocalizationHelpers.NotLocalized("Tonga Standard Time")));

            // Assigned as one complete list after all entries are added.
            SupportedTimeZones = timeZones;
        }

        /// <summary>
        /// Taking focus from the time box raises its LostFocus handler, which applies the seconds
        /// skipped while it had focus.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Move focus away from any control that may have been selected.
            MainStackPanel.Focus();
        }

        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // Combines the selected date with the time of day, then subtracts the offset. For
            // example, 10:00 shown with a +2 h offset is saved as 08:00 UTC.
            try
            {
                var composite = CombineDateAndTime(SelectedDate, SelectedTime);
                composite -= _selectedTimeZoneUtcOffset;  // SystemModel.DateTimeData expects UTC

                DataToSave = new NationalInstruments.SystemModel.DateTimeData(composite, ReferenceLocation);
            }
            catch (ArgumentOutOfRangeException)
            {
            }

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult or DataToSave. The Closed handler then stops the
        /// clock.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Makes the timer count seconds instead of changing the text while the user works in the
        /// box.
        /// </summary>
        private void TimeDisplay_GotFocus(object sender, RoutedEventArgs e)
        {
            _timeBoxFocused = true;
        }

        /// <summary>
        /// If the user did not edit the time, the counted seconds are added at once so the clock
        /// catches up. After an edit they are dropped so the typed value stands. The counter is
        /// reset in both cases.
        /// </summary>
        private void TimeDisplay_LostFocus(object sender, RoutedEventArgs e)
        {
            _timeBoxFocused = false;

            if (!_manuallyModifiedTime)
            {
                AutoUpdateSelectedTime(_elapsedSecondsWhileFocused);
            }

            _elapsedSecondsWhileFocused = 0;
        }

        /// <summary>
        /// Only text changes made while the box has focus count as user edits. Changes caused by
        /// the ticking clock arrive while unfocused, or while already flagged, and are ignored. The
        /// first edit flags the time as manual and marks the dialog dirty.
        /// </summary>
        private void TimeDisplay_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_timeBoxFocused && !_manuallyModifiedTime)
            {
                _manuallyModifiedTime = true;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Pairs a display name and zone name with either a fixed UTC offset or system time zone
        /// ids used to work out an offset that depends on the date.
        /// </summary>
        public class TimeZone
        {
            /// <summary>
            /// Null means the offset comes from a system time zone lookup. A value means a fixed
            /// offset that ignores daylight saving.
            /// </summary>
            private TimeSpan? _utcOffset;

            public TimeZone(string name, string olsonTimeZone, params string[] ids)
            {
                Name = name;
                OlsonTimeZone = olsonTimeZone;
                // A null params array is replaced with an empty one, so the lookup in GetUtcOffset
                // always has an array to check.
                Ids = ids ?? new string[0];
                _utcOffset = null;
            }

            public TimeZone(string name, string olsonTimeZone, double utcOffsetHours)
            {
                Name = name;
                OlsonTimeZone = olsonTimeZone;
                Ids = new string[0];
                // Casting truncates toward zero, so the whole hours and the leftover minutes share
                // the offset's sign. For example, 5.75 gives 5 hours and 45 minutes.
                var hours = (int)utcOffsetHours;
                var minutes = (int)((utcOffsetHours - hours) * 60);
                _utcOffset = new TimeSpan(hours, minutes, 0);
            }

            public string[] Ids { get; private set; }
            public string Name { get; private set; }
            public string OlsonTimeZone { get; private set; }

            /// <summary>
            /// Returns the fixed offset if one was given. Otherwise it looks up the first id and
            /// returns the base offset, plus one hour when the date falls in daylight saving time.
            /// With no ids, or if the lookup throws one of the caught exceptions, it returns zero.
            /// </summary>
            public TimeSpan GetUtcOffset(DateTime date)
            {
                if (_utcOffset.HasValue)
                {
                    return _utcOffset.Value;
                }

                TimeSpan ret = new TimeSpan();
                try
                {
                    if (Ids.Any())
                    {
                        var tz = TimeZoneInfo.FindSystemTimeZoneById(Ids[0]);
                        ret = tz.BaseUtcOffset;
                        if (tz.IsDaylightSavingTime(date))
                        {
                            ret += new TimeSpan(0, 1, 0, 0);
                        }
                    }
                }
                catch (TimeZoneNotFoundException)
                {
                }
                catch (InvalidTimeZoneException)
                {
                }

                return ret;
            }
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call makes raising safe with no subscribers. Handlers run on the
        /// caller's thread, which for this dialog is its dispatcher thread.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
