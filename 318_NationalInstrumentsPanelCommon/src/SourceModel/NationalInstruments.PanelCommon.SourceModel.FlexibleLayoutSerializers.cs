/*
 * Converts flexible-layout enum values into the strings used in generated HTML and JSON, mapping
 * alignments to CSS flexbox keywords. Each JsonValue method wraps the matching string method in a
 * JsonPrimitive, so the two forms always agree.
 */
namespace NationalInstruments.PanelCommon.SourceModel {
  internal static class FlexibleLayoutSerializers {
    public static System.Json.JsonValue SerializeDirection(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutDirection direction) {
      return new System.Json.JsonPrimitive(SerializeDirectionString(direction));
    }
    public static string SerializeDirectionString(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutDirection direction) {
      // Direction needs no mapping: the enum member name is lowercased with the invariant culture,
      // so the output does not depend on the current locale.
      return direction.ToString().ToLowerInvariant();
    }
    public static System.Json.JsonValue SerializeHorizontalContentAlignment(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutHorizontalContentAlignment contentAlignment) {
      return new System.Json.JsonPrimitive(SerializeHorizontalContentAlignmentString(contentAlignment));
    }
    public static string SerializeHorizontalContentAlignmentString(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutHorizontalContentAlignment contentAlignment) {
      // Left and Right become flex-start and flex-end, and the spacing members become their
      // hyphenated CSS names. Any other member falls to the default and yields its lowercased
      // name, and an undefined numeric value yields its digits.
      switch (contentAlignment) {
        case FlexibleLayoutHorizontalContentAlignment.Left:
          return "flex-start";
        case FlexibleLayoutHorizontalContentAlignment.Right:
          return "flex-end";
        case FlexibleLayoutHorizontalContentAlignment.SpaceBetween:
          return "space-between";
        case FlexibleLayoutHorizontalContentAlignment.SpaceAround:
          return "space-around";
        default:
          return contentAlignment.ToString().ToLowerInvariant();
      }
    }
    public static System.Json.JsonValue SerializeVerticalContentAlignment(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutVerticalContentAlignment contentAlignment) {
      return new System.Json.JsonPrimitive(SerializeVerticalContentAlignmentString(contentAlignment));
    }
    public static string SerializeVerticalContentAlignmentString(NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutVerticalContentAlignment contentAlignment) {
      // This mirrors the horizontal mapping, with Top as flex-start and Bottom as flex-end, so
      // both axes produce the same CSS keywords.
      switch (contentAlignment) {
        case FlexibleLayoutVerticalContentAlignment.Top:
          return "flex-start";
        case FlexibleLayoutVerticalContentAlignment.Bottom:
          return "flex-end";
        case FlexibleLayoutVerticalContentAlignment.SpaceBetween:
          return "space-between";
        case FlexibleLayoutVerticalContentAlignment.SpaceAround:
          return "space-around";
        default:
          return contentAlignment.ToString().ToLowerInvariant();
      }
    }
  }
}
