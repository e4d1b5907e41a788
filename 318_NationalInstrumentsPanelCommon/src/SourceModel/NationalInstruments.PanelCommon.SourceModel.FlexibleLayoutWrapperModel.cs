/*
 * Concrete flexible-layout wrapper element, built by the Create factory from XML elements named
 * FlexibleLayoutWrapper in the PanelCommon namespace. It adds a FlexGrow value with a default of
 * 1.0, stored as an immediate property value. That value is written to HTML as the --ni-flex-grow
 * style property and to JSON as flexGrow. The wrapper's generator keeps the base Width and Height
 * exclusions but gives the element a real HTML tag and JSON kind.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel {
  public class FlexibleLayoutWrapperModel : FlexibleLayoutModel, NationalInstruments.SourceModel.IHtmlGeneratorProvider {
    private const string ModelName = "FlexibleLayoutWrapper";
    public const string FlexGrowName = "FlexGrow";
    /// <summary>
    /// Both generators are attached to the symbol as services, so the property drives FlexGrow
    /// output rather than the wrapper generator.
    /// </summary>
    public static readonly NationalInstruments.DynamicProperties.PropertySymbol FlexGrowSymbol =
      NationalInstruments.SourceModel.UIModel.ExposePropertySymbol<FlexibleLayoutWrapperModel>(FlexGrowName, 1.0)
        .WithService<FlexibleLayoutWrapperModel>(new NationalInstruments.SourceModel.HtmlPropertyGenerator("--ni-flex-grow", NationalInstruments.SourceModel.HtmlPropertySerializers.DoubleSerializer, NationalInstruments.SourceModel.HtmlAttributeLocation.Style))
        .WithService<FlexibleLayoutWrapperModel>(new NationalInstruments.SourceModel.JsonPropertyGenerator("flexGrow", NationalInstruments.SourceModel.JsonPropertySerializers.DoubleSerializer));
    public override System.Xml.Linq.XName XmlElementName {get { return System.Xml.Linq.XName.Get(ModelName, "http://www.ni.com/PanelCommon"); }}
    [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("FlexibleLayoutWrapper", "http://www.ni.com/PanelCommon")] public static NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutWrapperModel Create(NationalInstruments.SourceModel.IElementCreateInfo info) {
      var wrapper = new FlexibleLayoutWrapperModel();
      // Initialize must run before the wrapper is returned, so parsed elements also get the base
      // setup and the label setting.
      wrapper.Initialize(info);
      return wrapper;
    }
    public double FlexGrow {
      // This returns the immediate value, or the symbol default of 1.0 when none is set; the
      // setter stores a new value or replaces the old one.
      get { return ImmediateValueOrDefault<double>(FlexGrowSymbol); }
      set { SetOrReplaceImmediateValue(FlexGrowSymbol, value); }
    }
    /// <summary>
    /// Because the class lists the interface again, this explicit implementation replaces the base
    /// one.
    /// </summary>
    NationalInstruments.SourceModel.HtmlGenerator NationalInstruments.SourceModel.IHtmlGeneratorProvider.HtmlGenerator {get { return new FlexibleLayoutWrapperHtmlGenerator(); }}
    private sealed class FlexibleLayoutWrapperHtmlGenerator : FlexibleLayoutHtmlGenerator {
      public override string JsonModelKind {get { return "niFlexibleLayoutWrapper"; }}
      public override string HtmlElementName {get { return "ni-flexible-layout-wrapper"; }}
    }
  }
}
