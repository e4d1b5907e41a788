namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Holds the settings read once by the MessageSubscriber constructor.
    /// </summary>
    public class MessageSubscriberBuilder
    {
        public MessageSubscriberBuilder(string queueName)
        {
            QueueName = queueName;
            NumberOfAmqpConsumers = 1;
        }

        /// <summary>
        /// The queue the subscriber consumes; also the routing parameter of its default binding.
        /// </summary>
        public string QueueName { get; private set; }

        /// <summary>
        /// Optional; the shared <see cref="AmqpConnectionManager.Instance"/> when null.
        /// </summary>
        public AmqpConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// How many consumers share the queue.
        /// </summary>
        public int NumberOfAmqpConsumers { get; set; }

        /// <summary>
        /// Binds every routing key addressed to <see cref="QueueName"/> ("Skyline.QueueName.#").
        /// </summary>
        public bool RegisterDefaultBinding { get; set; }

        /// <summary>
        /// An instance queue belongs to one process and is deleted with it; any other queue is durable.
        /// </summary>
        public bool IsInstanceSubscriber { get; set; }
    }
}
