using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Restricted.UsageDataLogging.Resources;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    /// <summary>
    /// <see cref="UserControl"/> to be used as a Preferences Page. The user is able to launch delivery channel
    /// CEIP preferences and see whether he or she is participating.
    /// </summary>
    public partial class CeipPreferences : IUserPreferencesPage
    {
        /// <summary>
        /// Null means not yet determined. A value is cached only once a native logger has been
        /// seen.
        /// </summary>
        private bool? _isCeipInstalled;

        /// <summary>The usage data logger, which is typically a native CEIP logger.</summary>
        [Import(AllowDefault = true)]
        public IUsageDataLogging UsageLogger { get; set; }

        /// <summary>
        /// Command that signals to bring up CEIP preferences.
        /// </summary>
        public RoutedCommand BringUpCeipPreferencesCommand { get; private set; }

        /// <summary>
        ///  Native logger instance.
        /// </summary>
        private NativeUsageDataLogging NativeUsageDataLogger => UsageLogger as NativeUsageDataLogging;

        private bool IsCeipInstalled
        {
            get
            {
                if (!_isCeipInstalled.HasValue)
                {
                    var nativeUsageLogger = NativeUsageDataLogger;
                    if (nativeUsageLogger != null)
                    {
                        _isCeipInstalled = nativeUsageLogger.IsInstalled;
                    }
                    else
                    {
                        // This is not cached, so a later call can still find a native logger.
                        return false; // Conservatively return false;
                    }
                }

                return _isCeipInstalled.Value;
            }
        }

        /// <summary>Initializes a new instance of the <see cref="CeipPreferences"/> class.</summary>
        public CeipPreferences()
        {
            InitializeComponent();

            // The status is read on Loaded rather than in the constructor, because imports are set
            // after construction.
            this.Loaded += ChangeCeipStatusText;

            // CEIP
            BringUpCeipPreferencesCommand = BringUpCeipPreferences;
            // The binding sits on the control itself, so the button's command routes up to it and
            // enablement follows CanExecuteCeipPreferences.
            this.CommandBindings.Add(new CommandBinding(BringUpCeipPreferencesCommand, OnBringUpCeipPreferences,
                CanExecuteCeipPreferences));
            _configureButton.Command = BringUpCeipPreferencesCommand;
        }

        private void ChangeCeipStatusText(object sender, RoutedEventArgs e)
        {
            try
            {
                // When UsageLogger is not native, the property is null and the resulting exception
                // leaves the status text empty.
                _ceipStatusText.Text = NativeUsageDataLogger.StatusFromRegistry() ? LocalizedStrings.CeipPreferences_CeipEnabledText : LocalizedStrings.CeipPreferences_CeipDisabledText;
            }
            catch (NullReferenceException)
            {
                // This is safe because the _ceipStatus text block will never change unless UsageLogger is a native logger
            }
        }


        /// <summary>
        /// Called when delivery channel preferences have been changed.
        /// Application preferences are saved before this method is called.
        /// this method is always called, regardless of whether changes
        /// actually occurred.
        /// </summary>
        /// <returns>
        /// Return whether restart is necessary for the settings changed on this page.
        /// </returns>
        public UserPreferencesChangeResults CommitChanges() => UserPreferencesChangeResults.None;

        /// <summary>
        /// Called when changes to the preferences must be abandoned. The page should
        /// restore its original configuration and return to a non-modified state.
        /// </summary>
        public void CancelChanges()
        {
        }

        /// <summary>
        /// Called when Reset Defaults clicked. Update the UI display to reflect default settings.
        /// Actual delivery channel settings not actually committed until CommitChanges called.
        /// </summary>
        public void NotifyResetDefaults()
        {
        }

        /// <summary>
        /// This is one static command instance shared by every page, which is distinguished only by
        /// its binding.
        /// </summary>
        internal static RoutedCommand BringUpCeipPreferences = new RoutedCommand("BringUpCeipPreferencesCommand", typeof(CeipPreferences));

        #region Event Handlers

        internal void OnBringUpCeipPreferences(object sender, ExecutedRoutedEventArgs e)
        {
            NativeUsageDataLogger?.LaunchSettingsWindow();
        }

        internal void CanExecuteCeipPreferences(object sender, CanExecuteRoutedEventArgs e)
        {
            // Short-circuit evaluation keeps the logger from being dereferenced: IsCeipInstalled
            // is false whenever it is not native.
            e.CanExecute = IsCeipInstalled && (NativeUsageDataLogger.UsageDataLoggingMechanism == UsageDataLoggingMechanism.Global
                                               || NativeUsageDataLogger.UsageDataLoggingMechanism == UsageDataLoggingMechanism.Custom);
            // Marking the query handled stops the CanExecute query from routing further up.
            e.Handled = true;
        }

        /// <summary>
        /// Returns the CEIP preferences visual.
        /// </summary>
        public PlatformVisual Visual => this;
        #endregion
    }
}
