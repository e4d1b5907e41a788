using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the typed inserts and indexes of IOwnerComponentCollection.
    public partial class OwnerComponentCollection : IOwnerComponentCollection
    {
        /// <inheritdoc />
        public void InsertTyped<T>(int index, T item) where T : Element
        {
            var ofType = _components.OfType<T>().ToList();
            int at;
            if (index >= 0 && index < ofType.Count)
            {
                at = _components.IndexOf(ofType[index]);
            }
            else
            {
                at = ofType.Count == 0 ? _components.Count : _components.IndexOf(ofType[ofType.Count - 1]) + 1;
            }
            Insert(at, item);
        }

        /// <inheritdoc />
        public void MoveTyped<T>(int index, T item) where T : Element
        {
            var others = _components.OfType<T>().Where(component => component != item).ToList();
            int at = index >= 0 && index < others.Count
                ? _components.IndexOf(others[index])
                : (others.Count == 0 ? _components.Count : _components.IndexOf(others[others.Count - 1]) + 1);
            Insert(at, item);
        }

        /// <inheritdoc />
        public int GetTypedIndex<T>(int index) where T : class
        {
            if (!(_components[index] is T))
            {
                return -1;
            }
            return _components.Take(index).Count(component => component is T);
        }
    }
}
