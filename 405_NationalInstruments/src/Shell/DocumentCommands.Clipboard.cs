using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the clipboard commands 288's data pane binds beside Paste, the document tab's editor switch that
    // 288's data viewer documents take off their tab, and the diagram clean-up command the diagram editors bind.
    public static partial class DocumentCommands
    {
        /// <summary>Copies the selection to the clipboard; routed to the views that hold a selection and bind it.</summary>
        public static readonly ICommandEx Copy = new ShellRoutedCommand
        {
            UniqueId = "Document.Copy",
            Shortcut = new ShellKeyGesture(Key.C, PlatformModifierKeys.Control)
        };

        /// <summary>Cuts the selection to the clipboard; routed to the views that hold a selection and bind it.</summary>
        public static readonly ICommandEx Cut = new ShellRoutedCommand
        {
            UniqueId = "Document.Cut",
            Shortcut = new ShellKeyGesture(Key.X, PlatformModifierKeys.Control)
        };

        /// <summary>The document tab's switch to the document's principal editor.</summary>
        public static readonly ICommandEx SwitchEditor = new ShellRelayCommand
        {
            UniqueId = "Document.SwitchEditor"
        };

        /// <summary>Rearranges the diagram's content; routed to the diagram editors, which bind it by its shortcut (309's
        /// DiagramDocumentEditControl) and place it on their tool bar (381).</summary>
        public static readonly ICommandEx CleanupDiagram = new ShellRoutedCommand
        {
            UniqueId = "Document.CleanupDiagram",
            Shortcut = new ShellKeyGesture(Key.U, PlatformModifierKeys.Control)
        };
    }
}
