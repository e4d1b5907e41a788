using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the id a method call target's entry has in a node's modes palette, which the
    // method call view model gives as its mode key.

    /// <summary>The ids of the entries of a node's modes palette.</summary>
    public static class ModesPaletteItemIds
    {
        /// <summary>Gets the id of a target's entry in the modes palette: its name.</summary>
        /// <param name="target">The target's name.</param>
        /// <returns>The id; empty for no target.</returns>
        public static string GetUniqueIdForModesPaletteItem(this QualifiedName target)
        {
            return target == null || target.IsEmpty ? string.Empty : target.ToString();
        }
    }
}
