// Written new: declared nowhere in the tree; Interpolator names it as its type converter. Interpolators are enum objects,
// so it converts them to and from their names as the enum-object converter does.
using System.Windows.Media;
using NationalInstruments.Controls.Data;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts an <see cref="Interpolator"/> to and from its name.
    /// </summary>
    internal class InterpolatorConverter : EnumObjectConverter<Interpolator>
    {
        /// <summary>Writes the key transitions of a linear interpolator (its name is "Linear: " and them).</summary>
        internal static readonly PointCollectionConverter TransitionsConverter = new PointCollectionConverter();
    }
}
