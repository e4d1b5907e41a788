using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// A TreeBookmark represents a particular element within the currently-selected tree. This class allows us to get a given bookmark's DependencyObject.
    /// </summary>
    public class TreeBookmark
    {
        private string _name;
        private TreeBookmarkVisualAccessorFunc _visualAccessor;
        private TreeBookmarkElementAccessorFunc _elementAccessor;
        private ITreeElementViewModel _treeElement;

        /// <summary>
        /// Startup Constructor
        /// </summary>
        public TreeBookmark(string name, TreeBookmarkVisualAccessorFunc visualAccessor, ITreeElementViewModel treeElement)
        {
            // No element accessor, so GetElement always returns this stored element.
            _name = name;
            _visualAccessor = visualAccessor;
            _elementAccessor = null;
            _treeElement = treeElement;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TreeBookmark(string name, TreeBookmarkVisualAccessorFunc visualAccessor, TreeBookmarkElementAccessorFunc elementAccessor)
        {
            _name = name;
            _visualAccessor = visualAccessor;
            // The accessor is called at once, so it must be non-null and the bookmark starts with
            // the current element.
            _treeElement = elementAccessor();
            _elementAccessor = elementAccessor;
        }

        /// <summary>
        /// Name of the bookmark.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }

        private DependencyObject GetVisual(bool useCached)
        {
            // Without a visual accessor, cached and current reads both return the stored element's
            // Visual.
            if (!useCached && _visualAccessor != null)
            {
                return _visualAccessor();
            }
            return _treeElement.Visual;
        }

        /// <summary>
        /// Returns the last visual that was known about by this bookmark.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "It wouldn't be appropriate in this case to have this be a property")]
        public DependencyObject GetCachedVisual()
        {
            return GetVisual(true);
        }

        /// <summary>
        /// Returns the latest version of the visual.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "It wouldn't be appropriate in this case to have this be a property")]
        public DependencyObject GetCurrentVisual()
        {
            return GetVisual(false);
        }

        /// <summary>
        /// Returns the element, either cached or updated based on the caller's desired behavior.
        /// </summary>
        public ITreeElementViewModel GetElement(bool useCached)
        {
            if (!useCached && _elementAccessor != null)
            {
                // An uncached read replaces the stored element, so later cached reads return this
                // newer one.
                _treeElement = _elementAccessor();
            }
            return _treeElement;
        }
    }
}
