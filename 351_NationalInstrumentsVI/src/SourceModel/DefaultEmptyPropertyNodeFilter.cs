/*
 * Marks every property passed in as hidden and in the right rail, whatever the node instance,
 * through one shared instance that cannot be constructed elsewhere.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Filters all properties out of the palette
    /// </summary>
    public sealed class DefaultEmptyPropertyNodeFilter : UdrPropertyNodeFilter
    {
        /// <summary> Singleton property </summary>
        public static readonly DefaultEmptyPropertyNodeFilter Singleton = new DefaultEmptyPropertyNodeFilter();

        private DefaultEmptyPropertyNodeFilter()
            : base(string.Empty)
        {
        }

        /// <inheritdoc/>
        public override void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            for (int i = 0; i < properties.Length; i++)
            {
                // The flags are OR-ed in, so options already set on an item are kept; an empty
                // array leaves nothing changed.
                properties[i].Options |= PropertyItemOptions.InRightRail | PropertyItemOptions.Hidden;
            }
        }
    }
}
