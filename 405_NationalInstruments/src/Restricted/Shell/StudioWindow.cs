using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// The application's window as the bars of its template see it: the edit site of the window, whose command content
    /// the bars show. Written new (206's cache exports NationalInstruments.Restricted.Shell.StudioWindow; no part holds
    /// it); the rest of the window (its documents, tool windows and start) comes with the desktop start, a later issue.
    /// </summary>
    [Export(typeof(StudioWindow))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StudioWindow : ContentControl
    {
        private readonly DocumentEditSite _editSite;

        /// <summary>Initializes a new instance of the <see cref="StudioWindow"/> class.</summary>
        /// <param name="host">The composition host of the application.</param>
        [ImportingConstructor]
        public StudioWindow(ICompositionHost host)
        {
            _editSite = new DocumentEditSite(host) { RootVisual = new PlatformVisual(this) };
            DocumentEditSite.SetEditSite(this, _editSite);
            // The window runs the file commands its document manager can: File>New>Project makes a new project (with the
            // default create information). Open, open project and the other routed file commands stay for the feature
            // sets that bind them.
            CommandBindings.Add(new CommandBinding(
                (RoutedCommand)ShellCommands.NewProject,
                (sender, e) => AsyncHelpers.IgnoreAwait(host.GetSharedExportedValueOrDefault<IDocumentManager>().NewProjectAsync(ProjectCreateInfo.Default)),
                (sender, e) => e.CanExecute = host.GetSharedExportedValueOrDefault<IDocumentManager>() != null));
        }

        /// <summary>Gets the command content of the window.</summary>
        public ICommandContentManager CommandContentManager => _editSite.CommandContentManager;
    }
}
