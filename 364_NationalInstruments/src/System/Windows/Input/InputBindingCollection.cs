using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows.Input
{
    /// <summary>
    /// InputBindingCollection class.
    /// </summary>
    public class InputBindingCollection : IEnumerable<InputBinding>
    {
        /// <summary>
        /// InputBindings for UserControl.
        /// </summary>
        public static readonly DependencyProperty InputBindingsProperty =
            DependencyProperty.RegisterAttached("InputBindings", typeof(InputBindingCollection), typeof(InputBindingCollection), null);

        /// <summary>
        /// Bindings can replace this list wholesale, and every member then uses the new list.
        /// </summary>
        private List<InputBinding> _bindingList;

        /// <summary>
        /// The constructor.
        /// </summary>
        public InputBindingCollection()
        {
            _bindingList = new List<InputBinding>();
        }

        /// <summary>
        /// InputBinding list.
        /// </summary>
        public List<InputBinding> Bindings
        {
            get { return _bindingList; }
            // A null value makes Count, Add, Remove and enumeration throw.
            set { _bindingList = value; }
        }

        /// <summary>
        /// Number of bindings stored here.
        /// </summary>
        public int Count
        {
            // Goes through Bindings, so it reports the list currently assigned.
            get { return Bindings.Count; }
        }

        /// <summary>
        /// Remove a binding.
        /// </summary>
        public void Remove(InputBinding binding)
        {
            _bindingList.Remove(binding);
        }

        /// <summary>
        /// Add a binding.
        /// </summary>
        public void Add(InputBinding binding)
        {
            _bindingList.Add(binding);
        }

        /// <summary>
        /// Add from a collection of InputBindings.
        /// </summary>
        public void AddRange(InputBindingCollection elements)
        {
            // Passing this collection to itself throws, because the list changes while being
            // enumerated.
            foreach (InputBinding ibinding in elements)
            {
                Add(ibinding);
            }
        }

        /// <summary>
        /// IEnumerable GetEnumerator.
        /// </summary>
        public IEnumerator<InputBinding> GetEnumerator()
        {
            // Enumerates the live list; adding or removing during enumeration throws.
            return ((IEnumerable<InputBinding>)_bindingList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
