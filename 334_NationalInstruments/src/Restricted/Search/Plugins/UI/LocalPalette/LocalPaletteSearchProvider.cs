/*
 * Opens the palette search box of the active document's designer and fills in a query.
 * PaletteSearchOnActiveDocument finds the active editor through the composition host. When that
 * editor has a designer, it enqueues a real-time UI-thread activity on the scheduled activity
 * manager. The activity carries a condition that the docked palette control exists, and an action
 * that finds the palette search button in that control's visual tree and sets its view model's
 * visibility and search phrase.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Provides the search service.
    /// </summary>
    [Export(typeof(LocalPaletteSearchProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}")]
    public class LocalPaletteSearchProvider
    {
        /// <summary>
        /// Composition host.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Scheduled activity manager.
        /// </summary>
        [Import]
        public ScheduledActivityManager ScheduledActivityManager { get; set; }

        /// <summary>
        /// Shows the search box in the palette of the currently active document.
        /// </summary>
        /// <param name="query">Search query string.</param>
        public void PaletteSearchOnActiveDocument(string query)
        {
            // Returns without doing anything when there is no edit site or active editor, so a
            // call with no document open has no effect.
            DocumentEditControl activeDocumentEditor = DocumentEditSite.GuessEditSite(Host)?.ActiveDocumentEditor;
            if (activeDocumentEditor == null)
            {
                return;
            }

            NationalInstruments.Design.DesignerEditControl designerControl = activeDocumentEditor.Designer;
            if (designerControl != null)
            {
                // The action uses DockedPaletteControl without a null check, so it depends on the
                // condition lambda before it, which tests that the control exists.
                var activity = new NationalInstruments.Core.BasicActivity(
                    ActivityResourceAffinities.UIThread,
                    AsyncTaskPriority.RealTime,
                    "Trigger palette search.",
                    () => designerControl.DockedPaletteControl != null,
                    () =>
                    {
                        // Nothing happens when the palette has no search button or when the
                        // button's DataContext is not a PaletteSearchViewModel.
                        PaletteSearchButton paletteSearchButton = VisualTreeWalker.FindVisualChild<PaletteSearchButton>(designerControl.DockedPaletteControl.Visual);
                        if (paletteSearchButton != null)
                        {
                            if (paletteSearchButton.DataContext is PaletteSearchViewModel paletteSearchViewModel)
                            {
                                paletteSearchViewModel.IsPaletteSearchBoxVisible = true;
                                paletteSearchViewModel.SearchPhrase = query;
                            }
                        }
                    });
                // Enqueue returns before the search box opens. The query is applied only when the
                // manager runs the activity.
                ScheduledActivityManager.Enqueue(activity);
            }
        }
    }
}
