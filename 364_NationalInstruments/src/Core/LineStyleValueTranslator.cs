using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Translates a <see cref="LineStyle"/> to and from the stroke dash array that draws it, in units of the stroke
    /// thickness. Solid has no dash array; None has zero-length dashes, so nothing is drawn.
    /// </summary>
    public static class LineStyleValueTranslator
    {
        private static readonly Dictionary<LineStyle, double[]> _dashArrays = new Dictionary<LineStyle, double[]>
        {
            { LineStyle.Dash, new double[] { 4, 2 } },
            { LineStyle.Dot, new double[] { 1, 1 } },
            { LineStyle.DashDot, new double[] { 4, 2, 1, 2 } },
            { LineStyle.MediumDash, new double[] { 8, 4 } },
            { LineStyle.LargeDash, new double[] { 12, 6 } },
            { LineStyle.None, new double[] { 0, 1 } },
        };

        /// <summary>
        /// Gets the dash array of a line style; null for a solid line.
        /// </summary>
        public static DoubleCollection GetDoubleCollection(LineStyle lineStyle)
        {
            return _dashArrays.TryGetValue(lineStyle, out var dashes) ? new DoubleCollection(dashes) : null;
        }

        /// <summary>
        /// Gets the line style that a dash array draws; no dash array, or one of no known style, is solid.
        /// </summary>
        public static LineStyle GetLineStyleFromStrokeDashArray(DoubleCollection strokeDashArray)
        {
            if (strokeDashArray == null)
            {
                return LineStyle.Solid;
            }
            foreach (var pair in _dashArrays)
            {
                if (pair.Value.SequenceEqual(strokeDashArray))
                {
                    return pair.Key;
                }
            }
            return LineStyle.Solid;
        }

        /// <summary>
        /// Gets the dash array of a line style as XAML writes it (numbers separated by spaces); empty for a solid line.
        /// </summary>
        public static string GetXamlStringValue(LineStyle lineStyle)
        {
            return _dashArrays.TryGetValue(lineStyle, out var dashes)
                ? string.Join(" ", dashes.Select(dash => dash.ToString(CultureInfo.InvariantCulture)))
                : string.Empty;
        }
    }
}
