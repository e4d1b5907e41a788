using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

// Written new: the shell's GetDocument extension, which 059's DocumentManager.BindDocument(SourceFile), 090's
// project explorer and DocumentEditSite call; no part of the tree declares it.
namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Finds the documents of a project's files.
    /// </summary>
    public static class DocumentExtensions
    {
        /// <summary>
        /// Gets the document of a file of the project (the one already bound to its item, or a new one), or null
        /// when no item of the project references the file.
        /// </summary>
        public static Document GetDocument(this Project project, SourceFile sourceFile)
        {
            if (project == null || sourceFile == null)
            {
                return null;
            }
            var envoy = project.AllFiles.OfType<DefinitionReference>().FirstOrDefault(item => item.ReferencedFile == sourceFile);
            return envoy != null ? project.Host.CompositionContainer.GetExportedValue<IDocumentManager>().BindDocument(envoy) : null;
        }
    }
}
