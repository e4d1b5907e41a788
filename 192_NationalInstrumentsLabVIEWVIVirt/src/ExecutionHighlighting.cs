/*
 * Tracks execution highlighting from pairs of Int32 counters that the target keeps for each
 * highlighted branch. SetupExHighlightSymbols scans the symbol table for names that begin with
 * "EHBegin:" or "EHEnd:". It finds the smallest and largest of their offsets, which define one
 * contiguous memory block, and maps each branch path to the counter indexes of its begin and end
 * symbols. ProcessUpdate then decodes a raw read of that block and updates each ExHighlightInfo.
 * Both methods lock the HighlightInfo dictionary, and setup must run before ProcessUpdate, because
 * _lastRawCounts is created during setup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

// In this implementation, the execution and debug VI are the same object
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    public class X3DataContext : NationalInstruments.LabVIEW.ExecutionFramework.Interfaces.IDataContext
    {
        public string Name
        {
            get
            {
                return "X3 Fake Panel";
            }
        }

        public void FireDataContextChangedEvents()
        {

        }
    }

    /// Held in the symbol path dictionary for each highlights brance
    /// of interest
    public class ExHighlightInfo
    {
        public int StartTickIndex { get; set; }
        public int EndTickIndex  { get; set; }
        /// <summary>
        /// Stores the counter values from the previous ProcessUpdate. RunsSinceLastQuery is worked
        /// out against LastEndValue.
        /// </summary>
        public int LastStartValue {get;set;}
        public int LastEndValue {get;set;}
        public bool IsRunning { get; set; }
        public bool HasRunSinceLastQuery
        {
            get
            {
                // True while a run is in progress, or when the end counter moved since the
                // previous update.
                return IsRunning || RunsSinceLastQuery > 0;
            }
        }

        public int RunsSinceLastQuery { get; set; }
        public string SymbolPath { get; set; }
        public string VIName { get; set; }
    }

    /// Our API/FW writes 2 counters per VirtualMachineVI (begin and end)
    /// We look up the memory offset for start indexes and read then compare!
    public class ExecutionHighlighting
    {
        #region Load Symbol Support
        public int MemoryOffset { get; private set; }
        public int MemoryLength { get; private set; }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]
        public Dictionary<string, ExHighlightInfo> HighlightInfo { get; set; }
        
        /// <summary>
        /// Holds one decoded counter per 4-byte slot of the block. Its length is fixed by
        /// SetupExHighlightSymbols and sets how many bytes ProcessUpdate needs.
        /// </summary>
        private int[] _lastRawCounts;

        public  ExecutionHighlighting()
        {
            HighlightInfo = new Dictionary<string, ExHighlightInfo>();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public bool IsExHighlightSymbol(string name)
        {
            return name.StartsWith("EHBegin:", StringComparison.OrdinalIgnoreCase) || name.StartsWith("EHEnd:", StringComparison.OrdinalIgnoreCase);
        }

        public void SetupExHighlightSymbols(IExecutionVI executionVI)
        {
            // Expects an ExecutionAndDebugVI. Any other IExecutionVI gives null from the cast, and
            // the next line then throws.
            var executionAndDebugVI = executionVI as ExecutionAndDebugVI;
            var package = executionAndDebugVI.DeployedPackage.Package;
            SetupExHighlightSymbols(package.SymbolOffsets);
        }

        public void SetupExHighlightSymbols(Dictionary<string, SymbolInfo> symbols)
        {
            // The dictionary itself is the lock object, so replacing HighlightInfo through its
            // setter also changes which object later callers lock on.
            lock (HighlightInfo)
            {
                HighlightInfo.Clear();
                int lastAddress = Int32.MaxValue, firstAddress = Int32.MinValue;
                bool foundAtLeastOne = false;
                foreach (var symbol in symbols)
                {
                    if (IsExHighlightSymbol(symbol.Key))
                    {
                        foundAtLeastOne = true;
                        // lastAddress ends as the smallest offset and firstAddress as the largest.
                        // For example, offsets 100, 104 and 112 give MemoryOffset 100 and
                        // MemoryLength 112 - 100 + 4 = 16, which is four counters.
                        if (symbol.Value.Offset < lastAddress) lastAddress = symbol.Value.Offset;
                        if (symbol.Value.Offset > firstAddress) firstAddress = symbol.Value.Offset;
                    }
                }

                if (foundAtLeastOne)
                {
                    MemoryOffset = lastAddress;
                    MemoryLength = firstAddress - lastAddress + 4; // 4 == sizeof(I32)
                }
                else
                {
                    // With no highlight symbols, _lastRawCounts is empty, and ProcessUpdate then
                    // accepts any non-null buffer but has no counters to decode.
                    MemoryOffset = 0;
                    MemoryLength = 0;
                }

                _lastRawCounts = new int[MemoryLength / 4];

                foreach (var symbol in symbols)
                {
                    if (IsExHighlightSymbol(symbol.Key))
                    {
                        // The index is the counter slot counted from the block start. Offset 112
                        // in the example above becomes (112 - 100) / 4 = 3. Offsets are assumed to
                        // be multiples of 4 apart.
                        FindOrAddExHighlightSymbolName(symbol.Key, (symbol.Value.Offset - MemoryOffset) / 4);
                    }
                }
            }
        }
        #endregion
        #region Execution Support
        public void ProcessUpdate(byte[] buffer)
        {
            // A buffer shorter than the block is ignored whole, leaving every entry's values as
            // they were. Extra bytes past the block are not read.
            if (buffer == null || buffer.Length < _lastRawCounts.Length * 4)
                return; // nothing to do

            lock (HighlightInfo)
            {
                // convert bytes to int32s
                for (int i = 0; i < _lastRawCounts.Length; i++)
                {
                    // BitConverter uses the host's byte order, so the target's counters must be in
                    // that same order.
                    _lastRawCounts[i] = BitConverter.ToInt32(buffer, i * 4); // wish we could do this in place...
                }


                // for each timing candidat, check the start value against the last end value,
                // and update the data so our UI can present the data
                foreach (var timing in HighlightInfo)
                {
                    // the index values are the start/end highlight addresses from the
                    // sorted list of symbols
                    int startValue = _lastRawCounts[timing.Value.StartTickIndex];
                    int endValue = _lastRawCounts[timing.Value.EndTickIndex];

                    // A branch counts as running when it has begun more times than it has ended.
                    // For example, LastEndValue 5, start 8 and end 7 give IsRunning true and
                    // RunsSinceLastQuery 7 - 5 = 2. On the first update after setup, LastEndValue
                    // is 0, so the whole end count is reported.
                    timing.Value.IsRunning = startValue > endValue;
                    timing.Value.RunsSinceLastQuery = endValue - timing.Value.LastEndValue;
                    timing.Value.LastStartValue = startValue;
                    timing.Value.LastEndValue = endValue;
                }
            }
        }


        /// <summary>
        /// Does not lock by itself, so callers outside SetupExHighlightSymbols must hold the
        /// HighlightInfo lock. A path that gets only one of its two symbols keeps index 0 for the
        /// other.
        /// </summary>
        public void FindOrAddExHighlightSymbolName(string name, int index)
        {
            var firstSplit = name.Split(':');

            // For "EHEnd:Top:loop1", the key is "Top:loop1", VIName is "Top" and SymbolPath is
            // "loop1". The name needs at least two colons, or the Substring on the next lines
            // throws.
            var path = name.Substring(firstSplit[0].Length + 1);

            ExHighlightInfo timingInfo = null;
            if (!HighlightInfo.TryGetValue(path, out timingInfo))
            {
                timingInfo = new ExHighlightInfo();
                HighlightInfo.Add(path, timingInfo);
                timingInfo.VIName = firstSplit[1];
                timingInfo.SymbolPath = path.Substring(firstSplit[1].Length + 1);
            }

            // Both prefixes are matched case-insensitively, as in IsExHighlightSymbol. A begin
            // symbol and an end symbol with the same path land on one entry.
            if (name.StartsWith("EHBegin:", StringComparison.OrdinalIgnoreCase))
            {
                timingInfo.StartTickIndex = index;
                return;
            }

            if (name.StartsWith("EHEnd:", StringComparison.OrdinalIgnoreCase))
            {
                timingInfo.EndTickIndex = index;
                return;
            }
        }
        #endregion
    }
}
