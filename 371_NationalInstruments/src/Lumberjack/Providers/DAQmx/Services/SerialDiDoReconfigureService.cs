/*
 * Pairs an envoy service factory, bound to channel specification definitions when targeted, with
 * an observer that keeps the DAQmx controller's pending channels in step with serial digital I/O
 * modules. Initialize registers the service with the processing element model's notification
 * manager, and CleanUp removes that registration. ModelPropertyChanged drops every change except a
 * Configured or Disabled change on a digital input or output channel of a serial DIDO module under
 * a DAQmx processing element. For such a change it passes that module's configured primary
 * channels to the controller as pending.
 */
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.Design;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    /// <summary>
    /// Serial DIDO service factory. Simply supplies an instance of the <see cref="SerialDiDoReconfigureService"/> service using dependency injection.
    /// </summary>
    [BindsToModelDefinitionType(Model.Constants.ChannelSpecificationDefinitionTypeName)]
    [BindOnTargeted]
    [ExportEnvoyServiceFactory(typeof(SerialDiDoReconfigureService))]
    public class SerialDiDoReconfigureServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the service using the Core injector.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SerialDiDoReconfigureService>();
        }
    }

    /// <summary>
    /// Serial DIDO service that listens for configured/disabled property changes and updates pending channels accordingly
    /// </summary>
    public class SerialDiDoReconfigureService : ProcessingElementModelObserverService
    {
        /// <inheritdoc />
        protected override void Initialize()
        {
            ProcessingElementModel.GetModelNotificationManager().AddObserver(this);
        }

        /// <inheritdoc />
        protected override void CleanUp()
        {
            ProcessingElementModel.GetModelNotificationManager().RemoveObserver(this);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Each check below ends the method silently, so an unrelated change costs only a few
            // type and string comparisons.
            if (modelElement is DigitalInputChannelModel == false && modelElement is DigitalOutputChannelModel == false)
            {
                return;
            }

            if (propertyName != "Configured" && propertyName != "Disabled")
            {
                return;
            }

            // A channel with no channel service is ignored rather than treated as an error.
            var channelService = modelElement.QueryService<IChannelService>().FirstOrDefault();
            if (channelService == null)
            {
                return;
            }

            var module = channelService.ModuleModel;
            if (module == null || !module.IsSerialDiDoModule())
            {
                return;
            }

            // The controller is reached through the nearest DAQmx processing element ancestor. A
            // missing ancestor, a missing controller, or a controller of another type all stop
            // here.
            var processingElementController = modelElement.GetFirstAncestorOfType<DAQmxProcessingElementModel>()?.GetController() as DAQmxProcessingElementController;
            if (processingElementController == null)
            {
                return;
            }

            // Update the pending channel set to include all channel which are configured for this module
            var context = new ReconfigureCuratorContext();
            // Every configured channel on the module is queued, not only the one that changed. For
            // example, if channels A and B are configured and C is then disabled, A and B are
            // queued and C is not.
            context.AddPendingChannelToModifyRange(module.ChannelAdapters.Select(ca => ca.PrimaryChannelModel).Where(c => c.Configured));
            processingElementController.UpdatePendingChannelsFromService(context);
        }

        /// <summary>
        /// Added or removed components and transaction state changes need no action, because only
        /// Configured and Disabled property changes trigger reconfiguration.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        protected override void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
        }
    }
}
