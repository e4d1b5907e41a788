/*
 * Stores values under two-part XName keys and asks a registration strategy to populate a key the
 * first time it is looked up. The single-name overloads use DegenerateName as the second part.
 * Each key has a GenericRegistryItem whose flags record whether a value was added, whether
 * registration has started, and whether it is final. A lookup of a non-final key marks it as
 * queried, has the strategy register both names, and then marks it final. All item and strategy
 * access happens under Lock.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Raw registry interface.
    /// </summary>
    public abstract class GenericRegistry
    {
        private readonly IRegistrationStrategy _registrationStrategy;

        /// <summary>
        /// C# lock is reentrant on the same thread, so a strategy callback that calls AddValue or
        /// TryGetValue during Register can take this lock again.
        /// </summary>
        protected object Lock { get; } = new object();

        protected GenericRegistry(IRegistrationStrategy registrationStrategy)
        {
            _registrationStrategy = registrationStrategy;
        }

        public static XName DegenerateName => KindInfo.DegenerateKind.Name.InnerName;

        public IEnumerable<XNamespace> Namespaces => _registrationStrategy.Namespaces;

        /// <summary>
        /// Register all registrants at the time of call.
        /// </summary>
        public void RegisterAll()
        {
            lock (Lock)
            {
                _registrationStrategy.RegisterAll();
                // Marks every item that exists at this point as final, so later lookups of those
                // keys skip the strategy. Keys first seen afterwards still trigger registration.
                FinishAllRegistration();
            }
        }

        /// <summary>
        /// Only the first part may not be degenerate. The single-name AddValue uses DegenerateName
        /// as the second part, which is allowed.
        /// </summary>
        protected Tuple<XName, XName> CreateValidatedKeyForAdd(XName name1, XName name2)
        {
            var key = CreateValidatedKeyForGet(name1, name2);

            if (key.Item1.Equals(DegenerateName))
            {
                throw new ArgumentException(@"Cannot add value for degenerate name.", nameof(name1));
            }

            return key;
        }

        protected Tuple<XName, XName> CreateValidatedKeyForGet(XName name1, XName name2)
        {
            var key = Tuple.Create(name1, name2);
            ValidateKey(key);

            return key;
        }

        protected void Register(Tuple<XName, XName> key)
        {
            lock (Lock)
            {
                _registrationStrategy.Register(key.Item1, key.Item2);
            }
        }

        private static void ValidateKey(Tuple<XName, XName> key)
        {
            // A null name, or a name with an empty namespace, in either part throws. For example,
            // XName "Foo" has NamespaceName "" and is rejected.
            if (string.IsNullOrWhiteSpace(key.Item1?.NamespaceName)
                || string.IsNullOrWhiteSpace(key.Item2?.NamespaceName))
            {
                throw new ArgumentException(@"Invalid key.", nameof(key));
            }
        }

        protected abstract void FinishAllRegistration();
    }

    internal sealed class GenericRegistryItem<T>
    {
        [Flags]
        private enum Status
        {
            None = 0,
            Added = 1,
            Queried = 2,
            Final = 4,
            /// <summary>
            /// Registered combines two bits. HasFlag(Registered) is true only when both Added and
            /// Final are set.
            /// </summary>
            Registered = Added | Final
        }

        private Status _status;

        public GenericRegistryItem()
        {
            Value = default(T);
        }

        public T Value { get; private set; }
        public bool Added => _status.HasFlag(Status.Added);
        public bool Final => _status.HasFlag(Status.Final);

        public bool Registered => _status.HasFlag(Status.Registered);

        /// <summary>
        /// True when Added is set and Final is not. For example, Added alone masks to Added and
        /// gives true, while Added|Final masks to Registered and gives false.
        /// </summary>
        public bool Mergeable => (_status & Status.Registered) == Status.Added;

        public void Add(Tuple<XName, XName> key, T value)
        {
            // A value can be added once, and only before the key turns final, either before its
            // first lookup or during its own registration.
            if (Added) throw new ArgumentException(FormattableString.Invariant($"Duplicate key: {key}"));
            if (Final) throw new ArgumentException(FormattableString.Invariant($"Attempting to add value that is already built: {key}"));

            _status |= Status.Added;
            Value = value;
        }

        public void StartRegistration(Tuple<XName, XName> key)
        {
            // Queried is never cleared on an item. A nested lookup of the same key during its
            // registration throws here, while a final item never reaches this call.
            if (_status.HasFlag(Status.Queried)) throw new InvalidOperationException(FormattableString.Invariant($"Circular dependency: {key}"));
            _status |= Status.Queried;
        }

        public void FinishRegistration(Tuple<XName, XName> key)
        {
            _status |= Status.Final;
        }
    }

    public class GenericRegistry<T> : GenericRegistry
    {
        /// <summary>
        /// Items are created by gets as well as adds, so lookups of unknown keys leave empty
        /// entries. The dictionary is only touched under Lock.
        /// </summary>
        private readonly IDictionary<Tuple<XName, XName>, GenericRegistryItem<T>> _items = new Dictionary<Tuple<XName, XName>, GenericRegistryItem<T>>();

        public GenericRegistry(IRegistrationStrategy registrationStrategy) : base(registrationStrategy)
        {
        }

        public bool TryGetValue(XName name, out T value)
        {
            return TryGetValue(name, DegenerateName, out value);
        }

        public bool TryGetValue(XName name1, XName name2, out T value)
        {
            return TryGetValue(CreateValidatedKeyForGet(name1, name2), out value);
        }

        public bool TryGetValueWithoutRegistration(XName name, out T value)
        {
            return TryGetValueWithoutRegistration(name, DegenerateName, out value);
        }

        public bool TryGetValueWithoutRegistration(XName name1, XName name2, out T value)
        {
            lock (Lock)
            {
                var item = GetItem(CreateValidatedKeyForGet(name1, name2));
                // Never triggers registration. It reports a value only if one was added and the
                // key is already final.
                value = item.Registered ? item.Value : default(T);
                return item.Registered;
            }
        }

        public IEnumerable<KeyValuePair<Tuple<XName, XName>, T>> GetRegisteredItems()
        {
            lock (Lock)
            {
                // The list is materialized inside the lock, so callers iterate a copy that later
                // adds do not change.
                return _items
                    .Where(x => x.Value.Registered)
                    .Select(x => new KeyValuePair<Tuple<XName, XName>, T>(x.Key, x.Value.Value))
                    .ToList();
            }
        }

        public bool TryGetValueForMerge(XName name, out T value)
        {
            return TryGetValueForMerge(name, DegenerateName, out value);
        }

        public bool TryGetValueForMerge(XName name1, XName name2, out T value)
        {
            lock (Lock)
            {
                // Uses add-key validation, so a degenerate first name throws. It succeeds only
                // while the value is added but not yet final.
                var item = GetItem(CreateValidatedKeyForAdd(name1, name2));
                value = item.Mergeable ? item.Value : default(T);
                return item.Mergeable;
            }
        }

        public void AddValue(XName name, T value)
        {
            AddValue(name, DegenerateName, value);
        }

        public void AddValue(XName name1, XName name2, T value)
        {
            lock (Lock)
            {
                var key = CreateValidatedKeyForAdd(name1, name2);
                GetItem(key).Add(key, value);
            }
        }

        protected override void FinishAllRegistration()
        {
            // Items that were queried but never added also become final, and afterwards they
            // report Registered as false without re-registering.
            foreach (var item in _items)
            {
                item.Value.FinishRegistration(item.Key);
            }
        }

        private bool TryGetValue(Tuple<XName, XName> key, out T value)
        {
            lock (Lock)
            {
                var item = GetItem(key);

                if (!item.Final)
                {
                    item.StartRegistration(key);
                    try
                    {
                        // The strategy may call back into AddValue for this same key on this
                        // thread.
                        Register(key);
                    }
                    catch (Exception ex) when (!(ex is CompositionException))
                    {
                        // The item is replaced with a fresh one that keeps any added value but
                        // clears Queried, so a later lookup retries instead of reporting a
                        // circular dependency. A CompositionException skips this step and leaves
                        // the item queried.
                        var resetItem = new GenericRegistryItem<T>();
                        if (item.Added)
                        {
                            resetItem.Add(key, item.Value);
                        }

                        _items[key] = resetItem;
                        throw;
                    }

                    item.FinishRegistration(key);
                }

                value = item.Value;
                // The result is false, with the value at its default, when the registration added
                // nothing for this key.
                return item.Registered;
            }
        }

        private GenericRegistryItem<T> GetItem(Tuple<XName, XName> key)
        {
            if (!_items.TryGetValue(key, out var item))
            {
                item = new GenericRegistryItem<T>();
                _items.Add(key, item);
            }

            return item;
        }
    }
}
