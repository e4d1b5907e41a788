/*
 * Wraps one DAQmx subsystem channel with shared behavior that each concrete channel kind completes
 * through the abstract Core members. Device, port and channel names are parsed again from the
 * channel's Source on every access, and the module and subsystem models are looked up among its
 * ancestors under a model read lock. Copying configuration works on merge-script strings.
 * CanReceive deserializes and screens a copy, CanReassign runs CanReceive before the subclass
 * check, and Receive runs CanReceive again before merging, with both checks cached per
 * configuration string by the base class.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.PefSupervisor;
using NationalInstruments.SourceModel;
using NiDaq = NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    using Datasheet = NationalInstruments.DAQmx.Datasheet.Internal;

    internal abstract class ChannelService<T> : MergeScriptCachingChannelService<T>, IChannelService
        where T : SubsystemChannel
    {
        public T Channel { get; }
        public string ChannelName => Channel.Source.GetChannelNameFromSource();
        /// <summary>
        /// With a parsed port the port is put in front, so port "port0" and channel "line1" give
        /// "port0/line1"; with no port it is just the channel name.
        /// </summary>
        private string ChannelNameForDatasheet => string.IsNullOrEmpty(PortName) ? ChannelName : $"{PortName}/{ChannelName}";
        /// <summary>
        /// Each of these properties parses Source separately and yields an empty string when
        /// parsing fails.
        /// </summary>
        public string DeviceName => Channel.Source.TryParseSource(out string deviceName, out _, out _) ? deviceName : string.Empty;
        public string PortName => Channel.Source.TryParseSource(out _, out string portName, out _) ? portName : string.Empty;
        public virtual string SourceDisplay => ChannelName.ToUpper(CultureInfo.InvariantCulture);
        /// <summary>
        /// The read lock is held only while walking the ancestors; the model is returned after the
        /// lock is released, and GetFullHardwareIdentifierForDatasheet null-checks it.
        /// </summary>
        public DAQmxModuleModel ModuleModel
        {
            get
            {
                DAQmxModuleModel moduleModel;
                using (Channel.AcquireModelReadLock())
                {
                    moduleModel = Channel.GetFirstAncestorOfType<DAQmxModuleModel>();
                }

                return moduleModel;
            }
        }
        public ChannelSubsystemModel ChannelSubsystemModel
        {
            get
            {
                ChannelSubsystemModel channelSubsystemModel;
                using (Channel.AcquireModelReadLock())
                {
                    channelSubsystemModel = Channel.GetFirstAncestorOfType<ChannelSubsystemModel>();
                }

                return channelSubsystemModel;
            }
        }

        public virtual bool IsLegacyCounter => false;

        public abstract bool SupportsScaling { get; }
        public abstract bool SupportsResampling { get; }
        public abstract ProcessingElementSynchronizationSignal SynchronizationSignal { get; }

        public abstract void InitializeModel(ulong productIdentifier);
        protected abstract bool IsCompatibleCore(T otherChannel);
        public abstract void ConfigureTiming(NiDaq.IDaqTask task, double sampleRate);
        protected abstract void ConfigureScaleCore(JsonScaleConfigurationBuilder configurationBuilder);
        public abstract void ConfigureChannel(NiDaq.IDaqTask task);
        protected abstract void QueryChannelCore(NiDaq.IDaqTask task);
        public abstract bool SetConfigurationErrorIfNeededCore(IMessageContext context);

        /// <summary>
        /// Null means not yet computed; the datasheet answer is fetched on the first call and then
        /// reused for the life of this service.
        /// </summary>
        private bool? _canConnectToCdaqChassisCounters;
        public bool CanConnectToCdaqChassisCounters()
        {
            if (!_canConnectToCdaqChassisCounters.HasValue)
            {
                _canConnectToCdaqChassisCounters = ModuleModel.DatasheetForCdaqChassisCounters.CanConnectToCdaqChassisCounters();
            }
            return _canConnectToCdaqChassisCounters == true;
        }

        /// <summary>
        /// By default a channel has no PFI line, so the out value is zero and the result false;
        /// subclasses with PFI lines override this.
        /// </summary>
        public virtual bool TryGetPfiLineNumber(out int pfiLineNumber)
        {
            pfiLineNumber = 0;
            return false;
        }
        
        public abstract double MinimumSampleRate { get; }
        public abstract double MaximumSampleRate { get; }
        protected abstract ConfigurationStatus CanReassignChannelConfiguration(T other);
        protected abstract ConfigurationStatus CanReceiveChannelConfiguration(IEnumerable<Element> configuration);
        protected abstract ConfigurationStatus ReceiveChannelConfiguration(T copiedChannel);
        protected abstract void UnconfigureCore();

        protected ChannelService(T channel) : base(channel)
        {
            Channel = channel;
        }

        /// <summary>
        /// The type test comes first so the later call can use the other channel typed as T. Legacy
        /// counters are never compatible, and the module and subsystem checks run before the
        /// subclass-specific comparison, stopping at the first failure.
        /// </summary>
        public bool IsCompatible(IChannelService otherService)
        {
            if (otherService is not ChannelService<T> otherChannelService)
                return false;

            if (IsLegacyCounter)
                return false;

            if (!ModuleModel.IsCompatible(otherService.ModuleModel))
                return false;

            if (!ChannelSubsystemModel.IsCompatible(otherService.ChannelSubsystemModel))
                return false;

            return IsCompatibleCore(otherChannelService.Channel);
        }

        public void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder)
        {
            // An unrooted channel adds nothing to the builder.
            if (!Channel.Rooted)
                return;

            ConfigureScaleCore(configurationBuilder);
        }

        public void QueryChannel(NiDaq.IDaqTask task)
        {
            if (!Channel.Rooted)
                return;
            QueryChannelCore(task);
        }

        public void ClearErrors(IMessageContext context)
        {
            context.ClearMessagesWhere(Channel, m => ShouldClearMessage(m), nameof(ClearErrors));
        }

        /// <summary>
        /// A message whose reporting element is not a channel is kept. For a channel that is
        /// configured, available and enabled, every message is cleared except those raised by a
        /// task controller or an alarm model. For any other channel, TEDS scan errors are kept and
        /// everything else is cleared.
        /// </summary>
        private bool ShouldClearMessage(LumberjackMessage message)
        {
            if (message.ReportingElement is not SubsystemChannel ownerChannel)
                return false;

            if (ownerChannel.Configured && ownerChannel.Available && !ownerChannel.Disabled)
            {
                return !(message.OriginatingSourceAsObject is ITaskController) && !(message.OriginatingSourceAsObject is AlarmModel);
            }

            if (message.Category == TedsScanRequesterService.TedsScanErrorCategory)
            {
                return false;
            }

            return true;
        }

        public bool SetConfigurationErrorIfNeeded(IMessageContext context)
        {
            // Disabled or unavailable channels never receive a configuration error, and the
            // subclass check is not called for them.
            if (Channel.Disabled || !Channel.Available)
                return false;
            
            return SetConfigurationErrorIfNeededCore(context);
        }

        /// <summary>
        /// A failed receive check is returned without being stored in the reassign cache, so only
        /// outcomes that reached the subclass check are cached here.
        /// </summary>
        public ConfigurationStatus CanReassignChannelConfiguration(string configuration)
        {
            if (TryGetCanReassignFromCache(configuration, out var cachedStatus))
            {
                return cachedStatus;
            }

            var result = CanReceiveChannelConfiguration(configuration);
            if (!result.Success)
            {
                return result;
            }

            // The string is deserialized again here to get the typed element, because
            // CanReceiveChannelConfiguration does not hand back what it parsed.
            T elementToMerge = ExtractElement(configuration);
            result = CanReassignChannelConfiguration(elementToMerge);
            UpdateCanReassignCache(configuration, result);
            return result;
        }

        public ConfigurationStatus CanReceiveChannelConfiguration(string configuration)
        {
            if (TryGetCanReceiveFromCache(configuration, out var cachedStatus))
            {
                return cachedStatus;
            }

            IEnumerable<Element> result = MergeScript.ElementsFromString(configuration, Channel.Host);

            // If the string yields no element, or the first one is not a T, the name is empty and
            // cannot match this channel's name.
            var copiedChannelFullName = (result.FirstOrDefault() as T)?.FullName ?? string.Empty;
            var selfChannelFullName = Channel.FullName;
            // Copying onto an unavailable channel or onto the same channel gives
            // HiddenConfigurationError, and that result is returned before the cache is updated.
            if (!Channel.Available || selfChannelFullName == copiedChannelFullName)
            {
                return ConfigurationStatus.HiddenConfigurationError;
            }

            var configurationStatus = CanReceiveChannelConfiguration(result);
            UpdateCanReceiveCache(configuration, configurationStatus);
            return configurationStatus;
        }

        /// <summary>
        /// The receive check runs again even if the caller already ran it; the cache makes a repeat
        /// check cheap.
        /// </summary>
        public ConfigurationStatus ReceiveChannelConfiguration(string configuration, bool publishAliasUpdate)
        {
            var status = CanReceiveChannelConfiguration(configuration);
            if (!status.Success) return status;

            T elementToMerge = ExtractElement(configuration);
            status = ReceiveChannelConfiguration(elementToMerge);
            if (!status.Success) return status;

            // Alias references are renamed only when the caller asks and the copied channel's full
            // name differs from this one. The rename task is not awaited, so it may finish after
            // this method returns.
            if (ShouldUpdateAliasReferences(publishAliasUpdate, elementToMerge))
            {
                AsyncHelpers.IgnoreAwait(
                    Channel.Host.ActiveSystemReflector().GetRenameHelper().UserAliasRenamedAsync(Channel.Host, elementToMerge.FullName, Channel.FullName));
            }

            return status;
        }

        public Datasheet.HardwareIdentifier GetFullHardwareIdentifierForDatasheet(ulong productIdentifier, uint connectorNumber)
        {
            // Without a module, without a connector at that number, or with a connector lacking an
            // accessory, the identifier carries only the product and datasheet channel name.
            var connector = ModuleModel?.GetConnector(connectorNumber);
            if (connector is null || !connector.HasAccessory)
                return new Datasheet.HardwareIdentifier((uint)productIdentifier, ChannelNameForDatasheet);

            return new Datasheet.HardwareIdentifier((uint)productIdentifier, ChannelNameForDatasheet, (uint)connector.AccessoryIdentifier);
        }
        
        /// <summary>
        /// The first deserialized element must be a T, since First and the cast throw otherwise;
        /// callers reach this only after the receive check succeeded.
        /// </summary>
        private T ExtractElement(string configuration)
        {
            IEnumerable<Element> deserialized = MergeScript.ElementsFromString(configuration, Channel.Host);
            var elementToMerge = (T)deserialized.First();
            return elementToMerge;
        }

        private bool ShouldUpdateAliasReferences(bool publishAliasUpdate, T copiedChannel)
        {
            return publishAliasUpdate && Channel.FullName != copiedChannel.FullName;
        }

        public void UpdateSource(string oldDeviceName, string newDeviceName)
        {
            // Source changes only when TryGetRenamedSource reports a rename for the old device
            // name.
            if (Channel.Source.TryGetRenamedSource(oldDeviceName, newDeviceName, out string updatedSource))
            {
                Channel.Source = updatedSource;
            }
        }

        public void Unconfigure()
        {
            // Subclass cleanup runs before the reset to defaults.
            UnconfigureCore();

            Channel.ResetToDefault();
            // A full name that differs from Source is a user alias. The transaction is tagged as
            // an unpublished rename, and the name is replaced with a valid, unique name based on
            // Source.
            if (Channel.FullName != Channel.Source)
            {
                Channel.TransactionManager.ActiveCompositeTransaction.AddTag(
                    new BasicTag(SourceModelSubsystemOwnerService.UnpublishedFullNameRenameTransactionTag));
                Channel.FullName = Channel.Host.ActivePefSystemManager().GetValidAndUniqueFullName(Channel.Source, Channel.FullName, true);
            }
        }
    }
}
