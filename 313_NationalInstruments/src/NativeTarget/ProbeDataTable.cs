using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// ProbeDataTable class supply the cached data for use within a single "run" of a deployed Native VI.
    /// </summary>
    public class ProbeDataTable : Disposable
    {
        /// <summary>
        /// A table of cached probe data.
        /// </summary>
        private readonly IDictionary<ContentId, NativeDataBuffer> _probeDataTable = new Dictionary<ContentId, NativeDataBuffer>();

        /// <summary>
        /// A table of wire types for cached data.
        /// </summary>
        private readonly IDictionary<ContentId, ValriTor> _probeDataTypeTable = new Dictionary<ContentId, ValriTor>();

        /// <summary>
        /// A table of cached converted signal names back to their underlying content ids.
        /// </summary>
        private readonly ConcurrentDictionary<string, ContentId> _contentIdCache = new ConcurrentDictionary<string, ContentId>();

        /// <summary>
        /// Try get the cached data for the VI at the wire specified by the content id.
        /// 
        /// Finally, we convert the cached memory to a managed object.
        /// 
        /// </summary>
        /// <param name="probeId">The source identifier corresponding to the wire we want to probe.</param>
        /// <param name="probeData">The probe data, only if successfully retrieved.</param>
        /// <returns>True if we found a valid entry in the table; otherwise, false.</returns>
        public bool GetLatestProbeValue(string probeId, out ProbeData probeData)
        {
            ThrowIfDisposed();

            // Resolved outside the lock. The id cache is a ConcurrentDictionary.
            var contentId = GetContentId(probeId);
            bool retval = false;
            object cachedValue = null;
            DateTime lastUpdatedTime = DateTime.MinValue;
            ValriTor cachedValueType = ValriTor.Unset;

            probeData = null;

            // A default content id skips the lookup and returns false.
            if (!contentId.IsDefault())
            {
                lock (_probeDataTable)
                {
                    NativeDataBuffer result;

                    // retval reflects only key presence. If a null buffer was stored for the id,
                    // the method returns true with probeData null.
                    retval = _probeDataTable.TryGetValue(contentId, out result);
                    if (result != null)
                    {
                        // The value and time are read while holding the lock, so a concurrent
                        // replace or clear cannot dispose the buffer mid-read.
                        cachedValue = result.GetManagedValue();
                        // The type is missing when conversion failed in OnProbeDataAvailable.
                        // ValriTor.Unset is used then.
                        cachedValueType = _probeDataTypeTable.ContainsKey(contentId)
                                              ? _probeDataTypeTable[contentId]
                                              : ValriTor.Unset;
                        lastUpdatedTime = result.GetLastUpdateTime();
                        probeData = new ProbeData(cachedValue, cachedValueType, lastUpdatedTime);
                    } 
                }
            }

            return retval;
        }

        /// <summary>
        /// Clear all resources used in the ProbeDataTable
        /// </summary>
        public void ClearAllProbeValues()
        {
            ThrowIfDisposed();

            lock (_probeDataTable)
            {
                // ToList snapshots the keys because ClearSingleProbeValue removes entries. The
                // nested lock on the same object is reentrant.
                foreach (ContentId contentId in _probeDataTable.Keys.ToList())
                {
                    ClearSingleProbeValue(contentId);
                }
            }
        }

        /// <summary>
        /// Clear the resource for the probe value for a specified ProbeId.
        /// </summary>
        /// <param name="probeId">The ID of the probe to clear.</param>
        public void ClearProbeValues(string probeId)
        {
            ThrowIfDisposed();
            // Unknown ids are ignored. A malformed id throws inside GetContentId.
            ContentId contentId = GetContentId(probeId);
            ClearSingleProbeValue(contentId);
        }

        /// <summary>
        /// The method to clear probe data associated resources for a single content id.
        /// </summary>
        /// <param name="contentId">The content id to clear.</param>
        private void ClearSingleProbeValue(ContentId contentId)
        {
            lock (_probeDataTable)
            {
                // Only the buffer is removed. The cached type stays, so a later value for the same
                // id reuses it.
                if (_probeDataTable.TryGetValue(contentId, out NativeDataBuffer existingNativeData))
                {
                    existingNativeData?.Dispose();
                    _probeDataTable.Remove(contentId);
                }
            }
        }

        /// <summary>
        /// Handles probe data from the runtime.
        /// </summary>
        /// <param name="signalId">Signal identifier</param>
        /// <param name="buffer">The native data buffer of the probe data.</param>
        /// <param name="bufferType">The native data type of the probe data.</param>
        public void OnProbeDataAvailable(string signalId, NativeDataBuffer buffer, NativeDataType bufferType)
        {
            ThrowIfDisposed();

            ContentId contentId = GetContentId(signalId);
            lock (_probeDataTable)
            {
                // Stored buffers are owned by this table. The previous one is disposed when
                // replaced, cleared or when the table is disposed.
                if (_probeDataTable.TryGetValue(contentId, out NativeDataBuffer existingNativeData) && existingNativeData != null)
                {
                    existingNativeData.Dispose();
                }

                _probeDataTable[contentId] = buffer;

                // The type is converted only for the first value of an id. Later values with the
                // same id keep that first type.
                if (!_probeDataTypeTable.ContainsKey(contentId))
                {
                    // We cache the type of probed data so that we can use it later when
                    // reading the value. This makes sure that although we are caching values as NativeBuffer,
                    // the types that we cache will still derive from the ValriTor system.
                    try
                    {
                        // A failed conversion leaves no type entry. Conversion is tried again on
                        // the next value, and readers get ValriTor.Unset until then.
                        _probeDataTypeTable[contentId] = buffer.GetValriTorFromNativeDataType(bufferType);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Dispose all the entry stored in the probeDataTable. This will cause all the resources contained in the NativeDataBuffer
        /// that wraps it to get released as well. 
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Disposes the buffers only. The dictionaries themselves are left as they are.
            lock (_probeDataTable)
            {
                foreach (NativeDataBuffer nativeDataBuffer in _probeDataTable.Values)
                {
                    if (nativeDataBuffer != null)
                    {
                        nativeDataBuffer.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Helper method to obtain ContentId from a flattened source identifier.
        /// </summary>
        /// <param name="sourceIdentifier">The flattened source identifier</param>
        /// <returns>The ContentId extracted from the flattened source identifier.</returns>
        private ContentId GetContentId(string sourceIdentifier)
        {
            var result = ContentId.EmptyId;

            // Each source id is parsed at most once. Two concurrent misses may both parse,
            // yielding the same id.
            if (!_contentIdCache.TryGetValue(sourceIdentifier, out result))
            {
                // Takes the first id of the topmost source file. Throws if the string cannot be
                // parsed or holds no ids.
                result = SourceModelIdCollectionWrapper.ConvertFromFlattenedString(sourceIdentifier)
                    .IdsForTopmostSourceFile.First().SourceModelId;
                _contentIdCache[sourceIdentifier] = result;
            }

            return result;
        }
    }
}
