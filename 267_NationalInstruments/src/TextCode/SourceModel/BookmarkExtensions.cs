using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Bookmark extension methods for a content.
    /// </summary>
    public static class BookmarkExtensions
    {
        /// <param name="content">CodeAnalysisContent</param>
        /// <returns>All the bookmarks found in the content</returns>
        public static IEnumerable<TextCodeBookmark> GetBookmarks(this NationalInstruments.SourceModel.Content content)
        {
            // Content outside a project has no manager and yields an empty sequence, never null.
            var manager = BookmarkManager.GetManager(content);
            return manager?.GetBookmarksForObject(content) ?? Enumerable.Empty<TextCodeBookmark>();
        }

        /// <param name="content">CodeAnalysisContent</param>
        /// <param name="bookmark">Bookmark to add</param>
        public static void AddBookmark(this NationalInstruments.SourceModel.Content content, TextCodeBookmark bookmark)
        {
            var manager = BookmarkManager.GetManager(content);
            if (manager == null)
            {
                // Adding needs a manager. Get and Clear instead return empty or false when there
                // is none.
                throw new InvalidOperationException("Cannot add bookmark to object not within a project.");
            }

            using (var transaction = manager.TransactionManager.BeginTransaction("Adding bookmark"))
            {
                manager.AddBookmark(bookmark);
                // The commit is reached only if AddBookmark returns without throwing.
                transaction.Commit();
            }
        }

        /// <param name="content">CodeAnalysisContent</param>
        /// <returns>The result of deleting the bookmarks of the content.</returns>
        public static bool ClearBookmarks(this NationalInstruments.SourceModel.Content content)
        {
            // This stays false when the content has no manager.
            bool result = false;
            var manager = BookmarkManager.GetManager(content);
            if (manager != null)
            {
                using (var transaction = manager.TransactionManager.BeginTransaction("Clearing bookmarks"))
                {
                    result = manager.DeleteBookmarks(content);
                    transaction.Commit();
                }
            }
            return result;
        }

        /// <param name="content">CodeAnalysisContent</param>
        /// <returns>True if we have found any bookmark.</returns>
        public static bool HasBookmark(this NationalInstruments.SourceModel.Content content)
        {
            // Any stops at the first bookmark found.
            return GetBookmarks(content).Any();
        }

        /// <param name="content">CodeAnalysisContent</param>
        /// <param name="bookmark">Bookmark to add or remove</param>
        /// <param name="create">function to generate the related bookmark</param>
        public static void ToggleBookmark(this NationalInstruments.SourceModel.Content content, TextCodeBookmark bookmark, Func<TextCodeBookmark> create)
        {
            // A non-null bookmark means delete. In that case create is neither checked nor called,
            // so it may be null.
            Verifier.VerifyArgumentIsNotNull(content, nameof(content));
            // if bookmark exists delete it, else add it
            if (bookmark != null)
            {
                // delete bookmark
                bookmark.TransactionManager.Transact("Delete Bookmark", TransactionPurpose.User, () => bookmark.Delete());
            }
            else
            {
                // On the add path create is required, and it is called once.
                Verifier.VerifyArgumentIsNotNull(create, nameof(create));

                // add bookmark
                content.AddBookmark(create());
            }
        }
    }
}
