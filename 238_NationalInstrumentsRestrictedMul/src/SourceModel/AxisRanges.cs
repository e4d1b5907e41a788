using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    #region Interface

    /// <summary>
    /// A dictionary which stores <see cref="AxisRange"/> with respect to axis names.
    /// </summary>
    public class AxisRanges
    {
        /// <summary>
        /// Entries are serialized as name, this delimiter, then the range text. For example, axis
        /// "X" with range text R becomes "X:R;".
        /// </summary>
        private const string NameDelimiter = ":";
        private const string RangeDelimiter = ";";

        private readonly System.Collections.Generic.Dictionary<string, AxisRange> _axisRangeMap = new System.Collections.Generic.Dictionary<string, AxisRange>();

        /// <summary>
        /// Sets the axis range for the specified axis name.
        /// </summary>
        public void SetAxisRange(string name, AxisRange axisRange)
        {
            // Setting a name that is already present replaces its range.
            _axisRangeMap[name] = axisRange;
        }

        /// <summary>
        /// Gets the axis range for the specified axis name.
        /// </summary>
        /// <returns>Returns null if no axis range found matching specified axis name.</returns>
        public AxisRange GetAxisRange(string name)
        {
            if (!_axisRangeMap.ContainsKey(name))
            {
                return null;
            }

            return _axisRangeMap[name];
        }

        /// <summary>
        /// Creates a <see cref="AxisRanges"/> object using a properly formatted string.
        /// </summary>
        /// <param name="textToParse"> A properly formatted string representation of AxisRange.</param>
        /// <returns></returns>
        public static AxisRanges FromString(string textToParse)
        {
            var axisRanges = new AxisRanges();

            // Null or empty text yields an empty map rather than an error.
            if (!string.IsNullOrEmpty(textToParse))
            {
                var axisRangeEntries = textToParse.Split(new[] { RangeDelimiter }, System.StringSplitOptions.RemoveEmptyEntries).ToArray();

                foreach (var axisRangeEntry in axisRangeEntries)
                {
                    var arrayRangeEntryInfo = axisRangeEntry.Split(new[] { NameDelimiter }, System.StringSplitOptions.RemoveEmptyEntries).ToArray();
                    // An entry is kept only if it splits into exactly two non-empty parts. An
                    // entry with no name, no range, or a range text containing ':' is skipped
                    // silently.
                    if (arrayRangeEntryInfo.Length == 2)
                    {
                        var axisName = arrayRangeEntryInfo[0];
                        var axisRange = AxisRange.FromString(arrayRangeEntryInfo[1]);
                        // If a name repeats, the later entry wins.
                        axisRanges.SetAxisRange(axisName, axisRange);
                    }
                }
            }

            return axisRanges;
        }

        /// <summary>
        /// Gets the string representation of <see cref="AxisRanges"/>.
        /// </summary>
        /// <returns>The formatted string of all the <see cref="AxisRange"/>.</returns>
        public override string ToString()
        {
            var formattedString = string.Empty;

            // Only ranges in Manual scaling mode are written. Any other range is lost on a
            // FromString round trip, and GetAxisRange then returns null for it.
            _axisRangeMap.Where(entry => entry.Value.ScalingMode == AxisScalingMode.Manual)
                .SafeForEach(entry =>
                {
                    formattedString += $"{entry.Key}{NameDelimiter}{entry.Value.ToString()}{RangeDelimiter}";
                });

            return formattedString;
        }
    }

    #endregion
}
