using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A category of a palette: holds elements, kept in the order of their weights.
    /// </summary>
    public class PaletteElementCategory : PaletteElement
    {
        private List<PaletteElement> _elements = new List<PaletteElement>();
        private SortingMethod _sortingDisplayMethod;

        /// <summary>Initializes a new instance of the <see cref="PaletteElementCategory"/> class.</summary>
        public PaletteElementCategory()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="PaletteElementCategory"/> class.</summary>
        /// <param name="display">The name shown.</param>
        /// <param name="image">The path of its image.</param>
        /// <param name="uniqueId">Its unique identifier.</param>
        /// <param name="weight">Its weight (the order among its siblings).</param>
        public PaletteElementCategory(string display, string image, string uniqueId, double weight)
            : base(display, image, uniqueId, weight)
        {
        }

        /// <summary>Gets or sets whether the palette's views let the user collapse the category.</summary>
        public virtual bool Collapsible { get; set; } = true;

        /// <summary>Gets or sets whether the category is shown when it holds no elements.</summary>
        public virtual bool ShowWhenEmpty { get; set; }

        /// <summary>Gets or sets whether the user may add the category to the palette's favorites: yes by default.</summary>
        public bool AddToFavorites { get; set; } = true;

        /// <summary>Gets or sets the order the category keeps its elements in (by weight by default); the elements
        /// already held are put in that order.</summary>
        public SortingMethod SortingDisplayMethod
        {
            get
            {
                return _sortingDisplayMethod;
            }
            set
            {
                _sortingDisplayMethod = value;
                var elements = _elements.ToList();
                _elements.Clear();
                foreach (var element in elements)
                {
                    _elements.Insert(InsertionIndex(element), element);
                }
            }
        }

        private int InsertionIndex(PaletteElement element)
        {
            switch (_sortingDisplayMethod)
            {
                case SortingMethod.Alphabetical:
                    return _elements.FindLastIndex(e => string.Compare(e.Display, element.Display, System.StringComparison.CurrentCultureIgnoreCase) <= 0) + 1;
                case SortingMethod.AlphabeticWithCategoriesFirst:
                    var isCategory = element is PaletteElementCategory;
                    return _elements.FindLastIndex(e => (e is PaletteElementCategory && !isCategory)
                        || ((e is PaletteElementCategory) == isCategory && string.Compare(e.Display, element.Display, System.StringComparison.CurrentCultureIgnoreCase) <= 0)) + 1;
                default:
                    return _elements.FindLastIndex(e => e.Weight <= element.Weight) + 1;
            }
        }

        /// <inheritdoc />
        public override PaletteElement Clone()
        {
            var copy = (PaletteElementCategory)base.Clone();
            copy._elements = new List<PaletteElement>();
            copy.AddElements(_elements.Select(element => element.Clone()));
            return copy;
        }

        /// <summary>Gets the keywords the category requires: a modes palette's categories require
        /// <see cref="BindingKeyword.Modes"/>.</summary>
        public virtual IEnumerable<BindingKeyword> RequiredKeywords => Enumerable.Empty<BindingKeyword>();

        /// <summary>Gets the elements of the category.</summary>
        public ReadOnlyCollection<PaletteElement> Elements => _elements.AsReadOnly();

        /// <summary>Adds an element, in the category's order (by default after the elements of a smaller or equal weight);
        /// an element of another category leaves it.</summary>
        public void AddElement(PaletteElement element)
        {
            element.Parent?.RemoveElement(element, false);
            var index = InsertionIndex(element);
            _elements.Insert(index, element);
            element.Parent = this;
            Palette?.NotificationManager.NotifyItemAdded(this, element, index);
        }

        /// <summary>Adds elements.</summary>
        public void AddElements(IEnumerable<PaletteElement> elements)
        {
            foreach (var element in elements.ToList())
            {
                AddElement(element);
            }
        }

        /// <summary>Removes an element of the category.</summary>
        /// <param name="element">The element.</param>
        /// <param name="immediateDisplay">Whether the palette's views show the change at once (as the add of the
        /// palette's earlier version); the model itself changes either way.</param>
        /// <returns>Whether the element was in the category.</returns>
        public bool RemoveElement(PaletteElement element, bool immediateDisplay)
        {
            if (!_elements.Remove(element))
            {
                return false;
            }
            element.Parent = null;
            Palette?.NotificationManager.NotifyItemRemoved(this, element);
            return true;
        }

        /// <summary>Removes all elements of the category; the palette's views show the change at once.</summary>
        public void ClearElements()
        {
            foreach (var element in _elements.ToList())
            {
                RemoveElement(element, true);
            }
        }

        /// <summary>Removes an element of the category; the palette's views show the change at once.</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether the element was in the category.</returns>
        public bool RemoveElement(PaletteElement element)
        {
            return RemoveElement(element, true);
        }

        /// <summary>Gets the category and the elements below it, level by level (the order the palette shows
        /// them in when all its categories are open).</summary>
        public IEnumerable<PaletteElement> FindDisplayDescendantsBreadthFirst()
        {
            var queue = new Queue<PaletteElement>();
            queue.Enqueue(this);
            while (queue.Count > 0)
            {
                var element = queue.Dequeue();
                yield return element;
                foreach (var child in (element as PaletteElementCategory)?._elements.ToList() ?? new List<PaletteElement>())
                {
                    queue.Enqueue(child);
                }
            }
        }

        /// <inheritdoc />
        public override int NumberOfElementsToDisplay => _elements.Count;

        /// <inheritdoc />
        public override IEnumerable<PaletteElement> GetSelfAndDescendants()
        {
            yield return this;
            foreach (var descendant in _elements.ToList().SelectMany(e => e.GetSelfAndDescendants()))
            {
                yield return descendant;
            }
        }
    }

    /// <summary>
    /// The top category of a palette: it holds the palette's elements and is not shown itself.
    /// </summary>
    public class PaletteElementRoot : PaletteElementCategory
    {
        /// <summary>Initializes a new instance of the <see cref="PaletteElementRoot"/> class.</summary>
        /// <param name="paletteIdentifier">The identifier of the palette (its name and unique identifier).</param>
        public PaletteElementRoot(string paletteIdentifier)
            : base(paletteIdentifier, null, paletteIdentifier, 0)
        {
        }
    }

    /// <summary>
    /// A category of a modes palette: the palette items of one mode of a node, shown under the mode's name.
    /// </summary>
    public class PaletteElementModeCategory : PaletteElementCategory
    {
        /// <summary>Gets or sets the name of the mode.</summary>
        public string ModeDisplayName { get; set; }

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> RequiredKeywords => new[] { BindingKeyword.Modes };
    }

    /// <summary>The order a palette category keeps its elements in.</summary>
    public enum SortingMethod
    {
        /// <summary>By weight, as the elements give it.</summary>
        AsGivenAscending,

        /// <summary>By name.</summary>
        Alphabetical,

        /// <summary>Categories first, then items, each by name.</summary>
        AlphabeticWithCategoriesFirst,

        // The other names the callers give these orders.
        AscendingManual = AsGivenAscending,
        GroupedAscending = AsGivenAscending,
        Alphabetic = Alphabetical,
        Alphabetically = Alphabetical,
    }
}
