using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Helper class for ProbeData objects
    /// </summary>
    public class ProbeDataTable : Disposable
    {
        /// <summary>
        /// Default Constructor 
        /// </summary>
        public ProbeDataTable()
        {
        }

        /// <summary>
        /// Retrives the latest value for a probe.
        /// </summary>
        public bool GetLatestProbeValue(string probeId, out ProbeData probeData)
        {
            ThrowIfDisposed();

            // Probes are keyed by the extra-info part of the parsed identifier, so different
            // signal ids sharing that part map to the same entry.
            var dfirRootExtraInfo = GetExtraInfo(probeId);

            bool currentProbeValueFound = false;
            object probeValue = null;
            DateTime lastDataUpdateTime = DateTime.MinValue;
            ValriTor probeValueType = ValriTor.Unset;
            probeData = null;
            if (dfirRootExtraInfo != null)
            {
                lock (_probeDataTable)
                {
                    NativeDataBuffer currentBuffer = null;
                    // Returns true when the key exists even if its buffer is null, in which case
                    // probeData stays null.
                    currentProbeValueFound = _probeDataTable.TryGetValue(dfirRootExtraInfo, out currentBuffer);
                    if (currentBuffer != null)
                    {
                        // The value is read under the lock so a concurrent update cannot dispose
                        // this buffer mid-read.
                        probeValue = currentBuffer.GetManagedValue();
                        // A type that failed to convert earlier is reported as Unset rather than
                        // failing the read.
                        probeValueType = _probeDataTypeTable.ContainsKey(dfirRootExtraInfo)
                                             ? _probeDataTypeTable[dfirRootExtraInfo]
                                             : ValriTor.Unset;
                        lastDataUpdateTime = currentBuffer.GetLastUpdateTime();
                        probeData = new ProbeData(probeValue, probeValueType, lastDataUpdateTime);
                    }
                }
            }

            return currentProbeValueFound;
        }

        /// <summary>
        /// Clears out all probe values in the probe data table.
        /// 
        /// </summary>
        public void ClearAllProbeValues()
        {
            ThrowIfDisposed();
            lock (_probeDataTable)
            {
                // The keys are copied first because entries are removed while iterating.
                var dfirRootExtraInfos = _probeDataTable.Keys.ToList();
                foreach (var id in dfirRootExtraInfos)
                {
                    NativeDataBuffer storedBuffer = _probeDataTable[id];
                    if (storedBuffer != null)
                    {
                        storedBuffer.Dispose();
                    }
                    _probeDataTable.Remove(id);
                }
            }
        }

        /// <summary>
        /// gets look up table key and removes existing probe values based on the probeId.
        /// 
        /// </summary>
        public void ClearProbeValues(string probeId)
        {
            ThrowIfDisposed();
            var dfirRootExtraInfo = GetExtraInfo(probeId);

            lock (_probeDataTable)
            {
                NativeDataBuffer buffer;
                if (_probeDataTable.TryGetValue(dfirRootExtraInfo, out buffer))
                {
                    // The buffer is disposed before removal since the table owns it; the stored
                    // data type is kept for later values.
                    if (buffer != null)
                    {
                        buffer.Dispose();
                    }
                    _probeDataTable.Remove(dfirRootExtraInfo);
                }
            }
        }

        /// <summary>
        /// This method is called by the Native API when new probe data is available to be retrieved.
        /// </summary>
        /// <param name="signalId">The fully qualified signal name of the probe that has triggered (ex. DeviceTag::DiagramID!UID)</param>
        /// <param name="buffer">The native buffer that contains the data</param>
        /// <param name="bufferType">The data type of the probe data.  The fully qualified signal type can be different from the data available due to upcasting.</param>
        public void OnProbeDataAvailable(string signalId, NativeDataBuffer buffer, NativeDataType bufferType)
        {
            ThrowIfDisposed();
            var dfirRootExtraInfo = GetExtraInfo(signalId);

            lock (_probeDataTable)
            {
                NativeDataBuffer priorBuffer;
                if (_probeDataTable.TryGetValue(dfirRootExtraInfo, out priorBuffer) && (priorBuffer != null))
                {
                    // The table owns each stored buffer, so the previous one is disposed when
                    // replaced.
                    priorBuffer.Dispose();
                }
                _probeDataTable[dfirRootExtraInfo] = buffer;

                // The type is computed only for the first value of a probe and reused for later
                // ones.
                if (!_probeDataTypeTable.ContainsKey(dfirRootExtraInfo))
                {
                    try
                    {
                        _probeDataTypeTable[dfirRootExtraInfo] = buffer.GetValriTorFromNativeDataType(bufferType);
                    }
                    catch (Exception)
                    {
                        //This means that we failed to create an ValriTor. Ignore for now
                    }
                }
            }
        }

        /// <summary>
        /// Disposes all probe data buffers held by the table.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            lock (_probeDataTable)
            {
                // Buffers are disposed but the table is not cleared; ThrowIfDisposed stops further
                // use.
                foreach (var data in _probeDataTable.Values)
                {
                    if (data != null)
                    {
                        data.Dispose();
                    }
                }
            }
        }

        private string GetExtraInfo(string sourceIdentifier)
        {
            var nameParts = sourceIdentifier.ParseDfirRootNameFromRuntimeString();
            return nameParts.ExtraInfo;
        }
 
        private readonly Dictionary<string, NativeDataBuffer> _probeDataTable = new Dictionary<string, NativeDataBuffer>();
        private readonly Dictionary<string, ValriTor> _probeDataTypeTable = new Dictionary<string, ValriTor>();
    }
}
