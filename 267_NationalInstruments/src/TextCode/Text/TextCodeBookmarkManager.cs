using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.TextCode.SourceModel;
using System.Xml.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Represents a class that manages the bookmarks associated with a particular content
    /// and language service layer.
    /// </summary>
    public class BookmarkManager : UserSetting
    {
        /// <summary>
        /// Owned children of this setting. AddBookmark keeps the bookmarks in Location order, and
        /// the Bookmarks property filters this collection by type.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// The name of the element used to store <see cref="BookmarkManager"/>s as user settings.
        /// </summary>
        public const string ElementName = "BookmarkManager";
    
        /// <summary>
        /// Used by the XML factory Create. The project-scoped overload is used when GetManager has
        /// to make a new setting.
        /// </summary>
        private BookmarkManager()
        {
            Initialize();
        }

        private BookmarkManager(NationalInstruments.SourceModel.Envoys.Project project) : base(project)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors call this, so the collection exists before Init runs or any bookmark
        /// is added.
        /// </summary>
        private void Initialize()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// The persistence layer calls this for an element named ElementName in the element
        /// framework namespace. That name and namespace must stay in step with XmlElementName, or
        /// saved settings will not load back into this type.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public new static BookmarkManager Create(IElementCreateInfo elementCreateInfo)
        {
            var manager = new BookmarkManager();
            manager.Init(elementCreateInfo);
            return manager;
        }

        /// <summary>
        /// This facade ultimately retrieves the correct XName
        /// through XmlElementNameHelper.GetXName in ElementFramework.  To know
        /// what value this class should output for an XmlElementName consult the XML schema.
        /// </summary>
        /// <returns>
        /// An XName for the element.
        /// </returns>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName); }
        }

        /// <summary>
        /// Gets the bookmarks stored in this manager.
        /// </summary>
        public IEnumerable<TextCodeBookmark> Bookmarks => _components.OfType<TextCodeBookmark>();

        /// <summary>
        /// Gets the 'BookmarkManager' for this element's <see cref="UserSetting"/> scope
        /// i.e. project.  If no such element exists, null is returned.
        /// </summary>
        /// <param name="element">The reference element</param>
        /// <returns>The bookmark manager or null if none is found.</returns>
        public static BookmarkManager GetManager(Element element)
        {
            // Returns null when the element has no project or the project is the default one.
            // Otherwise a manager is created and registered on first request, so a later lookup by
            // ElementName finds it.
            var project = NationalInstruments.SourceModel.Envoys.Project.GetProject(element);
            BookmarkManager manager = null;

            if (project != null && !project.IsDefault)
            {
                // The cast yields null if a setting of that name exists but is of another type,
                // and in that case a new manager replaces it.
                manager = project.GetUserSetting(ElementName) as BookmarkManager;

                if (manager == null)
                {
                    manager = new BookmarkManager(project);
                    project.SetUserSetting(manager);
                }
            }

            return manager;
        }

        /// <summary>
        /// Adds the specified bookmark to this bookmark manager.
        /// </summary>
        /// <param name="bookmark">
        /// The bookmark to add.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="bookmark"/> is null.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="bookmark"/> is not attached to a content.
        /// </exception>
        public void AddBookmark(TextCodeBookmark bookmark)
        {
            // The null check runs before the content check, so a null bookmark raises
            // ArgumentNullException rather than InvalidOperationException.
            Verifier.VerifyArgumentIsNotNull(bookmark, "bookmark");
        
            if (bookmark.Content == null)
            {
                throw new InvalidOperationException("Bookmark must be attached to a valid content.");
            }
        
            // BinarySearch returns the index of an equal item, or the bitwise complement of the
            // insertion point when none is found. For example, -3 becomes 2. Inserting there keeps
            // _components sorted by Location, which the search itself relies on. An equal Location
            // is inserted before the existing match.
            int insertIndex = _components.BinarySearch(bookmark, BookmarkComparer.Instance);
            insertIndex = insertIndex < 0 ? (~insertIndex) : insertIndex;

            InsertComponent(insertIndex, bookmark);
        }

        /// <summary>
        /// Creates a new bookmark.
        /// </summary>
        /// <param name="offset">Offset position at which the bookmark should be created.</param>
        /// <param name="range">TextCodeRange of the new bookmark.</param>
        /// <param name="content">Content to which the bookmark should be applied.</param>
        /// <returns>The new <see cref="TextCodeBookmark"/> or null if no bookmark is created.</returns>
        public TextCodeBookmark CreateBookmark(int offset, DocumentRange range, Content content)
        {
            // Don't add a duplicate bookmark.
            TextCodeBookmark newBookmark = GetBookmarkAtLine(content, range.StartPosition.Line);

            // An existing bookmark is returned instead of null, so callers cannot tell a new
            // bookmark from an existing one.
            if (newBookmark != null)
            {
                return newBookmark;
            }
            // AddBookmark throws if the created bookmark has no Content.
            newBookmark = TextCodeBookmark.CreateTextCodeBookmark(offset, range, content);

            AddBookmark(newBookmark);

            return newBookmark;
        }

        /// <summary>
        /// Deletes all bookmarks on the specified line.
        /// </summary>
        /// <param name="content">The content to which the bookmark is attached.</param>
        /// <param name="line">The line of text where one or more bookmarks should be deleted.</param>
        /// <returns>True if any bookmarks were deleted, false otherwise.</returns>
        public bool DeleteBookmark(Content content, int line)
        {
            // GetBookmarkAtLine returns at most one bookmark, so one call removes at most one. It
            // also yields false for content that is not an ITextCodeContentDocumentProvider.
            TextCodeBookmark bookmark = GetBookmarkAtLine(content, line);
            if (bookmark == null)
            {
                return false;
            }
            // The delete runs as one named transaction on the bookmark's own transaction manager.
            bookmark.TransactionManager.Transact("Delete Bookmark", () => bookmark.Delete());
            return true;
        }

        /// <summary>
        /// If bookmarks are being deleted in a notification (like cut), this tells whether or not any one of the deleted bookmarks impact the given content.
        /// </summary>
        /// <param name="content">The content from which one of the <paramref name="bookmark"/>s was perhaps deleted</param>
        /// <param name="bookmark">The bookmark that was deleted antecedent to the notification</param>
        /// <returns>true if this delete removed at least one bookmark; false otherwise.</returns>
        public bool DeleteBookmark(Content content, TextCodeBookmark bookmark)
        {
            // This deletes by line. The bookmark removed is the first one on that line for the
            // content, which need not be the instance passed in.
            int lineOfDeletedBookmark = bookmark.Range.StartPosition.Line;
            return DeleteBookmark(content, lineOfDeletedBookmark);
        }

        /// <summary>
        /// If bookmarks are being deleted in a notification (like cut), this tells whether or not any one of the deleted bookmarks impact the given content.
        /// </summary>
        /// <param name="content">The content whose bookmarks are being deleted</param>
        /// <returns>true if this delete removed at least one bookmark; false otherwise.</returns>
        public bool DeleteBookmarks(Content content)
        {
            // ToList snapshots the matches before any delete, because deleting changes _components
            // while it would be enumerated. The non-short-circuit | makes every deletion run even
            // after one has returned true, whereas || would stop at the first success.
            return Bookmarks
                .Where(b => b.Content == content)
                .ToList()
                .Aggregate(false, (current, bookmark) => current | DeleteBookmark(content, bookmark));
        }

        /// <summary>
        /// Sets whether or not the bookmark is enabled.
        /// </summary>
        /// <param name="bookmark">The bookmark to set as enabled or disabled.</param>
        /// <param name="enabled">Whether or not the bookmark is enabled.</param>
        public void SetBookmarkEnabled(TextCodeBookmark bookmark, bool enabled)
        {
            // The change is wrapped in a named transaction, like the delete.
            bookmark.TransactionManager.Transact("Enable/Disable Bookmark", () => { bookmark.Enabled = enabled; });
        }

        /// <summary>
        /// Gets all the bookmarks for the given content.
        /// </summary>
        /// <param name="content">Content with which to obtain bookmarks.</param>
        /// <returns>The enumerable that represents all bookmarks if any currently tracked by this instance for the given content.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarksForObject(Content content)
        {
            // Lazy: the filter is re-evaluated against the current components each time it is
            // enumerated.
            return Bookmarks.Where(bookmark => bookmark.Content == content);
        }

        /// <summary>
        /// Gets the bookmark on the indicated line, if one exists.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <param name="line">The line number (zero based) at which the bookmark resides.</param>
        /// <returns>The <see cref="TextCodeBookmark"/> on the indicated line, or null if no bookmark exists.</returns>
        public TextCodeBookmark GetBookmarkAtLine(Content content, int line)
        {
            // Only content that provides a text document is searched. Any other content, including
            // null, returns null.
            var doc = content as ITextCodeContentDocumentProvider;

            if (doc == null)
            {
                return null;
            }

            // Matches on the zero-based start line of each bookmark's range. With several on one
            // line, the first in Location order wins.
            return GetBookmarksForObject(content).FirstOrDefault(bookmark => bookmark.Range.StartPosition.Line == line);
        }

        /// <summary>
        /// Gets all the sub-ordinates for this instance.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // Exposes the owned collection itself, not a copy.
            get { return _components; }
        }

        #region BookmarkComparer

        /// <summary>
        /// Specifies the logic used for sorting a collection of <see cref="TextCodeBookmark"/> elements.
        /// </summary>
        private class BookmarkComparer : IComparer<Element>
        {
            private static readonly BookmarkComparer _instance = new BookmarkComparer();

            /// <summary>
            /// Gets the instance of this class.
            /// </summary>
            public static BookmarkComparer Instance
            {
                get { return _instance; }
            }

            /// <summary>
            /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
            /// </summary>
            /// <param name="x">The first object to compare.</param>
            /// <param name="y">The second object to compare.</param>
            /// <returns>A signed integer that indicates the relative values of x and y, as shown in the following table.Value Meaning Less than zero x is less than y. Zero x equals y. Greater than zero x is greater than y.</returns>
            public int Compare(Element x, Element y)
            {
                // Anything that is not a TextCodeBookmark sorts after every bookmark.
                var x1 = x as TextCodeBookmark;
                var y1 = y as TextCodeBookmark;

                if ((x1 == null) && (y1 == null))
                {
                    return 1;
                }

                if (x1 == null)
                {
                    return 1;
                }

                if (y1 == null)
                {
                    return -1;
                }

                // Bookmarks are ordered by their Location strings. AddBookmark's binary search
                // depends on this same ordering.
                return StringEndingWithNumberComparer.Ascending.Compare(x1.Location, y1.Location);
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents the Bookmark Manager for TextCode-based languages.
    /// Extend this class and export it with the appropriate <see cref="ExportBookmarkManagerAttribute"/>.
    /// </summary>
    [Export(typeof(TextCodeBookmarkManager))]
    [ExportBookmarkManager("TextCodeBookmarkManager")]
    [PartMetadata("RootContainer", "")]
    public class TextCodeBookmarkManager
    {
        /// <summary>
        /// Creates a new bookmark.
        /// </summary>
        /// <param name="content">Content to which the bookmark should be applied.</param>
        /// <param name="offset">Offset position at which the bookmark should be created.</param>
        /// <returns>The new <see cref="TextCodeBookmark"/> or null if no bookmark is created.</returns>
        public TextCodeBookmark CreateBookmark(Content content, int offset)
        {
            // The range is built from the single offset in the content's document. Nothing is
            // added here; ToggleBookmarks adds the result to the content.
            return TextCodeBookmark.CreateTextCodeBookmark(offset, new DocumentRange(offset, content.GetTextCodeContent()), content);
        }

        /// <summary>
        /// Gets all bookmarks that enclose the given range.
        /// </summary>
        /// <param name="content">Content that represents the text being displayed in the Editor.</param>
        /// <param name="range">The range to query against.</param>
        /// <returns>An enumerator for all bookmarks found.</returns>
        protected IEnumerable<TextCodeBookmark> GetBookmarksForRange(Content content, DocumentRange range)
        {
            // Uses Intersects, so a bookmark that overlaps only part of the range still counts.
            return GetBookmarks(content)
                .Where(bm => range.Intersects(bm.Range));
        }

        /// <summary>
        /// Gets the first bookmark for the node at the given offset.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <param name="offset">The offset to query bookmarks against.</param>
        /// <returns>The first bookmark found at the given offset, or null if none is found.</returns>
        public TextCodeBookmark GetBookmarksAt(Content content, int offset)
        {
            // Content without a text document has no offsets to query, so null is returned.
            var doc = content as ITextCodeContentDocumentProvider;

            if (doc == null)
            {
                return null;
            }

            return GetBookmarksAt(content, new DocumentRange(offset, doc.TextCodeContentDocument)).FirstOrDefault();
        }

        /// <summary>
        /// Gets all of the bookmarks for the node at the given offset.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <param name="range">The range to query against.</param>
        /// <returns>An enumerator for all bookmarks found in the given range.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarksAt(Content content, DocumentRange range)
        {
            // Null content yields an empty sequence rather than an exception, which
            // ToggleBookmarks relies on after its own checks.
            if (content == null)
            {
                return Enumerable.Empty<TextCodeBookmark>();
            }

            // We wrap this in a safe enumerable.
            return GetBookmarksForRange(content, range).ToSafeEnumerable();
        }

        /// <summary>
        /// Gets all bookmarks for the given content.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the Editor.</param>
        /// <returns>An enumerator for all bookmarks found.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarks(Content content)
        {
            // Content must be non-null here. GetBookmarksAt guards this path.
            return content.GetBookmarks();
        }

        /// <summary>
        /// Toggles bookmarks based on the state of the selection. If no selection exists, toggles the bookmark
        /// at the current cursor position. Otherwise, toggles the bookmarks based on the bookmarks intersecting
        /// the ranges in the selection.
        /// </summary>
        /// <param name="view">The editor view.</param>
        internal void ToggleBookmarks(IEditorView view)
        {
            // Does nothing with a null view or a null selection. The selection's end offset
            // becomes the requesting position, and the view's node becomes the content.
            if (view != null && view.Selection != null)
            {
                IEditorViewSelection selection = view.Selection;
                TextSnapshotRange range = selection.SnapshotRange;
                ToggleBookmarks(range.ToDocumentRange(), selection.EndOffset, view.GetNode());
            }
        }

        /// <summary>
        /// Toggles bookmarks based on the state of the selection. If no bookmark exists at the beginning of
        /// the given range, toggles the bookmark at the give location. Otherwise, toggles the bookmarks based
        /// on the bookmarks intersecting the given range.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <param name="range">The range to toggle bookmarks against.</param>
        /// <param name="requestingOffset">The offset at the requesting position.</param>
        public void ToggleBookmarks(DocumentRange range, int requestingOffset, Content content)
        {
            //If content is null then return
            if (content == null)
            {                
                return;
            }

            // An invalid range is ignored rather than searched.
            if (range.IsInvalid)
            {
                return;
            }

            // Determine if any bookmarks exist and if so delete all bookmarks in the selection
            var bookmarksToDelete = GetBookmarksAt(content, range).ToList();
        
            // Any intersecting bookmark makes the toggle a removal. Only an empty result lets it
            // create one. The list is a snapshot, so deleting does not disturb the iteration.
            if (bookmarksToDelete.Any())
            {
                bookmarksToDelete.ForEach(DeleteBookmark);
            }
            else
            {
                // Otherwise, determine if a bookmark exists at the current requesting position
                bool bookmarkExists = GetBookmarksAt(content, requestingOffset) != null;
         
                // Create a new bookmark if one doesn't exist
                if (!bookmarkExists)
                {
                    // Reached only when nothing intersects the range and nothing is found at the
                    // offset. The new bookmark goes to the content, not to a BookmarkManager.
                    TextCodeBookmark bookmark = CreateBookmark(content, requestingOffset);
                    if (bookmark != null)
                    {
                        content.AddBookmark(bookmark);
                    }
                }
            }
        }
       
        /// <summary>
        /// Toggles whether or not the given bookmark should be enabled.
        /// </summary>
        /// <param name="bookmark">The bookmark to enable or disable.</param>
        /// <param name="enabled">Whether or not the bookmark is enabled.</param>
        public void SetBookmarkEnabled(TextCodeBookmark bookmark, bool enabled)
        {
            bookmark.TransactionManager.Transact("Enable/Disable Bookmark", () => { bookmark.Enabled = enabled; });
        }

        /// <summary>
        /// Deletes the given bookmark from its identified project.
        /// </summary>
        /// <param name="bookmark">The bookmark to be removed.</param>
        public void DeleteBookmark(TextCodeBookmark bookmark)
        {
            bookmark.TransactionManager.Transact("Delete Bookmark", () => bookmark.Delete());
        }

        /// <summary>
        /// Gets the <see cref="TextCodeBookmarkManager"/> specific to the given object.
        /// </summary>
        /// <param name="content">Content object representing the text displayed in the editor.</param>
        /// <returns>The TextCodeBookmarkManager for the given object.</returns>
        public static TextCodeBookmarkManager GetManager(Content content)
        {
            TextCodeBookmarkManager manager = null;

            if (content is ITextCodeLanguageProvider code && code.Host != null)
            {
                // Takes the first exported manager from the host without looking at
                // LanguageIdentifier. The result is null when the content is not a language
                // provider, has no host, or there is no export. Reading lazy.Value creates the
                // part on first access.
                Lazy<TextCodeBookmarkManager, INamedLanguageService> lazy = code.Host.GetExports<TextCodeBookmarkManager, INamedLanguageService>().FirstOrDefault();
                manager = lazy == null ? null : lazy.Value;
            }

            return manager;
        }
    }
}
