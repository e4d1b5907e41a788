/*
 * Singleton do-nothing processing element proxy. Every async member completes at once,
 * configuration methods ignore their input, lookups find nothing, and messages get an empty reply.
 * It can fill an IProcessingElementProxy slot where no processing element exists, though callers
 * still receive null from GetConfiguration.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// A null implementation of the <see cref="IProcessingElementProxy" />.
    /// </summary>
    internal class NullProcessingElementProxy : IProcessingElementProxy
    {
        /// <summary>
        /// The private constructor keeps Instance as the only object.
        /// </summary>
        private NullProcessingElementProxy()
        {
        }

        /// <summary>
        /// Shared by all users; it holds no state besides an empty engine alias.
        /// </summary>
        public static IProcessingElementProxy Instance { get; } = new NullProcessingElementProxy();

        /// <inheritdoc />
        public string EngineAlias { get; } = string.Empty;

        /// <inheritdoc />
        public Task AddInitialCallbacksAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public void CollectConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
        {
        }

        /// <inheritdoc />
        public Task CommitConfigurationAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public ProcessingElementConfiguration GetConfiguration(string nodeAlias)
        {
            // Every node alias yields null, so callers must handle a missing configuration.
            return null;
        }

        /// <inheritdoc />
        public Task InitializeAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public bool OwnsProcessingElement(IProcessingElement processingElement)
        {
            // Never claims a processing element, so this proxy is never chosen as the owner of any
            // element.
            return false;
        }

        /// <inheritdoc />
        public Task RemoveAsync(CancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task<string> SendMessageAsync(string message, CancellationToken cancellationToken)
        {
            // Completes with an empty string; the message is not forwarded anywhere.
            return Task.FromResult(string.Empty);
        }

        /// <inheritdoc />
        public void UpdateFromConfiguration(IReadOnlyList<IProcessingElement> configurations)
        {
        }

        /// <inheritdoc />
        public void UpdateLinkNodeInfo(IProcessingElementCommonController controller, int channelIndex)
        {
        }
    }
}
