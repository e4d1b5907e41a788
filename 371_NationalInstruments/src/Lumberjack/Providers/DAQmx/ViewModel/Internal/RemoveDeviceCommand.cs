/*
 * Defines a button command that removes a DAQmx module from the project and is enabled only while
 * the project is not locked. Execute first records the removal with the module's product
 * identifier, then removes the module inside a general-purpose transaction that is committed after
 * the removal.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class RemoveDeviceCommand : ShellCommandInstance
    {
        public const string CommandId = "NI.FlexLogger.DAQmxCommands:RemoveDevice";

        private readonly DAQmxModuleModel _model;

        public RemoveDeviceCommand(DAQmxModuleModel model)
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.Remove;
            Weight = 0.1;
            SmallImageSource = CommandImages.ModuleRemoveSmallImage;
            Command = new ShellRelayCommand(Execute, CanExecute) { UIType = "button" };
            _model = model;
        }

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var drakaCeip = new DAQmxCeipHelper();
            // The product identifier is read and logged before RemoveModule runs, while the module
            // is still part of the project.
            drakaCeip.LogModuleRemove(_model.ProductIdentifier);

            // If RemoveModule throws, Commit is never reached and the transaction is disposed
            // without being committed.
            using (var transaction = _model.TransactionManager.BeginTransaction("Remove channel(s)", TransactionPurpose.General))
            {
                _model.RemoveModule();
                transaction.Commit();
            }
        }

        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Re-evaluated whenever the shell queries the command, so the button becomes disabled
            // as soon as the project is locked.
            return !host.IsProjectLocked();
        }
    }
}
