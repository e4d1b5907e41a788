using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the components of an element as the element itself modifies them
    // (Element.ComponentsForModify), with inserts and indexes counted among the components of one type.

    /// <summary>
    /// The modifiable components of an element.
    /// </summary>
    public interface IOwnerComponentCollection : IList<Element>
    {
        /// <summary>
        /// Gets the element that owns the components.
        /// </summary>
        Element Owner { get; }

        /// <summary>
        /// Inserts <paramref name="item"/> at the place of the component of type <typeparamref name="T"/> that now has
        /// <paramref name="index"/> among them, or after the last of them for an index of -1 or past their end (at the
        /// end when there are none).
        /// </summary>
        void InsertTyped<T>(int index, T item) where T : Element;

        /// <summary>
        /// Gets the index among the components of type <typeparamref name="T"/> of the component at
        /// <paramref name="index"/>, or -1 when it is not of that type.
        /// </summary>
        int GetTypedIndex<T>(int index) where T : class;

        /// <summary>
        /// Moves a component to another index among the components (one move, undone as one).
        /// </summary>
        /// <param name="newIndex">The index the component has afterwards.</param>
        /// <param name="item">The component.</param>
        void Move(int newIndex, Element item);

        /// <summary>
        /// Moves a component of type <typeparamref name="T"/> so that it has <paramref name="index"/> among the components
        /// of that type (after the last of them for an index past their end); one move, undone as one.
        /// </summary>
        /// <typeparam name="T">The type the index counts.</typeparam>
        /// <param name="index">The index among the components of the type the component has afterwards.</param>
        /// <param name="item">The component.</param>
        void MoveTyped<T>(int index, T item) where T : Element;
    }
}
