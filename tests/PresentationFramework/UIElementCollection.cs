// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The core's guideline layout has overloads over a panel's children; looking its methods up needs the type to load.
// A panel's children (219's collection editor's rows): an element added is the panel's (its Parent) until it is removed, as in WPF.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class UIElementCollection : IEnumerable
    {
        private readonly List<UIElement> _items = new List<UIElement>();
        private readonly FrameworkElement _logicalParent;

        public UIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
        {
            _logicalParent = logicalParent;
        }

        public virtual int Count => _items.Count;

        public virtual UIElement this[int index] => _items[index];

        public virtual int Add(UIElement element)
        {
            if (element is FrameworkElement framework)
            {
                if (framework.Parent != null)
                {
                    throw new ArgumentException("Specified element is already the logical child of another element. Disconnect it first.");
                }
                framework.Parent = _logicalParent;
            }
            _items.Add(element);
            return _items.Count - 1;
        }

        // By reference: Mono's dependency objects do not compare (their Equals throws).
        public virtual void Remove(UIElement element)
        {
            int index = _items.FindIndex(item => ReferenceEquals(item, element));
            if (index >= 0)
            {
                _items.RemoveAt(index);
                if (element is FrameworkElement framework)
                {
                    framework.Parent = null;
                }
            }
        }

        public virtual void Clear()
        {
            while (_items.Count > 0)
            {
                Remove(_items[_items.Count - 1]);
            }
        }

        public virtual IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
