using System;
using System.Collections.Generic;

namespace NationalInstruments.NativeTarget.Runtime
{
    // This class helps cache some information about native clusters
    // so that we don't have to that binding with every invocation.
    internal sealed class NativeClusterInfo
    {
        private readonly Dictionary<IntPtr, IList<string>> _cacheEntries;
        /// <summary>
        /// Holds the type wrappers whose handles key the dictionary, so the handles are never
        /// disposed while in use as keys.
        /// </summary>
        private readonly IList<NativeDataType> _cacheKeys;

        private NativeClusterInfo()
        {
            _cacheEntries = new Dictionary<IntPtr, IList<string>>();
            _cacheKeys = new List<NativeDataType>();
        }

        private static readonly NativeClusterInfo _instance = new NativeClusterInfo();
        public static NativeClusterInfo Instance { get { return _instance; } }

        public IList<string> GetClusterNames(NativeDataType nativeDataType)
        {
            // One lock covers lookup and insert, so two threads cannot both build and add the same
            // key, which would make Add throw.
            lock (_cacheEntries)
            {
                IList<string> names;
                if (_cacheEntries.TryGetValue(nativeDataType.TypeKey, out names))
                {
                    // We store values in cache indefinitely
                    return names;
                }

                uint count = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeNumberOfElements(nativeDataType);
                // A type with zero elements gets an empty names list, which is cached like any
                // other.
                string[] namesArray = new string[count];

                for (uint i = 0; i < count; i++)
                {
                    // Each element type wrapper is disposed at once; only its name string is kept.
                    using (NativeDataType nativeType = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeElementType(nativeDataType, i))
                    {
                        namesArray[i] = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeName(nativeType);
                    }
                }

                // Remember this entry so that native type for this array will not be disposed
                _cacheKeys.Add(nativeDataType);
                _cacheEntries.Add(nativeDataType.TypeKey, namesArray);
                return namesArray;
            }
        }
    }
}
