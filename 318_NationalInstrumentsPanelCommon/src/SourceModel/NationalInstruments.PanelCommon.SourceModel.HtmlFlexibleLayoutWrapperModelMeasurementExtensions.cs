/*
 * Computes the minimum width of a flexible-layout wrapper. It adds the horizontal margin, border
 * and padding of the wrapper's first child container to the visible width of the widest leader
 * component. It then adds the horizontal margin of that component's owner.
 */
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel {
  public static class HtmlFlexibleLayoutWrapperModelMeasurementExtensions {
    public static float CalculateMinWidthForWrapper(this NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutWrapperModel wrapper) {
      // The first child must be a container model; if it is not, the cast throws.
      var container = (FlexibleLayoutContainerModel)wrapper.Children.First();
      var components = container.Children.SelectMany(child => NationalInstruments.SourceModel.IViewElementHelper.GetChildren(child));
      float containerChrome = VisualModelExtensions.GetHorizontalMargin(container)
        + VisualModelExtensions.GetHorizontalBorderThickness(container)
        + VisualModelExtensions.GetHorizontalPadding(container);
      // When there are no components, the minimum is only the container chrome.
      if (NationalInstruments.Restricted.EnumerableExtensions.IsEmpty(components)) {
        return containerChrome;
      }
      // Follower elements are skipped, so only leaders are compared for width.
      var leaders = components.Where(element => !(element is NationalInstruments.SourceModel.IFollowerModel));
      float widestWidth = 0f;
      var widestModel = (NationalInstruments.SourceModel.VisualModel)leaders.First();
      foreach (NationalInstruments.SourceModel.VisualModel model in leaders) {
        float width = VisualModelExtensions.GetTotalVisibleBoundingWidth(model);
        // Because the test is strictly greater-than, the first of several equally wide leaders is
        // kept.
        if (width > widestWidth) {
          widestWidth = width;
          widestModel = model;
        }
      }
      var component = (FlexibleLayoutComponentModel)widestModel.Owner;
      // For example, chrome of 4+2+6=12, a widest leader of 100 and an owner margin of 8 give 120.
      return containerChrome + widestWidth + VisualModelExtensions.GetHorizontalMargin(component);
    }
  }
}
