using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Whether the launcher shows the market segment chooser (written new: 166's cache exports this shared part with its host
    /// import; no part declares it). The chooser is shown while no segment is chosen, dialogs are not suppressed, and the
    /// program was not started on a project (the product feature set's command-line start turns <see cref="EnableInProjects"/>
    /// off). A project made active while the chooser is shown was not opened by the user at the chooser: that is reported as
    /// automation, and the chooser closes.
    /// </summary>
    [Export(typeof(MarketSegmentChooserStatusManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MarketSegmentChooserStatusManager
    {
        [Import]
        private ICompositionHost Host { get; set; }

        /// <summary>Raised when automation is detected while the chooser is shown.</summary>
        internal event EventHandler AutomationDetected;

        /// <summary>Gets or sets whether the chooser may be shown when the program starts on a project; true until the
        /// command-line start turns it off.</summary>
        internal bool EnableInProjects { get; set; } = true;

        /// <summary>Gets whether the chooser can be shown now.</summary>
        internal bool CanShowChooser()
        {
            var preference = MarketSegmentPreference.GetFrom(Host);
            return EnableInProjects && !AutomationState.SuppressDialogs && preference != null && !preference.IsSet;
        }

        /// <summary>Reports that the active project changed while the chooser was shown.</summary>
        internal void NotifyProjectChangedWhileDisplayingChooser()
        {
            AutomationDetected?.Invoke(this, EventArgs.Empty);
        }
    }
}
