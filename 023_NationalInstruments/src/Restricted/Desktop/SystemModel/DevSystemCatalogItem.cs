using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// The catalog entry is private, and the display info places it in NotInPaletteCategory, so
    /// this system type does not appear as a normal palette item.
    /// </summary>
    [ExportItemToCatalog(typeof(DevSystemCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    internal class DevSystemCatalogItem : ICatalogItemExport<DevSystemKind>
    {
        /// <summary>
        /// The type's definition name
        /// </summary>
        public const string LocalName = DevSystem.ModelDefinitionTypeLocalName;

        /// <summary>
        /// XName of this user module.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel");

        /// <summary>
        /// Builds a catalog item with the specified information using specified catalog item builder.
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // Add the catalog item.
            var itemTree = builder.CreateCatalogItem(LocalName);

            // Add the root Process DevSystem.
            var rootProcess = builder.CreateRootProcess<DevSystemKind>(itemTree, itemTree.Name);

            // set alias name property
            builder.SetValue(rootProcess, NationalInstruments.SystemModel.Symbols.AliasName, LocalName);

            // set platform type to the default HostPlatformType
            builder.SetValue(rootProcess, NationalInstruments.SystemModel.PlatformSymbols.PlatformType, NationalInstruments.SystemModel.PlatformTypeConstants.HostPlatformXName);
            
            // set cardinality to multiple
            builder.SetValue(rootProcess, NationalInstruments.SystemModel.Symbols.TopLevelCardinality, Cardinality.Many);

            // Setting this default to false will expose two new properties called "Show In Diagram" and "Show In Palette"
            builder.SetValue(rootProcess,  NationalInstruments.MetaDiagram.SourceModel.SystemDocumentSymbols.ShowInDiagram, false);
            // Both flags are written as false. As the comment above says, this exposes the "Show
            // In Diagram" and "Show In Palette" properties.
            builder.SetValue(rootProcess,  NationalInstruments.MetaDiagram.SourceModel.SystemDocumentSymbols.ShowInPalette, false);
        }
    }
}
