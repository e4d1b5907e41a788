/*
 * Turns catalog metadata into palette entries: each published catalog item, either all of them or
 * only those a given parent process can adopt, becomes a leaf, and a clone of it is placed in
 * every category its display metadata names. Categories are created on demand from registry
 * metadata and placed recursively into their own parent categories; one that fits under no
 * existing category goes into the top-level list. A name-to-instances map, local to one
 * AddCatalogItems call, keeps each category from being built twice. With showAllPaletteCategories,
 * every exported category is also created, shown when empty and not collapsible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class CatalogPaletteItemsBuilder
    {
        /// <summary>
        /// Background image applied to every category; leaves get an empty background path instead.
        /// </summary>
        private const string PaletteCategoryBackground = "/NationalInstruments.MocCommon;component/Resources/Palette/Backgrounds/PaletteCategory_40x40.xml";

        public CatalogPaletteItemsBuilder(ICurator curator, IMetadataRegistry metadataRegistry, bool showAllPaletteCategories)
        {
            _curator = curator;
            _metadataRegistry = metadataRegistry;
            _showAllPaletteCategories = showAllPaletteCategories;
        }

        /// <summary>
        /// paletteItems only receives top-level categories; leaves go inside categories, and an
        /// item naming no parent category is not added anywhere.
        /// </summary>
        public void AddCatalogItems(IList<PaletteElement> paletteItems, IProcess parent = null)
        {
            var nameToCategoryMap = new Dictionary<XName, IEnumerable<PaletteElementCategory>>();
            var metadataSource = parent == null ? GetAllPublishedMetadata() : GetAllAdoptableMetadata(parent);
            foreach (var (key, value) in metadataSource)
            {
                var elementAndParents = CreateLeafPaletteItem(value, key);
                AddElementToParents(elementAndParents, nameToCategoryMap, paletteItems);
            }

            if (_showAllPaletteCategories)
            {
                AddAllPaletteCategories(nameToCategoryMap, paletteItems);
            }
        }

        private IEnumerable<KeyValuePair<XName, CatalogMetadata>> GetAllPublishedMetadata()
        {
            return _curator.Catalog.GetMetadata().Where(m => m.Value.AccessModifier == CatalogAccessModifier.Published);
        }

        private IEnumerable<KeyValuePair<XName, CatalogMetadata>> GetAllAdoptableMetadata(IProcess parent)
        {
            // GetMetadata will prune a list which means doing ETW logging for every catalog adoption probe. This will eventually implode.
            foreach (var name in parent.ProcessFactory.AdoptableCatalogItems(parent))
            {
                // Items are looked up one by one; a name with no metadata yields null and fails
                // the Published check.
                var metadata = _curator.Catalog.GetMetadata(name);
                if (metadata?.AccessModifier == CatalogAccessModifier.Published)
                {
                    yield return new KeyValuePair<XName, CatalogMetadata>(name, metadata);
                }
            }
        }

        private void AddAllPaletteCategories(Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap, IList<PaletteElement> paletteItems)
        {
            var categoryExports = _curator.Host.GetSharedExportedValues<IPaletteCategoryExport>();
            foreach (var categoryExport in categoryExports)
            {
                // Exports whose type gives no XName from its static name field are skipped without
                // notice.
                if (ExportAttributeReflection.TryGetXNameFromStaticNameField(categoryExport.GetType(), out var categoryUniqueName))
                {
                    FindOrCreateCategoryAndParentCategories(categoryUniqueName, nameToCategoryMap, paletteItems);
                }
            }
        }

        private PaletteElementAndParents CreateLeafPaletteItem(CatalogMetadata metadata, XName catalogItemName)
        {
            var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);
            var parentCategories = paletteDisplayInfo.ParentCategories;
            if (!parentCategories.Any())
            {
                // NoElement has no parents, so AddElementToParents adds nothing for it.
                return PaletteElementAndParents.NoElement;
            }

            var name = paletteDisplayInfo.DisplayName;
            var paletteElement = new PaletteElementLeaf(name, paletteDisplayInfo.PaletteIconPath, GetMergeScriptText(catalogItemName), catalogItemName.ToString(), paletteDisplayInfo.Weight);

            if (paletteDisplayInfo.Synonyms != null)
            {
                paletteElement.AddSynonyms(paletteDisplayInfo.Synonyms);
            }

            paletteElement.ShortName = paletteDisplayInfo.ShortName;

            var tooltip = paletteDisplayInfo.Tooltip;
            // The tooltip becomes the info-tip title only when it is non-empty and differs from
            // the display name.
            if (!string.IsNullOrEmpty(tooltip) && !tooltip.Equals(name))
            {
                paletteElement.InfoTipTitle = tooltip;
            }

            paletteElement.BackgroundImagePath = string.Empty;
            IEnumerable<string> excludeKeywords = "Replace".ToEnumerable();
            paletteElement.AddExcludeIfKeywords(BindingKeyword.ToBindingKeywords(excludeKeywords));
            paletteElement.ElementId = ContextHelpHelper.GetPaletteHelpId(ContextHelpMetadata.GetFrom(metadata), name, catalogItemName.LocalName);
            return new PaletteElementAndParents(paletteElement, parentCategories);
        }

        private string GetMergeScriptText(XName catalogItemName)
        {
            // The tripled braces produce literal braces around the namespace, so namespace "urn:a"
            // with local name "Pump" gives XName="{urn:a}Pump", the expanded XName form.
            const string adoptionScriptTemplate = @"<pf:MergeScript xmlns:pf=""http://www.ni.com/PlatformFramework"">
                    <pf:MergeItem>
                        <sd:ProcessFromCatalog XName=""{{{0}}}{1}"" xmlns:sd=""http://www.ni.com/SystemDesigner/SystemDiagram"" />
                    </pf:MergeItem>
                </pf:MergeScript>";

            return new MergeScriptData(
                string.Format(adoptionScriptTemplate, catalogItemName.Namespace, catalogItemName.LocalName),
                string.Empty,
                "SystemDiagram").MergeText!;
        }

        /// <summary>
        /// Returns the clones so a category being built can use them as its own instances; parents
        /// A (two instances) and B (one) give three clones.
        /// </summary>
        private IEnumerable<PaletteElement> AddElementToParents(PaletteElementAndParents elementAndParents, Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap, IList<PaletteElement> paletteItems)
        {
            var createdPaletteElements = new List<PaletteElement>();
            foreach (var parentCategory in elementAndParents.ParentCategories)
            {
                var paletteCategories = FindOrCreateCategoryAndParentCategories(parentCategory, nameToCategoryMap, paletteItems);
                foreach (var paletteCategory in paletteCategories)
                {
                    // We need to clone a new palette element for each parent category
                    var createdPaletteElement = elementAndParents.Element.Clone();
                    paletteCategory.AddElement(createdPaletteElement);
                    createdPaletteElements.Add(createdPaletteElement);
                }
            }
            return createdPaletteElements;
        }

        private IEnumerable<PaletteElementCategory> FindOrCreateCategoryAndParentCategories(XName categoryUniqueName, Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap, IList<PaletteElement> paletteItems)
        {
            // A category already built is reused with all its instances.
            nameToCategoryMap.TryGetValue(categoryUniqueName, out var existingChain);
            if (existingChain != null)
            {
                return existingChain;
            }

            var categoryPaletteItem = CreateCategoryPaletteItem(categoryUniqueName);
            if (categoryPaletteItem.Element == null)
            {
                // A category without display metadata is skipped, so anything placed under it is
                // dropped from that branch.
                return Enumerable.Empty<PaletteElementCategory>();
            }

            // Recurses into the category's own parents; the clones made are categories, so the
            // cast holds.
            var createdPaletteElements = AddElementToParents(categoryPaletteItem, nameToCategoryMap, paletteItems).Cast<PaletteElementCategory>();
            // If we weren't able to add this category to any existing categories,
            // then we add it to the root-level chain
            if (!createdPaletteElements.Any())
            {
                paletteItems.Add(categoryPaletteItem.Element);
                createdPaletteElements = new[] { categoryPaletteItem.Element as PaletteElementCategory };
            }
            // Recorded only after the category is placed, so later items under the same name reuse
            // these instances.
            nameToCategoryMap.Add(categoryUniqueName, createdPaletteElements!);
            return createdPaletteElements!;
        }

        private PaletteElementAndParents CreateCategoryPaletteItem(XName categoryUniqueName)
        {
            var categoryExportMetadata = _metadataRegistry.GetMetadata(categoryUniqueName);
            var paletteDisplayMetadata = PaletteDisplayInfoMetadata.GetFrom(categoryExportMetadata);
            if (paletteDisplayMetadata == null)
            {
                // Only a known export lacking display info is logged; an unknown name is skipped
                // silently.
                if (categoryExportMetadata != null)
                {
                    Log.ReportErrorInternal(3270582696u, $"Palette category export with XName {categoryUniqueName} needs to define a display name using the WithPaletteDisplayInfoMetadata attribute.");
                }
                return PaletteElementAndParents.NoElement;
            }

            var category = new PaletteElementCategory(paletteDisplayMetadata.DisplayName, paletteDisplayMetadata.PaletteIconPath, categoryUniqueName.ToString(), paletteDisplayMetadata.Weight);
            // When showing all categories, empty categories stay visible and cannot be collapsed.
            category.ShowWhenEmpty = _showAllPaletteCategories;
            category.Collapsible = !_showAllPaletteCategories;
            category.BackgroundImagePath = PaletteCategoryBackground;
            if (categoryUniqueName == NotInPaletteCategory.Name)
            {
                // The NotInPaletteCategory category is built but hidden, so items filed under it
                // stay out of view.
                category.Visible = false;
            }
            category.ElementId = ContextHelpHelper.GetPaletteHelpId(ContextHelpMetadata.GetFrom(categoryExportMetadata), paletteDisplayMetadata.DisplayName, categoryUniqueName.LocalName);
            return new PaletteElementAndParents(category, paletteDisplayMetadata.ParentCategories);
        }

        private readonly ICurator _curator;
        private readonly IMetadataRegistry _metadataRegistry;
        private readonly bool _showAllPaletteCategories;

        /// <summary>
        /// Pairs a palette element with the category names it must be placed under.
        /// </summary>
        private sealed class PaletteElementAndParents
        {
            public PaletteElementAndParents(PaletteElement element, IEnumerable<XName> parentCategories)
            {
                Element = element;
                ParentCategories = parentCategories;
            }
            public PaletteElement Element
            {
                get;
            }

            public IEnumerable<XName> ParentCategories
            {
                get;
            }

            /// <summary>
            /// Shared sentinel with a null element and no parents, meaning nothing to place.
            /// </summary>
            public static readonly PaletteElementAndParents NoElement = new PaletteElementAndParents(null, Enumerable.Empty<XName>());
        }
    }
}
