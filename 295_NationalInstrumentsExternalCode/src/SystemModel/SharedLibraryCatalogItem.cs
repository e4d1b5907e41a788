using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Xml.Linq;

namespace NationalInstruments.ExternalCode.SystemModel
{
    /// <summary>
    /// Contributes build functionality for the DLL export to the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(SharedLibraryCatalogItem), AccessModifier = CatalogAccessModifier.Ingress)]
    [WithSoftwareMetadata("SharedLibrary", "http://www.ni.com/ExternalCode", "Library.sli", false)]
    internal class SharedLibraryCatalogItem : ICatalogItemExport<SharedLibraryKind>
    {
        /// <summary>
        /// Name of catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("Process.DllLibrary", SharedLibrarySystemModelNamespaceSchema.XmlNamespace.NamespaceName);

        #region SDK Internal

        /// <exclude/>
        [Obsolete("LocalName is going to become private. Use Name or DisplayName instead. (6/29/2016)", false)]
        public const string LocalName = "Process.DllLibrary";

        #endregion SDK Internal

        /// <summary>
        /// Builds a catalog item for SharedLibraryKind processes.
        /// </summary>
        /// <param name="builder">The <see cref="ICatalogItemBuilder"/> with which to build the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // This value matches Name's local name. Renaming one without the other makes the built
            // item's name and Name disagree.
            ICatalogTree tree = builder.CreateCatalogItem(LocalName);
            IProcess process = builder.CreateRootProcess<SharedLibraryKind>(tree, tree.Name);
            // This tags the process with the shared library document type. Unlike the .NET
            // interface item, the builder is called directly without casts.
            builder.SetValue(process, Symbols.DocumentType, SharedLibraryDefinition.ModelDefinitionTypeKeyword);
        }
    }
}
