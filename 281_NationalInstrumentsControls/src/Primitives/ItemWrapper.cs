using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>Static utility class to make <see cref="ItemWrapper{T}"/>.</summary>
    public static class ItemWrapper
    {
        /// <summary>
        /// Creates a <see cref="ItemWrapper{T}"/> for a single value.
        /// </summary>
        /// <typeparam name="T">The type of the object in the <see cref="ItemWrapper{T}"/>.</typeparam>
        /// <param name="item">The data to wrap.</param>
        public static ItemWrapper<T> Create<T>(T item)
        {
            return new ItemWrapper<T>(item);
        }
    }

    /// <summary>
    /// Wrapper type around <typeparamref name="T"/> to hold 
    /// references to the original wrapped instance.
    /// </summary>
    /// <typeparam name="T">The wrapped type.</typeparam>
    public sealed class ItemWrapper<T> : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the wrapped value; written only through the Item setter so every real change
        /// raises PropertyChanged.
        /// </summary>
        private T _privateBackingFieldForProperty_Item;
        private PropertyChangedEventHandler _privateBackingFieldForEvent_PropertyChanged;
        /// <summary>
        /// Null until the owning collection assigns a position; the collection only pushes edits
        /// back to its source while this has a value.
        /// </summary>
        private Int32? _index;
        /// <summary>Name of <see cref="ItemWrapper{T}.Item"/> property.</summary>
        public const String ItemPropertyName = "Item";
        /// <summary>Creates an instance of the <see cref="ItemWrapper{T}"/> class.</summary>
        public ItemWrapper() { }
        /// <summary>Copy constructor for the value type.</summary>
        /// <param name="item">The data to wrap.</param>
        public ItemWrapper(T item)
        {
            Item = item;
        }

        /// <summary>Returns a string representation of the object.</summary>
        public override String ToString()
        {
            // Concat turns a null Item into an empty string instead of throwing, so a wrapper
            // around null still prints.
            return String.Concat((Object)Item);
        }

        internal Int32? Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// The backing value held by this <see cref="ItemWrapper{T}"/>.
        /// </summary>
        public T Item
        {
            get
            {
                return _privateBackingFieldForProperty_Item;
            }
            set
            {
                // Setting an equal value raises no event, which stops an edit pushed back to the
                // source from echoing round again.
                if (!EqualityComparer<T>.Default.Equals(_privateBackingFieldForProperty_Item, value))
                {
                    _privateBackingFieldForProperty_Item = value;
                    OnPropertyChanged(ItemPropertyName);
                }
            }
        }
        
        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _privateBackingFieldForEvent_PropertyChanged += value;
            }

            remove
            {
                _privateBackingFieldForEvent_PropertyChanged -= value;
            }
        }

        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            e.GuardParam("e").NotNull();

            // Reads the handler field atomically so a subscriber removed on another thread cannot
            // turn the null check and the call into a null invocation.
            PropertyChangedEventHandler local_PropertyChanged = Interlocked.CompareExchange(ref _privateBackingFieldForEvent_PropertyChanged, null, null);
            if (local_PropertyChanged != null)
            {
                local_PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Builds new event args on each call; the Item setter only ever passes ItemPropertyName.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(eventArgs);
        }
    }
}
