using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Search
{
    // Written new (declared in no part; 335's cache names the export IFindProviderFactory): the find service of an edit
    // site, which 334's find and replace panes implement (FindReplaceProvider through FindProviderFactory) and which
    // the designer's commands reach through DocumentEditSite.GetFindProvider.

    /// <summary>
    /// Finds text in the active document or the project of an edit site and opens the find panes on a query or on the
    /// references of an envoy.
    /// </summary>
    public interface IFindProvider
    {
        /// <summary>Searches the editor roots of the active document editor, reporting the hits as they come.</summary>
        Task GetSearchActiveDocumentEditorResultsAsync(string query, IFindSettings settings, IProgress<IEnumerable<IHit>> searchDocumentProgress, CancellationToken cancellationToken);

        /// <summary>Searches the text (or, with <paramref name="fileNamesOnly"/>, the file names) of the active project.</summary>
        /// <returns>The hits found, or null when the search failed.</returns>
        Task<IHitListHolder> GetSearchProjectResultsAsync(string query, IFindSettings settings, IProgress<IEnumerable<IHit>> searchProjectProgress, CancellationToken cancellationToken, bool fileNamesOnly);

        /// <summary>Shows the find in document pane on a query.</summary>
        void SearchActiveDocumentEditor(string query);

        /// <summary>Switches to the editor of a root element of the active document, then finds a query in it.</summary>
        void SearchOnActiveDocument(string query, string editorRootElement);

        /// <summary>Shows the find in project pane on a query.</summary>
        void SearchInProject(string query);

        /// <summary>Shows the find in project pane on the references of an envoy.</summary>
        Task SearchReferencesAsync(Envoy envoy);

        /// <summary>Finds the references to an envoy, as the options narrow them (where the search started, the kind of
        /// instance): the method call view model's find-all-instances command.</summary>
        Task SearchReferencesAsync(Envoy envoy, Restricted.Search.Plugins.UI.FindReplace.FindInstanceOptions findInstanceOptions);

        /// <summary>Shows the find in project pane on the references of an envoy and the texts that name it.</summary>
        Task SearchReferencesAndTextAsync(Envoy envoy);
    }

    /// <summary>Makes the find service of an edit site.</summary>
    public interface IFindProviderFactory
    {
        /// <summary>Gets the find service of an edit site, or null for none.</summary>
        IFindProvider GetFindProvider(DocumentEditSite documentEditSite);
    }

    /// <summary>Whether a query asks for suggestions beside its hits.</summary>
    public enum SuggestOption
    {
        /// <summary>Only the hits are asked for.</summary>
        NoSuggestion,
    }
}
