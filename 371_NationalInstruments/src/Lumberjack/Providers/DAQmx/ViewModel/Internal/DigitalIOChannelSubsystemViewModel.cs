/*
 * View model for a digital I/O channel subsystem. It adds direction commands to both the module
 * menu and the channel subsystem menu, and it replaces the sample-rate commands when the subsystem
 * uses on-demand timing. The module's product identifier decides which direction commands appear:
 * listed modules get separate set-to-input and set-to-output toolbar items, and all others get one
 * command that opens a direction configuration popup.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class DigitalIOChannelSubsystemViewModel : ChannelSubsystemViewModel
    {
        /// <summary>
        /// Product identifiers of modules that get the direct input and output commands; any other
        /// identifier gets the popup command.
        /// </summary>
        private List<ulong> _moduleLevelDirectionIdentifiers = new List<ulong>
        {
            29029ul, 29375ul
        };

        public DigitalIOChannelSubsystemViewModel(DigitalIOChannelSubsystemModel model, IChannelProviderStrategy strategy) : base(model, strategy)
        {
        }

        public new DigitalIOChannelSubsystemModel Model
        {
            get
            {
                // This returns null if the base model is not a DigitalIOChannelSubsystemModel; the
                // constructor accepts only that type.
                return base.Model as DigitalIOChannelSubsystemModel;
            }
        }

        protected override bool ShouldDisplaySubsystemMenu
        {
            get
            {
                return true;
            }
        }

        public override void CreateModuleMenuContent(ICommandPresentationContext context)
        {
            AddSetDirectionCommands(context);
            // In the module menu a separator follows the direction commands before the base items;
            // the channel subsystem menu has no separator.
            context.Add(CommandHelpers.SeparatorItem);
            base.CreateModuleMenuContent(context);
        }

        public override void CreateChannelSubsystemMenuContent(ICommandPresentationContext context)
        {
            AddSetDirectionCommands(context);
            base.CreateChannelSubsystemMenuContent(context);
        }

        private void AddSetDirectionCommands(ICommandPresentationContext context)
        {
            ulong productId = Model.ModuleModel.ProductIdentifier;
            if (_moduleLevelDirectionIdentifiers.Contains(productId))
            {
                context.Add(new SetDirectionToInputCommand(Model), CommandSourceVisualFactory<PopupMenuItem>.ForToolBar);
                context.Add(new SetDirectionToOutputCommand(Model), CommandSourceVisualFactory<PopupMenuItem>.ForToolBar);
            }
            else
            {
                context.Add(new OpenDirectionConfigurationPopupCommand(Model));
            }
        }

        public override void AddSampleRateCommands(ICommandPresentationContext context)
        {
            // With OnDemand timing, only a static text header is shown instead of the base
            // sample-rate commands.
            if (Model.SampleRateLevel == SampleRateLevel.OnDemand)
            {
                context.Add(new SoftwareTimedSampleRateLevelCommand(), StaticDigitalOnDemandTextBlockFactory.ForTableHeader(LocalizedStrings.SoftwareTimedSampleRateLevel));
            }
            else
            {
                base.AddSampleRateCommands(context);
            }
        }
    }
}
