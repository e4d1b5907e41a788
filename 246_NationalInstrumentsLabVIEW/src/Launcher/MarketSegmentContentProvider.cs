/*
 * Creates the market segment chooser for the pre-launcher and keeps it wired to the host while it
 * is shown. CreateContent returns null when the chooser is disabled or the status manager forbids
 * it. Otherwise it builds a Chooser and subscribes to document manager changes, chooser events and
 * automation detection. When the chooser finishes, every one of those subscriptions is removed and
 * the chooser reference is cleared. Meanwhile, opening a non-default project is reported to the
 * status manager, and detected automation finishes the chooser.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Launcher.MarketSegment;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.UserAccount.ClientAdapter;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Content provider for <see cref="Chooser"/> element.
    /// </summary>
    internal class MarketSegmentContentProvider : IPreLauncherContentProvider
    {
        private readonly ICompositionHost _host;
        private readonly DataLogger _dataLogger;
        private readonly MarketSegmentChooserStatusManager _chooserStatusManager;
        /// <summary>
        /// Set only while a chooser is shown; null before CreateContent and after the chooser
        /// finishes.
        /// </summary>
        private IDocumentManager _documentManager;
        private Chooser _chooser;

        /// <summary>
        /// Defaults to true when dialogs are suppressed for automation or when the code runs under
        /// test.
        /// </summary>
        internal bool IsDisabled { get; set; } = AutomationState.SuppressDialogs || GlobalTestingState.IsInTestCode;

        internal MarketSegmentContentProvider(ICompositionHost host)
        {
            _host = host;
            _dataLogger = host.GetSharedExportedValueOrDefault<DataLogger>();
            _chooserStatusManager = host.GetSharedExportedValueOrDefault<MarketSegmentChooserStatusManager>();
        }

        internal bool IsChooserVisible => _chooser != null;

        /// <summary>
        /// False when the status manager export is absent, which also guarantees it is non-null
        /// once CreateContent gets past the check below.
        /// </summary>
        private bool CanShowChooser => !IsDisabled
            && (_chooserStatusManager?.CanShowChooser() ?? false);

        /// <summary>
        /// Raised when the user clicks on any of the available Market Segment options. 
        /// </summary>
        internal event EventHandler UserSelectionStarted;

        /// <summary>
        /// Returns an instance of <see cref="MarketSegmentContentProvider"/>.
        /// </summary>
        internal static MarketSegmentContentProvider GetFrom(IApplicationFeatureSet featureSet)
        {
            // Returns null for a null feature set, or when no such service is registered.
            return featureSet?.QueryService<MarketSegmentContentProvider>()
                             .FirstOrDefault();
        }

        IPreLauncherContent IPreLauncherContentProvider.CreateContent()
        {
            // Runs before the visibility check, so the logger is initialized even when no chooser
            // is shown.
            _dataLogger?.InitializeIfNecessary(this);

            if (!CanShowChooser)
            {
                return null;
            }

            _documentManager = _host.GetSharedExportedValue<IDocumentManager>();
            _documentManager.PropertyChanged += OnDocumentManagerPropertyChanged;
            _chooser = new Chooser(_host);
            // The chooser's introduction completing is what raises UserSelectionStarted to this
            // provider's listeners.
            _chooser.IntroductionAnimationCompleted += OnUserSelectionStarted;
            _chooser.Finished += OnChooserFinished;
            _chooserStatusManager.AutomationDetected += OnAutomationDetected;

            return _chooser;
        }

        private void OnUserSelectionStarted(object sender, EventArgs e)
        {
            UserSelectionStarted?.Invoke(this, EventArgs.Empty);
        }

        private void OnChooserFinished(object o, EventArgs e)
        {
            // Undoes each subscription made in CreateContent, so a later CreateContent can wire a
            // new chooser without handlers piling up.
            _documentManager.PropertyChanged -= OnDocumentManagerPropertyChanged;
            _documentManager = null;

            _chooser.IntroductionAnimationCompleted -= OnUserSelectionStarted;
            _chooser.Finished -= OnChooserFinished;
            _chooser = null;

            _chooserStatusManager.AutomationDetected -= OnAutomationDetected;
        }

        private void OnDocumentManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            // Reacts only to ActiveProject changes, and only when the new project is not the
            // default one.
            if (nameof(IDocumentManager.ActiveProject).Equals(args.PropertyName) && _documentManager.ActiveProject.IsDefault == false)
            {
                _chooserStatusManager?.NotifyProjectChangedWhileDisplayingChooser();
            }
        }

        private void OnAutomationDetected(object sender, EventArgs e)
        {
            // Finish raises Finished, which leads to OnChooserFinished and the teardown; the null
            // check covers automation detected after teardown.
            _chooser?.Finish();
        }
    }
}
