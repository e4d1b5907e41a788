using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using System.Threading;
using System.Diagnostics;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// This is a dummy dataset to represent the current state in the algorithm when
    /// no IDs for output terminals have been supplied.
    /// </summary>
    [DebuggerDisplay("Id {Id} {Name}: {TerminalCount} Terminals, {CountOfDoubles} doubles, {Mode} Mode")]
    public sealed class EmptyDataSet : INumericProfileDataSet
    {
        /// <summary>
        /// no op.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Minvalue.
        /// </summary>
        public int Id
        {
            get
            {
                // A negative id marks the data set as not valid.
                return int.MinValue;
            }
        }

        /// <summary>
        /// String.Empty.
        /// </summary>
        public string Name
        {
            get
            {
                // The name is empty because no VI is associated.
                return string.Empty;
            }
        }

        /// <summary>
        /// No profiling mode.
        /// </summary>
        public NumericProfilingMode Mode
        {
            get
            {
                return NumericProfilingMode.None;
            }
        }

        /// <summary>
        /// False, to indicate that setup has not happened.
        /// </summary>
        public bool IsReadyForDataCollection
        {
            get
            {
                // False tells callers that terminals have not been set up, so no data should be
                // collected.
                return false;
            }
        }

        /// <summary>
        /// No op.
        /// </summary>
        public void InitializeBeforeRun()
        {
        }

        /// <summary>
        /// No op.
        /// </summary>
        public void FinalizeAfterRun(CancellationToken cancellationToken)
        {
        }
        
        /// <summary>
        /// Returns Unset.
        /// </summary>
        public ValriTor GetTerminalType(uint nodeId, string terminalName)
        {
            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns Unset.
        /// </summary>
        public ValriTor GetTerminalType(TerminalInformation terminalInformation)
        {
            return ValriTor.Unset;
        }
        
        /// <summary>
        /// Returns 0.
        /// </summary>
        public int AddTerminal(uint nodeId, string terminalName, bool isComplex, ValriTor dataType)
        {
            // The 0 returned here is not a usable id: nothing is recorded and IsValid(0) returns
            // false.
            return 0;
        }

        /// <summary>
        /// Returns 0.
        /// </summary>
        public int AddTerminal(TerminalInformation terminalInformation, bool isComplex, ValriTor dataType)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0.
        /// </summary>
        public int AddConstantTerminal(uint nodeId, string terminalName, bool isComplex, object values, ValriTor dataType)
        {
            // Constant terminals are discarded in the same way and also return 0.
            return 0;
        }

        /// <summary>
        /// Returns 0.
        /// </summary>
        public int AddConstantTerminal(TerminalInformation terminalInformation, bool isComplex, object values, ValriTor dataType)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public int TerminalCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<TerminalInformation> Terminals
        {
            get
            {
                // Empty sequences are returned rather than null, so callers can enumerate without
                // checks.
                return Enumerable.Empty<TerminalInformation>();
            }
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<int> TerminalIds
        {
            get
            {
                return Enumerable.Empty<int>();
            }
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool IsValid(int terminalId)
        {
            return false;
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool IsConstant(int terminalId)
        {
            return false;
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool IsComplex(int terminalId)
        {
            return false;
        }

        /// <summary>
        /// Throws ArgumentException.
        /// </summary>
        public int GetTerminalId(uint nodeId, string terminalName)
        {
            // Unlike the other queries, this throws instead of returning a default. Contains is
            // always false here, so any lookup fails.
            throw new ArgumentException("no such terminal in this numeric profile data set.");
        }

        /// <summary>
        /// Throws ArgumentException.
        /// </summary>
        public int GetTerminalId(TerminalInformation terminalInformation)
        {
            throw new ArgumentException("no such terminal in this numeric profile data set.");
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool Contains(uint nodeId, string terminalName)
        {
            return false;
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool Contains(TerminalInformation terminalInformation)
        {
            return false;
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool HasData
        {
            get
            {
                // False, consistent with every count below being 0.
                return false;
            }
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool HasDataFor(uint nodeId, string terminalName)
        {
            return false;
        }

        /// <summary>
        /// False.
        /// </summary>
        public bool HasDataFor(TerminalInformation terminalInformation)
        {
            return false;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountOfDoubles
        {
            get
            {
                // Zero doubles is consistent with TerminalCount and HasData.
                return 0;
            }
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountFor(int terminalId)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountFor(uint nodeId, string terminalName)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountFor(TerminalInformation terminalInformation)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountOfDoublesFor(int terminalId)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountOfDoublesFor(uint nodeId, string terminalName)
        {
            return 0;
        }

        /// <summary>
        /// 0.
        /// </summary>
        public long CountOfDoublesFor(TerminalInformation terminalInformation)
        {
            return 0;
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<IGroupedDatum> DataFor(int terminalId)
        {
            return Enumerable.Empty<IGroupedDatum>();
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<double> DataFor(uint nodeId, string terminalName)
        {
            return Enumerable.Empty<double>();
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<double> DataFor(TerminalInformation terminalInformation)
        {
            return Enumerable.Empty<double>();
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<Datum> Enumerate(CancellationToken cancellationToken)
        {
            return Enumerable.Empty<Datum>();
        }

        /// <summary>
        /// Empty Enumerable.
        /// </summary>
        public IEnumerable<IGroupedDatum> EnumerateByGroup(CancellationToken cancellationToken)
        {
            return Enumerable.Empty<IGroupedDatum>();
        }

        /// <summary>
        /// No op.
        /// </summary>
        public void ClearData(bool clearConstantData)
        {
        }
        
        /// <summary>
        /// No op.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// A new minted EmptyDataSet.
        /// </summary>
        public INumericProfileDataSet Move()
        {
            // Nothing is held, so moving just returns a fresh instance and leaves this one as it
            // was.
            return new EmptyDataSet();
        }

        /// <summary>
        /// No op.
        /// </summary>
        public void AddMirrorPair(int terminalId1, int terminalId2)
        {
        }

        /// <summary>
        /// Null.
        /// </summary>
        public ConstantTerminalInfo GetConstantTerminalInfo(TerminalInformation terminalInformation)
        {
            // Null means there is no constant information for any terminal.
            return null;
        }

        /// <summary>
        /// No op.
        /// </summary>
        public void AddConstantTerminalInfo(uint nodeId, string terminalName, bool isComplex, object values, ValriTor dataType, object constantValue)
        {
        }

        /// <summary>
        /// Compares the name and id of the data sets.
        /// </summary>
        public bool Equals(INumericProfileDataSet other)
        {
            // Equality uses only Name and Id. Any two EmptyDataSets are equal, and so is any other
            // data set with an empty name and an Id of int.MinValue.
            return other != null
                && this.Name == other.Name
                && this.Id == other.Id;
        }
    }
}
