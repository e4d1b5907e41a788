/*
 * Abstract base model for flexible-layout panel elements. It sets the type's default resize mode
 * to None, turns off the panel label when initialized, and lets descendants supply visual model
 * references and every diagram event. Queries for the bounds-from-HTML behavior are answered with
 * one shared singleton. HTML and JSON output come from a nested generator that has no element name
 * or model kind and skips Width and Height.
 */
namespace NationalInstruments.PanelCommon.SourceModel {
  public abstract class FlexibleLayoutModel : PanelLayoutControlModel, ILayoutModel, NationalInstruments.SourceModel.IHtmlGeneratorProvider {
    /// <summary>
    /// The static constructor runs once before the type is first used, so the None default is in
    /// place before any instance or subclass instance is created.
    /// </summary>
    static FlexibleLayoutModel() {
      NationalInstruments.SourceModel.VisualModel.ControlResizeModeSymbol.OverrideMetadata(
        new NationalInstruments.DynamicProperties.SerializablePropertySymbolMetadata(NationalInstruments.SourceModel.ControlResizeMode.None),
        typeof(FlexibleLayoutModel));
    }
    protected FlexibleLayoutModel() {}
    public virtual bool ShouldDeleteWhenEmpty {get { return true; }}
    protected override void Initialize(NationalInstruments.SourceModel.IElementCreateInfo info) {
      base.Initialize(info);
      // This runs after base.Initialize, so the label flag is set on an element whose base setup
      // is already done.
      PanelLabel.SetShouldGetLabel(this, false);
    }
    public override bool CanDescendantsProvideVisualModelReference {get { return true; }}
    public override bool CanProvideVisualModelReference {get { return false; }}
    public override bool CanDescendantsProvideDiagramEvents {get { return true; }}
    public override bool IsDescendantEventSupported(NationalInstruments.SourceModel.IDiagramEvent diagramEvent) {
      return true;
    }
    public override NationalInstruments.Core.QueryResult<T> QueryService<T>() {
      // Only the bounds-from-HTML behavior is intercepted, and it is the single instance shared by
      // every flexible-layout model; every other service type falls through to the base lookup.
      if (typeof(T) == typeof(NationalInstruments.SourceModel.IUpdateBoundsFromHtmlBehavior)) {
        return new NationalInstruments.Core.QueryResult<T>(FlexibleLayoutUpdateBoundsFromHtmlBehavior.Instance as T);
      }
      return base.QueryService<T>();
    }
    public bool ShouldRemoveOnLayoutSystemChange {get { return true; }}
    public override NationalInstruments.SourceModel.XamlGenerationHelper XamlGenerationHelper {get { return null; }}
    /// <summary>
    /// A new generator is built on each access; a subclass that lists the interface again, such as
    /// the wrapper, replaces this implementation.
    /// </summary>
    NationalInstruments.SourceModel.HtmlGenerator NationalInstruments.SourceModel.IHtmlGeneratorProvider.HtmlGenerator {get { return new FlexibleLayoutHtmlGenerator(); }}
    protected class FlexibleLayoutHtmlGenerator : PanelControlHtmlGenerator {
      public override string HtmlElementName {get { return string.Empty; }}
      public override string JsonModelKind {get { return string.Empty; }}
      protected override bool TryGenerateHtmlProperty(string propertyName, NationalInstruments.SourceModel.PropertyExpression propertyExpression, NationalInstruments.SourceModel.HtmlPropertyGenerationContext context) {
        // Returning false here for Width and Height keeps them from reaching the base generator,
        // so this path writes no size as HTML properties.
        if (propertyName == "Width" || propertyName == "Height") {
          return false;
        }
        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
      }
      protected override bool TryGenerateJsonProperty(string propertyName, NationalInstruments.SourceModel.PropertyExpression propertyExpression, NationalInstruments.SourceModel.JsonPropertyGenerationContext context) {
        // JSON gets the same exclusion, so HTML and JSON output agree on size.
        if (propertyName == "Width" || propertyName == "Height") {
          return false;
        }
        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
      }
    }
  }
}
