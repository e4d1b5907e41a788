// Written new: declared nowhere in the tree. Its callers (the decimation's remove locations, SequenceInfo.Split, the
// Direct3D draw calls' cull locations) walk a sorted list of indices one at a time and read the end value once the list
// is used up.
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A cursor over a list: <see cref="Next"/> moves to the next item and returns it, and once the items are used up
    /// it returns the end value.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    internal sealed class ListIndexer<T>
    {
        private readonly IList<T> _list;
        private readonly T _endValue;
        private int _position = -1;

        public ListIndexer(IList<T> list, T endValue)
        {
            _list = list ?? new T[0];
            _endValue = endValue;
        }

        /// <summary>Gets an indexer over no items, whose end value is the default value.</summary>
        public static ListIndexer<T> Empty => new ListIndexer<T>(new T[0], default(T));

        /// <summary>Gets the number of items, the end value not counted.</summary>
        public int Count => _list.Count;

        /// <summary>Gets whether <see cref="Next"/> has a value left to return, the end value included.</summary>
        public bool HasNext => _position < _list.Count;

        /// <summary>Gets the current item; before the first call to <see cref="Next"/> that is the first item.</summary>
        public T SafeCurrent
        {
            get
            {
                if (_position < 0)
                {
                    _position = 0;
                }
                return _position < _list.Count ? _list[_position] : _endValue;
            }
        }

        /// <summary>Moves to the next item and returns it, or the end value once the items are used up.</summary>
        public T Next()
        {
            if (_position < _list.Count)
            {
                _position++;
            }
            return _position < _list.Count ? _list[_position] : _endValue;
        }
    }
}
