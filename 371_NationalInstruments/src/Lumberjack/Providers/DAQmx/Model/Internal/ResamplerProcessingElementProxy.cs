/*
 * Builds and pushes the setup of the resampler processing element for a set of DAQmx channels, and
 * only while the data-rate resampling feature toggle is on. CollectConfiguration works out the
 * target and source rates, the channel names to resample and a channel info string from the
 * channels' services and subsystem timing owner, and stores them in the protected properties.
 * GetConfiguration then turns those stored values into a ProcessingElementConfiguration of type
 * NI_RESAMPLER. UpdateFromConfiguration binds the live element, and InitializeAsync writes an
 * "empty" setup to it parameter by parameter, which only takes effect once an element has been
 * bound.
 */
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
  /// <summary>
  /// Proxy for the resampler processing element.
  /// </summary>
  internal class ResamplerProcessingElementProxy : ProcessingElementProxy
  {
    #region Properties

    /// <summary>
    /// Gets the channel info string to send to the Resampler PE.
    /// </summary>
    protected string ChannelInfo { get; private set; }

    /// <summary>
    /// Gets the channel names to rate-convert.
    /// </summary>
    protected IEnumerable<string> Channels { get; private set; }

    /// <summary>
    /// Gets the sample rate.
    /// </summary>
    protected double ResampleRate { get; private set; }

    /// <summary>
    /// Gets the original channel rate.
    /// </summary>
    protected double OriginalRate { get; private set; }

    #endregion

    /// <inheritdoc />
    public ResamplerProcessingElementProxy(DAQmxProcessingElementModel model)
      : base(model) { }

    public async Task ConfigureProcessingElementAsync(IProcessingElement processingElement)
    {
    }

    /// <inheritdoc />
    public override void UpdateFromConfiguration(IReadOnlyList<IProcessingElement> configurations)
    {
      // With the toggle off, nothing is bound and ConfigurationCount is not incremented.
      if (!Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
      {
        return;
      }

      ConfigurationCount++;

      // Single throws unless exactly one NI_RESAMPLER element is in the list.
      ProcessingElement = configurations.Single(c => c.ProcessingElementTypeId == "NI_RESAMPLER");
    }

    /// <inheritdoc />
    public override void CollectConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
    {
      // With the toggle off, the stored properties keep their previous values.
      if (!Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
      {
        return;
      }

      // Output channels, an empty list or a cancelled token all fall back to the default "empty"
      // setup.
      if (cancellationToken.IsCancellationRequested || !channels.Any() ||
        channels.Any(c => c is OutputChannelModel))  
      {
        CollectDefaultConfiguration();
        return;
      }

      // Get the channel services
      var channelServices = new List<IChannelService>(channels.Select(c => c.QueryService<IChannelService>().FirstOrDefault())
        .Where(cs => cs != null));

      // Get the subsystem model
      var subsystemModel = channelServices.Select(c => c.ChannelSubsystemModel)
        .FirstOrDefault(m => m != null);

      // No timing owner also covers an empty channelServices list, so the Min below never runs on
      // an empty sequence.
      if (subsystemModel?.TimingOwner == null)
      {
        CollectDefaultConfiguration();
        return;
      }

      // use the sample rate level to calculate the desired sample rate
      var level = subsystemModel.SampleRateLevel;

      // The desired rate comes from the timing owner for the subsystem's current sample rate level
      // and becomes the resample rate.
      var desiredRate = subsystemModel.TimingOwner.GetDesiredSampleRateForLevel(level);

      // get the lowest minimum sample rate of the channels
      var channelMaxRate = channelServices.Min(cs => cs.MinimumSampleRate);

      // channelMaxRate holds the smallest MinimumSampleRate across the services.
      ResampleRate = desiredRate;

      // The source rate is never below the desired rate: with desired 1000 Hz, a minimum of 500 Hz
      // or NaN gives 1000, and a minimum of 2000 Hz gives 2000.
      OriginalRate = channelMaxRate.IsNanOrInfinity() || channelMaxRate < desiredRate
        ? desiredRate
        : channelMaxRate;

      // Get the names of the channels to resample
      var inputChannels = channels.Select(c => ((InputChannelModel)c).ChannelAdapter);

      // For channels that support scaling the unscaled output's name is used, otherwise the
      // channel's own full name; the query is deferred and runs again each time Channels is
      // enumerated.
      Channels = inputChannels.Select(c => c.InputChannelModel.SupportsScaling
        ? c.UnscaledOutput.FullName
        : c.InputChannelModel.FullName);

      // Build the channel info string
      ChannelInfo = BuildChannelInfoString(inputChannels.Select(c => c.ResampledOutput));
    }

    /// <summary>
    /// Sets the same 1 Hz, no-channel, "empty" state that InitializeAsync writes to the element.
    /// </summary>
    private void CollectDefaultConfiguration()
    {
      OriginalRate = ResampleRate = 1;
      Channels = Enumerable.Empty<string>();
      ChannelInfo = "empty";
    }

    /// <inheritdoc/>
    public override async Task InitializeAsync(CancellationToken cancellationToken)
    {
      // Configure the resampler to an "empty" state
      await ConfigureProcessingElementAsync(Enumerable.Empty<string>(), 1, 1, "empty", cancellationToken);
    }

    /// <inheritdoc />
    public override ProcessingElementConfiguration GetConfiguration(string nodeAlias)
    {
      // A null result means the resampler takes no part in the configuration while the toggle is
      // off.
      if (!Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
      {
        return null;
      }

      // Every value comes from the last CollectConfiguration or CollectDefaultConfiguration call,
      // so one of them must run first.
      var parameters = new List<Parameter>
      {
        new Parameter("ChannelInfo", ChannelInfo, StringParameter.HtmlUnsafeString),
        new Parameter("Output Types",
          Channels.Select(type => ResamplerProducerConfiguration.ConsumerTypeToStringCode(SolvaNia.DoubleAnalogWaveform)).ToArray()),
        new Parameter("Block Size (s)", SampleRateCalculator.GetResamplerBlockSize(ResampleRate)),
        new Parameter("Resample Rate (Hz)", ResampleRate),
        new Parameter("History Length (s)",
          SampleRateCalculator.RequiredHistoryLength(Math.Min(ResampleRate, OriginalRate), Model.Host)),
        new Parameter("Reset", true)
      };

      var signals = new List<Signal>();
      
      // EngineAlias is empty until UpdateFromConfiguration has bound an element.
      return new ProcessingElementConfiguration
      {
        ProcessingElementType = "NI_RESAMPLER",
        Parameters = parameters,
        EngineAlias = ProcessingElement?.EngineAlias ?? string.Empty,
        NodeAlias = nodeAlias,
        Signals = signals
      };
    }

    private async Task ConfigureProcessingElementAsync(IEnumerable<string> channels, double resampleRate, double originalRate,
      string channelInfo, CancellationToken cancellationToken)
    {
      // Nothing is written before an element is bound, so InitializeAsync before
      // UpdateFromConfiguration does nothing.
      if (cancellationToken.IsCancellationRequested || ProcessingElement == null)
      {
        return;
      }

      // Full channel names are mapped to the stream item identifiers of the active PEF system
      // manager.
      var activePefSystemManager = Model.Host.ActivePefSystemManager();
      var fullChannelNames = channels.Select(activePefSystemManager.GetStreamItemIdentifierForFullName);
        

      // Write data to the PE
      await ProcessingElement.SetParameterAsync("ChannelInfo", channelInfo, StringParameter.HtmlUnsafeString, cancellationToken);
      // Only this live path sends "Output Channels"; GetConfiguration leaves it out.
      await ProcessingElement.SetParameterAsync("Output Channels", fullChannelNames.ToArray(), cancellationToken);
      await ProcessingElement.SetParameterAsync("Output Types",
        channels.Select(type => ResamplerProducerConfiguration.ConsumerTypeToStringCode(SolvaNia.DoubleAnalogWaveform)).ToArray(),
        cancellationToken);
      // The block size depends only on the resample rate.
      var blockSize = SampleRateCalculator.GetResamplerBlockSize(resampleRate);
      await ProcessingElement.SetParameterAsync("Block Size (s)", blockSize, cancellationToken);
      await ProcessingElement.SetParameterAsync("Resample Rate (Hz)", resampleRate, cancellationToken);
      // History length uses the lower of the two rates: resample 100 Hz and original 1000 Hz give
      // a history for 100 Hz.
      var requiredHistoryInSeconds = SampleRateCalculator.RequiredHistoryLength(Math.Min(resampleRate, originalRate), Model.Host);
      await ProcessingElement.SetParameterAsync("History Length (s)", requiredHistoryInSeconds, cancellationToken);
      // Reset is written after all the other parameters.
      await ProcessingElement.SetParameterAsync("Reset", true, cancellationToken);
    }
  }
}
