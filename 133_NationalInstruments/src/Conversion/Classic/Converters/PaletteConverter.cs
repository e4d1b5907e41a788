/*
 * Builds a new palette definition from a classic palette file. The converter creates a root
 * category named after the palette and carrying its icon, then hands the file's menu items to the
 * nested PaletteCreator, which walks them depth-first. Leaf items become palette leaves pointing
 * at converted .gvi targets, snapshot items become nested subcategories, and linked palettes are
 * expanded in place by reading the linked file's own conversion entry. Each model change happens
 * inside a user transaction on a transaction manager, and problems are logged to the top-level
 * palette's error log instead of stopping the conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.Conversion.Classic.Palette;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Palette;
using NationalInstruments.SourceModel;

using ClassicPaletteFile = NationalInstruments.Restricted.Conversion.Classic.Palette.PaletteFile;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converter class for Palette files.
    /// </summary>
    public class PaletteConverter : DefinitionGeneratingConverter
    {
        /// <summary>
        /// Classic palette being converted. It is null when the entry's classic file is not a
        /// palette, because of the 'as' cast.
        /// </summary>
        private readonly ClassicPaletteFile _file;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteConverter"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="conversionEntry">The conversion entry.</param>
        public PaletteConverter(ICompositionHost host, ConversionEntry conversionEntry)
            : base(host, conversionEntry)
        {
            _file = conversionEntry.ClassicFile as ClassicPaletteFile;
        }
        
        /// <summary>
        /// Converts the internal asynchronous.
        /// </summary>
        protected override Task ConvertInternalAsync()
        {
            // The work runs synchronously, and the method returns an already completed task once
            // the items have been added.
            var definition = GetDefinition<PaletteDefinition>();
            var createInfo = new ElementCreateInfo(Host);
            var paletteRoot = SourceModel.PaletteContentCategory.Create(createInfo);

            // The root category is created outside the transaction, then attached and configured
            // inside it. Its unique id is computed only after AddChild has placed it under the
            // definition.
            definition.TransactionManager.TransactUser("Set up root category", () =>
            {
                definition.PaletteBaseName = "Diagram";
                definition.AddChild(paletteRoot);
                paletteRoot.Display = _file.PaletteName;
                paletteRoot.UniqueId = PaletteConverterHelpers.GetCategoryUniqueId(paletteRoot);
                // The icon is converted at 40 by 40 pixels only when the classic palette carries
                // icon data; otherwise no icon is set on the root.
                if (_file.IconData != null)
                    NationalInstruments.Restricted.Conversion.Classic.Converters.IconConverter.ConvertPaletteContentIcon(paletteRoot, Host, _file.IconData, new System.Drawing.Size(40, 40));
            });
            // The same entry is passed both as the entry that receives messages and as the entry
            // whose file and dependencies are read, because at the top level they are the same
            // palette.
            new PaletteCreator(ConversionEntry, ConversionEntry).PopulateCategoryWithItems(paletteRoot, _file.Items);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Reports the palette document's model definition type as the kind of definition this
        /// converter produces.
        /// </summary>
        public override BindingKeyword NextGenModelDefinitionType
        {
            get { return SourceModel.PaletteDocument.ModelDefinitionType; }
        }
        
        /// <summary>
        /// Turns classic menu items into palette content under a given category. Messages go to
        /// _convertedPaletteConversionEntry, the palette being converted. Paths are resolved
        /// against the file of _contentConversionEntry and looked up among that entry's
        /// dependencies. The two entries differ only when a creator is expanding a linked palette.
        /// </summary>
        private class PaletteCreator
        {
            private readonly ConversionEntry _convertedPaletteConversionEntry;
            private readonly ConversionEntry _contentConversionEntry;
            private readonly ClassicPaletteFile _file;

            public PaletteCreator(ConversionEntry convertedPaletteConversionEntry, ConversionEntry contentConversionEntry)
            {
                _convertedPaletteConversionEntry = convertedPaletteConversionEntry;
                _contentConversionEntry = contentConversionEntry;
                _file = (ClassicPaletteFile)_contentConversionEntry.ClassicFile;
            }

            public void PopulateCategoryWithItems(PaletteContentCategory category, IEnumerable<MenuItem> items)
            {
                // Items are added in their listed order. An item that matches none of the four
                // handled kinds is skipped without a message.
                foreach (var item in items)
                {
                    var leafItem = item as LeafMenuItem;
                    var snapshotItem = item as SnapshotPaletteItem;
                    var linkedItemItem = item as LinkedPaletteMenuItem;
                    var unsupportedItem = item as UnsupportedMenuItem;

                    if (leafItem != null)
                        AddLeafToCategory(leafItem, category);
                    else if (snapshotItem != null)
                    {
                        // A snapshot item becomes a subcategory that this same creator fills
                        // recursively, so the nesting depth follows the classic menu tree.
                        var subcategory = AddCategoryToCategoryFromItem(snapshotItem, category, snapshotItem.DisplayName);
                        PopulateCategoryWithItems(subcategory, snapshotItem.MenuItems);
                    }
                    else if (linkedItemItem != null)
                    {
                        LVPath linkedPalettePath;
                        // The link is resolved relative to the current content file, then matched
                        // by disk path against that file's conversion dependencies.
                        if (_file.TryResolvePath(linkedItemItem.Path, out linkedPalettePath))
                        {
                            var linkedDependency = _contentConversionEntry.Dependencies.FirstOrDefault(
                                d => d.ConversionEntry.ClassicFileDiskPath == linkedPalettePath);
                            // The linked palette is expanded only when a matching dependency entry
                            // exists and its conversion was not aborted. When the path does not
                            // resolve or no entry matches, nothing is added and nothing is logged.
                            if (linkedDependency.ConversionEntry != null && !linkedDependency.ConversionEntry.Aborted)
                            {
                                var linkedPalette = (ClassicPaletteFile)linkedDependency.ConversionEntry.ClassicFile;
                                // The new creator keeps the original entry for messages but reads
                                // paths and dependencies from the linked palette's entry, so
                                // nested links resolve relative to the linked file.
                                var paletteCreator = new PaletteCreator(_convertedPaletteConversionEntry, linkedDependency.ConversionEntry);
                                // The item's own display name wins; if it is empty, the linked
                                // palette's name is used instead.
                                var displayName = !string.IsNullOrEmpty(linkedItemItem.DisplayName) ? linkedItemItem.DisplayName : linkedPalette.PaletteName;
                                var subcategory = AddCategoryToCategoryFromItem(linkedItemItem, category, displayName);
                                if (linkedPalette.IconData != null)
                                    category.TransactionManager.TransactUser("Set category icon", () => 
                                        NationalInstruments.Restricted.Conversion.Classic.Converters.IconConverter.ConvertPaletteContentIcon(subcategory, linkedPalette.Host, linkedPalette.IconData, new System.Drawing.Size(40, 40)));

                                paletteCreator.PopulateCategoryWithItems(subcategory, linkedPalette.Items);
                            }
                        }
                        
                    }
                    else if (unsupportedItem != null)
                    {
                        // Unsupported items are reported by display name and otherwise dropped.
                        _convertedPaletteConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PaletteItemNotSupported(unsupportedItem.DisplayName));
                    }
                }
            }
            
            /// <summary>
            /// Finds the call target for a leaf item and, if the target is a .gvi, adds a
            /// PaletteContentLeaf under the category. Built-in items go through the mapping
            /// manager, while other items are looked up among the content entry's converted
            /// dependencies.
            /// </summary>
            private void AddLeafToCategory(LeafMenuItem leafItem, PaletteContentCategory category)
            {
                var target = QualifiedName.Empty;
                // The major number of the classic file's version is passed to both the built-in
                // check and the mapping lookup.
                var majorRevision = (int)_file.Version.Major;
                if (ClassicConversionHelpers.ShouldUseBuiltInEquivalent(leafItem.Path, QualifiedName.Empty, majorRevision, _file.Host))
                {
                    MappingTarget mapping;
                    // If no mapping is found, the target stays empty and the leaf is reported as
                    // unsupported further down. A mapping whose selected target is not a
                    // file-qualified name is also reported here.
                    if (_file.Host.GetSharedExportedValue<MappingManager>().TryFindFileMapping(leafItem.Path, QualifiedName.Empty, majorRevision, out mapping))
                    {
                        var fileNameTarget = VICallTargetGroup.SelectTarget(mapping, true) as FileQualifiedNameTarget;
                        if (fileNameTarget != null)
                            target = fileNameTarget.QualifiedName;
                        else
                        {
                            _convertedPaletteConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.MappedPaletteItemNotSupported(leafItem.DisplayName, leafItem.Path.ToString()));
                        }
                    }
                }
                else
                {
                    LVPath itemPath;
                    // An unresolvable path gives a null dependency rather than a lookup.
                    ConversionEntry dependency = _file.TryResolvePath(leafItem.Path, out itemPath)
                        ? _contentConversionEntry.Dependencies.FirstOrDefault(d => d.ConversionEntry.ClassicFileDiskPath == itemPath).ConversionEntry
                        : null;
                    // For a polymorphic VI, the leaf is pointed at the poly VI's first dependency
                    // instead, and a message records the substitution.
                    if (dependency?.ClassicFileType is ClassicPolyVIType)
                    {
                        dependency = dependency.Dependencies.FirstOrDefault().ConversionEntry;
                        if (dependency != null)
                        {
                            _convertedPaletteConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PolymorphicVIPaletteItemReplacedWithInstance(leafItem.DisplayName, dependency.NextGenFileName));
                        }
                    }
                    

                    // Only a converted VI that was not aborted gives a target. The target is the
                    // converter's relative dependency name when one is available, and otherwise a
                    // name built from the new file name.
                    if (dependency?.ClassicFileType is ClassicVIType && !dependency.Aborted)
                        target = (dependency.Converter as DefinitionGeneratingConverter)?.RelativeDependencyName ?? new QualifiedName(dependency.NextGenFileName);
                    else
                    {
                        // An item that is not found leaves target empty, so it also receives the
                        // unsupported message at the end.
                        _convertedPaletteConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PaletteItemNotFound(leafItem.Path.ToString(), leafItem.DisplayName));
                    }
                }
                // Only targets whose last segment ends in .gvi, compared case-sensitively, become
                // leaves. For example, a target ending in Add.gvi is kept, while one ending in
                // Add.GVI is reported as unsupported.
                if (!target.IsEmpty && target.Last.EndsWith(".gvi", StringComparison.Ordinal))
                {
                    var paletteLeaf = SourceModel.PaletteContentLeaf.Create(new ElementCreateInfo(_file.Host));
                    paletteLeaf.MethodTarget = target;
                    var displayName = GetDisplayName(leafItem);
                    // When no display name is available, the leaf shows the last segment of its
                    // target, such as Add.gvi.
                    paletteLeaf.Display = string.IsNullOrEmpty(displayName) ? paletteLeaf.MethodTarget.Last : displayName;

                    category.TransactionManager.TransactUser("Create palette leaf", () => category.AddChild(paletteLeaf));
                }
                else
                {
                    _convertedPaletteConversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.PaletteItemNotSupported(leafItem.DisplayName));
                }
            }

            /// <summary>
            /// For example, DisplayName and FileName both Add.vi gives Add. DisplayName Sum with
            /// FileName Add.vi gives Sum. A null item or a null display name gives null.
            /// </summary>
            private string GetDisplayName(MenuItem menuItem)
            {
                return menuItem?.DisplayName?.Equals(menuItem.FileName) == true
                    ? LongPath.GetFileNameWithoutExtension(menuItem.FileName)
                    : menuItem?.DisplayName;
            }
            
            /// <summary>
            /// Creates a category with the given display text and attaches it in one transaction.
            /// The unique id is assigned after AddChild has placed the category under its parent.
            /// </summary>
            private SourceModel.PaletteContentCategory AddCategoryToCategoryFromItem(MenuItem snapshotItem, SourceModel.PaletteContentCategory category, string displayName)
            {
                var createInfo = new ElementCreateInfo(_file.Host);
                var subcategory = SourceModel.PaletteContentCategory.Create(createInfo);
                subcategory.Display = displayName;
                category.TransactionManager.TransactUser("Create palette category", () =>
                {
                    category.AddChild(subcategory);
                    subcategory.UniqueId =  PaletteConverterHelpers.GetCategoryUniqueId(subcategory);
                });
                return subcategory;
            }
        }
    }
}
