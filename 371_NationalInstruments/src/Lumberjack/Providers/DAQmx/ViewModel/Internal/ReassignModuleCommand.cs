/*
 * Builds the choice-list command that lets the user pick a replacement module for a DAQmx module
 * and stores the pick in a reassign view model that the caller supplies. The constructor builds
 * the choices, preselects the first one and writes it to the view model immediately. Execute then
 * overwrites that target whenever the user picks a module.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ReassignModuleCommand : ShellCommandInstance
    {
        /// <summary>
        /// Supplied by the caller and shared with it; this command only writes its
        /// TargetModuleModel.
        /// </summary>
        private readonly ModuleReassignViewModel _reassignViewModel;

        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ReassignModule";

        public ReassignModuleCommand(DAQmxModuleModel sourceModuleModel, DAQmxProcessingElementModel processingElementModel, ModuleReassignViewModel reassignViewModel)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ReassignEnumLabel;
            Command = new ShellRelayCommand(Execute) { UIType = "choice" };
            _reassignViewModel = reassignViewModel;

            var choices = new ReassignModuleTargetBuilder().GetReplacementModuleChoices(sourceModuleModel, processingElementModel)
                                                            .ToList();

            var  firstChoice = choices.FirstOrDefault();
            CommandParameter = new ChoiceCommandParameter { Choices = choices, SelectedChoice = firstChoice };
            // Seeding the target here means the view model already holds the preselected module
            // before the user makes any choice; a first choice whose Value is not a
            // DAQmxModuleModel sets the target to null.
            _reassignViewModel.TargetModuleModel = firstChoice.Value as DAQmxModuleModel;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A chosen value that is null or not a DAQmxModuleModel leaves the current target
            // unchanged, unlike the constructor, which would store null.
            if (!(ChoiceCommandParameter.GetChosen(parameter) is DAQmxModuleModel selected))
            {
                return;
            }
            _reassignViewModel.TargetModuleModel = selected;
        }
    }
}
