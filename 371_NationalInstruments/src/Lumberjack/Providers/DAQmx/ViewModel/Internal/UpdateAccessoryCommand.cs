/*
 * Defines the shared base for the two button commands that act on one accessory connector of a
 * DAQmx module. Both subclasses run the same action, RemoveOrAcceptAccessory on the stored
 * connector, inside a non-user transaction. They differ only in command id, label and icon. Both
 * are enabled only while the test session configuration is not locked.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class UpdateAccessoryCommand : ShellCommandInstance
    {
        private readonly DAQmxModuleModel _model;
        /// <summary>
        /// Passed to the model unchanged; no range check is made here.
        /// </summary>
        private readonly uint _connectorNumber;

        public UpdateAccessoryCommand(DAQmxModuleModel model, uint connectorNumber)
        {
            Weight = 0.1;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = "button" };
            _model = model;
            _connectorNumber = connectorNumber;
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The lock state comes from the shared exported test session mediator, which is not
            // the project lock that RemoveDeviceCommand checks.
            return !host.GetSharedExportedValue<ITestSessionConfigurationMediator>().IsLocked;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Uses TransactionPurpose.NonUser, whereas module removal uses General. Commit runs
            // only if RemoveOrAcceptAccessory returns without throwing.
            using (var transaction = _model.TransactionManager.BeginTransaction("Remove or accept accessory", TransactionPurpose.NonUser))
            {
                _model.RemoveOrAcceptAccessory(_connectorNumber);
                transaction.Commit();
            }
        }
    }

    /// <summary>
    /// Shows the remove icon; its action is the same model call as AcceptAccessoryCommand's, so
    /// whether the accessory is removed or accepted depends on the model's handling of the
    /// connector.
    /// </summary>
    internal sealed class RemoveDisconnectedAccessoryCommand : UpdateAccessoryCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:RemoveDisconnectedAccessory";

        public RemoveDisconnectedAccessoryCommand(DAQmxModuleModel model, uint connectorNumber) : base(model, connectorNumber)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.Remove;
            SmallImageSource = CommandImages.ModuleRemoveSmallImage;
        }
    }

    /// <summary>
    /// Sets no SmallImageSource, unlike the remove variant, and shares the same model call on the
    /// same connector.
    /// </summary>
    internal sealed class AcceptAccessoryCommand : UpdateAccessoryCommand
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:AcceptAccessory";

        public AcceptAccessoryCommand(DAQmxModuleModel model, uint connectorNumber) : base(model, connectorNumber)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.Accept;
        }
    }
}
