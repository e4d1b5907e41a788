/*
 * Channel service for an output channel that exists after scaling and resampling and has no
 * hardware behind it. It reports no scaling or resampling support, a null synchronization signal
 * and NaN minimum and maximum rates, which makes the resampler proxy fall back to its desired
 * rate. Configuration and check calls accept anything or do nothing, and members that would need a
 * device, module or subsystem throw NotSupportedException. The only work it forwards is
 * InitializeModel, which goes to the channel info handed to the base class.
 */
using System;
using NationalInstruments.CBSCommon;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
  /// <summary>
  /// A cloned version of the original channel used after resampling and scaling is performed,
  /// which has zero hardware resources.
  /// </summary>
  internal class UnscaledOutputChannelService : MergeScriptCachingChannelService<UnscaledOutputProcessingElementOutputInfo>,
    IChannelService
  {
    /// <summary>
    /// The same channel info object is passed to the base constructor.
    /// </summary>
    private readonly UnscaledOutputProcessingElementOutputInfo _channel;

    private readonly UnscaledOutputInfoUtilities _unscaledOutputInfoUtilities;

    /// <summary>
    /// Initializes a new instance of the <see cref="UnscaledOutputChannelService"/> class.
    /// </summary>
    /// <param name="channel">The channel.</param>
    /// <param name="unscaledOutputInfoUtilities">Utilities for cloning transform channels.</param>
    public UnscaledOutputChannelService(UnscaledOutputProcessingElementOutputInfo channel, UnscaledOutputInfoUtilities unscaledOutputInfoUtilities)
      : base(channel)
    {
      _channel = channel;
      _unscaledOutputInfoUtilities = unscaledOutputInfoUtilities;
    }

    /// <inheritdoc/>
    public bool SupportsScaling => false;

    /// <inheritdoc/>
    public bool SupportsResampling => false;

    /// <inheritdoc/>
    public ProcessingElementSynchronizationSignal SynchronizationSignal => ProcessingElementSynchronizationSignal.NullSynchronizationSignal;

    /// <inheritdoc/>
    public void InitializeModel(ulong productIdentifier)
    {
      // A null channel makes this a no-op.
      _channel?.InitializeModel(productIdentifier);
    }

    /// <inheritdoc/>
    public DAQmxModuleModel ModuleModel => throw new NotSupportedException();

    /// <inheritdoc/>
    public ChannelSubsystemModel ChannelSubsystemModel => throw new NotSupportedException();

    /// <inheritdoc/>
    public string ChannelName => throw new NotSupportedException();

    /// <inheritdoc/>
    public string DeviceName => throw new NotSupportedException();

    /// <inheritdoc/>
    public string PortName => throw new NotSupportedException();

    /// <inheritdoc/>
    public string SourceDisplay => throw new NotSupportedException();

    /// <inheritdoc/>
    public bool IsLegacyCounter => false;

    /// <inheritdoc/>
    public bool IsCompatible(IChannelService otherService)
    {
      // Reports compatibility with any other service, null included.
      return true;
    }

    /// <inheritdoc/>
    public void UpdateSource(string oldDeviceName, string newDeviceName)
    {}

    /// <inheritdoc/>
    public void Unconfigure()
    {}

    /// <inheritdoc/>
    public double MaximumSampleRate => Double.NaN;

    /// <inheritdoc/>
    public void ClearErrors(IMessageContext context)
    { }

    /// <inheritdoc/>
    public void ConfigureScale(JsonScaleConfigurationBuilder configurationBuilder)
    {}

    /// <inheritdoc/>
    public void ConfigureChannel(IDaqTask task)
    {}

    /// <inheritdoc/>
    public void ConfigureTiming(IDaqTask task, double sampleRate)
    {}

    /// <inheritdoc/>
    public void QueryChannel(IDaqTask task)
    { }

    /// <inheritdoc/>
    public bool SetConfigurationErrorIfNeeded(IMessageContext context)
    {
      // Never reports a configuration error, so nothing is set on the context.
      return false;
    }

    /// <inheritdoc/>
    public ConfigurationStatus CanReassignChannelConfiguration(string configuration)
    {
      // Any configuration string, including null or empty, is accepted without changing state.
      return ConfigurationStatus.ConfigurationSucceeded;
    }

    /// <inheritdoc/>
    public ConfigurationStatus CanReceiveChannelConfiguration(string configuration)
    {
      // Accepts every configuration here as well.
      return ConfigurationStatus.ConfigurationSucceeded;
    }

    /// <inheritdoc/>
    public double MinimumSampleRate => Double.NaN;

    /// <inheritdoc/>
    public ConfigurationStatus ReceiveChannelConfiguration(string configuration, bool publishAliasUpdate)
    {
      // Reports success without storing the configuration or publishing an alias update.
      return ConfigurationStatus.ConfigurationSucceeded;
    }

    /// <inheritdoc/>
    public HardwareIdentifier GetFullHardwareIdentifierForDatasheet(ulong productIdentifier, uint connectorNumber)
    {
      // There is no hardware to identify, so callers must not ask this service for datasheet data.
      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public bool CanConnectToCdaqChassisCounters()
    {
      // Counter routing questions have no answer for a channel without hardware.
      throw new NotSupportedException();
    }

    /// <inheritdoc />
    public bool TryGetPfiLineNumber(out int pfiLineNumber)
    {
      // Callers must not ask this service for a PFI line; it throws instead of returning false.
      throw new NotSupportedException();
    }
  }
}
