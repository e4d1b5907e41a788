using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments
{
    /// <summary>An object that can raise its events in the synchronization context its handlers were added in.</summary>
    public interface ISupportSynchronizationContext
    {
        bool SynchronizeCallbacks { get; set; }
    }

    /// <summary>Invokes a handler of an event raised through <see cref="Restricted.CallbackManager"/>.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void EventSynchronizationCallback<TEventArgs>(TEventArgs e)
        where TEventArgs : EventArgs;
}

namespace NationalInstruments.Restricted
{

    /// <summary>A dictionary keyed by a pair of keys.</summary>
    internal sealed class MultiKeyDictionary<TKey1, TKey2, TValue>
    {
        private readonly Dictionary<TKey1, Dictionary<TKey2, TValue>> _map = new Dictionary<TKey1, Dictionary<TKey2, TValue>>();

        public TValue this[TKey1 key1, TKey2 key2] => _map[key1][key2];

        /// <summary>Adds a pair; a pair already present throws.</summary>
        public void Add(TKey1 key1, TKey2 key2, TValue value)
        {
            Dictionary<TKey2, TValue> inner;
            if (!_map.TryGetValue(key1, out inner))
            {
                inner = new Dictionary<TKey2, TValue>();
                _map.Add(key1, inner);
            }
            inner.Add(key2, value);
        }

        public bool ContainsKey(TKey1 key1, TKey2 key2)
        {
            Dictionary<TKey2, TValue> inner;
            return _map.TryGetValue(key1, out inner) && inner.ContainsKey(key2);
        }

        /// <summary>Removes a pair; the first key goes when its last pair goes. A missing pair is ignored.</summary>
        public void Remove(TKey1 key1, TKey2 key2)
        {
            Dictionary<TKey2, TValue> inner;
            if (_map.TryGetValue(key1, out inner))
            {
                inner.Remove(key2);
                if (inner.Count == 0)
                {
                    _map.Remove(key1);
                }
            }
        }
    }
}
