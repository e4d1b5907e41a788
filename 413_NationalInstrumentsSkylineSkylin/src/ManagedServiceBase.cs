using System;
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Errors;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages;
using NationalInstruments.Skyline.SkylineUtilities.TraceLogging;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// A service the service host runs: exported to MEF as ManagedServiceBase with its
    /// <see cref="Interfaces.IManagedServiceMetadata"/> (<see cref="ServiceHelper.GetAvailableServices"/>
    /// finds it) and made from its <see cref="ManagedServiceBuilder"/>. It joins the message bus
    /// with an instance queue of its own (the message service's) and a work queue that all
    /// instances of the service share. A derived class registers its callbacks, then calls
    /// <see cref="Initialize"/>: the configuration manager is asked for the builder's sections,
    /// <see cref="TrySetConfiguration"/> takes them and, when it succeeds, the service goes live.
    /// A service that can't be configured sets the shutdown event the host waits on.
    /// </summary>
    public abstract class ManagedServiceBase : IDisposable
    {
        private readonly ManagedServiceBuilder _builder;
        private readonly ProcessLogger _processLogger;
        private bool _disposed;

        protected ManagedServiceBase(ManagedServiceBuilder builder, ManualResetEvent shutdownEvent)
        {
            _builder = builder ?? throw new ArgumentNullException(nameof(builder));
            ShutdownEvent = shutdownEvent;

            MessageService = new MessageService(new MessageServiceBuilder(builder.ServiceName)
            {
                InstanceName = builder.InstanceName,
                SubscriberBuilder = builder.InstanceSubscriberBuilder
            });
            InstanceSubscriber = MessageService.Subscriber;

            if (builder.TraceLogger == null)
            {
                _processLogger = new ProcessLogger(MessageService.InstanceName, MessageService);
            }
            TraceLogger = builder.TraceLogger ?? _processLogger.MakeTraceLogger(builder.ServiceName);
            MessageService.TraceLogger = TraceLogger;

            if (!builder.NoWorkSubscriber)
            {
                WorkSubscriber = new MessageSubscriber(builder.WorkSubscriberBuilder ?? new MessageSubscriberBuilder(builder.ServiceName)
                {
                    NumberOfAmqpConsumers = builder.NumberOfWorkConsumers,
                    RegisterDefaultBinding = true,
                    IsInstanceSubscriber = !builder.DurableWorkQueue
                })
                {
                    TraceLogger = TraceLogger
                };
            }
        }

        public string ServiceName => _builder.ServiceName;

        public ITraceLogger TraceLogger { get; }

        /// <summary>
        /// Set when the service stops; the host waits on it.
        /// </summary>
        protected ManualResetEvent ShutdownEvent { get; }

        protected MessageService MessageService { get; }

        /// <summary>
        /// Null when the builder asks for no work subscriber.
        /// </summary>
        protected MessageSubscriber WorkSubscriber { get; }

        protected MessageSubscriber InstanceSubscriber { get; }

        protected void RegisterWorkSubscriberCallback(Type messageType, Action<GenericMessage> callback)
        {
            WorkSubscriber.RegisterCallback(messageType, callback);
        }

        protected void PublishResponse(ResponseMessage message)
        {
            MessageService.PublishResponse(message);
        }

        protected void PublishBroadcast(BroadcastMessage message)
        {
            MessageService.PublishBroadcast(message);
        }

        /// <summary>
        /// Configures the service and takes it live, or sets the shutdown event when it can't be
        /// configured.
        /// </summary>
        protected void Initialize()
        {
            var error = _builder.NoConfigurationRequest ? null : Configure();
            if (error != null)
            {
                TraceLogger.Error(error);
                ShutdownEvent?.Set();
                return;
            }

            GoLive();
        }

        /// <summary>
        /// Takes the configuration's sections; an error keeps the service from going live.
        /// </summary>
        protected virtual Error TrySetConfiguration(List<SectionKeyValues> sections)
        {
            return null;
        }

        /// <summary>
        /// Called once the service is configured.
        /// </summary>
        protected virtual void GoLive()
        {
            TraceLogger.Info(ServiceName + " is live");
        }

        private Error Configure()
        {
            var request = new ConfigurationGetSectionKeyValuesRequest(_builder.ConfigurationSections ?? new List<string> { ServiceName });
            var reply = MessageService.PublishSynchronousMessage(request);
            if (reply == null)
            {
                return new Error(SkylineErrorCodes.RequestTimedOut);
            }

            return reply.HasError ? reply.Error : TrySetConfiguration(reply.ToConfigurationGetSectionKeyValuesResponse().KeyValues);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                WorkSubscriber?.Dispose();
                _processLogger?.Dispose();
                MessageService.Dispose();
            }

            _disposed = true;
        }
    }
}
