// Written new: the hosted service Program starts that subscribes the message-bus request handlers and listens
// for their requests (the tree lacks it). While the bus can't be reached it tries again every ten seconds.
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.WebApi.Communication.V0;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication
{
    /// <summary>
    /// Handlers are subscribed before listening starts, and listening runs in the background, so
    /// host startup never waits for the message bus.
    /// </summary>
    public class EventBusMessagesHandlerHostedService : IHostedService
    {
        /// <summary>
        /// Each type here is passed to the listener's Subscribe, in this order, before the first
        /// StartListening call.
        /// </summary>
        private static readonly Type[] HandlerTypes =
        {
            typeof(GetDiscoveredSystemsAmqpHandler),
            typeof(GetSystemsInfoAmqpHandler),
            typeof(GetJobsAmqpHandler),
            typeof(GetMinionsAmqpHandler),
            typeof(CreateJobAmqpHandler),
            typeof(GetSystemsByQueryRequestAmqpHandler),
            typeof(PutSystemsSoftwareReportAmqpHandler),
            typeof(UnregisterMinionAmqpHandler),
            typeof(RegisterMinionRequestAmqpHandler),
        };

        private readonly IEventBusListener _listener;
        private readonly ILogger _logger;
        /// <summary>
        /// StopAsync cancels this token. That ends the retry loop and also cuts short its
        /// ten-second wait.
        /// </summary>
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        public EventBusMessagesHandlerHostedService(IEventBusListener listener, ILogger logger)
        {
            _listener = listener;
            _logger = logger;
        }

        /// <summary>
        /// All subscriptions are made synchronously. The method then returns a completed task at
        /// once, while a background loop calls StartListening until it returns true or the service
        /// is stopped.
        /// </summary>
        public Task StartAsync(CancellationToken cancellationToken)
        {
            foreach (var handlerType in HandlerTypes)
            {
                _listener.Subscribe(handlerType);
            }

            _ = Task.Run(async () =>
            {
                // The stop check comes first, so no further attempt is made after StopAsync. When
                // StartListening returns true, the loop ends and the background task finishes.
                while (!_stop.IsCancellationRequested && !_listener.StartListening())
                {
                    _logger.LogError("The message bus can't be reached; its requests are not handled for now.");
                    await Task.Delay(TimeSpan.FromSeconds(10), _stop.Token).ConfigureAwait(false);
                }
            });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Only the retry loop is signalled; this does not wait for it, and the given token is not
        /// used.
        /// </summary>
        public Task StopAsync(CancellationToken cancellationToken)
        {
            _stop.Cancel();
            return Task.CompletedTask;
        }
    }
}
