using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the searchable side of the source model. An element answers
    // QueryService<ISearchable>() with what a search may find in it (the model types of 309, 318, 341, 223, 295 adjust
    // a DefaultSearchableService there); the content index plug-ins (334) walk an editor root's searchable contents
    // through SearchableHelper and index their searchable properties.

    /// <summary>What an element is found by, and which searches see it.</summary>
    [Flags]
    public enum SearchStyleTypes
    {
        /// <summary>No search.</summary>
        None = 0,

        /// <summary>Text searches (the element's searchable properties).</summary>
        Text = 1 << 0,

        /// <summary>Object searches (the element's search type).</summary>
        Object = 1 << 1,

        /// <summary>Text and object searches.</summary>
        Both = Text | Object,

        /// <summary>Searches of a whole project.</summary>
        Project = 1 << 2,

        /// <summary>Symbol searches.</summary>
        Symbol = 1 << 3,

        /// <summary>The global (unified) search.</summary>
        GlobalSearch = 1 << 4,

        /// <summary>The element is found by its name.</summary>
        NamedElements = 1 << 5,

        /// <summary>The element is found by its user-facing name.</summary>
        UserFacingName = 1 << 6,

        /// <summary>Matches ignore case.</summary>
        CaseInsensitive = 1 << 7,

        /// <summary>Only whole texts match.</summary>
        WholeTextMatch = 1 << 8,

        /// <summary>The element filters its editor's display.</summary>
        EditorDisplayFilter = 1 << 9,

        /// <summary>The element's searches are kept in the most-recently-used list.</summary>
        MRUList = 1 << 10,

        /// <summary>The element is found outside a project.</summary>
        SearchNotInProject = 1 << 11,

        /// <summary>Matching items are displayed.</summary>
        DisplayMatchingItems = 1 << 12,

        /// <summary>The children of a match are searched and displayed.</summary>
        SearchAndDisplayChildren = 1 << 13,

        /// <summary>The descendants of a match are searched and displayed.</summary>
        SearchAndDisplayRecursively = 1 << 14,

        /// <summary>Matches are counted by element type.</summary>
        CountSearchElementTypes = 1 << 15,

        /// <summary>The search names the element type searched.</summary>
        ElementTypeBeingSearched = 1 << 16,

        /// <summary>Child items are copied without their relative path.</summary>
        CopyPasteChildItemsWithoutRetainingRelativePath = 1 << 17,
    }

    /// <summary>A text of an element that a text search finds.</summary>
    public class SearchableProperty
    {
        /// <summary>Initializes a new instance of the <see cref="SearchableProperty"/> class.</summary>
        /// <param name="text">The text.</param>
        public SearchableProperty(string text)
        {
            Text = text;
        }

        /// <summary>Gets the text.</summary>
        public string Text { get; }

        /// <summary>Gets or sets the name of the search filter the text belongs to (empty: no filter).</summary>
        public string FilterName { get; set; }

        /// <summary>Gets or sets the name of the search plug-in the text is attached to (empty: none).</summary>
        public string AttachedSearchBaseName { get; set; }
    }

    /// <summary>What a search may find in an element.</summary>
    public interface ISearchable
    {
        /// <summary>Gets or sets whether the element is searched.</summary>
        bool Searchable { get; set; }

        /// <summary>Gets or sets the element's type, as the object search shows it.</summary>
        string ElementType { get; set; }

        /// <summary>Gets or sets the type an object search matches.</summary>
        string SearchType { get; set; }

        /// <summary>Gets or sets the searches that see the element.</summary>
        SearchStyleTypes SearchStyle { get; set; }

        /// <summary>Gets or sets the elements searched below this one.</summary>
        IEnumerable<Element> ChildElements { get; set; }

        /// <summary>Gets or sets the texts a text search finds.</summary>
        IEnumerable<SearchableProperty> SearchableProperties { get; set; }

        /// <summary>Gets or sets whether the element is the root of an editor (indexed as a document of its own).</summary>
        bool IsRootElementForEditor { get; set; }

        /// <summary>Gets or sets the name a search shows for the element with its owners, or null for the name made
        /// from its owners' names.</summary>
        string FullDisplayName { get; set; }

        /// <summary>Gets or sets the name a search shows for the element as the root of an editor, or null for its own
        /// name.</summary>
        string EditorRootDisplayName { get; set; }

        /// <summary>Gets or sets what a replace of found text in the element does, or null where text can't be
        /// replaced.</summary>
        Action<ReplaceInfo> ReplaceFunction { get; set; }

        /// <summary>Gets or sets whether a replace applies to the element's texts (asked before <see cref="ReplaceFunction"/>
        /// runs), or null where any found text may be replaced.</summary>
        Func<ReplaceInfo, bool> CanReplaceText { get; set; }

        /// <summary>Gets or sets the icon search results show for the element, or null for the image it offers as a
        /// service.</summary>
        System.Windows.Media.ImageSource Icon { get; set; }
    }

    /// <summary>
    /// A replace of found text: the text found and the text put in its place.
    /// </summary>
    public class ReplaceInfo
    {
        /// <summary>Initializes a new instance of the <see cref="ReplaceInfo"/> class.</summary>
        /// <param name="oldText">The text found.</param>
        /// <param name="newText">The text put in its place.</param>
        public ReplaceInfo(string oldText, string newText)
        {
            OldText = oldText;
            NewText = newText;
        }

        /// <summary>Gets the text found.</summary>
        public string OldText { get; }

        /// <summary>Gets the text put in its place.</summary>
        public string NewText { get; }

        /// <summary>Gets or sets the place of the text found in its element's text (a text-code node's).</summary>
        public TextOffsetRange TextRange { get; set; }
    }

    /// <summary>The searchable service of an element that declares none: searched, by its components, with no texts.</summary>
    public class DefaultSearchableService : ISearchable
    {
        /// <summary>The searches that see an element unless it says otherwise.</summary>
        public const SearchStyleTypes DefaultSearchStyle = SearchStyleTypes.Both | SearchStyleTypes.Project | SearchStyleTypes.GlobalSearch | SearchStyleTypes.NamedElements;

        /// <summary>Initializes a new instance of the <see cref="DefaultSearchableService"/> class.</summary>
        /// <param name="element">The element.</param>
        public DefaultSearchableService(Element element)
        {
            Searchable = true;
            ElementType = element.XmlElementName?.LocalName ?? element.GetType().Name;
            SearchType = ElementType;
            SearchStyle = DefaultSearchStyle;
            ChildElements = element.Components;
            SearchableProperties = Enumerable.Empty<SearchableProperty>();
        }

        /// <inheritdoc />
        public bool Searchable { get; set; }

        /// <inheritdoc />
        public string ElementType { get; set; }

        /// <inheritdoc />
        public string SearchType { get; set; }

        /// <inheritdoc />
        public SearchStyleTypes SearchStyle { get; set; }

        /// <inheritdoc />
        public IEnumerable<Element> ChildElements { get; set; }

        /// <inheritdoc />
        public IEnumerable<SearchableProperty> SearchableProperties { get; set; }

        /// <inheritdoc />
        public bool IsRootElementForEditor { get; set; }

        /// <inheritdoc />
        public string FullDisplayName { get; set; }

        /// <inheritdoc />
        public string EditorRootDisplayName { get; set; }

        /// <inheritdoc />
        public Action<ReplaceInfo> ReplaceFunction { get; set; }

        /// <inheritdoc />
        public Func<ReplaceInfo, bool> CanReplaceText { get; set; }

        /// <inheritdoc />
        public System.Windows.Media.ImageSource Icon { get; set; }
    }

    /// <summary>Holds the read locks of the models a walk of the source hierarchy visits, until it is disposed.</summary>
    public sealed class SourceModelHierarchyLockingManager : IDisposable
    {
        private readonly Dictionary<ITransactionManager, IDisposable> _locks = new Dictionary<ITransactionManager, IDisposable>();

        /// <summary>Initializes a manager that holds no lock yet.</summary>
        public SourceModelHierarchyLockingManager()
            : this(ReadLockType.ContentRead)
        {
        }

        /// <summary>Initializes a manager that locks the given elements' models with a kind of lock (none for
        /// <see cref="ReadLockType.NoLock"/>); the models reached later are locked by <see cref="Lock"/>.</summary>
        /// <param name="lockType">The kind of lock the given elements get.</param>
        /// <param name="elements">The elements the walk starts from, or none.</param>
        public SourceModelHierarchyLockingManager(ReadLockType lockType, IEnumerable<Element> elements = null)
        {
            LockType = lockType;
            if (lockType != ReadLockType.NoLock)
            {
                foreach (var element in elements ?? Enumerable.Empty<Element>())
                {
                    AcquireReadLock(element);
                }
            }
        }

        /// <summary>Initializes a manager that read-locks the models of the envoys of model caches (the definitions the
        /// caches were made from), each model once.</summary>
        /// <param name="caches">The caches.</param>
        public SourceModelHierarchyLockingManager(IEnumerable<BasicModelCache> caches)
            : this(ReadLockType.ContentRead, (caches ?? Enumerable.Empty<BasicModelCache>())
                .Select(cache => (Element)cache?.AssociatedEnvoy?.ReferenceElement ?? cache?.AssociatedEnvoy)
                .Where(element => element != null)
                .ToList())
        {
        }

        /// <summary>Gets the kind of lock the elements the walk started from got.</summary>
        public ReadLockType LockType { get; }

        /// <summary>Locks the model of an element the walk reached (once per model), until the manager is disposed.</summary>
        /// <param name="element">The element.</param>
        public void Lock(Element element)
        {
            AcquireReadLock(element);
        }

        /// <summary>Takes the read lock of the element's model, once per model.</summary>
        /// <param name="element">The element.</param>
        public void AcquireReadLock(Element element)
        {
            var manager = element?.TransactionManager;
            if (manager != null && !_locks.ContainsKey(manager))
            {
                _locks.Add(manager, manager.Lock.AcquireReadLock());
            }
        }

        /// <summary>Releases every lock taken.</summary>
        public void Dispose()
        {
            foreach (var token in _locks.Values)
            {
                token.Dispose();
            }
            _locks.Clear();
        }
    }

    /// <summary>Reads what a search finds in the elements of the source model.</summary>
    public static class SearchableHelper
    {
        /// <summary>Replaces every occurrence of a text in a field's text (a replace of found text).</summary>
        /// <param name="field">The field's text.</param>
        /// <param name="oldText">The text found.</param>
        /// <param name="newText">The text put in its place.</param>
        /// <returns>The field's new text.</returns>
        public static string ReplaceTextInField(string field, string oldText, string newText)
        {
            if (string.IsNullOrEmpty(field) || string.IsNullOrEmpty(oldText))
            {
                return field;
            }
            return field.Replace(oldText, newText ?? string.Empty);
        }

        /// <summary>Gets the searchable service of an element: its own, or the default one.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The service.</returns>
        public static ISearchable GetSearchable(Element element)
        {
            return element.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(element);
        }

        /// <summary>Gets the texts a text search finds in an element.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The searchable properties.</returns>
        public static IEnumerable<SearchableProperty> GetSearchableProperties(Element element)
        {
            return (GetSearchable(element).SearchableProperties ?? Enumerable.Empty<SearchableProperty>()).Where(property => !string.IsNullOrEmpty(property?.Text));
        }

        /// <summary>Gets the type an object search matches.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The search type.</returns>
        public static string GetSearchType(Element element)
        {
            return GetSearchable(element).SearchType;
        }

        /// <summary>Gets the element's type, as the object search shows it.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The element type.</returns>
        public static string GetElementType(Element element)
        {
            return GetSearchable(element).ElementType;
        }

        /// <summary>Gets the element type of an envoy's source file, as the object search shows it: its loaded
        /// definition's, else the local name of its definition type (341's software searchables).</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The element type, or null without an envoy.</returns>
        public static string GetSourceFileElementType(this Envoys.Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            var definition = envoy.ReferenceDefinition;
            return definition != null ? GetElementType(definition) : envoy.ModelDefinitionType.LocalName;
        }

        /// <summary>Gets the icon of an element in the search results: its searchable service's icon, else the image it
        /// offers as a service, or null.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The icon, or null.</returns>
        public static System.Windows.Media.ImageSource GetIcon(Element element)
        {
            return element.QueryService<ISearchable>().FirstOrDefault()?.Icon
                ?? element.QueryService<System.Windows.Media.ImageSource>().FirstOrDefault();
        }

        /// <summary>Gets the element's place in its document: the names of its named content owners below the definition
        /// and its own, joined by '/'; empty when it has no name.</summary>
        /// <param name="element">The element.</param>
        /// <returns>The full display name.</returns>
        public static string GetFullDisplayName(Element element)
        {
            var fullDisplayName = element?.QueryService<ISearchable>().FirstOrDefault()?.FullDisplayName;
            if (fullDisplayName != null)
            {
                return fullDisplayName;
            }
            var names = new List<string>();
            for (var current = element; current is Content && !(current is Envoy) && !(current is Definition); current = current.Owner)
            {
                var name = GetName(current);
                if (!string.IsNullOrEmpty(name))
                {
                    names.Insert(0, name);
                }
            }
            return string.Join("/", names);
        }

        /// <summary>Gets the display name of an editor root: empty for the definition of a file, else its name.</summary>
        /// <param name="editorRoot">The editor root.</param>
        /// <returns>The display name.</returns>
        public static string GetEditorRootDisplayName(this Element editorRoot)
        {
            var displayName = editorRoot?.QueryService<ISearchable>().FirstOrDefault()?.EditorRootDisplayName;
            if (displayName != null)
            {
                return displayName;
            }
            return editorRoot is Definition ? string.Empty : GetName(editorRoot);
        }

        /// <summary>Gets whether an element is the root of an editor (its searchable says so).</summary>
        public static bool IsRootElementForEditor(this Element element)
        {
            return GetSearchable(element)?.IsRootElementForEditor ?? false;
        }

        /// <summary>Gets the editor roots at or below an element. An envoy gives its loaded definition and the editor
        /// roots inside it, a source file (one read for a search) its definitions and theirs; another element is itself
        /// the root.</summary>
        /// <param name="rootForSearch">The envoy, source file or editor root.</param>
        /// <param name="lockManager">Holds the read locks of the walk.</param>
        /// <returns>The editor roots.</returns>
        public static IEnumerable<Element> GetEditorRootElements(this Element rootForSearch, SourceModelHierarchyLockingManager lockManager)
        {
            if (rootForSearch is Envoy envoy)
            {
                var definition = envoy.ReferenceDefinition;
                return definition == null ? Enumerable.Empty<Element>() : GetDefinitionEditorRoots(definition, lockManager);
            }
            if (rootForSearch is SourceFileBase file)
            {
                return file.Definitions.SelectMany(definition => GetDefinitionEditorRoots(definition, lockManager)).ToList();
            }
            return new[] { rootForSearch };
        }

        private static IEnumerable<Element> GetDefinitionEditorRoots(Definition definition, SourceModelHierarchyLockingManager lockManager)
        {
            lockManager.AcquireReadLock(definition);
            return new Element[] { definition }
                .Concat(WalkSearchable(definition, lockManager).Where(element => GetSearchable(element).IsRootElementForEditor))
                .ToList();
        }

        /// <summary>Gets the contents of an editor root that the given searches see: the searchable elements below it,
        /// breadth first, nested editor roots excluded (they are indexed on their own).</summary>
        /// <param name="editorRoot">The editor root.</param>
        /// <param name="lockManager">Holds the read locks of the walk.</param>
        /// <param name="searchStyleTypes">The searches.</param>
        /// <returns>The contents.</returns>
        public static IEnumerable<Content> GetSearchableContents(this Element editorRoot, SourceModelHierarchyLockingManager lockManager, SearchStyleTypes searchStyleTypes)
        {
            lockManager.AcquireReadLock(editorRoot);
            return WalkSearchable(editorRoot, lockManager)
                .OfType<Content>()
                .Where(content =>
                {
                    var searchable = GetSearchable(content);
                    return searchable.Searchable && (searchable.SearchStyle & searchStyleTypes) != 0;
                })
                .ToList();
        }

        /// <summary>Gets all the descendants of an element, breadth first, taking the read lock of each model visited.</summary>
        /// <param name="element">The element (not returned).</param>
        /// <param name="lockManager">Holds the read locks of the walk.</param>
        /// <returns>The descendants.</returns>
        public static IEnumerable<Element> GetDescendantsBreadthFirst(this Element element, SourceModelHierarchyLockingManager lockManager)
        {
            return element.GetDescendantsBreadthFirst(lockManager, _ => true);
        }

        /// <summary>Gets the descendants of an element, breadth first, taking the read lock of each model visited;
        /// <paramref name="visitChildren"/> says whether the children of an element are visited.</summary>
        /// <param name="element">The element (not returned).</param>
        /// <param name="lockManager">Holds the read locks of the walk.</param>
        /// <param name="visitChildren">Whether to visit an element's children.</param>
        /// <returns>The descendants.</returns>
        public static IEnumerable<Element> GetDescendantsBreadthFirst(this Element element, SourceModelHierarchyLockingManager lockManager, Func<Element, bool> visitChildren)
        {
            lockManager.AcquireReadLock(element);
            var queue = new Queue<Element>(element.Components);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                lockManager.AcquireReadLock(current);
                yield return current;
                if (visitChildren(current))
                {
                    foreach (var component in current.Components)
                    {
                        queue.Enqueue(component);
                    }
                }
            }
        }

        private static IEnumerable<Element> WalkSearchable(Element root, SourceModelHierarchyLockingManager lockManager)
        {
            var queue = new Queue<Element>(GetSearchable(root).ChildElements ?? Enumerable.Empty<Element>());
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                lockManager.AcquireReadLock(current);
                yield return current;
                var searchable = GetSearchable(current);
                if (!searchable.IsRootElementForEditor)
                {
                    foreach (var child in searchable.ChildElements ?? Enumerable.Empty<Element>())
                    {
                        queue.Enqueue(child);
                    }
                }
            }
        }

        private static string GetName(Element element)
        {
            var documentation = element.Documentation;
            return string.IsNullOrEmpty(documentation?.InstanceName) ? documentation?.Name : documentation.InstanceName;
        }
    }
}
