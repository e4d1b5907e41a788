/*
 * Collects output channels whose mapped producer channels change and hands them to the controller
 * once a transaction finishes. Initialize registers the service as a model observer and caches the
 * controller, and CleanUp removes the observer. Property changes and component adds or removes on
 * user-visible producers queue matching consumers into a lock-guarded set. A committed, undone or
 * redone transaction then drains that set into a ReconfigureCuratorContext passed to the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
  [ExportEnvoyServiceFactory(typeof(DAQmxMappedOutputsManagerService))]
  [BindsToKeyword("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
  [BindOnLoaded]
  public sealed class DAQmxMappedOutputsManagerServiceFactory : EnvoyServiceFactory
  {
    /// <summary>
    /// The service created by this factory.
    /// </summary>
    public DAQmxMappedOutputsManagerService Service { get; private set; }

    protected override EnvoyService CreateService()
    {
      Service = new DAQmxMappedOutputsManagerService();
      return Service;
    }
  }

  public class DAQmxMappedOutputsManagerService : ProcessingElementModelObserverService
  {
    private readonly HashSet<IChannelModel> _updatedOutputChannels = new HashSet<IChannelModel>();
    private readonly PrivateMemberLock _updatedOutputsLock = new PrivateMemberLock("UpdatedOutputsLock");

    private DAQmxProcessingElementController _processingElementController;

    protected override void Initialize()
    {
      ProcessingElementModel.GetModelNotificationManager().AddObserver(this);
      // The cast throws InvalidCastException for any other controller type, and
      // TransactionStateChanged needs this field to have been set here.
      _processingElementController = (DAQmxProcessingElementController)ProcessingElementModel.GetController();
    }

    protected override void CleanUp()
    {
      ProcessingElementModel.GetModelNotificationManager().RemoveObserver(this);
    }

    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      if (!(modelElement is ProducerSubsystemChannel producer) || !producer.IsUserVisible)
        return;

      switch (propertyName)
      {
        // Only these three property names queue outputs; any other name falls through the switch
        // with no effect.
        case "Available":
        case "Configured":
        case "Disabled":
          AddProducerToUpdatedMappedOutputsIfRequired(producer);
          break;
      }
    }

    public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
    {
      GetProducersFromComponent(newComponent).ForEach(p => AddProducerToUpdatedMappedOutputsIfRequired(p));
    }

    public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
    {
      GetProducersFromComponent(oldComponent).ForEach(p => AddProducerToUpdatedMappedOutputsIfRequired(p));
    }

    /// <summary>
    /// Returns the producer itself if it is visible, every visible producer of an added or removed
    /// processing element model, and an empty list for anything else.
    /// </summary>
    private IReadOnlyList<ProducerSubsystemChannel> GetProducersFromComponent(Element component)
    {
      if (component is ProducerSubsystemChannel producer && producer.IsUserVisible)
        return producer.ToReadOnlyList();

      if (component is ProcessingElementModel processingElementModel)
        return processingElementModel.Producers.Where(p => p.IsUserVisible).ToList();

      return Array.Empty<ProducerSubsystemChannel>();
    }

    private void AddProducerToUpdatedMappedOutputsIfRequired(ProducerSubsystemChannel producer)
    {
      // Setpoint-controlled consumers are skipped, and a consumer matches when its MappingFullName
      // equals the producer's FullName.
      var outputs = ProcessingElementModel.Consumers.Where(c => !c.IsSetpointControlled).Where(s => s.MappingFullName == producer.FullName).ToList();
      if (outputs.IsEmpty())
        return;

      var outputChannels = outputs.OfType<IChannelModel>();
      using (_updatedOutputsLock.Acquire())
      {
        // The HashSet drops duplicates, so a channel queued by several notifications before a
        // flush is sent to the controller once.
        _updatedOutputChannels.AddRange(outputChannels);
      }
    }

    protected override void TransactionStateChanged(object sender, TransactionEventArgs e)
    {
      // Other transaction reasons leave the queued channels in place for a later flush.
      if (e.Reason != TransactionChangeReason.Committed && e.Reason != TransactionChangeReason.Undone &&
          e.Reason != TransactionChangeReason.Redone)
        return;

      var context = new ReconfigureCuratorContext();
      using (_updatedOutputsLock.Acquire())
      {
        if (_updatedOutputChannels.IsEmpty())
          return;

        // The set is copied and cleared under the lock, and the controller is called only after
        // the lock is released.
        context.AddPendingChannelToModifyRange(_updatedOutputChannels.ToList());
        _updatedOutputChannels.Clear();
      }

      _processingElementController.UpdatePendingChannelsFromService(context);
    }
  }
}
