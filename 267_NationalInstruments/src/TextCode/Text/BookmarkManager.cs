using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.SaveInstructions;
using System.Xml.Linq;
using NationalInstruments.SourceModel.PlatformPrimitives;
using NationalInstruments.SourceModel.ProxyFactory;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Common.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.SharedInternalized.ProxyFactory;
using NationalInstruments.Restricted.Editor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Editor.Text;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Provides access to bookmark logic and functionality for a Text language
    /// </summary>
    public class BookmarkManager : UserSetting
    {
        /// <summary>
        /// This holds the manager's child elements. AddBookmark keeps it ordered by bookmark
        /// Location, which its binary search depends on.
        /// </summary>
        OwnerComponentCollection _components;

        #region Public Constructor

        /// <summary>
        /// Bookmark Manager constructor
        /// Initializes new instance of BookmarkManager class
        /// </summary>
        BookmarkManager()
        {
            Initialize();
        }

        /// <summary>
        /// Bookmark Manager constructor
        /// Initializes new instance of BookmarkManager class
        /// </summary>
        /// <param name="project" >Project Envoy</param>
        BookmarkManager(Project project)
            : base(project)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors are private. Instances come only from the Create factory, which runs
        /// when the element is read from XML, or from GetManager.
        /// </summary>
        void Initialize()
        {
            _components = new OwnerComponentCollection(this);
        }

        #endregion

        #region Public Fields

        /// <summary>
        /// Name of the bookmark manager element contained by the project
        /// </summary>
        public const String ElementName = "BookmarkManager";

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Element factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Describes the information needed to create an element</param>
        /// <returns>The newly created element</returns>
        [XmlParserFactoryMethod(ElementName, Namespaces.PlatformFramework)]
        public static BookmarkManager Create(IElementCreateInfo elementCreateInfo)
        {
            BookmarkManager bookmarkManager = new BookmarkManager();
            bookmarkManager.Init(elementCreateInfo);
            return bookmarkManager;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The XmlElementName of the element
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Namespaces.PlatformFramework);
            }
        }

        /// <summary>
        /// Set of bookmarks in the project
        /// </summary>
        public IEnumerable<TextCodeBookmark> Bookmarks
        {
            // Components may also hold elements that are not bookmarks; this property filters them
            // out.
            get { return _components.OfType<TextCodeBookmark>(); }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Gets the Bookmark Manager associated with a given element.
        /// </summary>
        /// <param name="element">element for which to find the associated Bookmark Manager</param>
        /// <returns>Bookmark Manager associated with the given element;
        /// null if the element is not hierarchically related to a project</returns>
        public static BookmarkManager GetManager(Element element)
        {
            // A null project, or the default project, gives a null manager. Callers must check for
            // null.
            var project = Project.GetProject(element);
            BookmarkManager manager = null;
            // This is not a block diagram, so we can't have a Bookmark Manager
            // Or it is a project file, but we don't want to return the default project's Bookmak Manager
            if (project != null && !project.IsDefault)
            {
                manager = project.GetUserSetting(ElementName) as BookmarkManager;
                if (manager == null)
                {
                    // The manager is created lazily and stored as the project's user setting.
                    // Later calls find it under ElementName and return the same instance.
                    manager = new BookmarkManager(project);
                    project.SetUserSetting(manager);
                }
            }

            return manager;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a bookmark to the Bookmark Manager.
        /// </summary>
        /// <param name="bookmark">The Bookmark to be added.</param>
        public void AddBookmark(TextCodeBookmark bookmark)
        {
            // A bookmark without content is rejected before insertion, so every stored bookmark
            // has content.
            Verifier.VerifyArgumentIsNotNull(bookmark, "bookmark");
            if (bookmark.Content == null)
            {
                throw new InvalidOperationException("Bookmark must be attached to a valid content.");
            }

            // Find the position to insert this bookmark
            var index = ((List<Element>)_components).BinarySearch(bookmark, BookmarkComparer.Instance);
            // not found, get index of larger element
            index = index < 0 ? ~index : index;
            // The index comes from BinarySearch on the component list, which relies on _components
            // being a List<Element>. A negative result is the bitwise complement of the insertion
            // point. For example, -3 becomes 2, which keeps the list sorted.
            InsertComponent(index, bookmark);
        }

        /// <summary>
        /// Creates a bookmark on the given content.
        /// If there is already a bookmark on the given line, that bookmark is returned.
        /// </summary>
        /// <param name="offset">The position of the bookmark.</param>
        /// <param name="range">A DocumentRange object.</param>
        /// <param name="content">A valid SourceModel.Element object.</param>
        /// <returns>The new bookmark object.</returns>
        public TextCodeBookmark CreateBookmark(int offset, DocumentRange range, Content content)
        {
            // The range's start line is used to look for an existing bookmark, and any existing
            // match is returned without adding a second bookmark.
            var bookmark = GetBookmarkAtLine(content, range.StartPosition.Line);
            if (bookmark != null)
            {
                return bookmark;
            }

            bookmark = TextCodeBookmark.CreateTextCodeBookmark(offset, range, content);
            AddBookmark(bookmark);
            return bookmark;
        }

        /// <summary>
        /// Deletes bookmark on given line and content.
        /// </summary>
        /// <param name="content">The content holding the bookmark.</param>
        /// <param name="line">The line of the bookmark.</param>
        public bool DeleteBookmark(Content content, int line)
        {
            var bookmark = GetBookmarkAtLine(content, line);
            if (bookmark == null)
            {
                return false;
            }
            // The deletion runs inside a user transaction named "Delete Bookmark".
            bookmark.TransactionManager.Transact("Delete Bookmark", TransactionPurpose.User, () =>
            {
                bookmark.Delete();
            });
            return true;
        }

        /// <summary>
        /// Deletes the specified bookmark on given content.
        /// </summary>
        /// <param name="content">The content holding the bookmark.</param>
        /// <param name="bookmark">The bookmark to delete.</param>
        public bool DeleteBookmark(Content content, TextCodeBookmark bookmark)
        {
            // The bookmark is found again by its start line, so deleting it removes the first
            // bookmark on that line of the content.
            var line = bookmark.Range.StartPosition.Line;
            return DeleteBookmark(content, line);
        }

        /// <summary>
        /// Deletes all bookmarks for the given content.
        /// </summary>
        /// <param name="content">The content whose bookmarks are deleted.</param>
        public bool DeleteBookmarks(Content content)
        {
            // ToList copies the matches before deleting, so the collection is not changed while it
            // is being enumerated. The non-short-circuit | runs every delete. The result is true
            // if at least one delete succeeded, and false when there are no matches.
            return Bookmarks.Where(b => b.Connectable == content).ToList().Aggregate(
                false, (current, bookmark) => current | DeleteBookmark(content, bookmark));
        }

        /// <summary>
        /// Sets given bookmark's Enabled property to true or false.
        /// </summary>
        /// <param name="bookmark">The bookmark to modify.</param>
        /// <param name="enabled">True to enable the bookmark.</param>
        public void SetBookmarkEnabled(TextCodeBookmark bookmark, bool enabled)
        {
            bookmark.TransactionManager.Transact("Enable/Disable Bookmark", TransactionPurpose.User, () =>
            {
                bookmark.Enabled = enabled;
            });
        }

        /// <summary>
        /// Returns all bookmark for a given content.
        /// </summary>
        /// <param name="content">The content to get bookmarks for.</param>
        /// <returns>The bookmarks of the content.</returns>
        public IEnumerable<TextCodeBookmark> GetBookmarksForObject(Content content)
        {
            return Bookmarks.Where(bookmark => bookmark.Content == content);
        }

        /// <summary>
        /// Returns a bookmark for a given content and line number.
        /// </summary>
        /// <param name="content">The content to search.</param>
        /// <param name="line">The line of the bookmark.</param>
        /// <returns>The bookmark on the line, or null if there is none.</returns>
        public TextCodeBookmark GetBookmarkAtLine(Content content, int line)
        {
            // Content that does not provide a text document never has a bookmark found by line.
            if (!(content is ITextCodeContentDocumentProvider))
            {
                return null;
            }
            // Only the first bookmark whose range starts on the line is returned.
            return GetBookmarksForObject(content).FirstOrDefault(bookmark => bookmark.Range.StartPosition.Line == line);
        }

        #endregion

        #region IUserSetting Implementation

        /// <summary>
        /// The elements contained by this bookmark manager.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        #endregion

        #region BookmarkComparer

        /// <summary>
        /// This comparer places bookmarks in ascending Location order, using a comparison that
        /// treats trailing numbers numerically. Elements that are not bookmarks sort after
        /// bookmarks.
        /// </summary>
        private class BookmarkComparer : IComparer<Element>
        {
            public static BookmarkComparer Instance
            {
                get { return _instance; }
            }
            private static readonly BookmarkComparer _instance = new BookmarkComparer();

            public int Compare(Element x, Element y)
            {
                TextCodeBookmark xBookmark = x as TextCodeBookmark;
                TextCodeBookmark yBookmark = y as TextCodeBookmark;

                // Two elements that are not bookmarks compare as 1 in either order.
                if (xBookmark == null && yBookmark == null)
                {
                    return 1;
                }
                else if (xBookmark == null)
                {
                    return 1;
                }
                else if (yBookmark == null)
                {
                    return -1;
                }
                return NationalInstruments.Core.StringEndingWithNumberComparer.Ascending.Compare(xBookmark.Location, yBookmark.Location);
            }
        }

        #endregion

    }

}
