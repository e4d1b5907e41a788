using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.App;
using NationalInstruments.X3.Model;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.X3VI.Design;

namespace NationalInstruments.X3.TestApp
{
    /// <summary>
    /// Written new: the editor's set-up of its project, which the X3 feature set (139) imports and nothing in the tree
    /// exports. A new project starts with one program, the editor opens the project's programs, and its welcome content
    /// is the lobby (the <see cref="ICreateLobby"/> deployed beside the app), or none.
    /// </summary>
    [Export(typeof(IX3ProjectInitializer))]
    public class ProjectInitializer : IX3ProjectInitializer
    {
        /// <summary>
        /// The name of a new project's program.
        /// </summary>
        public const string FirstProgramName = X3VIDocument.DefaultDocumentName;

        [Import]
        public ICompositionHost Host { get; set; }

        public void Initialize(Project project, string templateProjectPath)
        {
            if (!project.GetDescendantsDepthFirst().OfType<SourceFileReference>().Any())
            {
                // A VI edited as an X3 program (its editor id, by which the document manager binds it and 077's loop
                // names find the programs), under the default target as the project's files are.
                project.DefaultTarget.AddNewSourceFileReference(VirtualInstrument.VIDocumentTypeIdentifier, DocumentTypeStrings.X3VIDocument, new QualifiedName(FirstProgramName));
            }
        }

        public void OpenFilesOnProjectOpen(Project project)
        {
            var documentManager = Host.GetExportedValue<IDocumentManager>();
            foreach (var program in project.GetDescendantsDepthFirst().OfType<SourceFileReference>().ToList())
            {
                documentManager.EditDocument(documentManager.BindDocument(program), false);
            }
        }

        public FrameworkElement CreateWelcomeWindowContent()
        {
            var lobby = Host.GetExportedValueOrDefault<ICreateLobby>();
            return lobby == null ? null : lobby.Create();
        }
    }
}
