using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// This interface represents the processing element that manages the communication with a hardware resource.
    /// </summary>
    public interface IProcessingElementProxy
    {
        /// <summary>
        /// Gets the engine alias.
        /// </summary>
        string EngineAlias { get; }

        /// <summary>
        /// Initialize this instance. Initialize is attempted once per deployment.
        /// It performs IPE controller handshake and Alias registration (if this is the first handshake and not simulated IPE).
        /// The initialization result defines whether later calls to this instance are possible.
        /// </summary>
        Task InitializeAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Gets the configuration for the item with the given alias.
        /// </summary>
        /// <param name="nodeAlias">The alias.</param>
        ProcessingElementConfiguration GetConfiguration(string nodeAlias);

        /// <summary>
        /// Updates and builds the tasks from configurations.
        /// </summary>
        /// <param name="configurations">The read-only list of configurations.</param>
        void UpdateFromConfiguration(IReadOnlyList<IProcessingElement> configurations);

        /// <summary>
        /// Commits all altered configurations.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task CommitConfigurationAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Collects the configurations based off the channels.
        /// </summary>
        /// <param name="channels">The channels.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        void CollectConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken);

        /// <summary>
        /// Updates processing element configuration links.
        /// </summary>
        void UpdateLinkNodeInfo(IProcessingElementCommonController controller, int channelIndex);

        /// <summary>
        /// Removes the processing element.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        Task RemoveAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Sends a string message to the PE.
        /// </summary>
        Task<string> SendMessageAsync(string message, CancellationToken cancellationToken);

        /// <summary>
        /// Returns true if the IPE Proxy owns this IPE.
        /// </summary>
        bool OwnsProcessingElement(IProcessingElement processingElement);
        
        /// <summary>
        /// Add deployment callback to devices               
        /// </summary>
        Task AddInitialCallbacksAsync(CancellationToken cancellationToken);
    }
}
