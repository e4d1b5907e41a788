/*
 * Adds a private catalog entry for MATLAB software, described by MatlabDefinition metadata with a
 * caption of MatlabFunction.mli. Build creates a catalog item named by MatlabKind's local name and
 * a root process of that kind beneath it. It then tags the process with the MatlabDefinition type
 * keyword as its document type.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Matlab.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    [ExportItemToCatalog(typeof(MatlabCatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithSoftwareMetadata(
        typeName: MatlabDefinition.ModelDefinitionTypeLocalName,
        namespaceName: MatlabNamespaceSchema.ParsableNamespaceName,
        caption: "MatlabFunction" + MatlabDefinition.FileExtension,
        applyIfIgnored: false)]
    internal class MatlabCatalogItem : ICatalogItemExport<MatlabKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var catalogTree = builder.CreateCatalogItem(MatlabKind.LocalName);
            var process = builder.CreateRootProcess<MatlabKind>(catalogTree, catalogTree.Name);
            builder.SetValue(process, NationalInstruments.SystemModel.Symbols.DocumentType,
                MatlabDefinition.ModelDefinitionTypeKeyword);
        }

        /// <summary>
        /// XML name pairing the kind's local name with the system model namespace.
        /// </summary>
        public static readonly XName Name = XName.Get(MatlabKind.LocalName, MatlabSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
