using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Exposes extension methods for <see cref="IControlTypeData"/>.
    /// </summary>
    public static class IControlTypeDataExtensions
    {
        /// <summary>
        /// Determines whether this <see cref="IControlTypeData"/> object is a combo box[Restricted].
        /// </summary>
        /// <param name="controlTypeData">The data for a control type.</param>
        /// <returns>true if this object is the source of an edit operation that created a combo box; otherwise false.</returns>
        public static bool IsComboBox(this IControlTypeData controlTypeData)
        {
            // A null data object gives false, but a non-null one with a null Model reaches
            // IsComboBox, which gives false for null.
            return controlTypeData != null && controlTypeData.Model.IsComboBox();
        }

        /// <summary>
        /// Determines whether this <see cref="IControlTypeData"/> object is a ring[Restricted].
        /// </summary>
        /// <param name="controlTypeData">The data for a control type.</param>
        /// <returns>True if this object is the source of an edit operation that created a ring; otherwise false.</returns>
        public static bool IsRing(this IControlTypeData controlTypeData)
        {
            // Same null handling as IsComboBox: false for null data.
            return controlTypeData != null && controlTypeData.Model.IsRing();
        }
    }
}
