/*
 * Keeps a set of pending callbacks for each compile specification, all guarded by one lock.
 * Callers add or remove single callbacks, and the two draining methods return and clear either
 * everything or one specification's set, so each callback is handed out once.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    internal sealed class TrustedCallbackMap
    {
        /// <summary>
        /// Not readonly because ReadAndRemoveAll swaps in a new dictionary. A key stays only while
        /// its set is nonempty.
        /// </summary>
        private Dictionary<CompileSpecification, HashSet<TrustedCallbackWithCancellation>> _callbacksToNotifyWhenTrusted = new Dictionary<CompileSpecification, HashSet<TrustedCallbackWithCancellation>>();
        private readonly object _callbacksToNotifyWhenTrustedLock = new object();

        public void Add(CompileSpecification compileSpecification, TrustedCallbackWithCancellation trustedCallback)
        {
            lock (_callbacksToNotifyWhenTrustedLock)
            {
                // The set is created the first time a specification is added. Adding a callback
                // that is already present does nothing, because the set is a HashSet.
                if (!_callbacksToNotifyWhenTrusted.TryGetValue(compileSpecification, out var set))
                {
                    set = new HashSet<TrustedCallbackWithCancellation>();
                    _callbacksToNotifyWhenTrusted[compileSpecification] = set;
                }

                set.Add(trustedCallback);
            }
        }

        public bool TryRemove(CompileSpecification compileSpecification, TrustedCallbackWithCancellation callBackToRemove)
        {
            lock (_callbacksToNotifyWhenTrustedLock)
            {
                if (_callbacksToNotifyWhenTrusted.TryGetValue(compileSpecification, out var set) &&
                    set.Remove(callBackToRemove))
                {
                    // Drops the key once its last callback is removed, so empty sets don't pile
                    // up.
                    if (!set.Any())
                    {
                        _callbacksToNotifyWhenTrusted.Remove(compileSpecification);
                    }

                    return true;
                }
            }

            return false;
        }

        public Dictionary<CompileSpecification, HashSet<TrustedCallbackWithCancellation>> ReadAndRemoveAll()
        {
            lock(_callbacksToNotifyWhenTrustedLock)
            {
                // Returns the old dictionary itself rather than a copy; after the swap the map no
                // longer refers to it, so the caller owns it.
                var result = _callbacksToNotifyWhenTrusted;
                _callbacksToNotifyWhenTrusted = new Dictionary<CompileSpecification, HashSet<TrustedCallbackWithCancellation>>();
                return result;
            }
        }

        public IEnumerable<TrustedCallbackWithCancellation> ReadAndRemoveByCompileSpecification(CompileSpecification compileSpecification)
        {
            HashSet<TrustedCallbackWithCancellation> result;
            lock(_callbacksToNotifyWhenTrustedLock)
            {
                if (_callbacksToNotifyWhenTrusted.TryGetValue(compileSpecification, out result))
                {
                    _callbacksToNotifyWhenTrusted.Remove(compileSpecification);
                }
            }

            // A specification with no entry yields an empty sequence, not null.
            return result ?? Enumerable.Empty<TrustedCallbackWithCancellation>();
        }
    }
}
