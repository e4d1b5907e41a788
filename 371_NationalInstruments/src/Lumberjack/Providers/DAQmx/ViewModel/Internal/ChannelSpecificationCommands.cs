/*
 * Provides the shell commands for the DAQmx channel specification UI: a project-wide TEDS scan and
 * its separator, a group header menu button, digital line direction commands and dialog, launching
 * the NI MAX application for a module, opening a pinout help window, and showing details of
 * changed cutoff frequencies. Most commands wrap private CanExecute and Execute delegates in a
 * ShellRelayCommand. The host calls CanExecute to set enablement and, for some commands,
 * visibility or checked state. Several commands disable themselves while the shared
 * ITestSessionConfigurationMediator reports IsLocked. Model edits run inside transactions from the
 * relevant model's TransactionManager.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.View;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Command class to start to scan project for TEDS
    /// </summary>
    internal sealed class ScanProjectForTedsCommand : ScanProjectForTedsCommandBase
    {
        private readonly DAQmxProcessingElementModel _model;

        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ScanProjectForTeds";

        public ScanProjectForTedsCommand(DAQmxProcessingElementModel model)
        {
            LabelTitle = LocalizedStrings.ScanProjectForTeds;
            UniqueId = CommandId;

            SmallImageSource = CommandImages.ScanForTedsImage;
            // The button is wired to the private delegates below, so the host drives visibility
            // and enablement through CanExecute.
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };

            _model = model;
        }

        /// <summary>
        /// When ShouldCommandBeVisible is false, the command is hidden and disabled. Otherwise it
        /// is shown but enabled only while no TEDS scan is running and the test session
        /// configuration is not locked.
        /// </summary>
        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (!ShouldCommandBeVisible(host))
            {
                parameter.Visible = false;
                return false;
            }

            parameter.Visible = true;
            return !host.IsTedsScanInProgress() && !host.GetSharedExportedValue<ITestSessionConfigurationMediator>().IsLocked;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The requesters are captured in a list before the transaction, so CanRequestTedsScan
            // is checked once per requester. If none can scan, the transaction below runs an empty
            // action.
            var availableTedsScanRequesters = host.AllTedsScanRequesters().Where(t => t.CanRequestTedsScan).ToList();
            // Every scan request is issued inside one top-level transaction named "Request TEDS
            // scan" on the processing element model's transaction manager.
            _model.TransactionManager.TransactTopLevelAndDiscard("Request TEDS scan", (() => availableTedsScanRequesters.ForEach(r => r.RequestTedsScan())));
        }
    }

    /// <summary>
    /// Acts as a separator that appears and disappears together with the TEDS scan command, because
    /// both use the same base visibility rule. It never does anything when invoked.
    /// </summary>
    internal sealed class ScanProjectForTedsSeparatorCommand : ScanProjectForTedsCommandBase
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ScanProjectForTedsSeparator";

        public ScanProjectForTedsSeparatorCommand()
        {
            Command = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanExecute);
            UniqueId = CommandId;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Visibility follows the shared rule, but the command is always disabled, so
            // HandleNoop is never reached through normal enablement.
            parameter.Visible = ShouldCommandBeVisible(host);
            return false;
        }
    }

    /// <summary>
    /// Only sets the icon, id and button style; no Execute or CanExecute delegates are supplied
    /// here.
    /// </summary>
    internal sealed class GroupHeaderMenuCommand : ShellRelayCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:GroupHeaderConfigurationDropdown";

        public GroupHeaderMenuCommand()
        {
            SmallImageSource = CommandImages.ModuleMenuSmallImage;
            UniqueId = CommandId;
            UIType = ShellCommandUIType.Button;
        }
    }

    /// <summary>
    /// Base class for commands that set every digital line of a subsystem to one fixed direction.
    /// The command shows as checked when all lines already have that direction.
    /// </summary>
    internal abstract class SetDirectionCommand : ShellCommandInstance
    {
        private readonly DigitalIOChannelSubsystemModel _channelSubsystemModel;
        private readonly ChannelDirection _direction;
        private readonly CustomInfoTipProvider _lineDirectionInfoTip;

        protected SetDirectionCommand(DigitalIOChannelSubsystemModel channelSubsystemModel, ChannelDirection direction, string labelTitle, string commandId)
        {
            LabelTitle = labelTitle;
            UniqueId = commandId;

            Command = new ShellRelayCommand(Execute, CanExecute);
            _channelSubsystemModel = channelSubsystemModel;
            _direction = direction;
            // The info tip has an empty title. Its text explains why the direction cannot be
            // changed when multiple lines are locked.
            _lineDirectionInfoTip = new CustomInfoTipProvider(string.Empty, LocalizedStrings.LineDirectionLockedOnMultipleLines);
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The checked state is updated before the lock check, so it stays correct while the
            // configuration is locked. With no direction models, All returns true and the command
            // shows as checked.
            CheckableCommandParameter.SetChecked(parameter, _channelSubsystemModel.DirectionModels.All(dm => dm.Direction == _direction));

            if (host.GetSharedExportedValue<ITestSessionConfigurationMediator>().IsLocked)
            {
                return false;
            }

            // If the associated visual is not a WPF Control, control is null when it is handed to
            // the InfoTipFramework calls.
            var control = parameter.AssociatedVisual as System.Windows.Controls.Control;
            // When every channel direction can be updated, the explanatory tip is removed and the
            // command is enabled. Otherwise the tip is attached and the command is disabled.
            if (_channelSubsystemModel.CanUpdateAllChannelDirections())
            {
                InfoTipFramework.RemoveInfoTip(control);
                return true;
            }
            InfoTipFramework.SetupInfoTip(control, _lineDirectionInfoTip);
            return false;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Returning early when nothing would change avoids opening and committing a
            // transaction that makes no edits.
            if (_channelSubsystemModel.DirectionModels.All(dm => dm.Direction == _direction))
            {
                return;
            }

            // All lines change inside one "Set direction" transaction, so the edit is committed as
            // a single unit. The edit is only committed if ForEach finishes without throwing.
            using (var trans = _channelSubsystemModel.TransactionManager.BeginTransaction("Set direction"))
            {
                _channelSubsystemModel.DirectionModels.ForEach(dm => dm.Direction = _direction);

                trans.Commit();
            }
        }
    }

    /// <summary>
    /// Fixes the direction to Input; all behaviour comes from SetDirectionCommand.
    /// </summary>
    internal sealed class SetDirectionToInputCommand : SetDirectionCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetDirectionToInputCommand";

        public SetDirectionToInputCommand(DigitalIOChannelSubsystemModel channelSubsystemModel)
            : base(channelSubsystemModel, ChannelDirection.Input, LocalizedStrings.SetDirectionToInput, CommandId)
        {
        }
    }

    /// <summary>
    /// Fixes the direction to Output; all behaviour comes from SetDirectionCommand.
    /// </summary>
    internal sealed class SetDirectionToOutputCommand : SetDirectionCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:SetDirectionToOutputCommand";

        public SetDirectionToOutputCommand(DigitalIOChannelSubsystemModel channelSubsystemModel)
            : base(channelSubsystemModel, ChannelDirection.Output, LocalizedStrings.SetDirectionToOutput, CommandId)
        {
        }
    }

    internal sealed class OpenDirectionConfigurationPopupCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ModuleDirectionConfigurationCommand";
        private readonly DigitalIOChannelSubsystemModel _channelSubsystemModel;

        public OpenDirectionConfigurationPopupCommand(DigitalIOChannelSubsystemModel channelSubsystemModel)
        {
            SmallImageSource = CommandImages.SetLineDirectionImage;
            LabelTitle = LocalizedStrings.SetLineDirection;
            UniqueId = CommandId;

            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };
            _channelSubsystemModel = channelSubsystemModel;
        }

        /// <summary>
        /// The dialog button is disabled only while the test session configuration is locked.
        /// </summary>
        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return !host.GetSharedExportedValue<ITestSessionConfigurationMediator>().IsLocked;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A fresh view model and dialog are built on each invocation and shown modally, owned
            // by the application's main window.
            var viewModel = new SetLineDirectionViewModel(_channelSubsystemModel);
            var dialog = new LineDirectionDialog(viewModel);
            dialog.ShowModal(Application.Current.MainWindow);
        }
    }

    internal sealed class ShowInMaxCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ShowInMax";
        private readonly DAQmxModuleModel _moduleModel;

        public ShowInMaxCommand(DAQmxModuleModel moduleModel)
        {
            LabelTitle = LocalizedStrings.ShowInMax;
            UniqueId = CommandId;

            SmallImageSource = CommandImages.ShowInMaxSmallImage;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };
            _moduleModel = moduleModel;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled only when the launcher reports the application as installed and the previous
            // launch task has completed, so a second launch cannot start while one is pending.
            return NiMaxLauncherUtilities.IsInstalled && NiMaxLauncherUtilities.LastLaunch.IsCompleted;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Runs the launch without waiting for it; IgnoreAwait discards the returned task.
            ExecuteAsync(site).IgnoreAwait();
        }

        private async Task ExecuteAsync(DocumentEditSite site)
        {
            await NiMaxLauncherUtilities.LaunchApplicationAsync(_moduleModel.NiMaxArgument, 5000);
            // Once the launch call returns, focus goes back to the active document editor, if
            // there is one.
            site.ActiveDocumentEditor?.Focus();
        }
    }

    internal sealed class PinoutCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:Pinout";
        private readonly DAQmxModuleModel _moduleModel;

        public PinoutCommand(DAQmxModuleModel moduleModel)
        {
            LabelTitle = LocalizedStrings.Pinout;
            UniqueId = CommandId;

            SmallImageSource = CommandImages.PinoutSmallImage;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = ShellCommandUIType.Button };

            // The command keeps its own BaseCommandParameter so the module's help info service can
            // be attached to it later in TryAttachContextHelpInfoService.
            CommandParameter = new BaseCommandParameter();
            _moduleModel = moduleModel;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The help service is attached lazily on the first CanExecute that can get it; until
            // then the command stays disabled.
            if (!TryAttachContextHelpInfoService())
            {
                return false;
            }

            return ContextHelpPinoutWindow.CanLaunchPinoutWindowHelper(parameter, host);
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ContextHelpPinoutWindow.LaunchPinoutWindowHelper(parameter, host, site);
            site.ActiveDocumentEditor?.Focus();
        }

        /// <summary>
        /// Returns true if an IContextHelpInfoService is already attached to the parameter, or if
        /// the module's HelpInfoService is non-null and gets attached now. Returns false if
        /// CommandParameter is not a BaseCommandParameter or no service is available.
        /// </summary>
        private bool TryAttachContextHelpInfoService()
        {
            if (CommandParameter is BaseCommandParameter baseCommandParameter)
            {
                var existingHelpInfo = baseCommandParameter.QueryService<IContextHelpInfoService>().FirstOrDefault();
                if (existingHelpInfo != null)
                {
                    return true;
                }

                IContextHelpInfoService helpInfoService = null;
                try
                {
                    // Exceptions thrown while reading HelpInfoService, when
                    // ExceptionHelper.ShouldExceptionBeCaught accepts them, are swallowed. The
                    // service stays null and the method returns false.
                    helpInfoService = _moduleModel.HelpInfoService;
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                }

                if (helpInfoService != null)
                {
                    baseCommandParameter.AttachService(helpInfoService);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Shows a dialog listing module data whose filter cutoff frequencies changed. Each entry maps
    /// a string key to a pair of doubles, which is passed unchanged to
    /// ModuleFilterChangeDetailsViewModel.
    /// </summary>
    internal sealed class CutoffFrequenciesChangeDetailsCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:CutoffFrequenciesChangeDetails";
        private readonly System.Collections.Generic.Dictionary<string, Tuple<double, double>> _moduleDataWithFrequencyChanges;

        public CutoffFrequenciesChangeDetailsCommand(System.Collections.Generic.Dictionary<string, Tuple<double, double>> moduleDataWithFrequencyChanges)
        {
            Command = new ShellRelayCommand(Execute, CanExecute);
            UniqueId = CommandId;
            _moduleDataWithFrequencyChanges = moduleDataWithFrequencyChanges;
            LabelTitle = LocalizedStrings.Details;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The dialog content is placed in a one-column configuration template together with
            // the host's processing element model. The window then opens in OK/Cancel mode using
            // that model's transaction manager.
            var viewModelData = host.GetProcessingElementModel();
            var channelGpviewModel = new ModuleFilterChangeDetailsViewModel(_moduleDataWithFrequencyChanges);
            UIElement uiElement = host.ConfigurationDialogManager()
                .PopulateConfigurationTemplate(channelGpviewModel,
                    new NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework.BasicOneColumnConfigurationTemplate(), site, false, (a, b) => false,
                    viewModelData);
            host.ConfigurationDialogManager().ShowConfigurationWindow(CBSCommon.Controls.ConfigurationDialogMode.OkCancel, uiElement, LocalizedStrings.CutoffFrequenciesHaveChanged,
                    viewModelData.TransactionManager, null, null, null);
        }
    }

    /// <summary>
    /// A placeholder command that is always enabled and does nothing when invoked.
    /// </summary>
    internal sealed class ModulesFilterChangeDetailsTextCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:ModulesWitFlterChangesText";

        public ModulesFilterChangeDetailsTextCommand()
        {
            Command = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (a, b, c) => true);
            UniqueId = CommandId;
        }
    }
}
