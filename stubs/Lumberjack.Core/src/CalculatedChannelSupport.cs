// Stand-in for the data-logging program's core: the parts the calculated-channel provider (372) calls on the
// processing-element models, channels, system manager and resampler, written from its calls only. The logging engine is
// absent: the resampler's configuration is handed to a processing element the host hands in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DataTypes;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public abstract partial class ProcessingElementModel
    {
        /// <summary>Whether the element's configuration can run (its provider sets it from its errors).</summary>
        public bool IsValidConfiguration { get; set; } = true;

        /// <summary>The id of the model type that created the element.</summary>
        public string TypeId { get; protected set; }

        /// <summary>The group the element's channels are listed under in the I/O table; none at this level.</summary>
        public virtual GroupPathData GroupPath => null;
    }

    public abstract partial class SubsystemChannel
    {
        private static readonly DynamicProperties.PropertySymbol DescriptionSymbol = ExposePropertySymbol<SubsystemChannel>(nameof(Description), string.Empty);

        private readonly List<IMetadataItem> _metadata = new List<IMetadataItem>();

        /// <summary>The user's description of the channel.</summary>
        public string Description
        {
            get { return ImmediateValueOrDefault<string>(DescriptionSymbol); }
            set { SetOrReplaceImmediateValue(DescriptionSymbol, value); }
        }

        /// <summary>The channel's metadata item with the given name, or null.</summary>
        public IMetadataItem GetMetadata(string name) => GetAllMetadata().FirstOrDefault(m => m.Name == name);

        public void AddMetadata(IMetadataItem item) => _metadata.Add(item);

        public void RemoveMetadata(string name) => _metadata.RemoveAll(m => m.Name == name);
    }

    public sealed partial class PefSystemManager
    {
        /// <summary>The user-visible producer channel whose public name is <paramref name="publicName"/>, or null.</summary>
        public ProducerSubsystemChannel GetVisibleProducerWithPublicName(string publicName) =>
            AllChannels.OfType<ProducerSubsystemChannel>().FirstOrDefault(p => p.IsUserVisible && p.FullName.GetPublicName() == publicName);

        /// <summary>The data type of the user-visible producer channel with that public name; Unset when there is none.</summary>
        public ValriTor GetDataTypeForVisibleProducerWithPublicName(string publicName) =>
            GetVisibleProducerWithPublicName(publicName)?.DataType ?? ValriTor.Unset;
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    public sealed partial class LumberjackEventSource
    {
        public void PeModelUpdateModelStart(string model) => ControllerDiagnosticMessage(model + ": update model started");

        public void PeModelUpdateModelStop(string model) => ControllerDiagnosticMessage(model + ": update model done");

        public void ControllerConfigureAsyncStart(string controller) => ControllerDiagnosticMessage(controller + ": configure started");

        public void ControllerConfigureAsyncStop(string controller, string reason = null) => ControllerDiagnosticMessage(controller + ": configure done " + reason);

        public void ControllerReconfigureAsyncStart(string controller) => ControllerDiagnosticMessage(controller + ": reconfigure started");

        public void ControllerReconfigureAsyncStop(string controller, string reason = null) => ControllerDiagnosticMessage(controller + ": reconfigure done " + reason);
    }

    public partial class SampleRateCalculator
    {
        /// <summary>The rate a new calculated channel starts at, until its sources give it one (the host's value).</summary>
        public static SampleRate DefaultSampleRate => SampleRate.WithSameRate(1.0);
    }

    /// <summary>
    /// The channels the resampler puts out and their type codes; the default configuration has none (the resampler is off).
    /// </summary>
    public partial class ResamplerProducerConfiguration
    {
        private ResamplerProducerConfiguration(IReadOnlyList<string> producerChannels, IReadOnlyList<string> producerTypes)
        {
            ProducerChannels = producerChannels;
            ProducerTypes = producerTypes;
        }

        public static ResamplerProducerConfiguration DefaultConfiguration { get; } =
            new ResamplerProducerConfiguration(Array.Empty<string>(), Array.Empty<string>());

        /// <summary>The resampler's output channels, by their stream identifiers.</summary>
        public IReadOnlyList<string> ProducerChannels { get; }

        public IReadOnlyList<string> ProducerTypes { get; }

        /// <summary>One output for each channel, in the order given, of the channel's type.</summary>
        public static ResamplerProducerConfiguration CreateConfiguration(IList<string> fullNames, IDictionary<string, Tuple<double, ValriTor>> ratesAndTypes, PefSystemManager manager) =>
            new ResamplerProducerConfiguration(
                fullNames.Select(manager.GetStreamItemIdentifierForFullName).ToList(),
                fullNames.Select(n => ConsumerTypeToStringCode(ratesAndTypes[n].Item2)).ToList());
    }

    public static class ResamplerProcessingElementExtensions
    {
        /// <summary>Sets the resampler's output channels and their types, as its parameters.</summary>
        public static async Task SetResamplerProducerConfigurationAsync(this IProcessingElement resampler, ResamplerProducerConfiguration configuration, CancellationToken cancellationToken)
        {
            await resampler.SetParameterAsync("Output Channels", configuration.ProducerChannels.ToArray(), cancellationToken).ConfigureAwait(false);
            await resampler.SetParameterAsync("Output Types", configuration.ProducerTypes.ToArray(), cancellationToken).ConfigureAwait(false);
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public partial interface IProducerSubsystemChannel
    {
        string FullName { get; }

        ValriTor DataType { get; }

        bool Disabled { get; }

        bool Available { get; }

        /// <summary>The processing-element model the channel belongs to.</summary>
        ProcessingElementModel OwningSubsystem { get; }
    }

    public abstract partial class SubsystemChannel
    {
        /// <summary>The processing-element model the channel belongs to (its nearest owner of that kind), or null.</summary>
        public ProcessingElementModel OwningSubsystem
        {
            get
            {
                for (var owner = Owner; owner != null; owner = owner.Owner)
                {
                    if (owner is ProcessingElementModel model)
                    {
                        return model;
                    }
                }
                return null;
            }
        }
    }

    public static class ProducerSubsystemChannelExtensions
    {
        /// <summary>The controller of the producer in the controller of its model, or null while there is none.</summary>
        public static ProducerChannelController GetProducerController(this IProducerSubsystemChannel producer)
        {
            var subsystem = producer?.OwningSubsystem;
            return subsystem == null ? null : subsystem.Host.ActivePefSystemManager().GetControllerForSubsystem(subsystem)?.GetControllerForProducer(producer);
        }

        /// <summary>Whether the consumer's controller says its data can be used.</summary>
        public static bool Valid(this ConsumerSubsystemChannel consumer)
        {
            var subsystem = consumer?.OwningSubsystem;
            return subsystem != null && (subsystem.Host.ActivePefSystemManager().GetControllerForSubsystem(subsystem)?.GetControllerForConsumer(consumer)?.Valid ?? false);
        }

        /// <summary>Whether the producer's controller says its data can be used.</summary>
        public static bool Valid(this IProducerSubsystemChannel producer) => producer.GetProducerController()?.Valid ?? false;

        /// <summary>Completes once the controller of the producer's model has run its first configuration.</summary>
        public static Task WaitForProcessingElementControllerAsync(this IProducerSubsystemChannel producer)
        {
            var subsystem = producer.OwningSubsystem;
            return subsystem?.Host.ActivePefSystemManager().GetControllerForSubsystem(subsystem)?.WaitForProcessingElementControllerAsync() ?? Task.CompletedTask;
        }
    }

    /// <summary>What changed in the system manager's channels.</summary>
    public enum SystemManagerActionType
    {
        ChangeSet,
        Undo,
        ProducerAdded,
        ProducerRemoved,
        ProducerRenamed,
        ProducerValidStateChanged,
    }

    /// <summary>Told of the changes of the system manager's channels, in batches.</summary>
    public interface ISystemManagerObserver
    {
        void SystemManagerStateChanged(IList<SystemManagerAction> actions);
    }

    public sealed class ProducerAction
    {
        public ProducerAction(IProducerSubsystemChannel producerChannel)
        {
            ProducerChannel = producerChannel;
        }

        public IProducerSubsystemChannel ProducerChannel { get; }
    }

    public sealed class ProducersAction
    {
        public ProducersAction(IEnumerable<IProducerSubsystemChannel> producers)
        {
            ProducerActions = producers.Select(p => new ProducerAction(p)).ToList();
        }

        public IReadOnlyList<ProducerAction> ProducerActions { get; }
    }

    public sealed class ProducerRenamedAction
    {
        public ProducerRenamedAction(string oldFullName, string newFullName)
        {
            OldFullName = oldFullName;
            NewFullName = newFullName;
        }

        public string OldFullName { get; }

        public string NewFullName { get; }
    }

    public sealed class ProducerValidStateChangedAction
    {
        public ProducerValidStateChangedAction(ProducerChannelController producerController)
        {
            ProducerController = producerController;
        }

        public ProducerChannelController ProducerController { get; }
    }

    public sealed class ProducersValidStateChangedAction
    {
        public ProducersValidStateChangedAction(IEnumerable<ProducerChannelController> controllers)
        {
            Actions = controllers.Select(c => new ProducerValidStateChangedAction(c)).ToList();
        }

        public IReadOnlyList<ProducerValidStateChangedAction> Actions { get; }
    }

    /// <summary>One change of the system manager's channels, with what it is about.</summary>
    public sealed class SystemManagerAction
    {
        private readonly object _details;

        public SystemManagerAction(SystemManagerActionType actionType, object details)
        {
            ActionType = actionType;
            _details = details;
        }

        public SystemManagerActionType ActionType { get; }

        public ProducersAction GetProducersAction() => _details as ProducersAction;

        public ProducerRenamedAction GetProducerRenamedAction() => _details as ProducerRenamedAction;

        public ProducersValidStateChangedAction GetProducersValidStateChangedAction() => _details as ProducersValidStateChangedAction;
    }

    public sealed partial class PefSystemManager
    {
        private readonly List<ISystemManagerObserver> _observers = new List<ISystemManagerObserver>();

        public void AddSystemManagerObserver(ISystemManagerObserver observer)
        {
            lock (_observers)
            {
                if (!_observers.Contains(observer))
                {
                    _observers.Add(observer);
                }
            }
        }

        public void RemoveSystemManagerObserver(ISystemManagerObserver observer)
        {
            lock (_observers)
            {
                _observers.Remove(observer);
            }
        }

        /// <summary>Takes a processing-element model out of the system; its producers are told removed.</summary>
        public void RemoveChannelProvider(ProcessingElementModel provider)
        {
            bool removed;
            lock (_channelProviders)
            {
                removed = _channelProviders.Remove(provider);
            }
            if (removed)
            {
                NotifyProducersChanged(SystemManagerActionType.ProducerRemoved, provider);
            }
        }

        /// <summary>Tells the observers of a change of the system's channels.</summary>
        public void NotifySystemManagerStateChanged(IList<SystemManagerAction> actions)
        {
            ISystemManagerObserver[] observers;
            lock (_observers)
            {
                observers = _observers.ToArray();
            }
            foreach (var observer in observers)
            {
                observer.SystemManagerStateChanged(actions);
            }
        }

        /// <summary>The producers of <paramref name="provider"/> were added or removed: told as that action and as a change set.</summary>
        private void NotifyProducersChanged(SystemManagerActionType actionType, ProcessingElementModel provider)
        {
            var producers = new ProducersAction(provider.Producers);
            NotifySystemManagerStateChanged(new[]
            {
                new SystemManagerAction(actionType, producers),
                new SystemManagerAction(SystemManagerActionType.ChangeSet, producers),
            });
        }
    }
}

namespace NationalInstruments.Hmi.Core.SystemReflection
{
    public abstract partial class SystemReflector
    {
        [System.ComponentModel.Composition.Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>The full names of the system's channels.</summary>
        public IEnumerable<string> GetAllNodeNames() => Host.ActivePefSystemManager().AllChannels.Select(c => c.FullName).ToList();
    }
}

namespace NationalInstruments.Lumberjack.Core.CycleDetection
{
    /// <summary>
    /// A controller whose consumers feed its producers, so channels mapped onto each other can form a cycle: told when
    /// a consumer closes a cycle and when it no longer does.
    /// </summary>
    public interface IParticipatesInCycleDetection
    {
        void SetCyclicReferenceError(string consumerMappingAlias, string producerAlias);

        void RemoveCyclicReferenceError(string consumerMappingAlias, string producerAlias);

        /// <summary>Whether the data of the consumer reaches the producer inside the element.</summary>
        bool ExistsInternalRouteBetween(string consumerMappingAlias, string producerAlias);
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    public partial class SampleRateCalculator
    {
        /// <summary>The ratio of the fastest to the slowest rate of a calculation's channels above which it warns (the host's value).</summary>
        public const double LargeRateDifferenceRatio = 10.0;

        private readonly IDictionary<string, Tuple<double, ValriTor>> _ratesAndTypes;

        /// <summary>A calculator over the rates and types of a calculation's channels, by their full names.</summary>
        public SampleRateCalculator(IDictionary<string, Tuple<double, ValriTor>> ratesAndTypes)
        {
            _ratesAndTypes = ratesAndTypes;
        }

        private List<double> Rates => _ratesAndTypes.Values.Select(v => v.Item1).Where(r => r > 0 && !double.IsInfinity(r)).ToList();

        /// <summary>Whether the channels' rates lie further apart than <see cref="LargeRateDifferenceRatio"/>.</summary>
        public bool HaveLargeRateDifference => Rates.Count > 0 && Rates.Max() / Rates.Min() > LargeRateDifferenceRatio;

        /// <summary>The rate the calculation runs at: its fastest channel's (the others are resampled to it); none without channels.</summary>
        public SampleRate GetSampleRateForRatesAndTypes() => Rates.Count > 0 ? SampleRate.WithSameRate(Rates.Max()) : SampleRate.Invalid;

        /// <summary>The history the resampler keeps for these channels: the history at the slowest rate.</summary>
        public double RequiredHistoryLength(Composition.ICompositionHost host) => RequiredHistoryLength(Rates.Count > 0 ? Rates.Min() : 0, host);
    }

    /// <summary>The data types of the system's channels that no built-in type names.</summary>
    public static class CustomTypes
    {
        private static readonly Lazy<ValriTor> _xy = new Lazy<ValriTor>(() =>
        {
            var builder = SolvaNia.Factory.DefineCluster();
            builder.DefineField(SolvaNia.DoubleArray1D, "X");
            builder.DefineField(SolvaNia.DoubleArray1D, "Y");
            return builder.CreateType();
        });

        /// <summary>XY data: the X and the Y values of each sample.</summary>
        public static ValriTor XY => _xy.Value;
    }

    public static class ValriTorHelpers
    {
        /// <summary>Whether <paramref name="type"/> is one of <paramref name="supportedTypes"/>.</summary>
        public static bool IsTypeSupported(IEnumerable<ValriTor> supportedTypes, ValriTor type) => supportedTypes.Contains(type);
    }

    public static class CalculatedChannelMessageExtensions
    {
        /// <summary>Removes the element's logging messages with the given code.</summary>
        public static int ClearLumberjackMessagesByCode(this SourceModel.Element element, int code) =>
            element.ClearLumberjackMessagesWhere(m => m.Code == code);

        /// <summary>Runs <paramref name="action"/> on the UI thread with the token that cancels it.</summary>
        public static Task RunCancellableUIActivityAsync(this NationalInstruments.Core.IScheduledActivityManager activityManager, NationalInstruments.Core.AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken, string description, Func<CancellationToken, Task> action) =>
            NationalInstruments.Core.ScheduledActivityManagerExtensions.RunUIActivityAsync(activityManager, priority, cancellationToken, description, action);
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    public static partial class ChannelSpecificationExtensions
    {
        /// <summary>The channel information of an element that produces <paramref name="producers"/>: one stream of their names.</summary>
        public static string ChannelInfoForProducers(this IList<ProducerSubsystemChannel> producers) => producers.ChannelInfoForProducers(null);

        /// <summary>
        /// The channel information of an element that produces <paramref name="producers"/>, naming those whose history
        /// the element resets (<paramref name="resetsHistory"/>, by full name; none where it is null).
        /// </summary>
        public static string ChannelInfoForProducers(this IList<ProducerSubsystemChannel> producers, Func<string, bool> resetsHistory)
        {
            if (producers.Count == 0)
            {
                return string.Empty;
            }
            var data = new ChannelReconfigurationData();
            data.StreamNames.Add("Output");
            data.ChannelNameClusters.Add(new ChannelNameCluster(producers.Select(p => p.FullName)));
            if (resetsHistory != null)
            {
                data.ResetChannelNames.AddRange(producers.Select(p => p.FullName).Where(resetsHistory));
            }
            return PefHelper.ChannelInfoForChannelReconfigurationData(data);
        }
    }
}

namespace NationalInstruments.PefSupervisor
{
    public partial interface IPefEngine
    {
        /// <summary>Creates a processing element of the given kind in the engine's open transaction.</summary>
        Task<IProcessingElement> CreateProcessingElementAsync(string processingElementTypeId, CancellationToken cancellationToken);

        /// <summary>Commits the engine's open transaction.</summary>
        Task CommitTransactionAsync(CancellationToken cancellationToken);
    }

    public sealed partial class Node
    {
        private readonly List<IProcessingElement> _processingElements = new List<IProcessingElement>();

        /// <summary>The processing elements that run on the node.</summary>
        public IReadOnlyList<IProcessingElement> ProcessingElements
        {
            get
            {
                lock (_processingElements)
                {
                    return _processingElements.ToList();
                }
            }
        }

        public Task AddProcessingElementAsync(IProcessingElement processingElement, CancellationToken cancellationToken)
        {
            lock (_processingElements)
            {
                if (!_processingElements.Contains(processingElement))
                {
                    _processingElements.Add(processingElement);
                }
            }
            return Task.CompletedTask;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public partial interface IConsumerSubsystemChannel : ISubsystemChannel
    {
    }

    public abstract partial class ConsumerSubsystemChannel
    {
        /// <summary>The producer the consumer is mapped to, under the name its property changes go by.</summary>
        public string MappingAlias => MappingFullName;
    }

    public partial class ConsumerChannelController
    {
        /// <summary>The full name of the producer the consumer is mapped to.</summary>
        public string MappingFullName => Subsystem.MappingFullName;

        private ProducerSubsystemChannel MappedProducer => Subsystem.Host?.ActivePefSystemManager().GetProducerForFullName(MappingFullName);

        /// <summary>The data type of the mapped producer; Unset when there is none.</summary>
        public ValriTor DataType => MappedProducer?.DataType ?? ValriTor.Unset;

        /// <summary>The rate of the mapped producer; no valid rate when there is none.</summary>
        public SampleRate SampleRate => MappedProducer?.SampleRate ?? SampleRate.Invalid;

        /// <summary>The units of the mapped producer; empty when there is none.</summary>
        public string Units => MappedProducer?.Units ?? string.Empty;
    }

    public abstract partial class SourceModelProcessingElementController
    {
        /// <summary>Configures an element of this controller on its node: its channel information.</summary>
        protected Task NodeConfigurationAsync(IProcessingElement processingElement) => SetChannelInfoForProcessingElementAsync(processingElement);

        /// <summary>Sets an element's channel information parameter.</summary>
        protected Task SetChannelInfoAsync(string channelInfo, IProcessingElement processingElement) =>
            processingElement.SetParameterAsync("ChannelInfo", channelInfo, StringParameter.HtmlUnsafeString, EngineShutdownToken);

        /// <summary>
        /// Gives an element the given number of channels on each of its terminals, named after the element and the
        /// terminal, and sets them as its channel information; the names, by terminal.
        /// </summary>
        protected async Task<Dictionary<string, IList<string>>> SetGenericProducerChannelInfoAsync(IProcessingElement processingElement, IDictionary<string, int> channelCounts)
        {
            var names = channelCounts.ToDictionary(
                c => c.Key,
                c => (IList<string>)Enumerable.Range(0, c.Value).Select(i => $"{processingElement.EngineAlias}/{c.Key}/{i}").ToList());
            var data = new ChannelReconfigurationData();
            foreach (var terminal in names)
            {
                data.StreamNames.Add(terminal.Key);
                data.ChannelNameClusters.Add(new ChannelNameCluster(terminal.Value));
            }
            await SetChannelInfoAsync(PefHelper.ChannelInfoForChannelReconfigurationData(data), processingElement).ConfigureAwait(false);
            return names;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public static partial class SourceModelSubsystemOwnerService
    {
        /// <summary>The tag of a transaction in which a channel's full name follows its source's.</summary>
        public const string AutomaticFullNameUpdateTransactionTag = "AutomaticFullNameUpdate";
    }
}

namespace NationalInstruments.Lumberjack.Core.EnvoyManagement
{
    /// <summary>
    /// The rename of a channel's alias carried into the documents of type <typeparamref name="TDefinition"/> inside the
    /// renaming transaction: the tag that marks that transaction.
    /// </summary>
    public static class TransactedRenameSubscriberOwnerRenameService<TDefinition>
    {
        public static readonly string TransactedRenamePropagationTag = "TransactedRenamePropagation:" + typeof(TDefinition).Name;
    }
}

namespace NationalInstruments.PefSupervisor
{
    public sealed partial class ChannelReconfigurationData
    {
        /// <summary>The channels whose history the element starts again (their calculation changed).</summary>
        public List<string> ResetChannelNames { get; } = new List<string>();
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>The categories of the messages a provider places on its channels.</summary>
    public enum ChannelMessageCategory
    {
        StatisticsMessageCategory,
    }

    public static class LumberjackCommandMessageExtensions
    {
        /// <summary>Reports a message on the element (the flag, whether it replaces the element's earlier ones, is kept in
        /// the signature, not read: its caller clears them first).</summary>
        public static void ReportLumberjackMessage(this SourceModel.Element element, string category, object message, int code, string errorMessage, SourceModel.MessageSeverity severity, bool replaceExisting) =>
            element.ReportLumberjackMessage(category, message, code, errorMessage, severity);

        /// <summary>Reports a message on the element, shown with the control of the command <paramref name="commandId"/>.</summary>
        public static void ReportLumberjackCommandMessage(this SourceModel.Element element, string category, object message, int code, string errorMessage, SourceModel.MessageSeverity severity, string commandId, bool replaceExisting)
        {
            element.MessageScope?.AllMessages.Add(element, new LumberjackMessage(element, message ?? element, code, errorMessage, severity, category) { CommandId = commandId });
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.SourceModelExtensions
{
    public static class ElementReadLockExtensions
    {
        /// <summary>Takes the model's read lock until the result is disposed.</summary>
        public static IDisposable AcquireReadLock(this SourceModel.Element element) => element.AcquireModelReadLock();
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>The engine's links.</summary>
    public static class LinkExtensions
    {
        /// <summary>The expression of the one channel at <paramref name="channelIndex"/> of a stream.</summary>
        public static string ToChannelExpression(int channelIndex) => ChannelExpressionExtensions.ToChannelExpression(channelIndex);
    }
}

namespace NationalInstruments.IOTable
{
    /// <summary>A column of a channel's row in the I/O table that shows text.</summary>
    public interface IIOStringAttributeViewModel
    {
        string CurrentValue { get; set; }
    }
}
