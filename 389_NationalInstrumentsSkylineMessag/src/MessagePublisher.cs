/*
 * Sends messages to a connection manager's exchange over one channel owned by this publisher.
 * Every public PublishMessage overload funnels into the private one, which first fills header
 * defaults on the caller's header object (id, correlation, timestamp, reply address, and origin
 * when empty), then copies the header into AMQP basic properties and publishes under a lock.
 * Dispose releases the channel once.
 */
using System;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.Errors;

namespace NationalInstruments.Skyline.MessageBus
{
    public class MessagePublisher : IMessagePublisher, IDisposable
    {
        private readonly TracePoint _traceRawMessages;
        private readonly ITraceLogger _traceLogger;

        private readonly string _originName;

        private readonly string _replyTo;

        private readonly string _exchangeName;

        /// <summary>
        /// Serializes BasicPublish calls, since every thread using this publisher shares the one
        /// channel.
        /// </summary>
        private readonly object _producerLock = new object();

        private readonly IModel _channel;
        private bool _disposed;

        public MessagePublisher(string origin)
            : this(new MessagePublisherBuilder(origin))
        {
        }

        public MessagePublisher(MessagePublisherBuilder builder)
        {
            // A builder without a connection manager falls back to the shared
            // AmqpConnectionManager.Instance.
            var connectionManager = builder.ConnectionManager ?? AmqpConnectionManager.Instance;

            _originName = builder.Origin;
            _replyTo = builder.ReplyTo;
            _exchangeName = connectionManager.ExchangeName;
            _channel = connectionManager.CreateChannel();

            _traceLogger = builder.TraceLogger;

            if (_traceLogger != null)
            {
                // The trace point stays null when no logger is given, and the publish path checks
                // for that before logging.
                _traceRawMessages = _traceLogger.MakeTracePoint("RawMessages");
            }
        }

        protected ITraceLogger TraceLogger { get { return _traceLogger; } }

        public void PublishMessage(MessageBase message)
        {
            PublishMessage(message, false);
        }

        public void PublishMessage(MessageBase message, bool mandatory)
        {
            // With mandatory set, the broker returns a message that no queue is bound to receive,
            // and such returns reach callbacks registered through RegisterBasicReturnCallback.
            PublishMessage(message.Header, message.BodyBytes, mandatory);
        }

        public void PublishMessage(GenericMessage message)
        {
            PublishMessage(message, false);
        }

        public void PublishMessage(GenericMessage message, bool mandatory)
        {
            PublishMessage(message.Header, message.BodyBytes, mandatory);
        }

        public void RegisterBasicReturnCallback(Action<GenericMessage> callback)
        {
            // Each call adds another handler and none is removed, so every registered callback
            // runs for each returned message; the header is parsed with a null consumer tag.
            _channel.BasicReturn += (sender, args) =>
            {
                var header = MessageHeader.Parse(args.RoutingKey, args.BasicProperties, null);
                var message = new GenericMessage(header, args.Body.ToArray());

                callback.Invoke(message);
            };
        }

        private void PublishMessage(MessageHeader header, byte[] body, bool mandatory)
        {
            // The open check is repeated inside the lock because the channel can close between
            // this test and taking the lock; both paths throw the same EndOfStream error.
            if (_channel.IsOpen)
            {
                // Defaults are written into the caller's header object, so after publishing it
                // carries the generated MessageId and Timestamp.
                UpdateHeader(header);
                var basicProperties = CreateBasicProperties(header);

                lock (_producerLock)
                {
                    if (_channel.IsOpen)
                    {
                        try
                        {
                            _channel.BasicPublish(_exchangeName, header.RoutingKey, mandatory, basicProperties, body);
                        }
                        catch (Exception ex)
                        {
                            // Any client or broker failure is wrapped, so callers catch one
                            // SkylineException type that carries the original as its inner
                            // exception.
                            throw new SkylineException("Failure to publish: " + header.MessageName, SkylineErrorCodes.AmqpErrorPublishingMessage, ex);
                        }
                    }
                    else
                    {
                        throw new SkylineException("Attempt to publish on a closed channel: " + header.MessageName, SkylineErrorCodes.EndOfStream);
                    }
                }

                // Logging runs after the lock is released, so the critical section covers only the
                // publish call.
                if ((_traceLogger != null) && (_traceRawMessages != null) && _traceRawMessages.IsEnabled)
                {
                    _traceLogger.Log(_traceRawMessages, "MsgTx | " + header.LogString);
                }
            }
            else
            {
                throw new SkylineException("Attempt to publish on a closed channel: " + header.MessageName, SkylineErrorCodes.EndOfStream);
            }
        }

        private void UpdateHeader(MessageHeader header)
        {
            header.EnsureProperties(_replyTo);

            if (string.IsNullOrEmpty(header.Origin))
            {
                header.Origin = _originName;
            }
        }

        private IBasicProperties CreateBasicProperties(MessageHeader header)
        {
            var basicProperties = _channel.CreateBasicProperties();
            basicProperties.Type = header.MessageName;
            basicProperties.Timestamp = new AmqpTimestamp(UnixTimeConversion.ToUnixTimestamp(header.Timestamp));
            basicProperties.CorrelationId = header.CorrelationId;
            basicProperties.ContentType = header.ContentType;
            // Every property, including MessageId, ReplyTo and Origin, travels as an AMQP header,
            // and Parse reads these back into Properties on receipt.
            basicProperties.Headers = new System.Collections.Generic.Dictionary<string, object>();

            foreach (var kvp in header.Properties)
            {
                basicProperties.Headers.Add(kvp.Key, kvp.Value);
            }

            if (header.Properties.ContainsKey("Persistent"))
            {
                basicProperties.Persistent = true;
            }

            return basicProperties;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the first explicit Dispose releases the channel; later calls and the disposing
            // false path do nothing.
            if (!disposing || _disposed)
            {
                return;
            }
            _channel.Dispose();
            _disposed = true;
        }
    }
}
