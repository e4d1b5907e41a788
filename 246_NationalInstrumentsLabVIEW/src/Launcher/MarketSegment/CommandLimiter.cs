/*
 * Restricts which shell commands may run while the market segment chooser is visible. In that
 * state only the chooser's select and hyperlink commands pass. Otherwise the decision goes to the
 * base class. The content provider is created lazily on the first query, after the Host import has
 * been set.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.LabVIEW.Launcher.MarketSegment
{
    [ExportPushCommandContent]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "There is only one command limiter")]
    internal class CommandLimiter : PushCommandContent
    {
        [Import]
        public ICompositionHost Host { get; set; }

        public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // The first evaluation creates the content provider.
            if (_contentProvider.Value.IsChooserVisible)
            {
                // This answer comes straight from the command id and leaves handled unchanged.
                return IsPreLauncherCommand(command);
            }
            else
            {
                return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
            }
        }

        internal CommandLimiter() 
        {
            // The lazy creation defers the use of Host, because imported properties are set only
            // after the constructor runs.
            _contentProvider = new Lazy<MarketSegmentContentProvider>(CreateContentProvider);
        }

        private static bool IsPreLauncherCommand(ICommandEx command)
        {
            // This is the same pair of ids that ChooserViewModel assigns to its select and
            // hyperlink commands.
            return command.UniqueId == ChooserViewModel.SelectMarketSegmentCommandGuid
                || command.UniqueId == ChooserViewModel.OpenWarningMessageHyperlink;
        }

        private MarketSegmentContentProvider CreateContentProvider()
        {
            MarketSegmentContentProvider contentProvider = MarketSegmentContentProvider.GetFrom(Host?.GetSharedExportedValue<IApplicationFeatureSet>());
            //If there is no application then this is design time. Don't show the pre-launcher.
            if (contentProvider == null)
            {
                // When no provider can be obtained from the application feature set, a disabled
                // one stands in for it.
                contentProvider = new MarketSegmentContentProvider(Host);
                contentProvider.IsDisabled = true;
            }
            return contentProvider;
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable",
            Justification = "This class is never disposed.")]
        private readonly Lazy<MarketSegmentContentProvider> _contentProvider;
    }
}
