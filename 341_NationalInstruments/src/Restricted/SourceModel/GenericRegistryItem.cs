using System;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Generic registry item.
    /// </summary>
    /// <typeparam name="T">The type of items.</typeparam>
    internal sealed class GenericRegistryItem<T>
    {
        /// <summary>
        /// Flags so a single field can hold several independent states together.
        /// </summary>
        [Flags]
        private enum Status
        {
            None = 0,
            Added = 1,
            /// <summary>
            /// Queried marks a registration in progress; seeing it set a second time means the item
            /// was requested while still being built.
            /// </summary>
            Queried = 2,
            Final = 4,
            /// <summary>
            /// Registered requires both Added and Final; HasFlag(Registered) is false when only one
            /// of them is set.
            /// </summary>
            Registered = Added | Final
        }

        /// <summary>
        /// Starts as None: nothing added, queried or finished.
        /// </summary>
        private Status _status;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericRegistryItem{T}"/> class.
        /// </summary>
        public GenericRegistryItem()
        {
            Value = default(T);
        }

        /// <summary>
        /// Gets the value this registry item wraps.
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// Gets whether this item has a value.
        /// </summary>
        public bool Added => _status.HasFlag(Status.Added);

        /// <summary>
        /// Gets whether the value has been completely registered.
        /// </summary>
        public bool Final => _status.HasFlag(Status.Final);

        /// <summary>
        /// Gets whether the value has been completely registered.
        /// </summary>
        public bool Registered => _status.HasFlag(Status.Registered);

        /// <summary>
        /// Gets whether the named value is mergable.
        /// </summary>
        public bool Mergeable => (_status & Status.Registered) == Status.Added;

        /// <summary>
        /// Adds the item to the registry item.
        /// </summary>
        /// <param name="key">The key which identifies this value.
        /// This is not the name of the value, but two versions of
        /// the name to support progressive registrations.
        /// The "Item1" of this key is the name of the value.</param>
        /// <param name="value">The value to add.</param>
        public void Add(Tuple<XName, XName> key, T value)
        {
            // Adding twice is refused even when Final has not been set yet.
            if (Added)
            {
                throw new ArgumentException(FormattableString.Invariant($"Duplicate key: {key}"));
            }

            // A value cannot be added after FinishRegistration; the key is only used in the
            // messages.
            if (Final)
            {
                throw new ArgumentException(FormattableString.Invariant($"Attempting to add value that is already built: {key}"));
            }

            _status |= Status.Added;
            Value = value;
        }

        /// <summary>
        /// Starting the retrieval of this value.
        /// </summary>
        /// <param name="key">The key name for this registry item.</param>
        public void StartRegistration(Tuple<XName, XName> key)
        {
            // A second StartRegistration on the same item is reported as a cycle, because Queried
            // is never cleared.
            if (_status.HasFlag(Status.Queried))
            {
                throw new InvalidOperationException(FormattableString.Invariant($"Circular dependency: {key}"));
            }

            _status |= Status.Queried;
        }

        /// <summary>
        /// Finishes the retrieval of this value.
        /// </summary>
        /// <param name="key">The key name for this registry item.</param>
        public void FinishRegistration(Tuple<XName, XName> key)
        {
            // Sets only Final and performs no checks, so it can be called without
            // StartRegistration or Add.
            _status |= Status.Final;
        }
    }
}
