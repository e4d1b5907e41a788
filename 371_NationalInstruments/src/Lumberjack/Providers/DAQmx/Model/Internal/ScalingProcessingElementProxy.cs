/*
 * Gathers each channel's scale and calibration setup as compact JSON, together with a channel info
 * string, and hands both to the NI_Scaling_And_Calibration processing element.
 * CollectConfiguration fills the two protected properties and GetConfiguration packages them with
 * the bound element's engine alias. UpdateFromConfiguration binds the one matching live element,
 * and InitializeAsync writes an empty "[]" scale list to it only once that element is bound.
 * Unlike the resampler proxy, no feature toggle gates any of these steps.
 */
using Newtonsoft.Json;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.PefSupervisor;
using NationalInstruments.PefSupervisor.IOPEFEngineMessages;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
  internal class ScalingProcessingElementProxy : ProcessingElementProxy
  {    
    /// <summary>
    /// One constant serves both as the configuration's element type and as the lookup key in
    /// UpdateFromConfiguration, so the two stay in step.
    /// </summary>
    private const string ProcessingElementType = "NI_Scaling_And_Calibration";    

    /// <summary>
    /// Both properties are empty strings until CollectConfiguration succeeds.
    /// </summary>
    protected string ScalingConfiguration { get; private set; } = string.Empty;
    protected string ChannelInfo { get; private set; } = string.Empty;
    
    public ScalingProcessingElementProxy(DAQmxProcessingElementModel model)
      :base(model)
    {
    }

    public override async Task InitializeAsync(CancellationToken cancellationToken)
    {
      // Configure the scaling element to an "empty" state
      await ConfigureProcessingElementAsync("[]", "empty", cancellationToken);
    }

    public override ProcessingElementConfiguration GetConfiguration(string nodeAlias)
    {
      var parameters = new List<Parameter>
      {
        new Parameter("ChannelScaleJSON", ScalingConfiguration, StringParameter.HtmlUnsafeString),
        new Parameter("ChannelInfo", ChannelInfo, StringParameter.HtmlUnsafeString)
      };

      var signals = new List<Signal>();
      
      return new ProcessingElementConfiguration
      {
        ProcessingElementType = ProcessingElementType,
        Parameters = parameters,
        EngineAlias = ProcessingElement?.EngineAlias ?? string.Empty,
        NodeAlias = nodeAlias,
        Signals = signals
      };
    }

    public override void UpdateFromConfiguration(IReadOnlyList<IProcessingElement> configurations)
    {
      ConfigurationCount++;
      // Single throws unless exactly one element of this type is present.
      ProcessingElement = configurations.Single(c => c.ProcessingElementTypeId == ProcessingElementType);
    }

    private async Task ConfigureProcessingElementAsync(string scalingConfiguration, string channelInfo,
      CancellationToken cancellationToken)
    {
      // Writes are skipped when no element is bound yet or the token is cancelled.
      if (cancellationToken.IsCancellationRequested || ProcessingElement == null)
      {
        return;
      }      

      // ChannelInfo is written before the scale JSON.
      await ProcessingElement.SetParameterAsync("ChannelInfo", channelInfo, StringParameter.HtmlUnsafeString, cancellationToken);
      await ProcessingElement.SetParameterAsync("ChannelScaleJSON", scalingConfiguration, StringParameter.HtmlUnsafeString, cancellationToken);
    }
    
    public override void CollectConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
    {
      // A cancelled token leaves both properties at their previous values.
      if (cancellationToken.IsCancellationRequested)
      {
        return;
      }            

      ScalingConfiguration = CollectScalingConfiguration(channels, cancellationToken);
      // Cast throws InvalidCastException if any channel is not a SubsystemChannel.
      ChannelInfo = BuildChannelInfoString(channels.Cast<SubsystemChannel>());                   
    }

    /// <summary>
    /// Collect scaling configuration from the channel service for each model.
    /// </summary>
    /// <returns>Full configuration, as JSON</returns>
    protected string CollectScalingConfiguration(IEnumerable<IChannelModel> channels, CancellationToken cancellationToken)
    {
      // Returns an empty string, not "[]", when cancelled.
      if (cancellationToken.IsCancellationRequested)
      {
        return string.Empty;
      }
      
      // First throws if a channel exposes no IChannelService; the query runs only when ForEach
      // enumerates it.
      var channelServices = channels.Select(c => c.QueryService<IChannelService>().First());
      var configurationBuilder = new JsonScaleConfigurationBuilder();

      // Every service adds its scale to the one shared builder, in channel order; services with an
      // empty ConfigureScale, such as UnscaledOutputChannelService, add nothing.
      channelServices.ForEach(c => c.ConfigureScale(configurationBuilder));

      return configurationBuilder.ToString(Formatting.None);
    }
  }
}
