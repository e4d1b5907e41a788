using System;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// The set of filtering categories for the <see cref="ComponentPanelSearchBox"/>. 
    /// </summary>
    public enum ComponentFilterCategory
    {
        /// <summary>
        /// The category for the set of top-level display items.
        /// </summary>
        TopLevel,

        /// <summary>
        /// The category for the set of exported display items.
        /// </summary>
        Export,

        /// <summary>
        /// The category for the set of always included display items.
        /// </summary>
        AlwaysIncluded
    }

    /// <summary>
    /// The method signature for filtering methods added to the <see cref="ComponentFilterDictionary"/>.
    /// </summary>
    /// <param name="rowContent">The content for the row in the panel.</param>
    /// <returns>True when the member should be displayed.</returns>
    internal delegate Boolean ComponentFilterMethod(ComponentItemRowContent rowContent);
}
