/*
 * Bounds-from-HTML behavior for flexible layouts that copies the measured rectangle onto the view
 * element unchanged.
 */
namespace NationalInstruments.PanelCommon.SourceModel {
  internal sealed class FlexibleLayoutUpdateBoundsFromHtmlBehavior : NationalInstruments.SourceModel.IUpdateBoundsFromHtmlBehavior {
    /// <summary>
    /// Lazy creates the one shared instance the first time Instance is read and is thread-safe by
    /// default.
    /// </summary>
    private static readonly System.Lazy<FlexibleLayoutUpdateBoundsFromHtmlBehavior> _boundsUpdateBehavior =
      new System.Lazy<FlexibleLayoutUpdateBoundsFromHtmlBehavior>(() => new FlexibleLayoutUpdateBoundsFromHtmlBehavior());
    public static NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutUpdateBoundsFromHtmlBehavior Instance {get { return _boundsUpdateBehavior.Value; }}
    public void ApplyBoundsUpdateToModel(NationalInstruments.SourceModel.IViewElement viewElement, NationalInstruments.Core.SMRect newBounds) {
      viewElement.Bounds = newBounds;
    }
  }
}
