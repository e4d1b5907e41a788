using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides a cache for <see cref="NativeDataType"/>s.  <see cref="CheckInPermanentType"/> stores
    /// an internal copy of the provided <see cref="NativeDataType"/> the first time it is called for that
    /// TDR pointer, and every subsequent call will return the same internal copy.  It is not disposed along
    /// with the input until this <see cref="TdrCache"/> is disposed.
    /// </summary>
    /// <remarks>
    /// This happens for permanent data owned by the connection agent, so it is OK for us to just keep it around
    /// forever.  For that reason, it also doesn't make sense to 'check out' any <see cref="NativeDataObject"/>, since
    /// we don't have reference counting.  You can, however, make copies and call release on those.
    /// </remarks>
    internal class TdrCache
    {
        /// <summary>
        /// Keyed by TypeKey, so two types with the same key share one cached copy. Entries are
        /// never removed.
        /// </summary>
        private Dictionary<IntPtr, NativeDataType> _tdrCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="TdrCache"/> class.
        /// </summary>
        public TdrCache()
        {
            _tdrCache = new Dictionary<IntPtr, NativeDataType>();
        }

        /// <summary>
        /// Adds the NativeDataType associated with the provided <paramref name="type"/> if it is not already
        /// in the cache, or returns a previously cached version if one exists.
        /// In this case, the caller owns the input object, and must manage its lifetime properly.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The cached version of the specified <paramref name="type"/>.</returns>
        public NativeDataType CheckInPermanentType(NativeDataType type)
        {
            // A null type and a type with a null TDR pointer both throw ArgumentNullException.
            if (type == null || type.TdrPointer.IsNull())
            {
                throw new ArgumentNullException(nameof(type));
            }

            var tp = type.TypeKey;
            // Locking the dictionary makes lookup and insert one step. Concurrent callers with the
            // same key get the same copy, and Copy runs once per key.
            lock (_tdrCache)
            {
                NativeDataType retVal = null;
                if (_tdrCache.TryGetValue(tp, out retVal))
                    return retVal;
                // The cache stores a copy, not the argument, so the caller can dispose its own
                // instance without affecting the cached one.
                retVal = type.Copy();
                _tdrCache.Add(tp, retVal);
                return retVal;
            }
        }
    }
}
