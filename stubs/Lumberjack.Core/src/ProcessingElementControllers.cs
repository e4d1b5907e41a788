// Stand-in for the data-logging program's core: the processing-element framework's controllers (a subsystem's
// controller with its reconfigure queue, owned processing elements, channel controllers and error reports; the
// controllers of its producer and consumer channels) and the factory that pairs a processing-element model with its
// controller, written from the calls of the DAQmx (371) and calculated-channel (372) providers only. The logging engine
// is absent: nothing here calls it; the providers' own controllers do, and stop with its absence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.CBSCommon;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PefSupervisor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A subsystem: a model whose processing elements produce and consume channels.
    /// </summary>
    public interface ISubsystem
    {
        IList<ProducerSubsystemChannel> Producers { get; }

        IList<ConsumerSubsystemChannel> Consumers { get; }
    }

    /// <summary>
    /// A kind of processing-element model a provider exports.
    /// </summary>
    public interface IProcessingElementModelType
    {
        string TypeId { get; }

        ProcessingElementModel CreateProcessingElementModel(string modelId = null);
    }

    /// <summary>
    /// A model type that also says which controller runs its models.
    /// </summary>
    public interface IControllerCreator
    {
        void AddProcessingElementController(ProcessingElementControllerFactory factory);
    }

    /// <summary>
    /// Creates the controller of a processing-element model, by the model's type.
    /// </summary>
    public sealed class ProcessingElementControllerFactory
    {
        private readonly List<KeyValuePair<Type, Func<ProcessingElementModel, SourceModelProcessingElementController>>> _creators =
            new List<KeyValuePair<Type, Func<ProcessingElementModel, SourceModelProcessingElementController>>>();

        public void AddSupportedSubsystem<T>(Func<ProcessingElementModel, SourceModelProcessingElementController> createController)
            where T : ProcessingElementModel
        {
            _creators.Add(new KeyValuePair<Type, Func<ProcessingElementModel, SourceModelProcessingElementController>>(typeof(T), createController));
        }

        /// <summary>The controller for <paramref name="model"/>, or null when no provider supports its type.</summary>
        public SourceModelProcessingElementController CreateController(ProcessingElementModel model)
        {
            var creator = _creators.FirstOrDefault(c => c.Key.IsInstanceOfType(model)).Value;
            return creator?.Invoke(model);
        }
    }

    public static class ProcessingElementManagerFrameworkExtensions
    {
        /// <summary>The exported model type with the given id, or null.</summary>
        public static IProcessingElementModelType GetProviderType(ICompositionHost host, string typeId) =>
            host.GetSharedExportedValues<IProcessingElementModelType>().FirstOrDefault(t => t.TypeId == typeId);

        /// <summary>The controller that runs <paramref name="model"/> in the active system.</summary>
        public static SourceModelProcessingElementController GetController(this ProcessingElementModel model) =>
            model.Host.ActivePefSystemManager().GetControllerForSubsystem(model);
    }

    /// <summary>
    /// The controller of one channel: whether it is valid, its place in its processing element's stream and where its
    /// data enters or leaves the element. Setting the link raises <see cref="LinkUpdatedEvent"/>.
    /// </summary>
    public abstract class ProcessingElementController : IProcessingElementCommonController
    {
        private ILinkNodeInfo _linkNodeInfo;

        protected ProcessingElementController(SubsystemChannel channel)
        {
            SubsystemInfo = channel;
        }

        public event EventHandler LinkUpdatedEvent;

        public ISubsystemChannel SubsystemInfo { get; }

        public string FullName => SubsystemInfo.FullName;

        public bool Valid { get; set; }

        public int StreamIndex { get; set; }

        public ILinkNodeInfo LinkNodeInfo => _linkNodeInfo;

        public void SetLinkNodeInfo(ILinkNodeInfo linkNodeInfo)
        {
            if (Equals(_linkNodeInfo, linkNodeInfo))
            {
                return;
            }
            _linkNodeInfo = linkNodeInfo;
            LinkUpdatedEvent?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The controller of a producer channel: its data leaves a processing element at <see cref="SourceLinkInfo"/>.</summary>
    public class ProducerChannelController : ProcessingElementController
    {
        public ProducerChannelController(ProducerSubsystemChannel producer)
            : base(producer)
        {
        }

        public ProducerSubsystemChannel Model => (ProducerSubsystemChannel)SubsystemInfo;

        public ILinkNodeInfo SourceLinkInfo
        {
            get { return LinkNodeInfo; }
            set { SetLinkNodeInfo(value); }
        }
    }

    /// <summary>The controller of a consumer channel: its data enters a processing element at <see cref="DestinationLinkInfo"/>.</summary>
    public partial class ConsumerChannelController : ProcessingElementController
    {
        public ConsumerChannelController(ConsumerSubsystemChannel consumer)
            : base(consumer)
        {
        }

        public ConsumerSubsystemChannel Subsystem => (ConsumerSubsystemChannel)SubsystemInfo;

        public ILinkNodeInfo DestinationLinkInfo
        {
            get { return LinkNodeInfo; }
            set { SetLinkNodeInfo(value); }
        }
    }

    /// <summary>
    /// Runs a subsystem (a processing-element model) in the engine: configures it once, then reconfigures it on request,
    /// one request at a time on its work queue, requests arriving within <see cref="CollatingReconfiguresDelay"/> folded into
    /// one; keeps the controllers of its channels and the processing elements it owns, and reports their errors on the model.
    /// </summary>
    public abstract partial class SourceModelProcessingElementController : IModelObserver
    {
        private readonly object _controllersLock = new object();
        private readonly Dictionary<ISubsystemChannel, ProducerChannelController> _producerControllers = new Dictionary<ISubsystemChannel, ProducerChannelController>();
        private readonly Dictionary<ISubsystemChannel, ConsumerChannelController> _consumerControllers = new Dictionary<ISubsystemChannel, ConsumerChannelController>();
        private readonly object _processingElementLock = new object();
        private readonly TaskCompletionSource<bool> _configured = new TaskCompletionSource<bool>();
        private readonly object _reconfigureLock = new object();
        private Task _pendingReconfigure;
        private AsyncWorkQueue _workQueue;

        protected SourceModelProcessingElementController(ProcessingElementModel subsystem)
        {
            Subsystem = subsystem;
        }

        public ProcessingElementModel Subsystem { get; }

        public ICompositionHost Host => Subsystem.Host;

        /// <summary>Cancelled when the engine shuts down.</summary>
        public CancellationToken EngineShutdownToken => Host.ActivePefSystemManager().EngineShutdownToken;

        /// <summary>Runs this controller's configuration work one item at a time.</summary>
        protected AsyncWorkQueue WorkQueue => _workQueue ?? (_workQueue = new AsyncWorkQueue(Host, EngineShutdownToken));

        /// <summary>Milliseconds a reconfigure request waits for others to fold into it.</summary>
        protected int CollatingReconfiguresDelay { get; set; }

        /// <summary>Whether the first configuration has run.</summary>
        public bool Configured { get; protected set; }

        /// <summary>The processing elements this controller created in the engine.</summary>
        protected ICollection<IProcessingElement> OwnedProcessingElements { get; } = new List<IProcessingElement>();

        private readonly Dictionary<IProcessingElement, EngineCallback> _callbacks = new Dictionary<IProcessingElement, EngineCallback>();

        /// <summary>Called once, when the system manager creates the controller.</summary>
        public virtual void Initialize()
        {
        }

        /// <summary>Queues the first configuration (the system manager calls it after <see cref="Initialize"/>).</summary>
        internal Task StartAsync() => WorkQueue.EnqueueWorkItemAsync(async () =>
        {
            await ConfigureAsync().ConfigureAwait(false);
            _configured.TrySetResult(true);
        }, "Configure " + GetType().Name);

        /// <summary>Completes once the first configuration has run.</summary>
        public Task WaitForProcessingElementControllerAsync() => _configured.Task;

        protected virtual Task ConfigureAsync()
        {
            Configured = true;
            return Task.CompletedTask;
        }

        /// <summary>Sets each owned processing element's channel information.</summary>
        protected virtual async Task ReconfigureAsync()
        {
            foreach (var processingElement in OwnedProcessingElementsSnapshot())
            {
                await SetChannelInfoForProcessingElementAsync(processingElement).ConfigureAwait(false);
            }
        }

        /// <summary>Sets a processing element's channel information; false when there is none to set.</summary>
        protected virtual Task<bool> SetChannelInfoForProcessingElementAsync(IProcessingElement processingElement) => Task.FromResult(false);

        /// <summary>Called on the work queue after each reconfigure.</summary>
        protected virtual void OnReconfigureComplete()
        {
        }

        public virtual void RequestReconfigure()
        {
            EnqueueReconfigureAsync().IgnoreAwait(nameof(RequestReconfigure));
        }

        /// <summary>
        /// Queues a reconfigure; a request made while another waits to start joins it.
        /// </summary>
        public Task EnqueueReconfigureAsync()
        {
            lock (_reconfigureLock)
            {
                if (_pendingReconfigure != null)
                {
                    return _pendingReconfigure;
                }
                return _pendingReconfigure = RunReconfigureAsync();
            }
        }

        private async Task RunReconfigureAsync()
        {
            if (CollatingReconfiguresDelay > 0)
            {
                await Task.Delay(CollatingReconfiguresDelay).ConfigureAwait(false);
            }
            await WorkQueue.EnqueueWorkItemAsync(async () =>
            {
                lock (_reconfigureLock)
                {
                    _pendingReconfigure = null;
                }
                await ReconfigureAsync().ConfigureAwait(false);
                OnReconfigureComplete();
            }, "Reconfigure " + GetType().Name).ConfigureAwait(false);
        }

        public abstract ILinkNodeInfo GetLinkNodeInfo(ISubsystemChannel info);

        protected IDisposable AcquireProcessingElementLock()
        {
            Monitor.Enter(_processingElementLock);
            return new DisposeAction(() => Monitor.Exit(_processingElementLock));
        }

        private List<IProcessingElement> OwnedProcessingElementsSnapshot()
        {
            using (AcquireProcessingElementLock())
            {
                return OwnedProcessingElements.ToList();
            }
        }

        /// <summary>Takes a processing element into this controller's keeping, with the callback its messages go to.</summary>
        public Task AddProcessingElementAsync(IProcessingElement processingElement, EngineCallback callback = null)
        {
            using (AcquireProcessingElementLock())
            {
                if (!OwnedProcessingElements.Contains(processingElement))
                {
                    OwnedProcessingElements.Add(processingElement);
                }
                if (callback != null)
                {
                    _callbacks[processingElement] = callback;
                }
            }
            return Task.CompletedTask;
        }

        public void RemoveProcessingElement(IProcessingElement processingElement)
        {
            using (AcquireProcessingElementLock())
            {
                OwnedProcessingElements.Remove(processingElement);
                _callbacks.Remove(processingElement);
            }
        }

        /// <summary>Lets go of the processing elements (the controllers that created them remove them from the engine).</summary>
        protected virtual Task RemoveProcessingElementsAsync(ICompositionHost host) => Task.CompletedTask;

        /// <summary>Stops observing the subsystem and removes its processing elements.</summary>
        protected virtual async Task RemoveControllerAsync(ICompositionHost host)
        {
            Subsystem.RemoveObserver(this);
            await RemoveProcessingElementsAsync(host).ConfigureAwait(false);
        }

        /// <summary>Called before a test session starts logging.</summary>
        public virtual Task OnConfigurationCommittingAsync() => Task.CompletedTask;

        /// <summary>Called when logging has stopped and the configuration can be edited again.</summary>
        public virtual Task OnConfigurationEditableAsync() => Task.CompletedTask;

        /// <summary>An error a processing element sent with its message (payload and user data): reported as its other errors are.</summary>
        public void OnPeError(string payload, int userData, int code, string errorMessage, IProcessingElement processingElement)
        {
            OnPeError(code, errorMessage, processingElement);
        }

        /// <summary>Reports a processing element's error on the subsystem, under its category and with its code.</summary>
        protected virtual void OnPeError(int code, string errorMessage, IProcessingElement processingElement, string errorCategory = "PEError", MessageSeverity messageSeverity = MessageSeverity.Information)
        {
            Subsystem.ReportMessage(new LumberjackMessage(Subsystem, processingElement, code, errorMessage, messageSeverity, errorCategory));
        }

        /// <summary>Clears the subsystem's messages with the given code.</summary>
        protected virtual void OnPeClearError(int code, string errorMessage, IProcessingElement processingElement)
        {
            Subsystem.MessageScope?.AllMessages.RemoveAll((element, message) =>
                element == Subsystem && message is LumberjackMessage m && m.Code == code);
        }

        public ProducerChannelController GetControllerForProducer(IProducerSubsystemChannel producer)
        {
            lock (_controllersLock)
            {
                return producer is ISubsystemChannel key && _producerControllers.TryGetValue(key, out var controller) ? controller : null;
            }
        }

        public ProducerChannelController GetOrCreateControllerForProducer(IProducerSubsystemChannel producer)
        {
            lock (_controllersLock)
            {
                var channel = (ProducerSubsystemChannel)producer;
                if (!_producerControllers.TryGetValue(channel, out var controller))
                {
                    controller = new ProducerChannelController(channel);
                    _producerControllers.Add(channel, controller);
                }
                return controller;
            }
        }

        public ConsumerChannelController GetControllerForConsumer(ISubsystemChannel consumer)
        {
            lock (_controllersLock)
            {
                return consumer != null && _consumerControllers.TryGetValue(consumer, out var controller) ? controller : null;
            }
        }

        public ConsumerChannelController GetOrCreateControllerForConsumer(ISubsystemChannel consumer)
        {
            lock (_controllersLock)
            {
                var channel = (ConsumerSubsystemChannel)consumer;
                if (!_consumerControllers.TryGetValue(channel, out var controller))
                {
                    controller = new ConsumerChannelController(channel);
                    _consumerControllers.Add(channel, controller);
                }
                return controller;
            }
        }

        /// <summary>A producer's place among the subsystem's producers.</summary>
        protected virtual int GetStreamIndexForProducer(IProducerSubsystemChannel producer) => Subsystem.Producers.IndexOf(producer as ProducerSubsystemChannel);

        /// <summary>A consumer's place among the subsystem's consumers.</summary>
        protected virtual int GetStreamIndexForConsumer(ISubsystemChannel consumer) => Subsystem.Consumers.IndexOf(consumer as ConsumerSubsystemChannel);

        /// <summary>A producer's controller is valid when its channel is enabled and its data has a place to leave from.</summary>
        protected virtual bool ProducerControllerValid(ProducerChannelController controller) => !controller.Model.Disabled && controller.SourceLinkInfo != null;

        /// <summary>A consumer's controller is valid when its channel is enabled and its data has a place to enter.</summary>
        protected virtual bool ConsumerControllerValid(ConsumerChannelController controller) => !controller.Subsystem.Disabled && controller.DestinationLinkInfo != null;

        protected virtual void OnProducerControllerRemoved(ProducerChannelController producerController)
        {
        }

        protected virtual void OnConsumerControllerRemoved(ConsumerChannelController consumerController)
        {
        }

        /// <summary>A producer was enabled or disabled: its controller's validity follows.</summary>
        public virtual void OnDisabledStateChanged(IProducerSubsystemChannel producer, bool isDisabled)
        {
            var controller = GetControllerForProducer(producer);
            if (controller != null)
            {
                controller.Valid = ProducerControllerValid(controller);
            }
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>A removed channel's controller is dropped.</summary>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            ProducerChannelController producerController = null;
            ConsumerChannelController consumerController = null;
            lock (_controllersLock)
            {
                if (oldComponent is ISubsystemChannel channel)
                {
                    if (_producerControllers.TryGetValue(channel, out producerController))
                    {
                        _producerControllers.Remove(channel);
                    }
                    if (_consumerControllers.TryGetValue(channel, out consumerController))
                    {
                        _consumerControllers.Remove(channel);
                    }
                }
            }
            if (producerController != null)
            {
                OnProducerControllerRemoved(producerController);
            }
            if (consumerController != null)
            {
                OnConsumerControllerRemoved(consumerController);
            }
        }

        public virtual bool ModelDetached(Element modelElement) => false;
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>
    /// A message of the logging system on a model element: its code, and the object it came from (a processing element,
    /// a task, an alarm), which need not be an element.
    /// </summary>
    public class LumberjackMessage : Message
    {
        public LumberjackMessage(Element reportingElement, object originatingSource, int code, string errorMessage, MessageSeverity severity, string category)
            : base(reportingElement, severity, category, new MessageDescriptor(code.ToString(System.Globalization.CultureInfo.InvariantCulture), errorMessage))
        {
            Code = code;
            OriginatingSourceAsObject = originatingSource;
        }

        public int Code { get; }

        public object OriginatingSourceAsObject { get; }

        /// <summary>
        /// The id of the command whose control shows this message, where the reporter names one.
        /// </summary>
        public string CommandId { get; set; }
    }

    /// <summary>
    /// Observes an element and every element under it.
    /// </summary>
    public static class ModelObserverRecursiveExtensions
    {
        public static void AddObserverRecursive(this Element element, IModelObserver observer)
        {
            foreach (var e in element.GetSelfAndDescendantsBreadthFirst())
            {
                e.AddObserver(observer);
            }
        }

        public static void RemoveObserverRecursive(this Element element, IModelObserver observer)
        {
            foreach (var e in element.GetSelfAndDescendantsBreadthFirst())
            {
                e.RemoveObserver(observer);
            }
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// Marks a service that watches the processing-element model (the host lists them; here the service's own envoy service
    /// factory creates it, as the DAQmx provider's do).
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class ExportProcessingElementModelObserverServiceAttribute : System.Attribute
    {
    }
}
