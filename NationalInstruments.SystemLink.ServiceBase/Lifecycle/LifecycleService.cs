using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace NationalInstruments.SystemLink.ServiceBase.Lifecycle
{
    public enum LifecycleStatus
    {
        Starting,
        Active,
        Ready = Active,
        ShuttingDown
    }

    public interface ILifecycleService
    {
        LifecycleStatus Status { get; }
    }

    /// <summary>
    /// Active once the host starts its services. When the host is asked to stop, the status turns
    /// to ShuttingDown and the stop waits for the shutdown delay, so callers that poll the
    /// service's status stop sending requests before it goes away.
    /// </summary>
    public class LifecycleService : ILifecycleService, IHostedService
    {
        private readonly IHostApplicationLifetime _lifetime;
        private readonly TimeSpan _shutdownDelay;

        public LifecycleService(IHostApplicationLifetime lifetime, TimeSpan shutdownDelay)
        {
            _lifetime = lifetime;
            _shutdownDelay = shutdownDelay;
        }

        public LifecycleStatus Status { get; private set; } = LifecycleStatus.Starting;

        public Task StartAsync(CancellationToken cancellationToken)
        {
            _lifetime.ApplicationStopping.Register(() =>
            {
                Status = LifecycleStatus.ShuttingDown;
                Thread.Sleep(_shutdownDelay);
            });
            Status = LifecycleStatus.Active;
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
    }
}
