using System.ComponentModel.Composition;

using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Design
{
    /// <summary>
    /// Used for defining plug-ins so that you can select items from the Local Palette
    /// Search Palette window.
    /// </summary>
    [Export(typeof(HitActions))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [HitActionsMetadata("Palette::All")]
    public class LocalPaletteActionPlugin : PaletteActionPlugin
    {
        /// <summary>
        /// Gets the search source.
        /// </summary>
        protected override  string SearchSource
        {
            get
            {
                // This string tags hits and actions as coming from the local search pane; the
                // unified pane uses "UnifiedSearchPalette".
                return "LocalSearchPalette";
            }
        }

        /// <summary>
        /// Gets the clipboard data format.
        /// </summary>
        public override string ClipboardDataFormat
        {
            get
            {
                // Both this property and PaletteIdentifier follow whichever document editor is
                // active when they are read, so their values change as the user moves between
                // editors.
                DocumentEditControl activeEditor = DocumentEditSite.GuessEditSite(Host)?.ActiveDocumentEditor;
                if (activeEditor != null)
                {
                    return activeEditor.EditorInfo.ClipboardDataFormat;
                }

                // With no active editor an empty format is returned instead of null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the palette identifier.
        /// </summary>
        public override string PaletteIdentifier
        {
            get
            {
                // Stays empty when no editor is active, so callers always receive a non-null
                // identifier.
                string paletteIdentifier = string.Empty;
                DocumentEditControl editorControl = DocumentEditSite.GuessEditSite(Host)?.ActiveDocumentEditor;
                if (editorControl != null)
                {
                    paletteIdentifier = editorControl.ViewModel.PaletteIdentifier;
                }

                return paletteIdentifier;
            }
        }
    }
}
