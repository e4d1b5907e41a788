using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Config.Constants;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;
using NationalInstruments.Config.MAX;

namespace NationalInstruments.Config.TimeSync.Models
{
    /// <summary>
    /// View model for the target's date, time, time zone and DST setting. Edits are written into
    /// the target's property bag at once but reach the target only when Save persists the bag. The
    /// clock ticks locally from a stored offset instead of polling the target.
    /// </summary>
    public class TimeSettings : INotifyPropertyChanged
    {
        private const AttributeTagID FilterFlagAttribute = (AttributeTagID)17006592;
        private const AttributeTagID FilterAdapterTypeAttribute = (AttributeTagID)17014784;
        private const uint ManagementAdapterType = 4;

        private SysPropertyBag _bag;
        private TimeSpan _timeDelta;
        private DateTime _currentDate;
        private TimeSpan _offsetTS;
        private DispatcherTimer _timer;
        private List<TimeZone> _timeZones;
        private TimeZone _currentTimeZone;
        private bool _isDST;
        private bool _isDirty;
        private bool _isDateTimeSupported;
        
        /// <summary>Initializes a new instance of the <see cref="TimeSettings"/> class.</summary>
        public TimeSettings()
        {
            // The instance starts dirty and unavailable. Only a completed read from the target
            // clears the dirty flag and sets availability.
            _isDirty = true;
            IsUnavailable = true;

            PopulateTimezoneList();
        }

        /// <summary>Gets the mxSysFramework instance of the host application.</summary>
        public mxSysFramework SysFramework
        {
            get { return ExternalHostApp.Current.SysApiFramework; }
        }

        /// <summary>Gets a value indicating whether this instance is unavailable.</summary>
        public bool IsUnavailable
        {
            get;
            private set;
        }

        /// <summary>Gets a value indicating whether this instance is date time supported.</summary>
        /// <value><c>true</c> if this instance is date time supported; otherwise, <c>false</c>.</value>
        public bool IsDateTimeSupported
        {
            get
            {
                return _isDateTimeSupported;
            }
            private set
            {
                // Only a real change acts. The timer is created once and reused, so toggling
                // support never adds a second Tick handler.
                if (value != _isDateTimeSupported)
                {
                    _isDateTimeSupported = value;
                    if (_isDateTimeSupported)
                    {
                        if (_timer == null)
                        {
                            _timer = new DispatcherTimer();
                            _timer.Interval = new TimeSpan(0, 0, 1); // 1 second
                            _timer.Tick += new EventHandler(_timer_Tick);
                        }
                        _timer.Start();
                    }
                    else if (_timer != null)
                    {
                        _timer.Stop();
                    }
                    // The CurrentTime getter switches between the live clock and a default value
                    // with this flag, so bindings must re-read it.
                    OnPropertyChanged("CurrentTime");
                }
            }
        }

        /// <summary>Gets or sets the current time zone.</summary>
        public TimeZone CurrentTimeZone
        {
            get { return _currentTimeZone; }
            set
            {
                _currentTimeZone = value;
                // The bag is updated before IsDirty is raised, so IsDirtyChanged handlers see the
                // bag already changed. Without a bag the value is kept locally and still marks the
                // page dirty.
                UpdateBagTimezoneAndDST();
                IsDirty = true;
            }
        }

        /// <summary>Gets or sets a value indicating whether [DST] is applied.</summary>
        public bool IsDST
        {
            get { return _isDST; }
            set
            {
                _isDST = value;
                UpdateBagTimezoneAndDST();
                IsDirty = true;
            }
        }

        /// <summary>Gets the current time.</summary>
        public DateTime CurrentTime
        {
            get
            {
                // Return the current time of day
                if (IsDateTimeSupported)
                {
                    // Local clock plus a fixed delta gives the target's display time without
                    // another round trip. If the delta is 5 minutes and the local clock reads
                    // 10:00:00, this returns 10:05:00.
                    return DateTime.Now + _timeDelta;
                }
                else
                {
                    // When date/time is not supported this returns the default value, so the time
                    // of day reads as 00:00:00.
                    return new DateTime();
                }
            }
            set
            {
                // DateTime.MinValue is not written to the bag. The clock resumes and the binding
                // is refreshed so it shows live time again.
                if (value != DateTime.MinValue)
                {
                    // A new delta makes the ticking clock continue from the value the user
                    // entered.
                    _timeDelta = value - DateTime.Now;
                    // The date comes from the stored date and only the time of day from the edit.
                    // Subtracting the offset converts the displayed time back to the bag's time
                    // base. With an offset of 3600 s, a display of 10:00:00 is written as
                    // 09:00:00.
                    DateTime updated = new DateTime(_currentDate.Year, _currentDate.Month, _currentDate.Day, value.Hour, value.Minute, value.Second, DateTimeKind.Utc);
                    updated -= _offsetTS;
                    if (_bag != null)
                    {
                        _bag.SetProperty((AttributeTagID)SystemAttribute.CurrentTime, updated);
                    }
                    IsDirty = true;
                }
                else
                {
                    ResumeClockUpdate();
                    OnPropertyChanged("CurrentTime");
                }
            }
        }

        /// <summary>Gets or sets the current date.</summary>
        public DateTime CurrentDate
        {
            get { return _currentDate; }
            set
            {
                _currentDate = value;
                // This reads the ticking time, which does not depend on _currentDate, so setting
                // the date keeps the current time of day.
                DateTime currentTime = CurrentTime;
                DateTime updated = new DateTime(value.Year, value.Month, value.Day, currentTime.Hour, currentTime.Minute, currentTime.Second, DateTimeKind.Utc);
                updated -= _offsetTS;
                if (_bag != null)
                {
                    _bag.SetProperty((AttributeTagID)SystemAttribute.CurrentTime, updated);
                }
                IsDirty = true;
            }
        }

        /// <summary>Gets the time zones supported by the target.</summary>
        public List<TimeZone> TimeZones
        {
            get { return _timeZones; }
        }

        /// <summary>Gets a value indicating whether this instance is dirty.</summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            private set
            {
                if (value != _isDirty)
                {
                    _isDirty = value;
                    OnIsDirtyChanged();
                }
            }
        }

        /// <summary>Updates the bag timezone and DST.</summary>
        private void UpdateBagTimezoneAndDST()
        {
            // Before the first successful read there is no bag, and edits stay local.
            if (_bag == null || _currentTimeZone == null)
            {
                return;
            }

            // The bag holds one code for both settings, so the DST choice selects which code of
            // the zone is written.
            if (_isDST)
            {
                _bag.SetProperty((AttributeTagID)SystemAttribute.TimeZone, _currentTimeZone.CodeDST);
            }
            else
            {
                _bag.SetProperty((AttributeTagID)SystemAttribute.TimeZone, _currentTimeZone.Code);
            }
        }

        /// <summary>Occurs when [is dirty changed].</summary>
        public event EventHandler<IsDirtyChangedEventArgs> IsDirtyChanged;
        /// <summary>Called when [is dirty changed].</summary>
        protected void OnIsDirtyChanged()
        {
            if (IsDirtyChanged != null)
            {
                IsDirtyChanged(this, new IsDirtyChangedEventArgs(IsDirty));
            }
        }

        /// <summary>Gets the time settings from the target.</summary>
        /// <param name="state">The operation state.</param>
        private void GetTimeSettings(OperationState state)
        {
            // A search is made only when connected and the host is not the unspecified address.
            // Otherwise the read completes as failed and the page is marked unavailable.
            if (ExternalHostApp.Current.SysApiFramework.IsTargetConnected && ExternalHostApp.Current.TargetHostUri.Host != "0.0.0.0")
            {
                // Create a property bag for the search filter
                SysPropertyBag filterBag = new SysPropertyBag();
                filterBag.SetProperty(FilterFlagAttribute, true); 
                filterBag.SetProperty(FilterAdapterTypeAttribute, ManagementAdapterType); 

                // Get bags
                string criteria = "//" + ExternalHostApp.Current.TargetHostUri.Host + "/nisyscfg,NetworkConfig";
                // MatchAll requires both filter attributes to match.
                SysFramework.SearchForItemsAndPropertiesFiltered(criteria, FilterMode.All, filterBag, GetPropertyBagsCallback, state);
            }
            else
            {
                GetTimeSettingsComplete(false, false, mxSysErrorCode.S_OK, state);
            }
        }

        /// <summary>Handles the call back for the search to get property bags.</summary>
        /// <param name="bags">The resulting bags, or null if no bags were found.</param>
        /// <param name="returnCode">The return code</param>
        /// <param name="param">User defined parameter</param>
        /// <remarks>Executed in the context of the dispatcher</remarks>
        private void GetPropertyBagsCallback(List<SysPropertyBag> bags, mxSysErrorCode returnCode, object param)
        {
            if (returnCode == mxSysErrorCode.S_OK && bags != null)
            {
                // Only the first bag is kept. All later reads, edits and the save go through it.
                _bag = bags[0];
                // Only these three attributes are refreshed. GetTimeAttributesCallback reads
                // nothing else.
                SysFramework.PopulateOrRefreshProperties(_bag, GetTimeAttributesCallback, param, (AttributeTagID)SystemAttribute.CurrentTime, (AttributeTagID)SystemAttribute.CurrentTimeOffset, (AttributeTagID)SystemAttribute.TimeZone);
            }
            else
            {
                GetTimeSettingsComplete(false, false, returnCode, param);
            }
        }

        /// <summary>Handles the call back for the attributes on the ethernet bag.</summary>
        /// <param name="bag">The bag, or null if an action taken on a bag failed.</param>
        /// <param name="returnCode">The return code</param>
        /// <param name="param">User defined parameter</param>
        /// <remarks>Executed in the context of the dispatcher</remarks>
        private void GetTimeAttributesCallback(SysPropertyBag bag, mxSysErrorCode returnCode, object param)
        {
            // Each group is read in its own try block, so a target without date/time can still
            // report its time zone.
            bool dateTimeSucceeded = false;

            // CurrentTime
            try
            {
                _currentDate = _bag.GetProperty<DateTime>((AttributeTagID)SystemAttribute.CurrentTime);
                int offsetValue = _bag.GetProperty<Int32>((AttributeTagID)SystemAttribute.CurrentTimeOffset);
                // The offset is in seconds. 10,000,000 ticks of 100 ns make one second, so 3600
                // gives one hour.
                _offsetTS = new TimeSpan(offsetValue*10000000L); // 100 nanosecond count
                // The offset is applied before the delta is taken, so the ticking clock runs in
                // displayed time, not in the bag's time base.
                _currentDate += _offsetTS;
                OnPropertyChanged("CurrentDate");
                _timeDelta = _currentDate - DateTime.Now;
                IsDateTimeSupported = true;
                dateTimeSucceeded = true;
            }
            catch (SysApiException)
            {
            }

            // TimeZone
            try
            {
                string fullCode = _bag.GetProperty<string>((AttributeTagID)SystemAttribute.TimeZone);
                SetCurrentTimeZoneAndDSTFromCode(fullCode);
            }
            catch (SysApiException)
            {
            }

            // Not dirty
            IsDirty = false;

            // The search itself succeeded, so the page counts as available even if both attribute
            // reads failed.
            GetTimeSettingsComplete(dateTimeSucceeded, true, mxSysErrorCode.S_OK, param);
        }

        /// <summary>Completes the get time settings operation.</summary>
        private void GetTimeSettingsComplete(bool dateTimeSucceeded, bool searchSucceeded, mxSysErrorCode returnCode, object param)
        {
            // param must be the OperationState passed through from Revert.
            OperationState state = (OperationState)param;

            // Determine if date/time is supported
            if (!dateTimeSucceeded)
            {
                // A failed read resets the date, so no value from an earlier read is shown.
                _currentDate = new DateTime();
                OnPropertyChanged("CurrentDate");
                IsDateTimeSupported = false;
            }

            // Determine if time settings is supported
            IsUnavailable = !searchSucceeded;

            // Complete
            state.OnWorkerComplete(returnCode);
        }

        /// <summary>Pause updating the clock.</summary>
        internal void PauseClockUpdate()
        {
            // A no-op when date/time is unsupported or the timer is already stopped.
            if (IsDateTimeSupported && _timer != null && _timer.IsEnabled)
            {
                _timer.Stop();
            }
        }

        /// <summary>Resume clock update.</summary>
        internal void ResumeClockUpdate()
        {
            // A no-op when date/time is unsupported, so an unsupported target never starts
            // ticking.
            if (IsDateTimeSupported && _timer != null && !_timer.IsEnabled)
            {
                _timer.Start();
            }
        }

        /// <summary>
        /// Each first argument matches a StringLibrary property of the same name. Codes are
        /// compared by exact string equality, and the first matching entry wins.
        /// </summary>
        private void PopulateTimezoneList()
        {
            _timeZones = new List<TimeZone>();
            _timeZones.Add(new TimeZone("TimeZone01", "UTC12", "UTC12UDT"));
            _timeZones.Add(new TimeZone("TimeZone02", "BST11", "BST11BDT"));
            _timeZones.Add(new TimeZone("TimeZone03", "HST10", "HST10HDT"));  // Hawaii
            _timeZones.Add(new TimeZone("TimeZone04", "MART9:30", "MART9:30MARDT"));
            _timeZones.Add(new TimeZone("TimeZone05", "AST9", "AST9ADT"));
            _timeZones.Add(new TimeZone("TimeZone06", "PST8", "PST8PDT"));   // Pacific
            _timeZones.Add(new TimeZone("TimeZone07", "MST7", "MST7MDT"));    
            _timeZones.Add(new TimeZone("TimeZone08", "CST6", "CST6CDT"));
            _timeZones.Add(new TimeZone("TimeZone09", "EST5", "EST5EDT"));   // US East Coast
            _timeZones.Add(new TimeZone("TimeZone10", "AST4", "AST4ADT"));   // Atlantic
            _timeZones.Add(new TimeZone("TimeZone11", "NST3:30", "NST3:30NDT"));
            _timeZones.Add(new TimeZone("TimeZone12", "GRNLNDST3", "GRNLNDST3GRNLNDDT"));
            _timeZones.Add(new TimeZone("TimeZone13", "FALKST2", "FALKST2FALKDT"));
            _timeZones.Add(new TimeZone("TimeZone14", "AZOREST1", "AZOREST1AZOREDT"));
            _timeZones.Add(new TimeZone("TimeZone15", "CUT0", "CUT0GDT")); // Coordinated Universal Time
            _timeZones.Add(new TimeZone("TimeZone16", "GMT0", "GMT0BST"));  // GMT - Greenwich 
            _timeZones.Add(new TimeZone("TimeZone17", "NFT-1", "NFT-1DFT"));
            _timeZones.Add(new TimeZone("TimeZone18", "WET-2", "WET-2WET"));
            _timeZones.Add(new TimeZone("TimeZone19", "USAST-2", "USAST-2USADT"));
            _timeZones.Add(new TimeZone("TimeZone20", "SAUST-3", "SAUST-3SAUDT"));
            _timeZones.Add(new TimeZone("TimeZone21", "MEST-3", "MEST-3MEDT"));
            _timeZones.Add(new TimeZone("TimeZone22", "IRST-3:30", "IRST-3:30IRDT"));
            _timeZones.Add(new TimeZone("TimeZone23", "WST-4", "WST-4WDT"));
            _timeZones.Add(new TimeZone("TimeZone24", "AFT-4:30", "AFT-4:30AFDT"));
            _timeZones.Add(new TimeZone("TimeZone25", "PAKST-5", "PAKST-5PAKDT"));
            _timeZones.Add(new TimeZone("TimeZone26", "IST-5:30", "IST-5:30IDT")); // India Standard Time Zone
            _timeZones.Add(new TimeZone("TimeZone27", "NPT-5:45", "NPT-5:45NPDT"));
            _timeZones.Add(new TimeZone("TimeZone28", "TASHST-6", "TASHST-6TASHDT"));
            _timeZones.Add(new TimeZone("TimeZone29", "MMT-6:30", "MMT-6:30MMDT"));
            _timeZones.Add(new TimeZone("TimeZone30", "THAIST-7", "THAIST-7THAIDT"));
            _timeZones.Add(new TimeZone("TimeZone31", "WAUST-8", "WAUST-8WAUDT"));
            _timeZones.Add(new TimeZone("TimeZone32", "TAIST-8", "TAIST-8TAIDT"));
            _timeZones.Add(new TimeZone("TimeZone33", "CWST-8:45", "CWST-8:45AW"));
            _timeZones.Add(new TimeZone("TimeZone34", "JST-9", "JST-9JSTDT"));
            _timeZones.Add(new TimeZone("TimeZone35", "KORST-9", "KORST-9KORDT"));
            _timeZones.Add(new TimeZone("TimeZone36", "CST-9:30", "CST-9:30AS")); // Australia Central Standard
            _timeZones.Add(new TimeZone("TimeZone37", "EET-10", "EET-10EETDT"));
            _timeZones.Add(new TimeZone("TimeZone38", "LHST-10:30", "LHST-10:30LH"));
            _timeZones.Add(new TimeZone("TimeZone39", "MET-11", "MET-11METDT"));
            _timeZones.Add(new TimeZone("TimeZone40", "NFT-11:30", "NFT-11:30NFDT"));
            _timeZones.Add(new TimeZone("TimeZone41", "NZST-12", "NZST-12NZDT"));
            _timeZones.Add(new TimeZone("TimeZone42", "CHAST-12:45", "CHAST-12:45CHADT"));
            _timeZones.Add(new TimeZone("TimeZone43", "TOT-13", "TOT-13TDT"));
        }

        /// <summary> 
        /// Sets the time zone and DST based on the code provided which should come from the time engine
        /// </summary>
        /// <param name="code"></param>
        public void SetCurrentTimeZoneAndDSTFromCode(string code)
        {
            // If no code matches, the previous zone stays selected and DST reads as off. The
            // fields are set directly, so this neither writes the bag nor marks the page dirty.
            _isDST = false;
            foreach (TimeZone tZone in this.TimeZones)
            {
                // Each entry's standard code is checked before its DST code.
                if (code == tZone.Code)
                {
                    _currentTimeZone = tZone;
                    _isDST = false;
                    break;
                }

                if (code == tZone.CodeDST)
                {
                    _currentTimeZone = tZone;
                    _isDST = true;
                    break;
                }
            }
            // Since we have set _isDST and _currentTimeZone, we do not need to call UpdateBagTimezoneAndDST again.
            OnPropertyChanged("CurrentTimeZone");
            OnPropertyChanged("IsDST");  
        }

        /// <summary>Handles the Tick event of the timer.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // This only re-raises the change. The value itself is computed in the CurrentTime
            // getter.
            OnPropertyChanged("CurrentTime");
        }

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>Called when [property changed].</summary>
        /// <param name="property">The property.</param>
        protected void OnPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>Reverts the settings on the target.</summary>
        /// <param name="state">The operation state.</param>
        internal void Revert(OperationState state)
        {
            // Reverting re-reads every value from the target, which discards unsaved edits held in
            // the bag.
            state.OnWorkerStarted();
            GetTimeSettings(state);
        }

        /// <summary>Saves the settings to the target.</summary>
        /// <param name="state">The operation state.</param>
        internal void Save(OperationState state)
        {
            state.OnWorkerStarted();

            // Should not be called if the settings are not modified
            if (!_isDirty)
            {
                // The operation is still completed, so the caller is not left waiting.
                state.OnWorkerComplete(mxSysErrorCode.S_OK);
                return;
            }
            else
            {
                // Date, time and zone all travel in this one bag, so they are saved together.
                SysFramework.PersistPropertyChanges(_bag, false, SaveCallback, state); // Save the ethernet bag
            } 
        }

        /// <summary>Handles the call back for save.</summary>
        /// <param name="requiresRestart">
        /// Indicates if the target must be restarted to complete persisting 
        /// the changes, or null if the call failed.
        /// </param>
        /// <param name="details">Additional information about the error, or null if not applicable.</param>
        /// <param name="param">Additional data passed to the call.</param>
        /// <param name="result">The action's return code result</param>
        private void SaveCallback(bool requiresRestart, string details, mxSysErrorCode result, object param)
        {
            OperationState state = (OperationState)param;
            // IsDirty is cleared only on success, so after a failed save the edits stay pending.
            if (result == mxSysErrorCode.S_OK)
            {
                // Not dirty
                IsDirty = false;

                // When a restart is needed the values are not read back. Otherwise Revert reloads
                // them from the target.
                if (requiresRestart)
                {
                    // Set dirty flag so other nodes can evaluate restart action.
                    ExternalHostApp.Current.RequiresReboot = true;

                    // In Silverlight, issue a MessageBox Warning here because our WIF Dynamic Navigation host implementation generates a false
                    // warning.
                    if (!ExternalHostApp.Current.IsHostedOutsideWIF)
                    {
                        MessageBox.Show(StringLibrary.RestartRequiredMessage, StringLibrary.PageTitleText, MessageBoxButton.OK);
                    }
                }
                else
                {
                    Revert(state);
                }
            }

            // This runs on success and on failure, passing the result and any error details to the
            // caller.
            state.OnWorkerComplete(null, result, details);
        }
    }
}
