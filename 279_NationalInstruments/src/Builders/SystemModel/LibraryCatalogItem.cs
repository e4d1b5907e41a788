/*
 * Registers a private catalog entry for Library software components, tagged with the Library.gcomp
 * software metadata and the Library component type. Build creates a catalog item, then a root
 * LibraryKind process under it with the same local name, and marks that process as a component
 * definition document.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using System.Xml.Linq;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Restricted.Builders.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// Represents the catalog item for a Library software component.
    /// </summary>
    [ExportItemToCatalog(typeof(LibraryCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithSoftwareMetadata("ComponentDefinition", "Library.gcomp", false)]
    [WithComponentMetadata(ComponentType.Library)]
    public class LibraryCatalogItem : ICatalogItemExport<LibraryKind>
    {
        /// <summary>
        /// The name of the item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, BuildersSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Matches the local part and namespace of LibraryKind.Name, and Name and both built items
        /// use it, so it changes only together with the kind.
        /// </summary>
        internal const string LocalName = "Process.LibraryComponent";

        /// <summary>
        /// The display name of the item.
        /// </summary>
        public static readonly string DisplayName = LocalizedStrings.ComponentTypeLibrary;

        ///<inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            var root = builder.CreateCatalogItem(LocalName);

            var process = builder.CreateRootProcess<LibraryKind>(root, LocalName);
            // The Application catalog item sets the same keyword, so both kinds share one document
            // type.
            builder.SetValue(process, Symbols.DocumentType, ComponentDefinition.ModelDefinitionTypeKeyword);
        }
    }
}
