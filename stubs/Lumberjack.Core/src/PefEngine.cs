// Stand-in for the data-logging program's core: the engine supervisor as the DAQmx provider (371) calls it. The
// logging engine itself is absent (no part holds it and it is not rebuilt): IPefEngine is what the host hands in through
// its composition exports, so a call with no engine exported stops with the composition's own error. The message forms
// around it are plain data, written from 371's calls only.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using Newtonsoft.Json;

namespace NationalInstruments.PefSupervisor
{
    /// <summary>
    /// A message a processing element sends back through its callback: its type and its payload (JSON).
    /// </summary>
    public sealed class EngineCommand
    {
        public string MessageType { get; set; }

        public string Payload { get; set; }
    }

    /// <summary>
    /// The callback a processing element sends its messages to.
    /// </summary>
    public delegate void EngineCallback(string payload, IntPtr userData);

    /// <summary>
    /// A node of the engine (a machine the engine runs processing elements on), by its alias.
    /// </summary>
    public sealed partial class Node
    {
        public string EngineAlias { get; set; }
    }

    /// <summary>
    /// The processing elements the engine is asked to run.
    /// </summary>
    public sealed class EngineConfiguration
    {
        public List<ProcessingElementConfiguration> ProcessingElements { get; set; } = new List<ProcessingElementConfiguration>();
    }

    /// <summary>
    /// The engine's answer to a configuration: the elements it created, in the order of the request.
    /// </summary>
    public sealed class EngineConfigurationResponse
    {
        public List<IProcessingElement> ProcessingElements { get; set; } = new List<IProcessingElement>();

        /// <summary>The errors the engine met configuring the elements, each by the engine alias of its element.</summary>
        public List<EngineConfigurationError> Errors { get; set; } = new List<EngineConfigurationError>();
    }

    /// <summary>
    /// An error of an engine configuration: the element (by its engine alias), the return code and the text.
    /// </summary>
    public sealed class EngineConfigurationError
    {
        public string EngineAlias { get; set; }

        public int ReturnCode { get; set; }

        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// The engine supervisor.
    /// </summary>
    public partial interface IPefEngine
    {
        Task<Node> GetGroupSupervisorNodeAsync(string hostName, CancellationToken cancellationToken);

        Task<EngineConfigurationResponse> SetEngineConfigurationAsync(EngineConfiguration configuration, CancellationToken cancellationToken);

        Task AddLinkAsync(IProcessingElement source, string sourceTerminal, string channels, IProcessingElement destination, string destinationTerminal, CancellationToken cancellationToken);

        Task RemoveProcessingElementAsync(IProcessingElement processingElement, CancellationToken cancellationToken);
    }

    /// <summary>
    /// Helpers over the engine's messages.
    /// </summary>
    public static class PefEngine
    {
        /// <summary>Reads a message payload (JSON) as the type the caller expects.</summary>
        public static T InflateCommandPayload<T>(string payload) => JsonConvert.DeserializeObject<T>(payload);
    }

    /// <summary>
    /// The engine the host program exports.
    /// </summary>
    public static class PefEngineExtensions
    {
        public static IPefEngine PefEngine(this ICompositionHost host) => host.GetSharedExportedValue<IPefEngine>();
    }
}
