using System.Json;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.SourceModel
{
    /// <summary>
    /// Writes the HTML flexible layout container's direction and content alignments as the CSS flexbox keywords the
    /// page takes (the same keywords the panel's own flexible layout container writes), and the gauge's display
    /// enums as their lower-case names.
    /// </summary>
    public static class HtmlControlsJsonModelDataTypeSerializer
    {
        /// <summary>Writes a direction as its lower-case name ("row", "column").</summary>
        public static JsonValue SerializeDirection(FlexibleLayoutDirection direction)
        {
            return new JsonPrimitive(direction.ToString().ToLowerInvariant());
        }

        /// <summary>Writes a horizontal alignment: Left and Right as flex-start and flex-end, the spacings hyphenated.</summary>
        public static JsonValue SerializeHorizontalContentAlignment(FlexibleLayoutHorizontalContentAlignment alignment)
        {
            switch (alignment)
            {
                case FlexibleLayoutHorizontalContentAlignment.Left:
                    return new JsonPrimitive("flex-start");
                case FlexibleLayoutHorizontalContentAlignment.Right:
                    return new JsonPrimitive("flex-end");
                default:
                    return SerializeSpacingOrName(alignment.ToString());
            }
        }

        /// <summary>Writes a vertical alignment: Top and Bottom as flex-start and flex-end, the spacings hyphenated.</summary>
        public static JsonValue SerializeVerticalContentAlignment(FlexibleLayoutVerticalContentAlignment alignment)
        {
            switch (alignment)
            {
                case FlexibleLayoutVerticalContentAlignment.Top:
                    return new JsonPrimitive("flex-start");
                case FlexibleLayoutVerticalContentAlignment.Bottom:
                    return new JsonPrimitive("flex-end");
                default:
                    return SerializeSpacingOrName(alignment.ToString());
            }
        }

        /// <summary>Writes a gauge's analog display type as its lower-case name ("needle", "fill", "line").</summary>
        public static JsonValue SerializeAnalogDisplayType(AnalogDisplayType displayType)
        {
            return new JsonPrimitive(displayType.ToString().ToLowerInvariant());
        }

        /// <summary>Writes a digital display's position as its lower-case name ("bottom", "top", ...).</summary>
        public static JsonValue SerializeDigitalDisplayPosition(DigitalDisplayPosition position)
        {
            return new JsonPrimitive(position.ToString().ToLowerInvariant());
        }

        private static JsonValue SerializeSpacingOrName(string name)
        {
            switch (name)
            {
                case "SpaceBetween":
                    return new JsonPrimitive("space-between");
                case "SpaceAround":
                    return new JsonPrimitive("space-around");
                default:
                    return new JsonPrimitive(name.ToLowerInvariant());
            }
        }
    }
}
