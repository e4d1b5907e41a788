using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Search;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 335's cache names the export IFindReplaceControlProvider):
    // the find and replace of an edit site. 334's FindReplaceControlProvider makes the find pane that a window's root
    // visual holds, and its FindProviderFactory the find service; the edit site and its documents hand them on.

    /// <summary>Makes the find and replace pane of an edit site and shows results in it.</summary>
    public interface IFindReplaceControlProvider
    {
        /// <summary>Gets the find and replace pane of the top-level document host of an edit site, made on first use.</summary>
        FrameworkElement GetFindReplaceControl(DocumentEditSite documentEditSite);

        /// <summary>Shows results that a caller computes in the find pane of an edit site, under a title.</summary>
        void ShowCustomSearchResults(DocumentEditSite documentEditSite, string title, Func<List<IHit>> resultProvider);
    }

    /// <summary>Implemented by an edit control that turns find in document off.</summary>
    public interface IFindInDocumentOptions
    {
        /// <summary>Gets whether the document can be searched with find in document.</summary>
        bool IsFindInDocumentEnabled { get; }
    }

    /// <summary>The find and replace of an edit site.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Gets the find service of the edit site, or null when no part exports one.</summary>
        public IFindProvider GetFindProvider()
        {
            return Host?.GetSharedExportedValueOrDefault<IFindProviderFactory>()?.GetFindProvider(this);
        }

        /// <summary>Gets the find and replace pane of the edit site, or null when no part exports one.</summary>
        public FrameworkElement GetFindReplaceControl()
        {
            return Host?.GetSharedExportedValueOrDefault<IFindReplaceControlProvider>()?.GetFindReplaceControl(this);
        }

        /// <summary>Shows a list of hits in the find pane under a title (309's "find terminals" of a data item): the find
        /// pane's provider asks <paramref name="resultProvider"/> for them.</summary>
        /// <param name="title">The title of the results.</param>
        /// <param name="resultProvider">Gives the hits.</param>
        public void ShowCustomResultsInFindDialog(string title, Func<List<IHit>> resultProvider)
        {
            Host?.GetSharedExportedValueOrDefault<IFindReplaceControlProvider>()?.ShowCustomSearchResults(this, title, resultProvider);
        }
    }

    /// <summary>The editors of a document.</summary>
    public partial class Document
    {
        /// <summary>Gets the editors the document offers (a source file's document's edit control infos).</summary>
        public IEnumerable<IDocumentEditControlInfo> EditorInfos
            => (this as SourceFileDocument)?.EditControlInfos ?? Enumerable.Empty<IDocumentEditControlInfo>();
    }
}
