using System.Linq;
using System.Windows.Input;
using NationalInstruments.AutoLayout;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 300's hierarchy document makes its clean-up command with it): the clean-up
    // command of a document that lays its diagram out itself, and the scroll that shows the diagram after the layout.

    /// <summary>Makes diagram clean-up commands and shows a cleaned-up diagram.</summary>
    public static class DiagramCleanupCommands
    {
        /// <summary>
        /// Makes a clean-up command with a document's own handlers: a tool bar button with the shell's clean-up shortcut
        /// (that of <see cref="DocumentCommands.CleanupDiagram"/>, Ctrl+U).
        /// </summary>
        /// <param name="execute">Lays the diagram out.</param>
        /// <param name="canExecute">Whether there is a diagram to lay out.</param>
        /// <returns>The command.</returns>
        public static ICommandEx CreateCleanupCommand(ShellRelayCommand.ExecuteHandler execute, ShellRelayCommand.CanExecuteHandler canExecute)
        {
            return new ShellRelayCommand(execute, canExecute)
            {
                UniqueId = "Document.CleanupDiagram.Custom",
                LabelTitle = "Clean Up Diagram",
                UIType = "button",
                Shortcut = new ShellKeyGesture(Key.U, PlatformModifierKeys.Control)
            };
        }

        /// <summary>
        /// After a successful layout, scrolls the designer so that the laid-out diagram's content (the union of its view
        /// elements' bounds) shows.
        /// </summary>
        /// <param name="site">The edit site; its active editor's designer is used when none is given.</param>
        /// <param name="designer">The designer that shows the diagram.</param>
        /// <param name="layoutResult">What the layout did.</param>
        /// <returns>Whether the content was brought into view (false when the layout failed, or there is no designer or
        /// content).</returns>
        public static bool TryBringDiagramIntoView(DocumentEditSite site, DesignerEditControl designer, AutoLayoutResult layoutResult)
        {
            designer = designer ?? site?.ActiveDocumentEditor?.Designer;
            if (designer?.ViewModel == null || layoutResult?.Result != LayoutAlgorithmResult.Success)
            {
                return false;
            }
            var root = designer.ViewModel.RootModel;
            var diagram = root as Diagram ?? root?.Components.OfType<RootDiagram>().FirstOrDefault();
            var bounds = diagram?.Components.OfType<IViewElement>().Select(element => element.Bounds).ToList();
            if (bounds == null || bounds.Count == 0)
            {
                return false;
            }
            var visual = designer.ViewModel.TryGetVisualForModel(diagram);
            designer.BringIntoView(new UIRectangle(visual.IsEmpty ? designer.EditPanel : visual, bounds.Aggregate(SMRect.Union)));
            return true;
        }
    }
}
