using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using System;
using System.Linq;
using System.ComponentModel.Composition;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.Editor;
using NationalInstruments.Restricted.TextCode.Common.Internal;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Manages bookmarks for a textcode file
    /// </summary>
    [Export(typeof(TextCodeBookmarkManager))]
    [ExportBookmarkManager("TextCodeBookmarkManager")]
    [PartMetadata("RootContainer", "")]
    public class TextCodeBookmarkManager
    {
        #region Create bookmark

        /// <summary>
        /// Creates a bookmark on the given text code node.
        /// </summary>
        /// <param name="content">The content of the object to create the bookmark on.</param>
        /// <param name="offset">The offset at which to create the new bookmark.</param>
        /// <returns>The created bookmark.</returns>
        public TextCodeBookmark CreateBookmark(Content content, int offset)
        {
            // The new bookmark gets a range built from the single offset in the content's text
            // document. The caller is responsible for attaching it to the content.
            return TextCodeBookmark.CreateTextCodeBookmark(offset, new DocumentRange(offset, content.GetTextCodeContent()), content);
        }

        #endregion

        #region Get bookmark

        /// <summary>
        /// Gets all of the bookmarks that exist in the specified range.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="range">The range.</param>
        /// <returns>The bookmark.</returns>
        protected IEnumerable<TextCodeBookmark> GetBookmarksForRange(Content content, DocumentRange range)
        {
            // A bookmark is included when its range intersects the given range.
            return GetBookmarks(content).Where(bm => range.Intersects(bm.Range));
        }

        /// <summary>
        /// Gets the bookmark at the given character offset
        /// </summary>
        /// <param name="content">The content of the object to find the bookmark on.</param>
        /// <param name="offset">The offset in the text to find the bookmark at.</param>
        /// <returns>The bookmark at the character offset, or null if there isn't one at that character.</returns>
        public TextCodeBookmark GetBookmarksAt(Content content, int offset)
        {
            var documentProvider = content as ITextCodeContentDocumentProvider;
            if (documentProvider == null)
            {
                return null;
            }
            
            // Only the first bookmark at the offset is returned, or null when there is none.
            return GetBookmarksAt(content, new DocumentRange(offset, documentProvider.TextCodeContentDocument)).FirstOrDefault();
        }

        /// <summary>
        /// Gets all of the bookmarks that exist in the specified range.
        /// </summary>
        /// <param name="content">The content of the object to find the bookmarks for.</param>
        /// <param name="range">The range.</param>
        /// <returns>The bookmark.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarksAt(Content content, DocumentRange range)
        {
            // Null content gives an empty sequence rather than null.
            if (content == null)
            {
                return Enumerable.Empty<TextCodeBookmark>();
            }

            return GetBookmarksForRange(content, range).ToSafeEnumerable();
        }

        /// <summary>
        /// Gets all the bookmarks in the named content
        /// </summary>
        /// <param name="content">The content to get bookmarks for.</param>
        /// <returns>An enumeration of  all of the bookmarks of the given name in the content.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarks(Content content)
        {
            // Content must not be null here; the range-based overload checks for null before
            // calling.
            return content.GetBookmarks();
        }
        #endregion

        #region Toggle bookmark
        /// <summary>
        /// Toggles the bookmark at the location requested by the specified view
        /// </summary>
        ///<param name="view">The editor view for which to perform the toggle.</param>
        internal void ToggleBookmarks(IEditorView view)
        {
            if (view != null && view.Selection != null)
            {
                var snapshotRange = view.Selection.SnapshotRange;
                // The selection range decides what to delete, and the selection's end offset is
                // where a new bookmark is placed.
                ToggleBookmarks(snapshotRange.ToDocumentRange(), view.Selection.EndOffset, view.GetNode());
            }
        }

        /// <summary>
        /// Toggles the bookmark at the location requested by the specified node
        /// </summary>
        /// <param name="range">Expanded selection range</param>
        /// <param name="requestingOffset">Caret offset</param>
        /// <param name="content">Content on which to operate.</param>
        public void ToggleBookmarks(DocumentRange range, int requestingOffset, Content content)
        {
            // A null content or an invalid range does nothing.
            if (content == null || range.IsInvalid)
            {
                return;
            }
            var matchingBookmarks = GetBookmarksAt(content, range).ToList();
            if (matchingBookmarks.Any())
            {
                // Every bookmark that intersects the range is deleted. The list was materialised
                // first, so the deletions do not alter the sequence being iterated.
                matchingBookmarks.ForEach(DeleteBookmark);
            }
            else
            {
                // A bookmark is created only when no bookmark intersects the range and none exists
                // at the caret offset.
                if (GetBookmarksAt(content, requestingOffset) == null)
                {
                    var bm = CreateBookmark(content, requestingOffset);
                    if (bm != null)
                    {
                        content.AddBookmark(bm);  
                    }
                }
            }
        }

        /// <summary>
        /// Sets the enabled state of the given bookmark.
        /// </summary>
        /// <param name="bookmark">The bookmark of to modify.</param>
        /// <param name="enabled">True to enable the bookmark.</param>
        public void SetBookmarkEnabled(TextCodeBookmark bookmark, bool enabled)
        {
            // The change is wrapped in a user transaction named "Enable/Disable Bookmark".
            bookmark.TransactionManager.Transact("Enable/Disable Bookmark", TransactionPurpose.User, () =>
            {
                bookmark.Enabled = enabled;
            });
        }

        /// <summary>
        /// Deletes a bookmark.
        /// </summary>
        /// <param name="bookmark">The bookmark to deleted.</param>
        public void DeleteBookmark(TextCodeBookmark bookmark)
        {
            bookmark.TransactionManager.Transact("Delete Bookmark", TransactionPurpose.User, () =>
            {
                bookmark.Delete();
            });
        }
        #endregion

        #region Gets the manager for the given content

        /// <summary>
        /// Gets the Bookmark Manager for the given content.
        /// </summary>
        /// <param name="content">The content for which to retrieve the Bookmark Manager.</param>
        /// <returns>Bookmark Manager for the the given content.</returns>
        public static TextCodeBookmarkManager GetManager(Content content)
        {
            TextCodeBookmarkManager manager = null;
            var provider = content as ITextCodeLanguageProvider;
            if (provider != null && provider.Host != null)
            {
                // This takes the first exported bookmark manager and does not compare
                // LanguageIdentifier. A missing host or export gives null.
                var instance = provider.Host.GetExports<TextCodeBookmarkManager, INamedLanguageService>().FirstOrDefault();
                manager = instance == null ? null : instance.Value;
            }
            return manager;
        }

        #endregion
    }
}
