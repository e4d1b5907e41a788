/*
 * Reads one queue through a chosen number of consumers that all report to MessageReceived. Shared
 * state is two concurrent tables, callbacks by message name and pending waiters by correlation id,
 * read on consumer threads and changed by callers. WaitForMessage and WaitForMessageAsync register
 * a waiter, publish through the given MessagePublisher, wait for the reply or the timeout, and
 * always remove the waiter. Bindings go through the first consumer only. Dispose disposes each
 * consumer once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Consumes one queue through one or more <see cref="AmqpConsumer"/>s. A message whose
    /// CorrelationId answers a pending WaitForMessage goes to that waiter; any other message goes to
    /// the callback registered for its name.
    /// </summary>
    public class MessageSubscriber : IMessageSubscriber, IDisposable
    {
        /// <summary>
        /// Filled only by the constructor; when NumberOfAmqpConsumers is zero or less it stays
        /// empty, bindings do nothing and MessageReceived is never called.
        /// </summary>
        private readonly List<AmqpConsumer> _consumers = new List<AmqpConsumer>();
        /// <summary>
        /// One callback per message name; registering a name again replaces the earlier callback.
        /// </summary>
        private readonly ConcurrentDictionary<string, Action<GenericMessage>> _callbacks = new ConcurrentDictionary<string, Action<GenericMessage>>();
        /// <summary>
        /// If two waits use the same correlation id, the second replaces the first here, so the
        /// reply completes the second and the first can only time out.
        /// </summary>
        private readonly ConcurrentDictionary<string, TaskCompletionSource<GenericMessage>> _waiters = new ConcurrentDictionary<string, TaskCompletionSource<GenericMessage>>();
        private ITraceLogger _traceLogger;
        private bool _disposed;

        public MessageSubscriber(MessageSubscriberBuilder builder)
        {
            QueueName = builder.QueueName;
            // Every consumer reads the same queue and reports to MessageReceived; queues are
            // durable except for instance subscribers.
            for (var i = 0; i < builder.NumberOfAmqpConsumers; i++)
            {
                _consumers.Add(new AmqpConsumer(new AmqpConsumerBuilder(QueueName, MessageReceived)
                {
                    ConnectionManager = builder.ConnectionManager,
                    DurableQueue = !builder.IsInstanceSubscriber
                }));
            }

            // Binds "Skyline.<queue name>.#"; in a topic exchange "#" matches zero or more further
            // words, so every key under the queue's name is routed here.
            if (builder.RegisterDefaultBinding)
            {
                RegisterBinding(QueueName, "#");
            }

            // Consumers start inside the constructor, before any callback can be registered and
            // while TraceLogger is still null, so an early delivery matches no callback and is not
            // logged.
            foreach (var consumer in _consumers)
            {
                consumer.StartHandlingMessages();
            }
        }

        public string QueueName { get; }

        public ITraceLogger TraceLogger
        {
            get => _traceLogger;
            // Also hands the logger to every consumer, so one assignment covers the whole
            // subscriber.
            set
            {
                _traceLogger = value;
                foreach (var consumer in _consumers)
                {
                    consumer.TraceLogger = value;
                }
            }
        }

        /// <summary>
        /// The name a message type travels under: its <see cref="MessageAttribute.Name"/>, else its full type name.
        /// </summary>
        public static string GetMessageName(Type messageType)
        {
            // Example: a type Ns.Ping without MessageAttribute travels as "Ns.Ping"; an attribute
            // whose Name is null falls back to the full name the same way.
            return messageType.GetCustomAttribute<MessageAttribute>()?.Name ?? messageType.FullName;
        }

        /// <summary>
        /// A broadcast type's callback also binds the queue to that broadcast, whatever its routing parameter.
        /// </summary>
        public void RegisterCallback(Type messageType, Action<GenericMessage> callback)
        {
            RegisterMessageNameCallback(GetMessageName(messageType), callback);
            // True for BroadcastMessage itself and for every type derived from it.
            if (typeof(BroadcastMessage).IsAssignableFrom(messageType))
            {
                // Binds "Skyline.#.<name>", matching the broadcast name after any number of
                // routing parameters.
                RegisterBinding("#", GetMessageName(messageType));
            }
        }

        public void UnregisterCallback(Type messageType)
        {
            // Removes only the callback; a broadcast binding made by RegisterCallback stays in
            // place.
            UnregisterMessageNameCallback(GetMessageName(messageType));
        }

        public void RegisterMessageNameCallback(string messageName, Action<GenericMessage> callback)
        {
            _callbacks[messageName] = callback;
        }

        public void UnregisterMessageNameCallback(string messageName)
        {
            // Removing a name that has no callback does nothing.
            _callbacks.TryRemove(messageName, out _);
        }

        /// <summary>
        /// Binds the queue to the routing key "Skyline.param1.param2..."; the queue is shared by all consumers.
        /// </summary>
        public void RegisterBinding(params string[] bindingParameters)
        {
            // With no consumers the call does nothing; with several, one binding serves them all
            // since they read one queue.
            _consumers.FirstOrDefault()?.RegisterBinding(bindingParameters);
        }

        public void UnregisterBinding(params string[] bindingParameters)
        {
            _consumers.FirstOrDefault()?.UnregisterBinding(bindingParameters);
        }

        /// <summary>
        /// Publishes the message and blocks until the message answering it arrives; null after timeout milliseconds.
        /// </summary>
        public GenericMessage WaitForMessage(MessagePublisher publisher, MessageBase message, int timeout, bool mandatory)
        {
            // The lambda defers publishing until Wait has registered the waiter.
            return Wait(message.Header, () => publisher.PublishMessage(message, mandatory), timeout);
        }

        public GenericMessage WaitForMessage(MessagePublisher publisher, GenericMessage message, int timeout, bool mandatory)
        {
            return Wait(message.Header, () => publisher.PublishMessage(message, mandatory), timeout);
        }

        public Task<GenericMessage> WaitForMessageAsync(MessagePublisher publisher, MessageBase message, int timeout, bool mandatory, CancellationToken token)
        {
            return WaitAsync(message.Header, () => publisher.PublishMessage(message, mandatory), timeout, token);
        }

        public Task<GenericMessage> WaitForMessageAsync(MessagePublisher publisher, GenericMessage message, int timeout, bool mandatory, CancellationToken token)
        {
            return WaitAsync(message.Header, () => publisher.PublishMessage(message, mandatory), timeout, token);
        }

        private GenericMessage Wait(MessageHeader header, Action publish, int timeout)
        {
            var waiter = AddWaiter(header);
            try
            {
                // If publishing throws, the finally still removes the waiter and the exception
                // reaches the caller.
                publish();
                // Task.Wait blocks for up to timeout milliseconds, and -1 waits without limit; a
                // false result gives null. The waiter is only ever completed by TrySetResult, so
                // Result returns without throwing here.
                return waiter.Task.Wait(timeout) ? waiter.Task.Result : null;
            }
            finally
            {
                RemoveWaiter(header.CorrelationId, waiter);
            }
        }

        private async Task<GenericMessage> WaitAsync(MessageHeader header, Action publish, int timeout, CancellationToken token)
        {
            var waiter = AddWaiter(header);
            try
            {
                publish();
                // Races the reply against a delay; cancelling the token ends the delay early, and
                // a timeout of -1 leaves only the reply or cancellation to end the wait.
                var completed = await Task.WhenAny(waiter.Task, Task.Delay(timeout, token)).ConfigureAwait(false);
                if (completed == waiter.Task)
                {
                    return waiter.Task.Result;
                }

                // Reached when the delay finished first: a cancelled token throws
                // OperationCanceledException, and a plain timeout returns null.
                token.ThrowIfCancellationRequested();
                return null;
            }
            finally
            {
                // Runs on every path, including timeout, cancellation and a failed publish, so no
                // waiter is left in the table.
                RemoveWaiter(header.CorrelationId, waiter);
            }
        }

        /// <summary>
        /// The waiter is in place before the request is published, so a fast reply is not missed.
        /// </summary>
        private TaskCompletionSource<GenericMessage> AddWaiter(MessageHeader header)
        {
            header.EnsureProperties();
            // RunContinuationsAsynchronously keeps the awaiting code off the consumer thread that
            // calls TrySetResult, so resuming the waiter does not hold up the next delivery.
            var waiter = new TaskCompletionSource<GenericMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Indexer assignment replaces any waiter already stored for this id.
            _waiters[header.CorrelationId] = waiter;
            return waiter;
        }

        /// <summary>
        /// Uses the ICollection&lt;KeyValuePair&gt; Remove, which removes only when both key and
        /// value match, so a newer waiter for the same id is kept; after a delivered reply the
        /// entry is already gone and this does nothing.
        /// </summary>
        private void RemoveWaiter(string correlationId, TaskCompletionSource<GenericMessage> waiter)
        {
            ((ICollection<KeyValuePair<string, TaskCompletionSource<GenericMessage>>>)_waiters)
                .Remove(new KeyValuePair<string, TaskCompletionSource<GenericMessage>>(correlationId, waiter));
        }

        /// <summary>
        /// Runs on the consumer's dispatch thread. Callbacks run on the thread pool, so a callback that
        /// waits for a reply does not block the delivery of that reply.
        /// </summary>
        private void MessageReceived(GenericMessage message)
        {
            // TryRemove claims the waiter, so only the first message with that id completes it,
            // and later ones fall through to the name callbacks.
            if (!string.IsNullOrEmpty(message.CorrelationId) && _waiters.TryRemove(message.CorrelationId, out var waiter))
            {
                waiter.TrySetResult(message);
                return;
            }

            if (message.MessageName != null && _callbacks.TryGetValue(message.MessageName, out var callback))
            {
                // Task.Run is not awaited, so callbacks for different messages can run at the same
                // time and finish out of arrival order.
                Task.Run(() => InvokeCallback(callback, message));
                return;
            }

            // Without a TraceLogger the message is passed over without any record.
            _traceLogger?.Error("No callback registered for {0} on {1}", message.MessageName, QueueName);
        }

        /// <summary>
        /// Catches every exception so that a failing callback is logged instead of being lost in an
        /// unobserved thread-pool task.
        /// </summary>
        private void InvokeCallback(Action<GenericMessage> callback, GenericMessage message)
        {
            try
            {
                callback(message);
            }
            catch (Exception ex)
            {
                _traceLogger?.Error("Unhandled exception in callback for {0}: {1}", message.MessageName, ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes later calls do nothing; Dispose(false) disposes nothing.
            if (disposing && !_disposed)
            {
                // Only the consumers are disposed; the callback and waiter tables are left as they
                // are.
                foreach (var consumer in _consumers)
                {
                    consumer.Dispose();
                }

                _disposed = true;
            }
        }
    }
}
