using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    ///<summary>
    /// Common class for all FlexLogger models that use processing element
    /// </summary>
    internal abstract class ProcessingElementProxy : IProcessingElementProxy
    {
        #region Default Initializers

        /// <summary>
        /// Base constructor for a <see cref="ProcessingElementProxy"/>
        /// </summary>
        /// <param name="model"><see cref="DAQmxProcessingElementModel"/> associated to this PE</param>
        protected ProcessingElementProxy( DAQmxProcessingElementModel model )
        {
            Model = model;
            // Counts commits from construction; CommitConfigurationAsync raises it only after a
            // processing element exists.
            ConfigurationCount = 0;
        }

        /// <inheritdoc />
        public abstract Task InitializeAsync( CancellationToken cancellationToken );

        /// <inheritdoc />
        public abstract NationalInstruments.PefSupervisor.IOPEFEngineMessages.ProcessingElementConfiguration GetConfiguration(string nodeAlias);

        /// <inheritdoc />
        public abstract void UpdateFromConfiguration( IReadOnlyList<IProcessingElement> configurations );

        /// <inheritdoc />
        public abstract void CollectConfiguration( IEnumerable<IChannelModel> channels, CancellationToken cancellationToken );

        #endregion

        #region Members

        /// <summary>
        /// The underlying <see cref="IProcessingElement"/>
        /// </summary>
        protected IProcessingElement ProcessingElement { get; set; }

        /// <summary>
        /// DAQmxProcessingElementModel associated to this PE
        /// </summary>
        protected DAQmxProcessingElementModel Model { get; }

        /// <inheritdoc />
        public string EngineAlias => ProcessingElement?.EngineAlias;

        /// <summary>
        /// The number of configurations sent to the underlying PE.
        /// </summary>
        public int ConfigurationCount { get; protected set; }

        /// <summary>
        /// Determines wether to use the callback mechanism,due to slow performance, do not always use this.
        /// </summary>
        protected virtual bool RegisterForMessageCallbacks
        {
            // Off by default; subclasses turn it on only when they need engine messages, since the
            // callback path costs performance.
            get { return false; }
        }

        #endregion

        #region Public Api

        /// <inheritdoc />
        public virtual async Task CommitConfigurationAsync(CancellationToken cancellationToken)
        {
            // Cancelled or uncreated elements are skipped without changing the count.
            if (cancellationToken.IsCancellationRequested || ProcessingElement is null)
                return;

            // The count rises before the await, so a reconfigure that fails still counts as sent.
            ++ConfigurationCount;
            // We pass zero here to signify to the PE engine that the commit came from Enables and therefore the channels to re-enable are zero
            await ProcessingElement.ReconfigureAsync(System.IntPtr.Zero, cancellationToken);
        }

        /// <inheritdoc />
        public void UpdateLinkNodeInfo(IProcessingElementCommonController controller, int channelIndex)
        {
            // Producer controllers link through the element's Output stream; everything else links
            // through Input.
            var ioType = controller is ProducerChannelController ? "Output" : "Input";  // Making this explicit in case someone's logic changes
            controller.SetLinkNodeInfo(new LinkNodeInfo(channelIndex.ToChannelExpression(), ioType, ProcessingElement));
        }

        /// <inheritdoc />
        public static async Task LinkProcessingElementsAsync(IPefEngine pefEngine,
                                                  ProcessingElementProxy sourceProcessingElement,
                                                  ProcessingElementProxy destinationProcessingElement,
                                                  CancellationToken cancellationToken)
        {
            // "*" links every channel of the source's Output stream to the destination's Input
            // stream.
            await pefEngine.AddLinkAsync(sourceProcessingElement.ProcessingElement, "Output", "*", destinationProcessingElement.ProcessingElement, "Input", cancellationToken);
        }

        /// <inheritdoc />
        public async Task AddInitialCallbacksAsync(CancellationToken cancellationToken)
        {
            if (ProcessingElement is null)
                return;
            var pefEngine = Model.Host.PefEngine();
            var pefSystemManager = Model.Host.ActivePefSystemManager();
            var controller = await pefSystemManager.GetControllerForSubsystemAsync(Model);

            if (controller is null)
                return;

            // A null callback registers the element without message delivery, so TryHandleMessage
            // is never called.
            EngineCallback callback = RegisterForMessageCallbacks ? new EngineCallback(ProcessingElementMessageCallback) : null;
            await controller.AddProcessingElementAsync(ProcessingElement, callback);
        }

        /// <inheritdoc />
        public async Task RemoveAsync(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested || ProcessingElement is null)
                return;

            await RemoveCoreAsync(cancellationToken);
        }

        /// <summary>
        /// Remove the underlying processing element from the engine
        /// </summary>
        protected virtual async Task RemoveCoreAsync(CancellationToken cancellationToken)
        {
            var pefEngine = Model.Host.PefEngine();
            var pefSystemManager = Model.Host.ActivePefSystemManager();
            var controller = pefSystemManager.GetControllerForSubsystem(Model);

            // The element is detached from its controller before being removed from the engine,
            // and the reference is cleared only after both steps finish.
            controller.RemoveProcessingElement(ProcessingElement);
            await pefEngine.RemoveProcessingElementAsync(ProcessingElement, cancellationToken);

            ProcessingElement = null;
        }

        /// <inheritdoc />
        public async Task<string> SendMessageAsync( string message, CancellationToken cancellationToken)
        {
            // Zero user data is passed, as in CommitConfigurationAsync.
            return await ProcessingElement.SendMessageAsync(message, System.IntPtr.Zero, cancellationToken);
        }

        /// <inheritdoc />
        public bool OwnsProcessingElement( IProcessingElement processingElement )
        {
            // Matching is by engine alias; two null aliases, for example before either element is
            // created, count as a match.
            return ProcessingElement?.EngineAlias == processingElement?.EngineAlias;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Overloaded method to create a message, for the new framework we should be using JSON
        /// </summary>
        public static string CreateMessage(string messageId, string messageArguments = "")
        {
            var message = new JObject();
            message.Add(new JProperty("MsgId", messageId));
            message.Add(new JProperty("MsgArgs", messageArguments));
            // Non-ASCII characters are escaped, so the message is pure ASCII, and the arguments
            // stay one JSON string, not a nested object.
            return JsonConvert.SerializeObject(message, Formatting.None, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
        }

        /// <summary>
        /// Common code shared by multiple PE that uses the volatile message based ToggleChannels
        /// </summary>
        /// <param name="channels"></param>
        protected static string BuildChannelInfoString(IEnumerable<SubsystemChannel> channels )
        {
            var data = new ChannelReconfigurationData();

            // One Output stream whose single name cluster lists every channel's full name in input
            // order.
            data.StreamNames.Add("Output");
            var channelNames = new List<string>( channels.Select(m => m.FullName));
            data.ChannelNameClusters.Add(new ChannelNameCluster(channelNames));

            return NationalInstruments.PefSupervisor.PefHelper.ChannelInfoForChannelReconfigurationData(data);
        }

        /// <summary>
        /// This callback method gets registered to any PE that needs to send data to FlexLogger via messages.
        /// </summary>
        /// <param name="userData">Used for sending data FlexLogger sends to the message callback mechanism. Currently unsupported.</param>
        private void ProcessingElementMessageCallback(string payload, System.IntPtr userData)
        {
            var command = PefEngine.InflateCommandPayload<EngineCommand>( payload );

            // The handled result is ignored; unhandled messages are dropped.
            TryHandleMessage(command);
        }

        /// <summary>
        /// Overloadable method for determining if a message is handled or not.
        /// </summary>
        /// <param name="message">the engine message</param>
        /// <returns>True if handled, false otherwise</returns>
        protected virtual bool TryHandleMessage(EngineCommand message)
        {
            return false;
        }
        #endregion
    }
}
