using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Holds the settings read once by the MessageService constructor; changing it afterwards has
    /// no effect on a created service.
    /// </summary>
    public class MessageServiceBuilder
    {
        public MessageServiceBuilder(string serviceName)
        {
            ServiceName = serviceName;
            RequestTimeout = MessageService.DefaultRequestTimeout;
            // One AMQP consumer unless raised; this is ignored when SubscriberBuilder is supplied.
            NumberOfAmqpConsumers = 1;
        }
        public string ServiceName { get; private set; }

        public string InstanceName { get; set; }
        /// <summary>
        /// Not read by MessageService; set the service's TraceLogger property instead.
        /// </summary>
        public ITraceLogger TraceLogger { get; set; }

        /// <summary>
        /// Milliseconds to timeout waiting for response to a request
        /// </summary>
        /// <value>The default request timeout.</value>
        public int RequestTimeout { get; set; }

        public int NumberOfAmqpConsumers { get; set; }

        /// <summary>
        /// Optional
        /// </summary>
        public AmqpConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Optional. Can be used to override the default subscriber (for example to create one with non-transient exchange and queue or with no default binding)
        /// </summary>
        public MessageSubscriberBuilder SubscriberBuilder { get; set; }
    }
}
