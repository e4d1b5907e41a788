using System.Collections.Generic;
using System.Windows.Input;
using System.Collections;

namespace System.Windows
{
    /// <summary>
    /// Defines a collection of CommandBinding objects.  Indexed by the command object itself.
    /// </summary>
    public class CommandBindingCollection : IEnumerable<CommandBinding>
    {
        /// <summary>
        /// Creates a new instance of the CommandBindingCollection.
        /// </summary>
        public CommandBindingCollection()
        {
            // The dictionary and the list must change together: the dictionary gives lookup by
            // command, the list keeps insertion order and supplies Count and enumeration.
            Bindings = new Dictionary<ICommand, CommandBinding>();
            BindingList = new List<CommandBinding>();
        }

        /// <summary>
        /// Gets/sets the collection of bindings
        /// </summary>
        public Dictionary<ICommand, CommandBinding> Bindings { get; set; }
        /// <summary>
        /// Gets/sets the listing of bindings.
        /// </summary>
        public List<CommandBinding> BindingList { get; set; }
        /// <summary>
        /// Gets the number of elements in the collection
        /// </summary>
        public int Count
        {
            get { return BindingList.Count; }
        }


        /// <summary>
        /// Adds a CommandBinding to the collection.
        /// </summary>
        /// <param name="binding"></param>
        public void Add( CommandBinding binding)
        {
            // Dictionary.Add throws on a duplicate command, so a second binding for the same
            // command fails before the list is touched and the two stay in step.
            Bindings.Add(binding.Command, binding);
            BindingList.Add(binding);
        }

        /// <summary>
        /// Removes a CommandBinding from the collection.
        /// </summary>
        /// <param name="binding"></param>
        public void Remove( CommandBinding binding)
        {
            // Removal is by command, so passing a different binding that shares the command
            // removes the stored one from both the dictionary and the list.
            CommandBinding stored;
            if (Bindings.TryGetValue(binding.Command, out stored))
            {
                binding = stored;
            }
            Bindings.Remove(binding.Command);
            BindingList.Remove(binding);
        }


        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        public void Clear()
        {
            Bindings.Clear();
            BindingList.Clear();
        }

        /// <summary>
        /// Adds the elements of a collection to the collection.
        /// </summary>
        /// <param name="elements"></param>
        public void AddRange( CommandBindingCollection elements )
        {
            // Stops at the first duplicate command; the bindings added before it stay added.
            foreach (CommandBinding binding in elements)
            {
                Add(binding );
            }
        }


        /// <summary>
        /// Returns an enumerator for the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Both enumerators walk the list, so bindings come back in the order they were added.
            return BindingList.GetEnumerator();
        }

        IEnumerator<CommandBinding> IEnumerable<CommandBinding>.GetEnumerator()
        {
            return BindingList.GetEnumerator();
        }
        
    }
}
