/*
 * Turns discovered hardware components into palette elements. A top-level system becomes a
 * category that holds one leaf per connected component, plus an "all" leaf when a merge script
 * exists; any other component becomes a single leaf. Palette order comes from weights derived from
 * position: callers pass the index for top-level items, and the category loop numbers its children
 * itself.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// takes items from search, creates a PaletteElement object that is used by LabVIEW
    /// </summary>
    internal static class DiscoveredPaletteElementCreationUtilities
    {
        /// <summary>
        /// Each index step adds 0.0001 to a base of 0.2, e.g. index 3 gives 0.2003.
        /// </summary>
        private const double WeightIncrement = 1e-4;
        /// <summary>
        /// At 0.1, the "all" leaf weighs less than any element with a non-negative index, whose
        /// weights start at 0.2.
        /// </summary>
        public const double AllLeafWeight = 0.1;
        public static PaletteElement CreateNewElement(PaletteBaseComponent paletteBaseComponent, int index)
        {
            var weight = ComputeWeight(index);
            // Anything that is not a top-level system is cast to PaletteConnectedComponent; any
            // other subtype throws InvalidCastException.
            return paletteBaseComponent is PaletteTopLevelSystem system
                ? CreateNewCategory(system, weight)
                : CreateNewLeaf((PaletteConnectedComponent)paletteBaseComponent, weight);
        }

        private static PaletteElement CreateNewCategory(PaletteTopLevelSystem paletteTopLevelSystem, double weight)
        {
            var category = new DiscoveredHardwarePaletteCategory(paletteTopLevelSystem.HardwareAlias, paletteTopLevelSystem.PaletteIconPath, paletteTopLevelSystem.UniqueId, paletteTopLevelSystem.HelpId, weight);

            // Children are numbered from 1 in enumeration order, so the first child gets 0.2001
            // and the second 0.2002.
            var counter = 1;
            foreach (var connectedComponent in paletteTopLevelSystem.ConnectedComponents)
            {
                var childWeight = ComputeWeight(counter++);
                var element = CreateNewLeaf(connectedComponent, childWeight);
                category.AddElement(element);
            }

            // The system's ConnectedComponentCount is passed, not the loop counter, as the count
            // shown by the "all" leaf.
            AddAllLeafIfRequired(category, paletteTopLevelSystem.PaletteMergeScript, paletteTopLevelSystem.ConnectedComponentCount);
            return category;
        }

        private static PaletteElement CreateNewLeaf(PaletteConnectedComponent connectedComponent, double weight)
        {
            return new DiscoveredHardwarePaletteLeaf(
                connectedComponent.HardwareAlias,
                connectedComponent.ModelName,
                connectedComponent.PaletteIconPath,
                connectedComponent.PaletteMergeScript,
                connectedComponent.UniqueId,
                connectedComponent.HelpId,
                connectedComponent.IsSystemController,
                connectedComponent.IpAddresses,
                weight);
        }

        public static void AddAllLeafIfRequired(PaletteElementCategory category, string paletteMergeScript, int numberOfElements)
        {
            // A null or empty merge script means no "all" leaf is added.
            if (string.IsNullOrEmpty(paletteMergeScript))
            {
                return;
            }

            category.AddElement(new AllDiscoveredHardwarePaletteLeaf(category.Display, paletteMergeScript, numberOfElements, AllLeafWeight));
        }

        private static double ComputeWeight(int index)
        {
            return (WeightIncrement * index) + 0.2;
        }
    }
}
