using NationalInstruments.Dfir;
using NationalInstruments.Core;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A data node filter which operates on Udr data. Properties are only shown if they are
    /// a member of the filter or the filter has IncludeAllProperties set to true
    /// </summary>
    public class UdrPropertyNodeFilter : IPropertyNodeFilter
    {
        private ITypeAssetProvider _typeAssets;
        private StringComparer _longDisplayNameSort;

        /// <inheritdoc/>
        public UdrPropertyNodeFilter() : this(string.Empty)
        {
            // Only this parameterless constructor turns IncludeAllProperties on; the one taking an
            // identifier leaves it false.
            IncludeAllProperties = true;
        }
        private string _defaultSubItemString = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="UdrPropertyNodeFilter"/> class.
        /// </summary>
        /// <param name="identifier">Unique string identifier for the filter</param>
        public UdrPropertyNodeFilter(string identifier)
        {
            PropertyIds = new HashSet<string>();
            Identifier = identifier;
        }

        /// <inheritdoc/>
        public string Identifier { get; private set; }
        /// <summary>
        /// If set to true, all UDR properties will be matched even if not included in <see cref="PropertyIds"/>
        /// </summary>
        public bool IncludeAllProperties { get; set; }
        /// <summary>
        /// Gets or sets the string used in the preferences of the user to store whether or not this filter should be hidden
        /// </summary>
        public string? PreferencesKey { get; set; }

        /// <inheritdoc/>
        public PropertyItemOptions Options { get; set; }
        
        /// <summary>
        /// Null here means the filter has no fixed list of sub items.
        /// </summary>
        public virtual IEnumerable<string>? KnownSubItems => null;
        public virtual IPropertyNodeSubItemKind? SubItemKind { get; set; }
        public virtual string? DefaultSubItemString
        {
            get => _defaultSubItemString;
            set => _defaultSubItemString = value;
        }

        /// <inheritdoc/>
        public virtual void FilterProperties(PropertyNodeInstance instance, PropertyItem[] properties)
        {
            FilterPropertiesBase(properties);
        }

        /// <summary>
        /// Public callable base implementation of IPropertyNodeFilter
        /// </summary>
        public void FilterPropertiesBase(PropertyItem[] properties)
        {
            if (!IncludeAllProperties)
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    // Only the last path element is matched, so same-named members reached through
                    // different paths are treated alike.
                    if (!PropertyIds.Contains(properties[i].Path.Last().MemberName))
                    {
                        // Flags are only added, never cleared, so a property hidden earlier stays
                        // hidden.
                        properties[i].Options |= PropertyItemOptions.InRightRail | PropertyItemOptions.Hidden;
                    }
                }
            }

            if (PreferenceFilterBuckets != null)
            {
                // Preference buckets run after membership filtering and can add Internal and
                // InRightRail even to properties that stay visible.
                PreferenceFilterBuckets.FilterPreferenceProperties(properties);
            }

            // Sorting reorders the caller's array in place, after all options are set.
            SortProperties(properties);
        }

        internal UdrPreferenceFilterBuckets? PreferenceFilterBuckets { get; private set; }

        internal void AddPreferencesFilterBuckets(UdrPreferenceFilterBuckets buckets)
        {
            // A second call replaces the earlier bucket set rather than merging into it.
            PreferenceFilterBuckets = buckets;
        }

        internal HashSet<string> PropertyIds { get; private set; }

        /// <summary>
        /// Add a property to be filtered by this filter
        /// </summary>
        /// <param name="propertyId">A string of the form - Namepace::ClassName::Property => Udr::TestFilterProps::DBL</param>
        public void AddProperty(string propertyId)
        {
            // Ids are compared against the last path element's MemberName, and repeated ids are
            // ignored.
            PropertyIds.Add(propertyId);
        }

        public void EnableSortingByLongDisplayName(ITypeAssetProvider typeAssets, StringComparer comparer)
        {
            // Sorting stays off until this is called, because SortProperties checks only the
            // comparer for null.
            _typeAssets = typeAssets;
            _longDisplayNameSort = comparer;
        }

        private void SortProperties(PropertyItem[] paths)
        {
            if (_longDisplayNameSort != null)
            {
                // Array.Sort is not stable, so items with equal display names may swap places.
                Array.Sort(paths, ComparePropertyPaths());
            }
        }

        private IComparer ComparePropertyPaths()
        {
            return new ComparePropertyPathsHelper(_typeAssets, _longDisplayNameSort);
        }

        private class ComparePropertyPathsHelper : IComparer
        {
            private readonly StringComparer _longDisplayNameSort;
            private readonly ITypeAssetProvider _typeAssets;
            public ComparePropertyPathsHelper(ITypeAssetProvider typeAssets, StringComparer comparer)
            {
                _typeAssets = typeAssets;
                _longDisplayNameSort = comparer;
            }

            public int Compare(object left, object right)
            {
                // Every comparison looks up the documentation name of both items again; nothing is
                // cached.
                return _longDisplayNameSort.Compare(GetLongName((PropertyItem)left), GetLongName((PropertyItem)right));
            }

            private string GetLongName(PropertyItem left)
            {
                return _typeAssets.GetFieldDocumentation(left.Path.MemberNames, FieldNameFormat.Decompiled).Documentation.Name;
            }
        }
    }
}
