using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Property filter predicate on property name.
    /// </summary>
    public class SearchStringFilterPredicate : IPropertyFilterPredicate
    {
        private string _searchString = String.Empty;
        private bool _caseSensitive = false;
        private string _searchStringXForm;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchStringFilterPredicate"/> class.
        /// </summary>
        public SearchStringFilterPredicate()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this filter is case sensitive or case insensitive.
        /// </summary>
        public bool CaseSensitive
        {
            get => _caseSensitive;
            set
            {
                // The transformed string is only rebuilt on a real change, so the two settings can
                // be assigned in either order.
                if (_caseSensitive != value)
                {
                    _caseSensitive = value;
                    UpdateXFormString();
                }
            }
        }

        private void UpdateXFormString()
        {
            if (!CaseSensitive)
            {
                // The cached needle is lowered with the invariant culture, as property names are
                // lowered below. Keep both in mind when changing either
                // one.
                _searchStringXForm = _searchString?.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                _searchStringXForm = _searchString;
            }
        }

        /// <summary> 
        /// Gets or sets the string to search for excluding the wildcard characters.  A string match satisfies this filter if any
        /// part of a property name matches the search string.
        /// </summary> 
        public string SearchString
        {
            get => _searchString;
            set
            {
                if (_searchString != value)
                {
                    _searchString = value;
                    UpdateXFormString();
                }
            }
        }

        /// <summary>
        /// Determines if a string matches the filter.
        /// </summary>
        /// <param name="entry">The entry to check against this filter.</param>
        /// <returns>True if a string matches the filter.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Silverlight doesn't support ToUpperInvariant yet")]
        public bool MatchesPredicate(PropertyEntry entry)
        {
            // A null or empty search string matches every property, so clearing the box shows
            // everything.
            if (SearchString == null || SearchString.Length == 0)
            {
                return true;
            }

            string str = entry.PropertyName;
            if (!CaseSensitive)
            {
                str = str.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            }

            // This is a substring match. For example, "wid" matches "Width" when the search is
            // case-insensitive.
            return str.Contains(_searchStringXForm);
        }
    }
}
