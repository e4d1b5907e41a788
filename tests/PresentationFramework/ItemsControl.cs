// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The shell's ribbon tabs are items controls, and the application feature set's ribbon methods name them: without this
// type the X3 feature set (139) does not load.
// Popup menu items add their nested items; selectors set their items source and read their items back.
using System.Collections;

namespace System.Windows.Controls
{
    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ItemsControl), new FrameworkPropertyMetadata(null));

        public ItemCollection Items { get; } = new ItemCollection();

        // When set, the items are the source's (as in WPF, the items can then not be added to directly).
        public IEnumerable ItemsSource
        {
            get { return Items.Source; }
            set { Items.Source = value; }
        }
    }

    public sealed class ItemCollection : System.Windows.Data.CollectionView, IList
    {
        private readonly ArrayList _own = new ArrayList();

        internal IEnumerable Source { get; set; }

        private IList Current => Source == null ? _own : Copy(Source);

        public override int Count => Current.Count;

        public object this[int index]
        {
            get { return Current[index]; }
            set { Writable()[index] = value; }
        }

        public bool IsReadOnly => Source != null;

        public bool IsFixedSize => Source != null;

        public object SyncRoot => _own;

        public bool IsSynchronized => false;

        public int Add(object value) => Writable().Add(value);

        public void Insert(int index, object value) => Writable().Insert(index, value);

        public void Remove(object value) => Writable().Remove(value);

        public void RemoveAt(int index) => Writable().RemoveAt(index);

        public void Clear() => Writable().Clear();

        public bool Contains(object value) => Current.Contains(value);

        public int IndexOf(object value) => Current.IndexOf(value);

        public void CopyTo(Array array, int index) => Current.CopyTo(array, index);

        public override IEnumerator GetEnumerator() => Current.GetEnumerator();

        private static IList Copy(IEnumerable source)
        {
            var list = new ArrayList();
            foreach (var item in source)
            {
                list.Add(item);
            }
            return list;
        }

        private IList Writable()
        {
            if (Source != null)
            {
                throw new InvalidOperationException("Operation is not valid while ItemsSource is in use.");
            }
            return _own;
        }
    }
}

namespace System.Windows.Data
{
    public class CollectionView : System.Collections.IEnumerable
    {
        public virtual int Count => 0;

        public virtual System.Collections.IEnumerator GetEnumerator() => System.Linq.Enumerable.Empty<object>().GetEnumerator();
    }
}
