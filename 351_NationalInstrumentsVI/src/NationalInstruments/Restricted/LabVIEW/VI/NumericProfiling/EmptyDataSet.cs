using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// An <see cref="INumericProfileDataSet"/> that does not really have any data.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Id {Id} {Name}: {TerminalCount} Terminals, {CountOfDoubles} doubles, {Mode} Mode")]
    public sealed class EmptyDataSet : INumericProfileDataSet, IDisposable, IEquatable<INumericProfileDataSet>
    {
        /// <summary>
        /// No-op
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns <see cref="int.MinValue"/>
        /// </summary>
        public int Id => int.MinValue;

        /// <summary>
        /// Returns <see cref="string.Empty"/>
        /// </summary>
        public string Name => string.Empty;

        /// <summary>
        /// Returns <see cref="NumericProfilingMode.None"/>
        /// </summary>
        public NumericProfilingMode Mode => NumericProfilingMode.None;

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool IsReadyForDataCollection => false;

        /// <summary>
        /// No-op
        /// </summary>
        public void InitializeBeforeRun()
        {
        }

        /// <summary>
        /// No-op
        /// </summary>
        public void FinalizeAfterRun(CancellationToken cancellationToken)
        {
        }

        /// <summary>
        /// Returns <see cref="ValriTor.Unset"/>
        /// </summary>
        public ValriTor GetTerminalType(ContentId nodeId, string terminalName) => ValriTor.Unset;

        /// <summary>
        /// Returns <see cref="ValriTor.Unset"/>
        /// </summary>
        public ValriTor GetTerminalType(TerminalInformation terminalInformation) => ValriTor.Unset;

        /// <summary>
        /// Returns 0
        /// </summary>
        public ushort AddTerminal(ContentId nodeId, string terminalName, bool isComplex, ValriTor dataType)
        {
            // Nothing is recorded, so Contains stays false and GetTerminalSequentialId still
            // throws for this terminal afterwards.
            return 0;
        }

        /// <summary>
        /// Returns 0
        /// </summary>
        public ushort AddTerminal(TerminalInformation terminalInformation, bool isComplex, ValriTor dataType)
        {
            // As the other overload: the terminal is not stored and TerminalCount stays 0.
            return 0;
        }

        /// <summary>
        /// Returns 0
        /// </summary>
        public ushort AddConstantTerminal(ContentId nodeId, string terminalName, bool isComplex, object values, ValriTor dataType)
        {
            // values and dataType are ignored. No constant terminal is kept, and IsConstant stays
            // false.
            return 0;
        }

        /// <summary>
        /// Returns 0
        /// </summary>
        public ushort AddConstantTerminal(TerminalInformation terminalInformation, bool isComplex, object values, ValriTor dataType)
        {
            // As the other overload. The returned 0 is not a valid id here, since IsValid always
            // returns false.
            return 0;
        }

        /// <summary>
        /// <see cref="INumericProfileData.TerminalCount"/>
        /// </summary>
        public int TerminalCount => 0;

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<TerminalInformation> Terminals => Enumerable.Empty<TerminalInformation>();

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<ushort> TerminalSequentialIds => Enumerable.Empty<ushort>();

        /// <summary>
        /// Returns false
        /// </summary>
        public bool IsValid(ushort terminalSequentialId) => false;

        /// <summary>
        /// Returns true if the terminal data was logged as a constant
        /// </summary>
        public bool IsConstant(ushort terminalSequentialId) => false;

        /// <summary>
        /// Returns true if the terminal has complex data
        /// </summary>
        public bool IsComplex(ushort terminalSequentialId) => false;

        /// <summary>
        /// Throws <see cref="ArgumentException"/>
        /// </summary>
        public ushort GetTerminalSequentialId(ContentId nodeId, string terminalName)
        {
            // Contains always returns false here, so a caller that checks it first never reaches
            // this throw.
            throw new ArgumentException("no such terminal in this numeric profile data set.");
        }

        /// <summary>
        /// Throws <see cref="ArgumentException"/>
        /// </summary>
        public ushort GetTerminalSequentialId(TerminalInformation terminalInformation)
        {
            // Same rule as the other overload: there is no id to return for any terminal.
            throw new ArgumentException("no such terminal in this numeric profile data set.");
        }

        /// <summary>
        /// Returns false
        /// </summary>
        public bool Contains(ContentId nodeId, string terminalName) => false;

        /// <summary>
        /// Returns false
        /// </summary>
        public bool Contains(TerminalInformation terminalInformation) => false;

        /// <summary>
        /// Returns false
        /// </summary>
        public bool HasData => false;

        /// <summary>
        /// Returns false
        /// </summary>
        public bool HasDataFor(ContentId nodeId, string terminalName) => false;

        /// <summary>
        /// Returns false
        /// </summary>
        public bool HasDataFor(TerminalInformation terminalInformation) => false;

        /// <summary>
        /// <see cref="INumericProfileData.CountOfDoubles"/>
        /// </summary>
        public long CountOfDoubles => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountFor(ushort)"/>
        /// </summary>
        public long CountFor(ushort terminalSequentialId) => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountFor(ushort)"/>
        /// </summary>
        public long CountFor(ContentId nodeId, string terminalName) => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountFor(ushort)"/>
        /// </summary>
        public long CountFor(TerminalInformation terminalInformation) => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/>
        /// </summary>
        public long CountOfDoublesFor(ushort terminalSequentialId) => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/>
        /// </summary>
        public long CountOfDoublesFor(ContentId nodeId, string terminalName) => 0;

        /// <summary>
        /// <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/>
        /// </summary>
        public long CountOfDoublesFor(TerminalInformation terminalInformation) => 0;

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<IGroupedDatum> DataFor(ushort terminalSequentialId)
        {
            // The result is an empty sequence, not null, so callers can enumerate it without a
            // null check.
            return Enumerable.Empty<IGroupedDatum>();
        }

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<double> DataFor(ContentId nodeId, string terminalName)
        {
            // Empty rather than null, matching the other DataFor overloads.
            return Enumerable.Empty<double>();
        }

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<double> DataFor(TerminalInformation terminalInformation)
        {
            // Empty rather than null, matching the other DataFor overloads.
            return Enumerable.Empty<double>();
        }

        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<Datum> Enumerate(CancellationToken cancellationToken)
        {
            // The token is not used. An empty sequence finishes at once and has nothing to cancel.
            return Enumerable.Empty<Datum>();
        }
    
        /// <summary>
        /// Return empty
        /// </summary>
        public IEnumerable<IGroupedDatum> EnumerateByGroup(CancellationToken cancellationToken)
        {
            // The token is not used, for the same reason as in Enumerate.
            return Enumerable.Empty<IGroupedDatum>();
        }

        /// <summary>
        /// No-op
        /// </summary>
        public void ClearData(bool clearConstantData)
        {
        }

        /// <summary>
        /// No-op.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// Returns a new instance of <see cref="EmptyDataSet"/>
        /// </summary>
        public INumericProfileDataSet Move()
        {
            // This object holds no state. The new instance has the same Name and Id, so Equals
            // treats it as equal to this one.
            return new EmptyDataSet();
        }

        /// <summary>
        /// No-op
        /// </summary>
        public void AddMirrorPair(ushort terminalSequentialId1, ushort terminalSequentialId2) { }

        /// <summary>
        /// Returns null;
        /// </summary>
        /// <param name="terminalInformation"></param>
        /// <returns></returns>
        public ConstantTerminalInfo GetConstantTerminalInfo(TerminalInformation terminalInformation)
        {
            // The result is null, not an empty info object, so callers must handle null.
            return null;
        }

        /// <summary>
        /// Noop
        /// </summary>
        public void AddConstantTerminalInfo(ContentId nodeId, string terminalName, bool isComplex, object values, ValriTor dataType, object constantValue)
        {
        }

        /// <summary>
        /// Returns <see langword="true"/> if <paramref name="other"/>'s name and id match this's name and id
        /// </summary>
        public bool Equals(INumericProfileDataSet other) => Name == other.Name && Id == other.Id;
    }
}
