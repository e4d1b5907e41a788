#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion Using Directives

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>Represents a collection of categories.</summary>
    public class CategoryCollection : SortedObservableCollection<Category>
    {
        /// <summary>
        /// One default orderer is shared by every collection that uses the parameterless
        /// constructor.
        /// </summary>
        private static AlphabeticalCategoryOrderer _defaultOrder;

        /// <summary>Initializes a new instance of the <see cref="CategoryCollection"/> class.</summary>
        public CategoryCollection() : base(DefaultOrder)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CategoryCollection"/> class.</summary>
        /// <param name="order">The order in which categories should be sorted in the collection.</param>
        public CategoryCollection(IComparer<Category> order) : base(order)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CategoryCollection"/> class.</summary>
        /// <param name="order">The order in which categories should be sorted in the collection.</param>
        /// <param name="categories">The initial categories to sort in the collection.</param>
        public CategoryCollection(IComparer<Category> order, IEnumerable<Category> categories) : this(order)
        {
            // Runs inside the constructor, so its Reset is raised before anyone can subscribe.
            AddMany(categories);
        }

        /// <summary>Searches the collection for a <see cref="Category"/> with the <paramref name="categoryName"/>.</summary>
        /// <param name="categoryName">Name of the category.</param>
        /// <returns>The category found, or null if there is none.</returns>
        public Category FindCategory(string categoryName)
        {
            // Matching is exact and case-sensitive, while ordering ignores case. "Layout" and
            // "layout" sort together, but only one of them is found here.
            return this.FirstOrDefault(category => category.CategoryName == categoryName);
        }

        private static AlphabeticalCategoryOrderer DefaultOrder
        {
            get
            {
                if (_defaultOrder == null)
                {
                    _defaultOrder = new AlphabeticalCategoryOrderer();
                }

                return _defaultOrder;
            }
        }

        /// <summary>Sorts a category alphabetically.</summary>
        private class AlphabeticalCategoryOrderer : IComparer<Category>
        {
            public int Compare(Category x, Category y)
            {
                // Sorts by CategoryName, ignoring case under the current culture.
                return string.Compare(x.CategoryName, y.CategoryName, StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }
}
