using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Common;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A collection of PaletteElements
    /// </summary>
    public class PaletteElementsCollection : ObservableCollection<PaletteElement>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteElementsCollection"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
        public PaletteElementsCollection()
        {
            // The handler runs on every add, remove, move and reset, so bindings to the filtered
            // enumerators refresh whenever the contents change.
            CollectionChanged += PaletteElementsCollection_CollectionChanged;
        }

        private void PaletteElementsCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CategoryEnumerator"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("LeafEnumerator"));
        }

        /// <summary>
        /// An enumerator of the elements in this collection that are categories.
        /// </summary>
        public IEnumerable<PaletteElementCategory> CategoryEnumerator
        {
            get
            {
                foreach (PaletteElement pe in this)
                {
                    PaletteElementCategory pec = pe as PaletteElementCategory;
                    if (pec != null)
                    {
                        yield return pec;
                    }
                }
            }
        }

        /// <summary>
        /// An enumerator of the elements in this collection that are leaves.
        /// </summary>
        public IEnumerable<PaletteElementLeaf> LeafEnumerator
        {
            get
            {
                foreach (PaletteElement pe in this)
                {
                    PaletteElementLeaf pel = pe as PaletteElementLeaf;
                    if (pel != null)
                    {
                        yield return pel;
                    }
                }
            }
        }
        
        /// <summary>
        /// Add the elements to a collection.
        /// </summary>
        /// <param name="enumerable">Collection of elements to add</param>
        public void AddRange(IEnumerable<PaletteElement> enumerable)
        {
            Verifier.VerifyArgumentIsNotNull(enumerable, "enumerable");

            // The input is copied first so it may be a query over this collection itself without
            // being modified while enumerated.
            PaletteElement[] enumeratedValues = enumerable.ToArray();
            foreach (PaletteElement element in enumeratedValues)
            {
                Add(element);
            }
        }

        /// <summary>
        /// Move the element at index from oldIndex to newIndex
        /// </summary>
        public new void Move(int oldIndex, int newIndex)
        {
            // Hides the base Move with remove-then-insert, so observers see a Remove and an Add
            // rather than a single Move notification; newIndex is taken after the removal.
            PaletteElement pe = this[oldIndex];
            RemoveAt(oldIndex);
            Insert(newIndex, pe);
        }

        /// <summary>
        /// Sort this palette element collection in order of ascending weight property
        /// Note: If you are using this for a category it will mess up your ordering but not its integrity.
        /// </summary>
        internal void SortByWeightAscending()
        {
            // OrderBy is stable, so elements of equal weight keep their current relative order.
            ApplySort(Items.OrderBy(x => x.Weight));
        }

        /// <summary>
        /// Perform the moves to sort this collection into the given ordering.
        /// </summary>
        /// <param name="sortedItems">The sorted list of palette elements.</param>
        private void ApplySort(IEnumerable<PaletteElement> sortedItems)
        {
            List<PaletteElement> sortedList = sortedItems.ToList();
            foreach (PaletteElement item in sortedList)
            {
                // After each move the first processed items sit at their final indexes, so later
                // IndexOf lookups stay correct; duplicate references would all resolve to the
                // first match.
                Move(this.IndexOf(item), sortedList.IndexOf(item));
            }
        }

        /// <summary>
        /// Perform an ordered insertion of the toMerge collection into the current collection. Assumes the toMerge collection is already sorted.
        /// </summary>
        /// <param name="toMerge">The collection to merge.</param>
        internal void MergeWithSortedCollection(PaletteElementsCollection toMerge)
        {
            if (toMerge == null || toMerge.Count == 0)
            {
                return;
            }

            // The array copy keeps the enumerator valid even when toMerge is this same collection;
            // MoveNext is called once so Current holds the first element.
            IEnumerator<PaletteElement> enumerator = toMerge.ToArray().AsEnumerable<PaletteElement>().GetEnumerator();
            enumerator.MoveNext();

            // Each insert grows Count, so the loop bound is the combined size; for example 3
            // existing plus 2 merged gives 5 positions to visit.
            int finalCount = toMerge.Count + this.Count;
            for (int index = 0; index < finalCount; index++)
            {
                // Strict less-than places merged elements after existing ones of equal weight;
                // once index passes the existing items, the remaining merged ones are appended in
                // order.
                if (index >= this.Count || enumerator.Current.Weight < this[index].Weight)
                {
                    this.Insert(index, enumerator.Current);
                    if (!enumerator.MoveNext())
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Insert a palette element into the collection in it's weighted position as an entry.
        /// </summary>
        /// <param name="element">The to be added element</param>
        internal void AddPaletteElement(PaletteElement element)
        {
            int i;
            // Advancing past equal weights puts the new element after existing ones of the same
            // weight, e.g. weights 1, 2, 2, 5 with a new 2 insert it at index 3.
            for (i = 0; i < this.Count && this[i].Weight <= element.Weight; i++)
            {
            }

            this.Insert(i, element);
        }
    }
}
