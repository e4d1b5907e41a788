/*
 * Builds the palette tree from catalog metadata. Each catalog item becomes a leaf element, and
 * each category the item names is looked up or created, along with that category's own parent
 * categories, recursively. A dictionary keyed by category XName exists for one AddCatalogItems
 * call, so within that call each category is built once and later leaves and subcategories attach
 * to the same instances. A category whose parents do not resolve goes straight into the caller's
 * top-level list. An element with several parent instances is cloned once per instance. With no
 * parent process, published items are used; with one, only the unpublished items that process can
 * adopt.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class CatalogPaletteItemsBuilder
    {
        private ICurator _curator;
        private IMetadataRegistry _metadataRegistry;
        private bool _showAllPaletteCategories;

        public CatalogPaletteItemsBuilder(ICurator curator, IMetadataRegistry metadataRegistry, bool showAllPaletteCategories)
        {
            _curator = curator;
            _metadataRegistry = metadataRegistry;
            _showAllPaletteCategories = showAllPaletteCategories;
        }

        public void AddCatalogItems(IList<PaletteElement> paletteItems, IProcess parent = null)
        {
            // Created per call, so category instances are shared by all items added in this call
            // but not across calls.
            var nameToCategoryMap = new Dictionary<XName, IEnumerable<PaletteElementCategory>>();

            foreach (var metadataItem in parent == null ? GetAllPublishedMetadata() : GetAllAdoptableMetadata(parent))
            {
                var catalogItemName = metadataItem.Key;
                var metadata = metadataItem.Value;

                // When the item's display info lists no parent categories this is NoElement, whose
                // empty ParentCategories makes the next call add nothing, so the item never
                // appears.
                var elementAndParents = CreateLeafPaletteItem(metadata, catalogItemName);
                AddElementToParents(elementAndParents, nameToCategoryMap, paletteItems);
            }

            // Runs after the items so categories already created for them are reused from the map;
            // any remaining exported categories are created empty and, with this flag on, have
            // ShowWhenEmpty set.
            if (_showAllPaletteCategories)
                AddAllPaletteCategories(nameToCategoryMap, paletteItems);
        }

        private IEnumerable<KeyValuePair<XName, CatalogMetadata>> GetAllPublishedMetadata() =>
           _curator.Catalog.GetMetadata()
               .Where(m => m.Value.AccessModifier == CatalogAccessModifier.Published);

        /// <summary>
        /// Lazy iterator: names the factory reports for the parent are looked up in the catalog,
        /// and unknown names (null metadata) and published items are skipped, complementing
        /// GetAllPublishedMetadata.
        /// </summary>
        private IEnumerable<KeyValuePair<XName, CatalogMetadata>> GetAllAdoptableMetadata(IProcess parent)
        {
            foreach (var catalogItemName in parent.ProcessFactory.AdoptableCatalogItems(parent))
            {
                var metadata = _curator.Catalog.GetMetadata(catalogItemName);
                if (metadata != null && metadata.AccessModifier != CatalogAccessModifier.Published)
                    yield return new KeyValuePair<XName, CatalogMetadata>(catalogItemName, metadata);
            }
        }

        /// <summary>
        /// Adds the categories of all palette category exports.
        /// </summary>
        private void AddAllPaletteCategories(Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap,
            IList<PaletteElement> paletteItems)
        {
            var categoryExports = _curator.Host.GetSharedExportedValues<IPaletteCategoryExport>();

            foreach (var categoryExport in categoryExports)
            {
                XName categoryUniqueName;
                // Exports whose type yields no XName from its static name field are skipped
                // without a report.
                if (ExportAttributeReflection.TryGetXNameFromStaticNameField(categoryExport.GetType(), out categoryUniqueName))
                {
                    FindOrCreateCategoryAndParentCategories(
                        categoryUniqueName, nameToCategoryMap, paletteItems);
                }
            }
        }

        private PaletteElementAndParents CreateLeafPaletteItem(CatalogMetadata metadata, XName catalogItemName)
        {
            // The result is used without a null check; an item whose display info has no parent
            // categories gets no palette entry.
            var displayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);
            if (!displayInfo.ParentCategories.Any())
                return PaletteElementAndParents.NoElement;

            var displayName = displayInfo.DisplayName;
            var element = new PaletteElementLeaf(displayName, displayInfo.PaletteIconPath,
                GetMergeScriptText(catalogItemName), catalogItemName.ToString(), displayInfo.Weight);

            if (displayInfo.Synonyms != null)
                element.AddSynonyms(displayInfo.Synonyms);

            element.ShortName = displayInfo.ShortName;

            var tooltip = displayInfo.Tooltip;
            // The tooltip becomes a separate info-tip title only when it is non-empty and differs
            // from the display name.
            if (!string.IsNullOrEmpty(tooltip) && !tooltip.Equals(displayName))
                element.InfoTipTitle = tooltip;

            element.BackgroundImagePath = string.Empty;

            var excludeKeywords = EnumerableHelper.ToEnumerable(LocalizationHelpers.NotLocalized("Replace"));
            element.AddExcludeIfKeywords(BindingKeyword.ToBindingKeywords(excludeKeywords));

            element.ElementId = ContextHelpHelper.GetPaletteHelpId(
                ContextHelpMetadata.GetFrom(metadata), displayName, catalogItemName.LocalName);

            return new PaletteElementAndParents(element, displayInfo.ParentCategories);
        }

        private string GetMergeScriptText(XName catalogItemName)
        {
            // The single ProcessFromCatalog item names the catalog item as {namespace}localName;
            // for example namespace urn:x and local name Foo give XName="{urn:x}Foo".
            var mergeScriptText = @"<pf:MergeScript xmlns:pf=""http://www.ni.com/PlatformFramework"">
                    <pf:MergeItem>
                        <sd:ProcessFromCatalog XName=""{" + catalogItemName.Namespace + @"}" + catalogItemName.LocalName +
                        @""" xmlns:sd=""http://www.ni.com/SystemDesigner/SystemDiagram"" />
                    </pf:MergeItem>
                </pf:MergeScript>";

            return new MergeScriptData(mergeScriptText, string.Empty, "SystemDiagram").MergeText;
        }

        /// <summary>
        /// For each parent category name, resolves every instance of that category and adds a
        /// separate clone to each, returning all clones. Example: parents A and B, where A resolves
        /// to two instances because A itself has two parents, give three clones. If no parent
        /// resolves, the result is empty.
        /// </summary>
        private IEnumerable<PaletteElement> AddElementToParents(PaletteElementAndParents elementAndParents,
            Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap,
            IList<PaletteElement> paletteItems)
        {
            var addedElements = new List<PaletteElement>();

            foreach (var parentCategoryName in elementAndParents.ParentCategories)
            {
                foreach (var parentCategory in FindOrCreateCategoryAndParentCategories(parentCategoryName, nameToCategoryMap, paletteItems))
                {
                    var element = elementAndParents.Element.Clone();
                    parentCategory.AddElement(element);
                    addedElements.Add(element);
                }
            }

            return addedElements;
        }

        /// <summary>
        /// Returns every placed instance of the named category, building it on first request by
        /// recursively resolving its own parents through AddElementToParents.
        /// </summary>
        private IEnumerable<PaletteElementCategory> FindOrCreateCategoryAndParentCategories(XName categoryUniqueName,
            Dictionary<XName, IEnumerable<PaletteElementCategory>> nameToCategoryMap,
            IList<PaletteElement> paletteItems)
        {
            IEnumerable<PaletteElementCategory> existingCategories;
            // A cached hit returns the same instances, so a category named by many items is built
            // once per call.
            nameToCategoryMap.TryGetValue(categoryUniqueName, out existingCategories);
            if (existingCategories != null)
                return existingCategories;

            var categoryAndParents = CreateCategoryPaletteItem(categoryUniqueName);
            // Categories without display info resolve to nothing, and elements aimed at them are
            // dropped; this result is not cached, so the lookup repeats on each request.
            if (categoryAndParents.Element == null)
                return Enumerable.Empty<PaletteElementCategory>();

            var categories = AddElementToParents(categoryAndParents, nameToCategoryMap, paletteItems)
                .Cast<PaletteElementCategory>();
            // When the category has no parents, or none resolves, the original uncloned element
            // becomes a top-level palette item and the category's only instance.
            if (!categories.Any())
            {
                paletteItems.Add(categoryAndParents.Element);
                categories = new[] { categoryAndParents.Element as PaletteElementCategory };
            }

            nameToCategoryMap.Add(categoryUniqueName, categories);
            return categories;
        }

        /// <summary>
        /// Metadata may be null; with no display info the result is NoElement, and an error is
        /// logged only when metadata exists but lacks display info.
        /// </summary>
        private PaletteElementAndParents CreateCategoryPaletteItem(XName categoryUniqueName)
        {
            var metadata = _metadataRegistry.GetMetadata(categoryUniqueName);
            var displayInfo = PaletteDisplayInfoMetadata.GetFrom(metadata);
            if (displayInfo == null)
            {
                if (metadata != null)
                {
                    Log.ReportErrorInternal(3270582696u, string.Format(
                        "Palette category export with XName {0} needs to define a display name using the WithPaletteDisplayInfoMetadata attribute.",
                        categoryUniqueName));
                }
                return PaletteElementAndParents.NoElement;
            }

            var category = new PaletteElementCategory(displayInfo.DisplayName, displayInfo.PaletteIconPath,
                categoryUniqueName.ToString(), displayInfo.Weight);
            // With show-all on, categories stay shown when empty and are not collapsible; with it
            // off, ShowWhenEmpty is false and they are collapsible.
            category.ShowWhenEmpty = _showAllPaletteCategories;
            category.Collapsible = !_showAllPaletteCategories;
            category.BackgroundImagePath = LocalizationHelpers.NotLocalized(
                "/NationalInstruments.MocCommon;component/Resources/Palette/Backgrounds/PaletteCategory_40x40.xml");

            // This category is built and filled like any other but made invisible, so items placed
            // under it stay out of view.
            if (categoryUniqueName == NotInPaletteCategory.Name)
                category.Visible = false;

            category.ElementId = ContextHelpHelper.GetPaletteHelpId(
                ContextHelpMetadata.GetFrom(metadata), displayInfo.DisplayName, categoryUniqueName.LocalName);

            return new PaletteElementAndParents(category, displayInfo.ParentCategories);
        }

        /// <summary>
        /// Pairs a built element with the category names it goes under; NoElement has a null
        /// element and no parents, so AddElementToParents adds nothing for it.
        /// </summary>
        private class PaletteElementAndParents
        {
            public static readonly PaletteElementAndParents NoElement =
                new PaletteElementAndParents(null, Enumerable.Empty<XName>());

            public PaletteElementAndParents(PaletteElement element, IEnumerable<XName> parentCategories)
            {
                Element = element;
                ParentCategories = parentCategories;
            }

            public PaletteElement Element { get; }

            public IEnumerable<XName> ParentCategories { get; }
        }
    }
}
