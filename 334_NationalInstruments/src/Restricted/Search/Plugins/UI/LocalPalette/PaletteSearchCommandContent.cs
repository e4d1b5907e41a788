using NationalInstruments.Shell;
using System;
using System.Windows;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Shows the hide local palette serch box command.
    /// </summary>
    [ExportPushCommandContent]
    sealed class PaletteSearchCommandContent : PushCommandContent
    {
        /// <summary>
        /// Occurs when a command content is created for the specified document.
        /// </summary>
        /// <param name="context">Command presentation context.</param>
        /// <param name="document">The document to create command content for.</param>
        public override void CreateCommandContentForDocument(NationalInstruments.Core.ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // Only documents whose active editor has a palette get the shortcut.
            DocumentEditControl documentEditControl = document?.ActiveEditControl;
            // The binding is a single shared instance, so the Contains check keeps it from being
            // added twice when content is created again for the same document.
            if (!string.IsNullOrEmpty(documentEditControl?.EditorInfo?.PaletteIdentifier) 
                && !documentEditControl.InputBindings.Contains(PaletteSearchCommands.TogglePaletteSearchVisibilityInputBinding))
            {
                documentEditControl.InputBindings.Add(PaletteSearchCommands.TogglePaletteSearchVisibilityInputBinding);
            }
        }
    }
}
