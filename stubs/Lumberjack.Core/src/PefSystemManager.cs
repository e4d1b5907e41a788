// Stand-in for the data-logging program's core: the engine-management side the providers reach through the host
// (the active system's processing-element models, their channels and the names those channels go by), written from the
// DAQmx provider's (371) and calculated-channel provider's (372) calls only. The logging engine is absent: nothing here
// runs or shuts it down.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The processing-element models of the active system and the channels they produce and consume.
    /// </summary>
    [Export(typeof(PefSystemManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed partial class PefSystemManager
    {
        private readonly object _batchUpdateLock = new object();
        private readonly CancellationTokenSource _engineShutdown = new CancellationTokenSource();
        private readonly List<ProcessingElementModel> _channelProviders = new List<ProcessingElementModel>();
        private readonly Dictionary<ProcessingElementModel, SourceModelProcessingElementController> _controllers =
            new Dictionary<ProcessingElementModel, SourceModelProcessingElementController>();

        /// <summary>The processing-element models of the system, in the order they were added.</summary>
        public IReadOnlyList<ProcessingElementModel> ChannelProviders
        {
            get
            {
                lock (_channelProviders)
                {
                    return _channelProviders.ToList();
                }
            }
        }

        /// <summary>Every channel the system's processing elements produce or consume.</summary>
        public IEnumerable<SubsystemChannel> AllChannels =>
            ChannelProviders.SelectMany(p => p.Producers.Cast<SubsystemChannel>().Concat(p.Consumers));

        /// <summary>Cancelled when the engine shuts down (the engine is absent here, so it never is).</summary>
        public CancellationToken EngineShutdownToken => _engineShutdown.Token;

        /// <summary>Adds a processing element's channels to the system; a model new to the system is brought up to date first.</summary>
        public void AddChannelProvider(ProcessingElementModel provider)
        {
            bool added;
            lock (_channelProviders)
            {
                added = !_channelProviders.Contains(provider);
            }
            if (added)
            {
                provider.UpdateModel();
                lock (_channelProviders)
                {
                    if (!_channelProviders.Contains(provider))
                    {
                        _channelProviders.Add(provider);
                    }
                }
            }
            NotifyProducersChanged(SystemManagerActionType.ProducerAdded, provider);
        }

        /// <summary>Holds off other batches of changes to the engine's configuration until the result is disposed.</summary>
        public IDisposable AcquireBatchUpdateLock()
        {
            Monitor.Enter(_batchUpdateLock);
            return new DisposeAction(() => Monitor.Exit(_batchUpdateLock));
        }

        /// <summary>
        /// A full name for a channel now named <paramref name="currentFullName"/>: the wanted name when no other channel of the
        /// system has it, else the name made unique as the tree's unique names are.
        /// </summary>
        /// <param name="fullName">The name wanted.</param>
        /// <param name="currentFullName">The channel's name now (it does not count as taken), or empty for a new channel.</param>
        /// <param name="derivedFromSource">Whether the wanted name comes from the channel's source rather than from the user
        /// (kept in the signature, not read: no caller shows a rule beyond uniqueness).</param>
        /// <param name="appendZeroSuffixIfUnique">Whether a name that is already unique is numbered all the same (kept in the
        /// signature, not read: its only caller passes false, the rule above).</param>
        public string GetValidAndUniqueFullName(string fullName, string currentFullName = "", bool derivedFromSource = false, bool appendZeroSuffixIfUnique = false)
        {
            var taken = AllChannels.Select(c => c.FullName).Where(n => !string.IsNullOrEmpty(n) && n != currentFullName).ToList();
            return taken.Contains(fullName) ? taken.CreateUniqueName(fullName) : fullName;
        }

        /// <summary>The producer channel of the system with the given full name, or null.</summary>
        /// <summary>The identifier of a channel's items in the engine's streams: its full name.</summary>
        public string GetStreamItemIdentifierForFullName(string fullName) => fullName;

        public ProducerSubsystemChannel GetProducerForFullName(string fullName) =>
            AllChannels.OfType<ProducerSubsystemChannel>().FirstOrDefault(p => p.FullName == fullName);

        /// <summary>
        /// The controller that runs <paramref name="subsystem"/>: created on first asking by the exported model type that
        /// supports it, initialized, and its first configuration queued; null when no model type supports it.
        /// </summary>
        public SourceModelProcessingElementController GetControllerForSubsystem(ProcessingElementModel subsystem)
        {
            SourceModelProcessingElementController controller;
            lock (_controllers)
            {
                if (_controllers.TryGetValue(subsystem, out controller))
                {
                    return controller;
                }
                var factory = new ProcessingElementControllerFactory();
                foreach (var creator in subsystem.Host.GetSharedExportedValues<IProcessingElementModelType>().OfType<IControllerCreator>())
                {
                    creator.AddProcessingElementController(factory);
                }
                controller = factory.CreateController(subsystem);
                if (controller == null)
                {
                    return null;
                }
                _controllers.Add(subsystem, controller);
            }
            controller.Initialize();
            controller.StartAsync().IgnoreAwait(nameof(GetControllerForSubsystem));
            return controller;
        }

        public Task<SourceModelProcessingElementController> GetControllerForSubsystemAsync(ProcessingElementModel subsystem) =>
            Task.FromResult(GetControllerForSubsystem(subsystem));
    }

    /// <summary>
    /// The system manager the host program exports.
    /// </summary>
    public static class PefSystemManagerHostExtensions
    {
        public static PefSystemManager ActivePefSystemManager(this ICompositionHost host) => host.GetSharedExportedValue<PefSystemManager>();
    }
}
