/*
 * Per-channel service covering the life of one DAQmx channel. It sets up the model from a product
 * identifier, reports names and sample rate limits, and handles errors in a message context. It
 * sets up scaling and writes channel and timing settings into a DAQmx task, or reads them back
 * from one. Channel configuration can also be copied, checked and received as a string.
 */
using NationalInstruments.CBSCommon;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IChannelService
    {
        bool SupportsScaling { get; }

        bool SupportsResampling { get; }

        ProcessingElementSynchronizationSignal SynchronizationSignal { get; }

        void InitializeModel(ulong productIdentifier);

        string DeviceName { get; }
        string PortName { get; }
        string ChannelName { get; }
        string SourceDisplay { get; }
        DAQmxModuleModel ModuleModel { get; }
        ChannelSubsystemModel ChannelSubsystemModel { get; }

        double MinimumSampleRate { get; }
        double MaximumSampleRate { get; }
        bool IsLegacyCounter { get; }

        bool CanConnectToCdaqChassisCounters();
        /// <summary>
        /// Try pattern: the bool tells whether pfiLineNumber holds a usable number.
        /// </summary>
        bool TryGetPfiLineNumber(out int pfiLineNumber);
        void ClearErrors(IMessageContext context);
        bool SetConfigurationErrorIfNeeded(IMessageContext context);

        void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder);
        bool IsCompatible(IChannelService otherService);

        void ConfigureChannel(IDaqTask task);
        /// <summary>
        /// The sample rate is passed in rather than read from the service, so the caller chooses
        /// it.
        /// </summary>
        void ConfigureTiming(IDaqTask task, double sampleRate);
        void QueryChannel(IDaqTask task);
        void UpdateSource(string oldDeviceName, string newDeviceName);
        void Unconfigure();
        ConfigurationStatus ReceiveChannelConfiguration(string configuration, bool publishAliasUpdate);
        ConfigurationStatus CanReceiveChannelConfiguration(string configuration);
        ConfigurationStatus CanReassignChannelConfiguration(string configuration);
        string CopyChannelConfiguration();

        /// <summary>
        /// Combines the product identifier with a connector number, whereas InitializeModel takes
        /// only the product identifier.
        /// </summary>
        HardwareIdentifier GetFullHardwareIdentifierForDatasheet(ulong productIdentifier, uint connectorNumber);
    }
}
