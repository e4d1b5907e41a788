/*
 * Adapts the palette hit actions for the unified search pane. It reports its own search source,
 * decides whether the palette category is offered, and handles the "see all matches" button. The
 * category is Ready only when the active edit site has a visible editor whose palette identifier
 * equals this plugin's, and that editor's designer has an unlocked docked palette. "See all
 * matches" reads the query from the hit, brings the first matching editor of the active document
 * into view, and then runs the imported local palette search on the active document.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Base class for PaletteActionPlugin, can be used for the LocalPalette on SearchPane
    /// </summary>
    public abstract class PaletteActionPluginForUnifiedSearchPane : Restricted.Design.PaletteActionPlugin
    {
        /// <summary>
        /// Gets the search source.
        /// </summary>
        protected override string SearchSource
        {
            get
            {
                return "UnifiedSearchPalette";
            }
        }

        /// <summary>
        /// Set search provider for local search.
        /// </summary>
        [Import(typeof(LocalPaletteSearchProvider))]
        internal LocalPaletteSearchProvider PaletteSearchProvider { get; set; }

        /// <inheritdoc/>
        public override PreferredCategoryStatus PreferredCategoryStatus
        {
            get
            {
                // A missing edit site gives null here through the null-conditional, so the getter
                // falls through to DisabledPerPreferences.
                var activeEditorControl = DocumentEditSite.GuessEditSite(Host)?.EditControl;
                if (activeEditorControl != null)
                {
                    var activeVisibleEditControl = activeEditorControl.VisibleEditControls.FirstOrDefault(editor => editor.EditorInfo.PaletteIdentifier == PaletteIdentifier);
                    if (activeVisibleEditControl != null)
                    {
                        var editor = activeVisibleEditControl.Designer;
                        if (editor != null && editor.ViewModel != null)
                        {
                            var dockedPalette = editor.ViewModel.DockedPaletteViewModel;
                            if (dockedPalette != null && !dockedPalette.IsDocumentLocked)
                            {
                                return PreferredCategoryStatus.Ready;
                            }
                        }
                    }
                }

                // Any missing link in the chain ends here: no edit site, no matching visible
                // editor, no designer or view model, or no docked palette. A locked document ends
                // here too.
                return PreferredCategoryStatus.DisabledPerPreferences;
            }
        }

        /// <inheritdoc/>
        public override async Task InvokeExtendedActionAsync(Guid id, IHit hit)
        {
            // The base action runs first for every id, so the branch below adds to it rather than
            // replacing it.
            await base.InvokeExtendedActionAsync(id, hit);

            if (id == SearchActionIdentifiers.ClickSeeAllMatchesButtonId)
            {
                if (hit.Properties == null)
                {
                    return;
                }

                // A query value that is not a string reaches the palette search as null through
                // the "as" cast.
                if (hit.Properties.TryGetValue("query", out object queryString))
                {
                    var documentEditor = DocumentEditSite.GuessEditSite(Host);
                    if (documentEditor == null || documentEditor.ActiveEditors == null)
                    {
                        return;
                    }

                    // An editor matches when its palette identifier contains this plugin's
                    // identifier. When that identifier is null or empty, the editor's name is
                    // tested instead.
                    foreach (var editor in from editorInfo in documentEditor.ActiveDocument.Editors.Select(editor => editor.EditorInfo)
                                           where string.IsNullOrEmpty(editorInfo.PaletteIdentifier) ? editorInfo.Name.Contains(this.PaletteIdentifier) : editorInfo.PaletteIdentifier.Contains(this.PaletteIdentifier)
                                           select editorInfo)
                    {
                        // The editor is shown before the search so the search runs against it.
                        // Awaiting with ConfigureAwait(true) resumes on the captured context.
                        await documentEditor.FindViewModelForModelElementAsync(editor.DataContext as Element, new FindViewModelOptions(showWindow: true, selectItem: false, clearSelectionFirst: false)).ConfigureAwait(true);
                        PaletteSearchProvider.PaletteSearchOnActiveDocument(queryString as string);
                        // Only the first matching editor is shown and searched.
                        break;
                    }
                }
            }
        }
    }
}
