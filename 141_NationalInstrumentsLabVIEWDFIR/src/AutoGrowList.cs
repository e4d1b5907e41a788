/*
 * Wraps a List<T> so that reading or writing past the end first pads the list with new T()
 * instances up to that index. Callers can then treat it as an unbounded int-indexed array.
 */
namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Collections.Generic;

    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class AutoGrowList<T>
        where T : new()
    {
        private List<T> _items;

        public AutoGrowList()
        {
            // The 64 is only the starting capacity; Count is still 0.
            _items = new List<T>(64);
        }

        public T this[int index]
        {
            get
            {
                // Example: with Count 3 and index 5, the loop adds items for i = 3, 4 and 5, so
                // Count becomes 6 before item 5 is returned. A negative index skips padding and
                // makes the List indexer throw.
                if (index >= this.Count)
                {
                    for (int i = Count; i < index + 1; ++i)
                    {
                        this._items.Add(new T());
                    }
                }

                return this._items[index];
            }

            set
            {
                // The setter pads the same way, so the default created at index is then
                // overwritten by value.
                if (index >= this.Count)
                {
                    for (int i = Count; i < index + 1; ++i)
                    {
                        this._items.Add(new T());
                    }
                }

                this._items[index] = value;
            }
        }

        public int Count
        {
            get
            {
                return this._items.Count;
            }
        }
    }
}
