using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DAQmx;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareDiscovery;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Definition = NationalInstruments.SourceModel.Definition;
using Element = NationalInstruments.SourceModel.Element;
using TransactionItem = NationalInstruments.SourceModel.TransactionItem;
using Task = System.Threading.Tasks.Task;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
  public class CounterOwnersManagerService : EnvoyService, IModelObserver, IRenameSubscriber
  {
    // Input terminal properties of counter inputs that can be routed from digital input channels.
    private static readonly IReadOnlyList<string> _inputTerminalProperties = new[]
    {
      "InputTerminal", "InputTerminalB", "InputTerminalZ", "ResetInputTerminal"
    };
    // Counter channel properties that affect whether the channel owns its source channels.
    private static readonly IReadOnlyList<string> _channelProperties = new[]
    {
      "Disabled", "PhysicalMeasurement", "SensorClass"
    };

    // Maps counter owners to the source channels owned.
    private readonly Dictionary<CounterInputChannelModel, HashSet<DigitalInputChannelModel>>
      _counterOwnerToSourceChannels =
        new Dictionary<CounterInputChannelModel, HashSet<DigitalInputChannelModel>>();
    // Keeps track of source channels whose counter owner symbol needs updating.
    private readonly HashSet<DigitalInputChannelModel> _updatedSourceChannels =
      new HashSet<DigitalInputChannelModel>();
    // Channel name/alias map. This is necessary for the rename code to be able to handle the rename.
    private readonly Dictionary<string, string> _channelNameToMonitoredAliasMap = new Dictionary<string, string>();
    
    // A private member lock must be used instead of a normal lock because channels read/write
    // the list of counters with an explicit publish, at which they BeginModelTransaction(ModelTransactionType.Write)
    // and then restore whatever lock state they had before once the transaction completes. The lock count
    // will sometimes be bumped to 2 or 3 during the process.
    //
    // If anyone besides our service thread is holding a model lock of any type, there's a decent chance a lock
    // inversion could occur when the channels are updated, causing code running on the UI thread (which is where
    // the ModelPropertyChanged callback gets invoked) to block for an arbitrary amount of time.
    //
    // A private member lock guarantees that only one thread will ever aquire the lock, so we can be sure that
    // tasks on the UI thread should never need to block to wait for the channel transactions to complete.
    //
    // All access to these data structures occurs on the UI thread, but we grab a private
    // member lock just to be safe in case some functionality of the UI framework that this plugin relies on can
    // invoke callbacks on another thread.
    private readonly PrivateMemberLock _cacheLock = new PrivateMemberLock(nameof(CounterOwnersManagerService) + ".CacheLock");

    protected override void OnModelLoaded(Envoy associatedEnvoy)
    {
      // The base call runs before the subscriptions, which need AssociatedEnvoy's
      // ReferenceDefinition.
      base.OnModelLoaded(associatedEnvoy);

      // Subscribe to model changes. This enables us to dynamically adjust the counter owners symbol as
      // counter channels get enabled/disabled and terminals get configured/changed by the user.
      associatedEnvoy.ReferenceDefinition.GetModelNotificationManager().AddObserver(this);

      // Subscribe to transaction ended events, so that we can handle updating the symbols for source
      // channels once property and component change notifications have queued them up.
      WeakEventManager<ITransactionManager, TransactionEventArgs>.AddHandler(
        associatedEnvoy.ReferenceDefinition.TransactionManager,
        nameof(ITransactionManager.TransactionEnded), OnTransactionEnded);

      // Subscribe to device discovery event.
      var hardwareDiscoveryManager = Host.GetSharedExportedValue<HardwareDiscoveryManager>();
      // WeakEventManager is used below instead of a normal event subscribe so that the
      // PEM service models with their invasive model read locks will be subscribed weakly, preventing them from
      // being held alive while the user is still running a test. This is largely to prevent runtime services
      // from grabbing a model read lock while they're running. Even though no model read or write should
      // be happening once a test is started, that doesn't prevent a model growth from occurring
      // due to a JIT or media conversion pass running in the background. The model growth grabs a write
      // lock, and if the runtime service happens to be running its logic at approximately the same time,
      // the two services can get into a death grip deadlock. This doesn't affect performance, because
      // model read locks are cheap if no one else is holding a write lock.
      WeakEventManager<HardwareDiscoveryManager, DiscoveryStatusChangedEventArgs>.AddHandler(hardwareDiscoveryManager,
        nameof(HardwareDiscoveryManager.DeviceDiscoveryStatusChangedEvent), OnDeviceDiscoveryStatusChangedEvent);

      // Subscribe to renames
      Host.ActiveSystemReflector().GetRenameHelper().SubscribeToRenames(this);
    }
    
    protected override void OnModelClosing(Envoy associatedEnvoy)
    {
      base.OnModelClosing(associatedEnvoy);
      associatedEnvoy.ReferenceDefinition.GetModelNotificationManager().RemoveObserver(this);
      // Unsubscribes from the same managers subscribed to in OnModelLoaded, so a closed model
      // stops feeding this service's queue.
      WeakEventManager<ITransactionManager, TransactionEventArgs>.RemoveHandler(
        associatedEnvoy.ReferenceDefinition.TransactionManager,
        nameof(ITransactionManager.TransactionEnded), OnTransactionEnded);
      
      // Self-host unsubscribes in model closing because it outlives this object. ModelHasUnloaded
      // doesn't appear to be called on every destruction in this case.
      var hardwareDiscoveryManager = Host.GetSharedExportedValue<HardwareDiscoveryManager>();
      WeakEventManager<HardwareDiscoveryManager, DiscoveryStatusChangedEventArgs>.RemoveHandler(hardwareDiscoveryManager,
        nameof(HardwareDiscoveryManager.DeviceDiscoveryStatusChangedEvent), OnDeviceDiscoveryStatusChangedEvent);

      // Unsubscribe from renames
      Host.ActiveSystemReflector().GetRenameHelper().UnsubscribeFromRenames(this);
    }

    private void OnDeviceDiscoveryStatusChangedEvent(object sender, DiscoveryStatusChangedEventArgs args)
    {
      // Only a completed discovery triggers the rescan, and only while a model is loaded.
      if (!args.DiscoveryComplete || AssociatedEnvoy == null)
      {
        return;
      }
      InitializeServiceOnDiscovery();
    }

    public void InitializeServiceOnDiscovery()
    {
      List<CounterInputModel> counterChannels;
      var definition = AssociatedEnvoy.ReferenceDefinition;
      // The read lock covers only the tree walk; the lock is released before the mapping code,
      // which takes its own locks.
      using (definition.AcquireModelReadLock())
      {
        counterChannels = definition
          .GetDescendantsBreadthFirst(e => e != null)
          .OfType<CounterInputModel>()
          .ToList();
      }
      
      // Fire virtual changes for all terminals for all channels so that counter owner
      // symbol will update when service is initialized.
      foreach (var counterChannel in counterChannels)
      {
        // A disabled or unconfigured channel owns nothing.
        var ownerChannel = counterChannel.ChannelModel;
        if (ownerChannel != null && (ownerChannel.Disabled || !ownerChannel.Configured))
        {
          continue;
        }
        CreateMappingsForAllInputTerminals(counterChannel);
      }
      
      // Queue source channels for an update, as we've filled in whatever mappings we have.
      HandleUpdatedSourceChannels();
    }

    public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      // Terminal changes are handled one terminal at a time, from the transaction's old and new
      // values; channel-level changes trigger the full rebuild instead.
      if (_inputTerminalProperties.Contains(propertyName)
          && modelElement is CounterInputModel counterInputModel
          && transactionItem is PropertyExpressionTransactionItem propertyTransactionItem)
      {
        var (oldTerminalName, newTerminalName) = GetTerminalNamesFromTransactionItem(propertyTransactionItem);
        HandleInputTerminalChanged(counterInputModel, propertyName, oldTerminalName, newTerminalName);
      }
      else if (_channelProperties.Contains(propertyName)
        && modelElement is CounterInputChannelModel channelModel)
      {
        HandleChannelPropertyChanged(channelModel);
      }
    }

    private static (string OldTerminalName, string NewTerminalName) GetTerminalNamesFromTransactionItem(
      PropertyExpressionTransactionItem propertyTransactionItem)
    {
      var oldValueString = (string) propertyTransactionItem.OldValue;
      var newValueString = (string) propertyTransactionItem.NewValue;
      // Changes are stored differently in some cases when undo/redo occurs.
      return propertyTransactionItem.State != TransactionState.RolledBack
        ? (oldValueString, newValueString)
        : (newValueString, oldValueString);
    }

    private void HandleInputTerminalChanged(CounterInputModel counterInputModel, string terminalPropertyName,
      string oldTerminalName, string newTerminalName)
    {
      // Without an ancestor SubsystemChannel there is no channel name for the symbol to list, so
      // the change is ignored.
      if (!IsOwningChannelValid(counterInputModel))
      {
        return;
      }

      // Gather names of digital input channels that are available as candidates for counter channel input routes.
      // All counter input channel can need at most 4 inputs: input terminal, input terminal B, input terminal Z,
      // and reset input terminal.
      var availableDigitalInputChannels =
        counterInputModel.GetDigitalChannelsAvailableForInputMapping();
      // With no candidate digital channels neither name can map, so no mapping is added or
      // removed.
      if (!availableDigitalInputChannels.Any())
      {
        // Can't do anything if there are no counters with available input terminals to route.
        return;
      }

      // Determine if we're dealing with dynamic addressing or not.
      var isCdaqChassisCounter = counterInputModel.IsCdaqChassisCounter;

      var canMapOldName = TryMapTerminalNameToChannel(oldTerminalName, isCdaqChassisCounter,
        availableDigitalInputChannels,
        out var oldMappedChannel);
      var canMapNewName = TryMapTerminalNameToChannel(newTerminalName, isCdaqChassisCounter,
        availableDigitalInputChannels,
        out var newMappedChannel);

      var ownerCounterChannel = counterInputModel.ChannelModel;
      using (_cacheLock.Acquire())
      {
        // Assume this is the first input mapping to be changed for this counter channel owner.
        // Enter the channel and terminal mapping and return if that assumption is true.
        if (!_counterOwnerToSourceChannels.TryGetValue(ownerCounterChannel, out var ownedSourceChannels)
            && canMapNewName)
        {
          _counterOwnerToSourceChannels.Add(ownerCounterChannel,
            new HashSet<DigitalInputChannelModel> {newMappedChannel});
          // Keyed by Source, so Add throws if a different owner with the same Source is already
          // present; ClearAllMappingsForOwner removes this key in step with the owner entry.
          _channelNameToMonitoredAliasMap.Add(ownerCounterChannel.Source, ownerCounterChannel.FullName);

          _updatedSourceChannels.Add(newMappedChannel);

          return;
        }

        // Reached when the owner has no entry yet and the new name could not be mapped.
        if (ownedSourceChannels == null)
        {
          // Nothing is mapped for this owner and the new name can't be mapped.
          return;
        }

        // We're updating a channel that has already been mapped. Remove the old mapping if it
        // exists and the old name is no longer in use on the counter being modified.
        var terminalPropertyNamesToValues = GetInputTerminalPropertyNamesToValues(counterInputModel);
        // The property being changed is dropped first, because the model may already hold the new
        // value for it and would otherwise count as a use of that name.
        terminalPropertyNamesToValues.Remove(terminalPropertyName);
        var oldTerminalNameStillInUse =
          terminalPropertyNamesToValues.Values.Any(v => v == oldTerminalName);
        if (canMapOldName && !oldTerminalNameStillInUse)
        {
          ownedSourceChannels.Remove(oldMappedChannel);

          // Make sure the source channel gets updated to reflect the change.
          _updatedSourceChannels.Add(oldMappedChannel);
        }

        if (canMapNewName)
        {
          // Enter new terminal name.
          ownedSourceChannels.Add(newMappedChannel);

          // We'll need to update the channel to be updated.
          _updatedSourceChannels.Add(newMappedChannel);
        }
      }
    }

    private static bool IsOwningChannelValid(Element model)
    {
      // The counter owners symbol will reference channels, which means aliases. Aliases don't always exist
      // on counter inputs. Don't do anything if we don't have a counter channel that we can reference for
      // return by the symbol.
      return GetFirstAncestorOfTypeWithReadLock<SubsystemChannel>(model) != null;
    }

    private static bool TryMapTerminalNameToChannel(
      string terminalName, bool isNameFullyQualified,
      IEnumerable<DigitalInputChannelModel> digitalInputChannels, out DigitalInputChannelModel mappedChannel)
    {
      // Null or empty names, such as the old value on a first assignment, never map.
      if (string.IsNullOrEmpty(terminalName))
      {
        mappedChannel = null;
        return false;
      }

      // SingleOrDefault throws if two candidate channels share the same PFI name; it returns null
      // when none match, and that is reported as false.
      mappedChannel = digitalInputChannels.SingleOrDefault(channel =>
        (isNameFullyQualified ? channel.FullyQualifiedPfiLine : channel.PfiLine) == terminalName);
      return mappedChannel != null;
    }

    private static T GetFirstAncestorOfTypeWithReadLock<T>(Element model) where T : class
    {
      Verifier.VerifyArgumentIsNotNull(model, nameof(model));

      using (model.AcquireModelReadLock())
      {
        return model.GetFirstAncestorOfType<T>();
      }
    }

    private void HandleChannelPropertyChanged(CounterInputChannelModel channelModel)
    {
      // Every property in _channelProperties causes a full rebuild: all mappings are dropped and,
      // if the channel is enabled and configured, recreated from the current terminal values. A
      // disabled or unconfigured channel therefore owns nothing.
      ClearAllMappingsForOwner(channelModel);

      var counterChannelEnabled = !channelModel.Disabled && channelModel.Configured;
      if (counterChannelEnabled)
      {
        // Casting here should be safe because two counter channels should never use the same input.
        var counterInputModel = (CounterInputModel) channelModel.InputModel;
        CreateMappingsForAllInputTerminals(counterInputModel);
      }
    }

    private void ClearAllMappingsForOwner(CounterInputChannelModel ownerCounterChannel)
    {
      using (_cacheLock.Acquire())
      {
        if (_counterOwnerToSourceChannels.TryGetValue(ownerCounterChannel, out var associatedSourceChannels))
        {
          _counterOwnerToSourceChannels.Remove(ownerCounterChannel);
          _channelNameToMonitoredAliasMap.Remove(ownerCounterChannel.Source);
          _updatedSourceChannels.AddRange(associatedSourceChannels);
        }
      }
    }
    
    private void CreateMappingsForAllInputTerminals(CounterInputModel counterInputModel)
    {
      // Make mappings for each input terminal.
      foreach (var terminalProperty in GetInputTerminalPropertyNamesToValues(counterInputModel))
      {
        // An empty old name makes TryMapTerminalNameToChannel fail for the old side, so each call
        // only adds a mapping and never removes one.
        HandleInputTerminalChanged(counterInputModel, terminalProperty.Key, string.Empty, terminalProperty.Value);
      }
    }

    private static Dictionary<string, string> GetInputTerminalPropertyNamesToValues(CounterInputModel model)
    {
      // Only non-empty terminals are included, and only those the model's type has. A plain
      // CounterInputModel yields at most InputTerminal; a position encoder can yield
      // InputTerminal, B and Z.
      var dictionary = new Dictionary<string, string>();
      if (!string.IsNullOrEmpty(model.InputTerminal))
      {
        dictionary.Add("InputTerminal", model.InputTerminal);
      }

      if (model is EncoderInputModel encoderInputModel && !string.IsNullOrEmpty(encoderInputModel.InputTerminalB))
      {
        dictionary.Add("InputTerminalB", encoderInputModel.InputTerminalB);
      }

      if (model is PositionEncoderInputModel positionEncoderInputModel
          && !string.IsNullOrEmpty(positionEncoderInputModel.InputTerminalZ))
      {
        dictionary.Add("InputTerminalZ", positionEncoderInputModel.InputTerminalZ);
      }

      if (model is EdgeCounterInputModel edgeCounterInputModel
          && !string.IsNullOrEmpty(edgeCounterInputModel.ResetInputTerminal))
      {
        dictionary.Add("ResetInputTerminal", edgeCounterInputModel.ResetInputTerminal);
      }

      return dictionary;
    }
    
    private void OnTransactionEnded(object sender, TransactionEventArgs e)
    {
      HandleUpdatedSourceChannels();
    }

    private void HandleUpdatedSourceChannels()
    {
      List<DigitalInputChannelModel> sourceChannelsToUpdate;
      // Runs both after every transaction and after discovery; an empty queue returns without
      // touching any channel.
      using (_cacheLock.Acquire())
      {
        sourceChannelsToUpdate = _updatedSourceChannels.ToList();
        _updatedSourceChannels.Clear();
      }

      if (!sourceChannelsToUpdate.Any())
      {
        return;
      }

      UpdateCounterOwnersForSources(sourceChannelsToUpdate);
    }

    private void UpdateCounterOwnersForSources(IEnumerable<DigitalInputChannelModel> sourceChannels)
    {
      // Create a dictionary that uses owner digital channels (source channels) as the keys and the counter
      // channel owners as the value.
      Dictionary<DigitalInputChannelModel, HashSet<CounterInputChannelModel>> ownerToOwnedSourceChannels;
      using (_cacheLock.Acquire())
      {
        ownerToOwnedSourceChannels = TransformOwnerToOwnedDictionary(_counterOwnerToSourceChannels);
      }
      
      foreach (var channel in sourceChannels)
      {
        var counterOwners = ownerToOwnedSourceChannels.TryGetValue(channel, out var owners)
          ? (IEnumerable<CounterInputChannelModel>) owners
          : Enumerable.Empty<CounterInputChannelModel>();

        // The counter owner symbol should be the full names of all owners, sorted by channel name.
        // Set the value via the UIModel's SetOrReplaceImmediateValue() so that we bypass
        // validation of the symbol during the transaction.
        var counterOwnerAliases =
          counterOwners.OrderBy(c => c.ChannelName).Select(c => c.FullName);

        // No transaction = model is being torn down - don't modify source channel in that case
        // since it will break undo/redo.
        if (channel.TransactionManager != null)
        {
          // Execute the transaction without an undo or redo item. Importantly, we also need to clear out
          // any prior undo and redo items for this service in the transaction that is currently being
          // executed so that there are no undo/redo stack issues caused by this service.
          channel.TransactionManager.TransactTopLevelAndDiscard("Update counter owners",
            () =>
              channel.SetOrReplaceImmediateValue(DigitalInputChannelModel.CounterOwnersSymbol, counterOwnerAliases));
        }
      }
    }

    internal static Dictionary<TOwned, HashSet<TOwner>> TransformOwnerToOwnedDictionary<TOwner, TOwned>(
      Dictionary<TOwner, HashSet<TOwned>> sourceDictionary)
    {
      var transformedDictionary = new Dictionary<TOwned, HashSet<TOwner>>();
      foreach (var owned in sourceDictionary.Values.SelectMany(v => v).Distinct().ToList())
      {
        var owners = sourceDictionary
          .Where(pair => pair.Value.Contains(owned))
          .Select(pair => pair.Key)
          .ToHashSet();
        transformedDictionary.Add(owned, owners);
      }

      return transformedDictionary;
    }

    /// <summary>
    /// Added and removed components are not tracked here; ownership changes only through property
    /// changes, renames and discovery.
    /// </summary>
    public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
    {
    }

    public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
    {
    }

    public bool ModelDetached(Element modelElement)
    {
      return true;
    }

    public async Task<IList<string>> GetWatchedAliasesAsync()
    {
      using (_cacheLock.Acquire())
      {
        return _channelNameToMonitoredAliasMap.Values.ToList();
      }
    }

    public async Task AliasRenamedAsync(string oldUserAlias, string newUserAlias)
    {
      using (_cacheLock.Acquire())
      {
        var alteredChannels =
          _counterOwnerToSourceChannels.Keys.Where(c => c.FullName == newUserAlias).ToList();
        foreach (var alteredChannel in alteredChannels)
        {
          var ownedSourceChannels = _counterOwnerToSourceChannels[alteredChannel];

          // The map entry stays keyed by Source; only its alias is replaced so later rename
          // lookups report the current name.
          _channelNameToMonitoredAliasMap[alteredChannel.Source] = newUserAlias;
          _updatedSourceChannels.AddRange(ownedSourceChannels);
        }
      }

      // Called after the lock is released, because the flush takes the lock itself and then runs
      // channel transactions.
      HandleUpdatedSourceChannels();
    }
  }
  
  [ExportEnvoyServiceFactory(typeof(EnvoyService))]
  [PartMetadata("ExportIdentifier", ExportIdentifier)]
  [BindsToKeyword("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
  [ImmediateBind]
  public sealed class MergeScriptCachingChannelServiceInitializationServiceFactory : EnvoyServiceFactory
  {
    public const string ExportIdentifier = "{3d5be2b1-9978-4a02-96fd-07e5b8000263}";
    protected override EnvoyService CreateService()
    {
      return new MergeScriptCachingChannelServiceInitializationService();
    }
  }
}
