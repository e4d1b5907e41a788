/*
 * Implements the calibration toolbar command that applies every input channel's calculated shunt
 * gain when that gain is in range. Execute takes a snapshot of the qualifying channels, applies
 * their gains in one committed transaction, and then clears their calculated values in a separate
 * top-level transaction. Channels with out-of-range gains are left alone. If none of those remain,
 * the toolbar is dismissed automatically. The helper methods are public and static, so other code
 * can apply or clear gains for any channel collection.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class CalibrationToolBarApplyShuntCommand : CalibrationToolBarCommand
    {
        public const string CommandId = "NI.CalibrationToolBarCommands:CalibrationToolbarApplyShunt";
  
        public CalibrationToolBarApplyShuntCommand() : base(Execute, CanExecute)
        {
            UniqueId = CommandId;

            LabelTitle = LocalizedStrings.ApplyAllCalculatedShuntGains;
        }

        public override void AttachToVisual(ICommandSourceEx visual)
        {
            base.AttachToVisual(visual);

            // Set label UI string to simpler "Apply All"
            ((TextCommandParameter)visual.CommandParameter).Text = NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings.ApplyAll;
        }

        /// <summary>
        /// The command is enabled only when at least one channel has an in-range calculated gain
        /// and the toolbar is not already waiting to dismiss itself.
        /// </summary>
        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site.GetTableViewModel().GetAllChannelsOfType<InputChannelViewModel>()
                .Any(c => c.HasCalculatedShuntGain && c.IsCalculatedShuntGainInRange)
                && !IsToolBarWaitingForAutoDismiss(host);
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // ToList takes the snapshot before any change, because applying and clearing alter
            // HasCalculatedShuntGain and a deferred query would then select nothing.
            var readyForShuntChannels = site.GetTableViewModel().GetAllChannelsOfType<InputChannelViewModel>()
                .Where(c => c.HasCalculatedShuntGain && c.IsCalculatedShuntGainInRange).ToList();

            // Applying must come before clearing, because clearing removes the calculated values
            // that would be applied.
            ApplyCalculatedShuntGainValuesForChannels(readyForShuntChannels, host);
            ClearCalculatedShuntGainValuesForChannels(readyForShuntChannels, host);

            // Out-of-range channels still hold their calculated gains, so the toolbar stays open
            // whenever one of them exists.
            if (!AnyExistingShuntFailures(site))
            {
                AutoDismissCalibrationToolBar(host);
            }
        }
        
        /// <summary>
        /// If no active subsystem owner exists, nothing is applied. Otherwise every channel is
        /// updated inside one user-edit transaction that is committed once at the end.
        /// </summary>
        public static void ApplyCalculatedShuntGainValuesForChannels(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host)
        {
            var sourceModelSubsystemOwner = host.GetActiveChannelProcessingElementSubsystemOwner();
            if (sourceModelSubsystemOwner == null)
            {
                return;
            }

            using (var txn = sourceModelSubsystemOwner
                .TransactionManager.BeginTransaction("Apply calculated shunt gain adjustment values", TransactionPurpose.UserEdit))
            {
                foreach (var channel in channels)
                {
                    channel.ApplyCalculatedShuntGain();
                }

                txn.Commit();
            }
        }

        /// <summary>
        /// Like the apply helper, this returns without doing anything when there is no active
        /// subsystem owner. The clearing runs through TransactTopLevelAndDiscard instead of the
        /// committed user edit.
        /// </summary>
        public static void ClearCalculatedShuntGainValuesForChannels(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host)
        {
            var sourceModelSubsystemOwner = host.GetActiveChannelProcessingElementSubsystemOwner();
            if (sourceModelSubsystemOwner == null)
            {
                return;
            }
            
            sourceModelSubsystemOwner.TransactionManager.TransactTopLevelAndDiscard("Clear calculated shunt gain adjustment values", () =>
            {
                foreach (var channel in channels)
                {
                    channel.ClearCalculatedShuntGain();
                }
            });
        }


        /// <summary>
        /// A failure means a channel that has a calculated shunt gain outside the valid range. A
        /// channel with no calculated gain does not count.
        /// </summary>
        public static bool AnyExistingShuntFailures(DocumentEditSite site)
        {
            return site.GetTableViewModel().GetAllChannelsOfType<InputChannelViewModel>().Any(c => c.HasCalculatedShuntGain && !c.IsCalculatedShuntGainInRange);
        }
    }
}
