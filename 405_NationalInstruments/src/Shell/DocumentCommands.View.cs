using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 309, 341, 238 and 267 put them on their context menus and bind
    // them): the document's standard view and selection commands, routed to the edit controls and views that bind them,
    // as the clipboard commands are.
    public static partial class DocumentCommands
    {
        /// <summary>Shows the properties of the selection; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowSelectionPropertiesCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowSelectionProperties"
        };

        /// <summary>Adds <see cref="ShowSelectionPropertiesCommand"/> to a selection's context menu, last (after the show
        /// in palette item), when something is selected.</summary>
        /// <param name="args">The context menu being made.</param>
        public static void AddPropertiesCommandToContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            if (args?.Selection?.Any() == true)
            {
                args.Add(ShowSelectionPropertiesCommand.SetWeight(0.9));
            }
        }

        /// <summary>Shows the properties of the document; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowDocumentPropertiesCommand = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowDocumentProperties"
        };

        /// <summary>Shows the errors and warnings of the document; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowErrors = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowErrors"
        };

        /// <summary>Shows the compile warnings of the document; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowCompileWarnings = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowCompileWarnings"
        };

        /// <summary>Shows the deployment warnings of the document; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowDeploymentWarnings = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowDeploymentWarnings"
        };

        /// <summary>Shows or hides the editor's grid lines; routed to the editors that bind it.</summary>
        public static readonly ICommandEx ShowGridlines = new ShellRoutedCommand
        {
            UniqueId = "Document.ShowGridlines"
        };

        /// <summary>Selects everything in the editor; routed to the views that bind it.</summary>
        public static readonly ICommandEx SelectAll = new ShellRoutedCommand
        {
            UniqueId = "Document.SelectAll",
            Shortcut = new ShellKeyGesture(Key.A, PlatformModifierKeys.Control)
        };

        /// <summary>Deletes backwards (the Backspace key); routed to the views that bind it.</summary>
        public static readonly ICommandEx Backspace = new ShellRoutedCommand
        {
            UniqueId = "Document.Backspace",
            Shortcut = new ShellKeyGesture(Key.Back, PlatformModifierKeys.None)
        };

        /// <summary>
        /// Doubles each underscore of a text shown in a menu item's label, so that the menu shows the underscores instead of
        /// taking the one before a letter for its access key (212's compare command shows a document's name so).
        /// </summary>
        /// <param name="text">The text; null gives null.</param>
        /// <returns>The text with each underscore doubled.</returns>
        public static string FormatUnderscoreStringForMenuItem(string text)
        {
            return text?.Replace("_", "__");
        }
    }
}
