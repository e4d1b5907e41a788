using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the edit control sees each context menu made in its content before the content does (the preview
    // create-context-menu event tunnels through it), so an editor can add what every menu of its content offers (381's
    // dataflow diagram control adds the "Running"/"Editing" keyword).
    public partial class DocumentEditControl
    {
        /// <summary>Initializes a new instance of the <see cref="DocumentEditControl"/> class.</summary>
        public DocumentEditControl()
        {
            // Only an editor that adds to its content's menus listens (the base handler does nothing); the listening
            // stands in a method of its own, so an edit control that adds nothing touches no visual support.
            if (GetType().GetMethod(nameof(HandlePreviewCreateContextMenu), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.DeclaringType != typeof(DocumentEditControl))
            {
                ListenToPreviewCreateContextMenu();
            }
        }

        private void ListenToPreviewCreateContextMenu()
        {
            ContextMenuSupport.AddPreviewCreateContextMenuHandler(this, HandlePreviewCreateContextMenu);
        }

        /// <summary>Called when a context menu is being made in the edit control's content, before the content adds
        /// its part; nothing by default.</summary>
        /// <param name="sender">The edit control.</param>
        /// <param name="routedEventArgs">The menu's content (a <see cref="CreateContextMenuRoutedEventArgs"/>).</param>
        protected virtual void HandlePreviewCreateContextMenu(object sender, RoutedEventArgs routedEventArgs)
        {
        }
    }
}
