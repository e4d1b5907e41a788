/*
 * Shell commands for the I/O table's module and subsystem headers and for the reassign dialog,
 * each holding the model or view model it was built with. The two text commands never act when
 * executed: their CanExecute writes the current text into the parameter, so the shown text is
 * refreshed each time the shell re-checks them. SetSampleRateLevelCommand also rebuilds its
 * choices in CanExecute and changes the level in a transaction in Execute.
 * ReassignModuleDialogCommand builds a fresh reassign view model on each run and hands it to an
 * OK/Cancel configuration window.
 */
using System.Linq;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new: the I/O table's module and subsystem headers and the reassign dialog name these commands, no file
    // declared them. They are in the form of their siblings in ChannelSpecificationCommands.cs (ShowInMaxCommand,
    // OpenDirectionConfigurationPopupCommand).

    /// <summary>
    /// The text of a subsystem's actual sample rate in its header (as the subsystem's view model works it out).
    /// </summary>
    internal sealed class ActualSampleRateCommand : ShellCommandInstance
    {
        /// <summary>
        /// Public constant equal to UniqueId, so the id can be matched without an instance of the
        /// command.
        /// </summary>
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ActualSampleRate";
        /// <summary>
        /// Read only when CanExecute runs, which is where the header text is taken from.
        /// </summary>
        private readonly ChannelSubsystemViewModel _viewModel;

        public ActualSampleRateCommand(ChannelSubsystemViewModel viewModel)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ActualRate;
            // Execute is a no-op because the command only shows text. CanExecute does the work.
            Command = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanExecute);
            _viewModel = viewModel;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Pushes the view model's current display text into the parameter on every check.
            // Returning true keeps the text shown enabled.
            TextCommandParameter.SetText(parameter, _viewModel.ActualSampleRateDisplay);
            return true;
        }
    }

    /// <summary>
    /// Chooses the sample-rate level of a channel subsystem among the levels it supports.
    /// </summary>
    internal sealed class SetSampleRateLevelCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetSampleRateLevel";
        private readonly ChannelSubsystemModel _model;

        public SetSampleRateLevelCommand(ChannelSubsystemModel model)
        {
            UniqueId = CommandId;
            // The "choice" UI type pairs with the ChoiceCommandParameter set below, whose choices
            // CanExecute fills.
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = "choice" };
            CommandParameter = new ChoiceCommandParameter();
            _model = model;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ChoiceCommandParameter choiceParameter)
            {
                // A null SupportedSampleRateLevels gives an empty list instead of throwing. The
                // list is rebuilt on every check, so it follows the model's current levels.
                var choices = (_model.SupportedSampleRateLevels ?? Enumerable.Empty<SampleRateLevel>())
                    .Select(level => new ChoiceCommandParameterChoice(level, level.GetLocalizedString())).ToList();
                choiceParameter.Choices = choices;
                // Uses object Equals because choice values are boxed. If the current level is not
                // among the supported ones, SelectedChoice is null and nothing is shown as
                // selected.
                choiceParameter.SelectedChoice = choices.FirstOrDefault(choice => Equals(choice.Value, _model.SampleRateLevel));
            }
            // The choices are refreshed even while the project is locked, but the command is then
            // disabled.
            return !host.IsProjectLocked();
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Returns when the chosen value is not a SampleRateLevel (a null choice included) or
            // equals the current level, so no transaction is opened for a non-change.
            if (!(ChoiceCommandParameter.GetChosen(parameter) is SampleRateLevel level) || level == _model.SampleRateLevel)
            {
                return;
            }
            // The level change happens inside one transaction. If UpdateSampleRateLevel throws,
            // Commit is skipped.
            using (var transaction = _model.TransactionManager.BeginTransaction("Set sample rate level"))
            {
                _model.UpdateSampleRateLevel(level);
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// The header text of a software-timed (on-demand) digital subsystem; its factory gives the text.
    /// </summary>
    internal sealed class SoftwareTimedSampleRateLevelCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SoftwareTimedSampleRateLevel";

        public SoftwareTimedSampleRateLevelCommand()
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.SoftwareTimedSampleRateLevel;
            // Always enabled and bound to no model: the label is its only content.
            Command = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, host, site) => true);
        }
    }

    /// <summary>
    /// The name of the module whose channels the reassign dialog moves.
    /// </summary>
    internal sealed class ModuleReassignNameCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ModuleReassignName";
        private readonly DAQmxModuleModel _model;

        public ModuleReassignNameCommand(DAQmxModuleModel model)
        {
            UniqueId = CommandId;
            Command = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanExecute);
            _model = model;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The module's name with its chassis, written into the parameter on each check.
            TextCommandParameter.SetText(parameter, _model.DisplayNameWithChassis);
            return true;
        }
    }

    /// <summary>
    /// Opens the dialog that moves an unavailable module's channels to another module (OK moves them).
    /// </summary>
    internal sealed class ReassignModuleDialogCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ReassignModuleDialog";
        private readonly DAQmxModuleModel _model;

        public ReassignModuleDialogCommand(DAQmxModuleModel model)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.ReassignModule;
            SmallImageSource = CommandImages.ModuleReassignSmallImage;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };
            _model = model;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Needs a processing element, because Execute uses it as the dialog's context and for
            // its transaction manager.
            return _model.ProcessingElementModel != null && !host.IsProjectLocked();
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var processingElementModel = _model.ProcessingElementModel;
            // A new view model on each run, so edits from a cancelled dialog are not carried into
            // the next one.
            var viewModel = new ModuleReassignViewModel(_model, processingElementModel);
            var dialogManager = host.ConfigurationDialogManager();
            UIElement content = dialogManager.PopulateConfigurationTemplate(viewModel, new BasicOneColumnConfigurationTemplate(), site, false,
                (a, b) => false, processingElementModel);
            // Edits go through the processing element's transaction manager.
            // ReassignModuleCommitting is the view model's step handed to the window for the OK
            // path.
            dialogManager.ShowConfigurationWindow(ConfigurationDialogMode.OkCancel, content, LocalizedStrings.ReassignModule,
                processingElementModel.TransactionManager, viewModel.ReassignModuleCommitting, null, null);
        }
    }
}
