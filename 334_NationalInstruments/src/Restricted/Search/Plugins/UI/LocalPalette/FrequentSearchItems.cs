/*
 * Keeps a list of chosen hits for each category, ordered by how often each was chosen, and
 * persists it as a preference string. The constructor loads saved records through GetPreference.
 * RecordSearchedItem adds an entry or finds the existing one by element id, then IncreaseHitCount
 * moves it forward so counts stay in descending order. SortedHitsByFrequency yields at most the
 * first K hits, and RecordPreference writes the whole list back as tab-separated lines. If a saved
 * count cannot be parsed, everything loaded is cleared.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// The frequent searched items.
    /// </summary>
    public class FrequentSearchItems
    {
        /// <summary>
        /// The opaque identifier used to indicate a category. It is the paletteIdentifier for palette Browser, system for system Browser, project for project Browser.
        /// </summary>
        internal string Category { get; private set; }

        /// <summary>
        /// Pairs a hit with the number of times it was recorded.
        /// </summary>
        private class SearchedItem
        {
            private int _count;
            public int Count
            {
                get
                {
                    return _count;
                }
                set
                {
                    _count = value > int.MaxValue ? int.MaxValue : value;
                }
            }

            public IHit Hit
            {
                get;
                private set;
            }

            public SearchedItem(IHit hit, int count)
            {
                Hit = hit;
                Count = count;
            }
        }

        /// <summary>
        /// Invariant: counts never increase from index 0 onward. IncreaseHitCount maintains this
        /// order, and SortedHitsByFrequency relies on it.
        /// </summary>
        private readonly System.Collections.Generic.List<SearchedItem> _sortedItemsByFrequence = new System.Collections.Generic.List<SearchedItem>();

        /// <summary>
        /// K is the largest number of hits SortedHitsByFrequency yields.
        /// </summary>
        private const int K = 8;
        /// <summary>
        /// This number is appended to the preference key, so records saved in a different format
        /// are stored under a different key.
        /// </summary>
        private const int SerializeFormatVersion = 2;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="category">The opaque identifier used to indicate a category.</param>
        public FrequentSearchItems(string category)
        {
            // For example, the category "p" gives the preference key "p.V2".
            Category = category + ".V" + SerializeFormatVersion; // prevent duplication with project.system search plugins' preference

            try
            {
                // int.Parse on a saved count throws FormatException. The catch handles it by
                // discarding every record loaded before the failure.
                GetPreference();
            }
            catch (System.FormatException ex)
            {
                //catch format exception, because we directly use string as preference value
                Debug.Fail("LocalPaletteSearch", string.Format(CultureInfo.CurrentCulture, "Store searched items error:{0}", ex.Message));
                ClearFrequentSearchItems();
            }
        }

        /// <summary>
        /// Provides the top K frequent search hits
        /// </summary>
        public System.Collections.Generic.IEnumerable<IHit> SortedHitsByFrequency
        {
            get
            {
                // The loop stops at K or at the end of the list, whichever comes first. It reads
                // the live list on each enumeration, so later recordings show up in later
                // enumerations.
                for (int i = 0; i < _sortedItemsByFrequence.Count && i < K; i++)
                {
                    yield return _sortedItemsByFrequence[i].Hit;
                }
            }
        }

        /// <summary>
        ///     Record search item.
        /// </summary>
        /// <param name="hit">Hit to record.</param>
        public void RecordSearchedItem(IHit hit)
        {
            // A hit without an element id is never recorded, because the element id is the
            // identity used to find an existing entry.
            var elementId = hit != null ? GetElementId(hit) : string.Empty;
            if (hit == null || string.IsNullOrEmpty(elementId)) return;

            var idx = -1;
            // This is a linear search with ordinal string equality. Two different hit objects with
            // the same element id share one entry and one count.
            for (int i = 0; i < _sortedItemsByFrequence.Count; i++)
            {
                if (GetElementId(_sortedItemsByFrequence[i].Hit) == elementId)
                {
                    idx = i;
                    break;
                }
            }

            if (idx == -1)
            {
                // A new entry starts at zero at the end of the list. IncreaseHitCount then raises
                // it to 1 and moves it ahead of any trailing entries whose count is 1 or less.
                _sortedItemsByFrequence.Add(new SearchedItem(hit, 0));
                idx = _sortedItemsByFrequence.Count - 1;
            }
            IncreaseHitCount(idx);
        }

        /// <summary>
        ///  Clear frequent search items.
        /// </summary>
        public void ClearFrequentSearchItems()
        {
            _sortedItemsByFrequence.Clear();
        }

        #region Private Method
        /// <summary>
        /// Increments one entry and moves it left past every neighbour whose count is not greater,
        /// so among equal counts the most recently recorded comes first. For example, with counts
        /// [5,3,3] and the last entry bumped to 4, the scan finds 3 ≤ 4 and sets the target to
        /// index 1, then finds 5 &gt; 4 and stops, giving [5,4,3].
        /// </summary>
        private void IncreaseHitCount(int index)
        {
            var item = _sortedItemsByFrequence[index];
            ++item.Count;

            var insertBeforeIndex = index;
            for (int i = index - 1; i > -1 && i < _sortedItemsByFrequence.Count; i--)
            {
                // Reading at index still gives the bumped item, because nothing has moved yet.
                if (_sortedItemsByFrequence[i].Count > _sortedItemsByFrequence[index].Count)
                {
                    break;
                }
                else
                {
                    insertBeforeIndex = i;
                }
            }
            if (insertBeforeIndex != index)
            {
                // The target index is lower than the old position, so removing the item first does
                // not shift the target.
                _sortedItemsByFrequence.Remove(item);
                _sortedItemsByFrequence.Insert(insertBeforeIndex, item);
            }
        }

        private string GetElementId(IHit hit)
        {
            object elementId;
            // Returns an empty string when there is no element id, and null when the stored value
            // is not a string. RecordSearchedItem treats both cases as having no id.
            return hit.Properties.TryGetValue(FieldName.ElementId, out elementId) ? elementId as string : string.Empty;
        }

        internal void RecordPreference()
        {

            // Each line holds Target, element id, palette identifier and count, then an optional
            // leaf flag, all separated by tabs. An entry without an element id or palette
            // identifier writes only the leaf part or an empty line. GetPreference skips such
            // lines because it needs at least four fields.
            var sb = new StringBuilder();
            for (int i = 0; i < _sortedItemsByFrequence.Count; i++)
            {
                var hit = _sortedItemsByFrequence[i].Hit;
                object elementId;
                object palette;
                if (hit.Properties.TryGetValue(FieldName.ElementId, out elementId) && hit.Properties.TryGetValue(FieldName.PaletteIdentifier, out palette))
                {
                    sb.Append(hit.Target).Append("\t").Append(elementId).Append("\t").Append(palette).Append("\t").Append(_sortedItemsByFrequence[i].Count);
                }

                object isLeaf;
                if (hit.Properties.TryGetValue(FieldName.IsPaletteLeaf, out isLeaf))
                {
                    sb.Append("\t").Append(isLeaf);
                }
                sb.Append(System.Environment.NewLine);
            }
            PreferencesHelper.SetPreference(typeof(FrequentSearchItems), Category, sb.ToString());
        }

        internal void GetPreference()
        {
            // The null default means nothing has been saved yet for this key.
            var value = PreferencesHelper.GetPreference<string>(typeof(FrequentSearchItems), Category, null);

            if (!string.IsNullOrEmpty(value)) //prevent exception when value is empty string
            {
                // Splitting on each newline character separately leaves empty records between the
                // characters when the newline is two characters long. Those records yield no
                // fields and are skipped.
                foreach (var record in value.Trim().Split(System.Environment.NewLine.ToCharArray()))
                {
                    // A record needs at least four fields, and a fifth field is the leaf flag. For
                    // example, "t\te\tp\t3\tTrue" gives Target t, element id e, palette p, count 3
                    // and the leaf flag True.
                    var loc = record.Split(new string[] { "\t" }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (loc.Length >= 4)
                    {
                        var hit = new Hit();

                        hit.Target = loc[0];
                        hit.Properties[FieldName.ElementId] = loc[1];
                        hit.Properties[FieldName.PaletteIdentifier] = loc[2];
                        if (loc.Length == 5)
                        {
                            hit.Properties[FieldName.IsPaletteLeaf] = loc[4];
                        }
                        // Records are appended in saved order, which RecordPreference wrote from
                        // the sorted list, so the list is not re-sorted after loading.
                        _sortedItemsByFrequence.Add(new SearchedItem(hit, int.Parse(loc[3], CultureInfo.CurrentCulture)));
                    }
                }
            }
        }
        #endregion
    }
}
