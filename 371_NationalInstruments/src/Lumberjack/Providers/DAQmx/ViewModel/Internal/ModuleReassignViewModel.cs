/*
 * View model behind the dialog that moves every channel configuration from one module to another
 * in the same processing element. The dialog shows the source module's name and a combo box
 * command that receives this view model. TargetModuleModel is the destination that is read at
 * commit time. ReassignModuleCommitting performs the move inside a single dialog transaction and
 * then discards all transactions of the configuration dialog manager.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ModuleReassignViewModel : ReassignDialogBaseViewModel
    {
        private readonly DAQmxModuleModel _moduleModel;
        private readonly DAQmxProcessingElementModel _processingElementModel;

        internal DAQmxModuleModel TargetModuleModel { get; set; }

        public ModuleReassignViewModel(DAQmxModuleModel sourceModuleModel, DAQmxProcessingElementModel processingElementModel)
            : base()
        {

            _moduleModel = sourceModuleModel;
            _processingElementModel = processingElementModel;
        }

        internal void ReassignModuleCommitting()
        {
            // A missing or unavailable target makes the commit a no-op, before anything is logged
            // or changed.
            if (TargetModuleModel == null || !TargetModuleModel.Available)
            {
                return;
            }

            // Usage logging records the source and target product identifiers before the move
            // happens.
            var ceipHelper = new DAQmxCeipHelper();
            ceipHelper.LogModuleReassign(_moduleModel.ProductIdentifier, TargetModuleModel.ProductIdentifier);

            var configurationDialogManager = _processingElementModel.Host.ConfigurationDialogManager();

            // The whole move runs as one transaction named "Reassign module", so the steps below
            // are grouped together.
            configurationDialogManager.StartDialogTransaction(
                "Reassign module",
                () =>
                {
                    // Configurations are collected before the channels are removed, because after
                    // removal there would be nothing left to collect.
                    var configurations = _moduleModel.CollectAllChannelConfigurations();
                    _moduleModel.RemoveAllConfiguredChannels();

                    TargetModuleModel.ReceiveAllChannelConfigurations(configurations);
                    // Sample rate levels are copied from the source while it still exists, before
                    // the source module is removed through GetPeAndRemoveModule.
                    TargetModuleModel.UpdateSampleRateLevels(_moduleModel);

                    _moduleModel.GetPeAndRemoveModule();
                });

            configurationDialogManager.DiscardAllTransactions();
        }

        /// <summary>
        /// Lays out two groups inside the base class's column layout, the source module name as
        /// text and then the reassign combo box, followed by the base class's information text.
        /// </summary>
        public override void CreateCustomCommandContent(ICommandPresentationContext context)
        {
            using (ConfigurationPopupSections.AddAllTabsMainContentBuilder(context))
            {
                var columnLayoutFactory = CreateColumnLayoutFactory();
                var comboBoxCommandFactory = CreateComboBoxFactory();
                var textVisualFactory = CreateTextVisualFactory();
                using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), columnLayoutFactory))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
                        new PanelContentLayoutFactory { CreateLabel = false }))
                    {
                        context.Add(new ModuleReassignNameCommand(_moduleModel), textVisualFactory);
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(),
                        new PanelContentLayoutFactory { CreateLabel = false }))
                    {
                        // The command gets this view model so that it can work with the dialog's
                        // state, such as the target module.
                        context.Add(new ReassignModuleCommand(_moduleModel, _processingElementModel, this), comboBoxCommandFactory);
                    }
                }
                AddInformationTextCommand(context);
            }
        }
    }
}
