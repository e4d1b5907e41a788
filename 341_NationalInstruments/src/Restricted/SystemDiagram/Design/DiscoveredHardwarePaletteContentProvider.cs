/*
 * Keeps one root palette category for discovered hardware and rebuilds its contents from the item
 * factory. BuildPaletteContent and every HardwareCollectionChanged event from the factory run the
 * same rebuild. The factory yields top-level systems, which are sorted with a shared comparer
 * before the root is cleared and refilled. Any element created as a subcategory is then filled
 * with its own system's sorted connected components. Because the same root instance is reused, a
 * caller holding the result of BuildPaletteContent sees later rebuilds in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    // Gets a filtered list of discovered hardware and generates the palette item tree.
    // Should be used to generate all item, category for DiscoveredHardware.
    internal class DiscoveredHardwarePaletteContentProvider : Disposable
    {
        private readonly DiscoveredHardwarePaletteItemFactory _paletteItemFactory;
        private readonly RootDiscoveredHardwarePaletteCategory _rootCategory =
            new RootDiscoveredHardwarePaletteCategory();

        public DiscoveredHardwarePaletteContentProvider(IDiscoveredHardwareCollection systemControllerCollection,
            IDiscoveredHardwareCollection unmatchedHardwareCollection,
            IDiscoveryPalette discoveryPaletteHelper,
            IMetadataRegistry metadataRegistry)
        {
            _paletteItemFactory = new DiscoveredHardwarePaletteItemFactory(
                systemControllerCollection,
                unmatchedHardwareCollection,
                discoveryPaletteHelper,
                metadataRegistry);
            _paletteItemFactory.HardwareCollectionChanged += HandleHardwareCollectionChanged;
        }


        public RootDiscoveredHardwarePaletteCategory BuildPaletteContent()
        {
            UpdatePaletteContents();
            return _rootCategory;
        }

       
        private void HandleHardwareCollectionChanged(object sender, EventArgs e)
        {
            UpdatePaletteContents();
        }

        protected override void DisposeManagedResources()
        {
            // Unsubscribing first means the factory's event no longer holds a reference to this
            // provider once the factory is disposed.
            _paletteItemFactory.HardwareCollectionChanged -= HandleHardwareCollectionChanged;
            _paletteItemFactory.Dispose();
            base.DisposeManagedResources();
        }


        private void UpdatePaletteContents()
        {
            var topLevelSystems = _paletteItemFactory.CreateTopLevelSystemPaletteItems();
            // Sorting produces a separate list; the unsorted collection is still used afterwards
            // for its merge script and connected-component count.
            var sortedBaseComponents = topLevelSystems
                .OrderBy(p => p, _paletteElementComparer)
                .ToList();
            GeneratePalette(_rootCategory, sortedBaseComponents);
            DiscoveredPaletteElementCreationUtilities.AddAllLeafIfRequired(_rootCategory, topLevelSystems.PaletteMergeScript, topLevelSystems.ConnectedComponentCount);
            // Sets the root badge count; the root raises change notifications only when this
            // differs from the previous count.
            _rootCategory.SetNumberOfElementsToDisplay(topLevelSystems.ConnectedComponentCount);
        }

        private static void GeneratePalette(PaletteElementCategory category, IEnumerable<PaletteBaseComponent> components)
        {
            // Clearing first makes a rebuild replace, rather than append to, the elements from the
            // previous build of this category.
            category.ClearElements();
            AddNewElements(category, components);
        }
        
        private static void GeneratePaletteForSubCategory(PaletteTopLevelSystem topLevelSystem, PaletteElementCategory elementCategory)
        {
            var sortedBaseComponents = topLevelSystem.ConnectedComponents
                .OrderBy(p => p, _paletteElementComparer)
                .ToList();

            GeneratePalette(elementCategory, sortedBaseComponents);
            // Here the count passed is the number of this system's connected components, whereas
            // the root passes the collection's ConnectedComponentCount.
            DiscoveredPaletteElementCreationUtilities.AddAllLeafIfRequired(elementCategory, topLevelSystem.PaletteMergeScript, sortedBaseComponents.Count);
        }

        private static void AddNewElements(PaletteElementCategory category, IEnumerable<PaletteBaseComponent> components)
        {
            // Weights restart at 1 in every category and follow the sorted order, so three
            // components receive 1, 2 and 3 in comparer order.
            int weight = 1;
            foreach (var element in components)
            {
                var paletteElement = DiscoveredPaletteElementCreationUtilities.CreateNewElement(element, weight++);
                category.AddElement(paletteElement);
                if (paletteElement is PaletteElementCategory subCategory)
                {
                    // The cast requires that CreateNewElement returns a category only for a
                    // PaletteTopLevelSystem; that system's connected components then fill the
                    // subcategory.
                    GeneratePaletteForSubCategory((PaletteTopLevelSystem)element, subCategory);
                }
            }        
        }
        
        /// <summary>
        /// Shared by every instance and used at both the top level and in each subcategory, so both
        /// levels sort the same way.
        /// </summary>
        private static readonly DiscoveredHardwarePaletteElementComparer _paletteElementComparer = new DiscoveredHardwarePaletteElementComparer();
    }
}
