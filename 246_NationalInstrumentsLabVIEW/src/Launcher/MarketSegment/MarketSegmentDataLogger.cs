/*
 * Records usage events about the market segment chooser. InitializeIfNecessary subscribes this
 * instance to preference, chooser and automation events once. It performs the startup logging once
 * per process, because that flag is static. A stopwatch times the user's first selection. It is
 * restarted when the selection starts, read when the preference changes, and reset after that
 * change or when automation is detected. UsageEvents turns each event into a user action logged
 * under the MARKET_SEGMENT location.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Launcher.MarketSegment;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.LabVIEW.Launcher.MarketSegment
{
    /// <summary>
    /// Logs user interactions with the
    /// <see cref="MarketSegmentChooser" />.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
        Justification = "There will be only one instance of this class per process so it doesn't need to be disposed.")]
    [Export(typeof(DataLogger))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class DataLogger
    {
        [Import]
        private MarketSegmentChooserStatusManager MarketSegmentChooserStatusManager { get; set; }

        [Import]
        private ICompositionHost Host { get; set; }

        /// <summary>
        /// The provider passed on the first call is kept, and later calls with another provider do
        /// not replace it.
        /// </summary>
        internal void InitializeIfNecessary(MarketSegmentContentProvider provider)
        {
            if (!_registeredForMarketSegmentEvents)
            {
                _marketSegmentContentProvider = provider;

                RegisterForMarketSegmentEvents();
                _registeredForMarketSegmentEvents = true;
            }

            if (!_initialLoggingPerformed)
            {
                PerformInitialLogging();
                _initialLoggingPerformed = true;
            }
        }

        private void PerformInitialLogging()
        {
            // The bypass check runs first, so a suppression bypass is logged before the current
            // segment.
            LogDialogSuppressionStateIfNecessary();

            // No matter what, always log the current market segment from persistence
            UsageEvents.LogCurrentMarketSegment(MarketSegmentPreference.GetFrom(Host).MarketSegment);
        }

        /// <summary>
        /// Log if suppress dialogs is used without having already set the market segment.
        /// </summary>
        private void LogDialogSuppressionStateIfNecessary()
        {
            // Logs only when dialogs are suppressed and no market segment has been stored yet.
            if (AutomationState.SuppressDialogs && !MarketSegmentPreference.GetFrom(Host).IsSet)
            {
                UsageEvents.LogBypassForDialogSuppression();
            }
        }

        private void RegisterForMarketSegmentEvents()
        {
            // These subscriptions are never removed.
            MarketSegmentPreference.GetFrom(Host).MarketSegmentChanged += OnMarketSegmentPreferenceChanged;
            _marketSegmentContentProvider.UserSelectionStarted += OnUserInitialSelectionStarted;
            MarketSegmentChooserStatusManager.AutomationDetected += OnAutomationDetected;
        }

        private void OnMarketSegmentPreferenceChanged(object sender, MarketSegmentChangedEventArgs args)
        {
            // The time stays 0 unless a timed initial selection is in progress. Example: selection
            // starts and the user picks 12.5 seconds later, so 12.5 is logged. A later change with
            // the timer stopped logs 0.
            double timeToChangeOrChooseMarketSegment = 0;
            if (IsUserMakingInitialSelection())
            {
                _marketSegmentSelectionTimer.Stop();

                timeToChangeOrChooseMarketSegment = _marketSegmentSelectionTimer.Elapsed.TotalSeconds;
            }

            UsageEvents.LogSelection(args.OldMarketSegment, args.NewMarketSegment, timeToChangeOrChooseMarketSegment);
            UsageEvents.LogCurrentMarketSegment(args.NewMarketSegment);

            // Resetting stops the timer, so later preference changes log a time of 0.
            ClearMarketSegmentSelectionTiming();
        }

        private void OnAutomationDetected(object sender, System.EventArgs args)
        {
            // Automation during a timed selection discards the timing, so the next change logs 0
            // seconds.
            if (IsUserMakingInitialSelection())
            {
                ClearMarketSegmentSelectionTiming();
            }

            // The bypass is logged at most once per process, because the flag is static, and only
            // when no segment has been stored.
            if (!_automationDetected)
            {
                _automationDetected = true;
                if (!MarketSegmentPreference.GetFrom(Host).IsSet)
                {
                    UsageEvents.LogBypassAfterSelectionDisplay();
                }
            }
        }

        private void OnUserInitialSelectionStarted(object sender, System.EventArgs e)
        {
            // Restart will reset the stopwatch and start it.
            _marketSegmentSelectionTimer.Restart();
        }

        private void ClearMarketSegmentSelectionTiming()
        {
            _marketSegmentSelectionTimer.Reset();
        }

        private bool IsUserMakingInitialSelection()
        {
            // A running stopwatch is the only marker that an initial selection is underway.
            return _marketSegmentSelectionTimer.IsRunning;
        }

        /// <summary>
        /// Each instance has its own stopwatch, while the two static flags below are shared across
        /// instances.
        /// </summary>
        private readonly Stopwatch _marketSegmentSelectionTimer = new Stopwatch();

        /// <summary>
        /// Is true if automation has been detected since the last time the dialog was shown
        /// </summary>
        private static bool _automationDetected;

        /// <summary>
        /// Is true if initial logging has been performed since the process started, regardless of instance.
        /// </summary>
        private static bool _initialLoggingPerformed;

        /// <summary>
        /// Is true if this instance has registered its methods for market segment events.
        /// </summary>
        private bool _registeredForMarketSegmentEvents;
        
        /// <summary>
        /// Is the content provider that controls the market segment chooser.
        /// </summary>
        private MarketSegmentContentProvider _marketSegmentContentProvider;
    }

    /// <summary>
    /// Generates usage data for logging
    /// </summary>
    internal static class UsageEvents
    {
        internal const string MarketSegmentLocation = "MARKET_SEGMENT";
        internal const string SelectionAction = "MARKET_SEGMENT_SELECTION";
        internal const string BypassAction = "MARKET_SEGMENT_BYPASS";
        internal const string CurrentAction = "MARKET_SEGMENT_CURRENT";
        internal const string PreviousSelectionDataKey = "previous selection";
        internal const string NewSelectionDataKey = "selection";
        internal const string SecondsUntilSelectionDataKey = "seconds to make selection";
        internal const string DialogSuppressionBypassType = "suppress dialogs enabled";
        internal const string AutomationDetectionAfterDisplayBypassType = "delayed automation detected";

        /// <summary>
        /// An Unspecified previous segment is logged as an empty string. Example: a change from
        /// Unspecified to Wireless after 3 seconds logs previous "", selection "Wireless" and 3.
        /// </summary>
        internal static void LogSelection(MarketSegmentOption oldMarketSegment, MarketSegmentOption newMarketSegment, double secondsElapsedBeforeSelection)
        {
            Dictionary<string, object> dataForLog = new Dictionary<string, object>();

            string oldSelectionForLog = oldMarketSegment == MarketSegmentOption.Unspecified ? string.Empty : oldMarketSegment.ToString();

            dataForLog.Add(PreviousSelectionDataKey, oldSelectionForLog);
            dataForLog.Add(NewSelectionDataKey, newMarketSegment.ToString());
            dataForLog.Add(SecondsUntilSelectionDataKey, secondsElapsedBeforeSelection);

            LogAction(SelectionAction, dataForLog);
        }

        internal static void LogBypassForDialogSuppression()
        {
            // Both bypass kinds share one action name and differ only in their data string.
            LogAction(BypassAction, DialogSuppressionBypassType);
        }

        internal static void LogBypassAfterSelectionDisplay()
        {
            LogAction(BypassAction, AutomationDetectionAfterDisplayBypassType);
        }

        internal static void LogCurrentMarketSegment(MarketSegmentOption marketSegment)
        {
            LogAction(CurrentAction, marketSegment.ToString());
        }

        /// <summary>
        /// Every event from this class goes through here with location MarketSegmentLocation and
        /// source type None.
        /// </summary>
        private static void LogAction(string action, object data)
        {
            UserActionUsageEvent.LogUserAction(UserActionMetadataHelper.Create(action, data, CommandSourceType.None, location: MarketSegmentLocation));
        }
    }
}
