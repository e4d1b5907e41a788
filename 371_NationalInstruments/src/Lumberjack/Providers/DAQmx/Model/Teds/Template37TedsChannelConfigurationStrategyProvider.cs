using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds {
  /// <summary>
  /// This is the TEDS provider strategy for instantiating the Template 37TedsChannelConfigurationStrategy.
  /// </summary>
  [Export(typeof(ITedsChannelConfigurationStrategyProvider))]
  internal class Template37TedsChannelConfigurationStrategyProvider : TedsChannelConfigurationStrategyProviderBase {
    /// <summary>
    /// This protected property is defined in the base class and is used to store what template we work with.
    /// </summary>
    protected override TedsTransducerTemplates SupportedTemplate {
      // The base class uses this value to pick which TEDS template this provider handles.
      get { return TedsTransducerTemplates.Rtd; }
    }

    /// <summary>
    /// This is an override of the interface method to create our strategy.
    /// </summary>
    /// <param name="tedsInformation">The parsed TEDS data to supply to our strategy construction.</param>
    /// <returns>Returns our ITedsChannelConfigurationStrategy.</returns>
    public override ITedsChannelConfigurationStrategy Create(TedsInformation tedsInformation) {
      // MEF finds this provider through the Export attribute on the class. Parsing happens later,
      // when ParseTedsInformation is called, not here.
      return new Template37TedsChannelConfigurationStrategy(tedsInformation);
    }
  }
}
