using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Shell;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// Written new (declared in no part; 200's cache exports it as a document of its own type, made anew for each
    /// document): the document of a package dependencies file (<see cref="SourceModel.PackageDependenciesDefinition"/>).
    /// The distribution document's dependencies alert takes its icon from beside this type
    /// (Resources/PackageDependenciesDocument_Alert_Info_16x16.xml, a blank placeholder image).
    /// </summary>
    [Export(typeof(PackageDependenciesDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PackageDependenciesDocument : DefinitionDocument
    {
        /// <summary>
        /// Gets no editor: the tree holds no editor of the package dependencies file.
        /// </summary>
        /// <returns>An empty list.</returns>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            return Enumerable.Empty<IDocumentEditControlInfo>();
        }
    }
}
