using System;
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Defines the NumericProfileDataSet API.
    /// </summary>
    public interface INumericProfileDataSet : IDisposable, System.IEquatable<INumericProfileDataSet>
    {
        /// <summary>
        /// Unique id of a NumericProfileDataSet instance. Same the numericDatasetId parameter passed to delegate.
        /// </summary>
        int Id { get; }
        /// <summary>
        /// Creator-assigned name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Defines what happens to data recorded.
        /// </summary>
        NumericProfilingMode Mode { get; }

        /// <summary>
        /// True if data set is ready for use i.e. it contains meta-data about terminals recorded from
        /// and they are now valid i.e. IsValid(id) would return true.
        /// </summary>
        bool IsReadyForDataCollection { get; }

        /// <summary>
        /// Called before VI runs. A best effort should be made to recover data set from previous run.
        /// </summary>
        void InitializeBeforeRun();

        /// <summary>
        /// Called after VI runs. This method is a point where any expensive initializations are done
        /// and may stall before returning. Interaction with Data set will block until this method
        /// returns.
        /// </summary>
        /// <param name="cancellationToken">Used to cancel the operation.</param>
        void FinalizeAfterRun(CancellationToken cancellationToken);

        /// <summary>
        /// API to add a terminal to recorded data set. Returns a unique id valid until Clear() is called.
        /// </summary>
        /// <param name="nodeId">ContentId of node that contains terminal being recorded.</param>
        /// <param name="terminalName">Name of terminal.</param>
        /// <param name="isComplex">If true, NumericProfileCallbackCmplx is invoked for this terminal.</param>
        /// <param name="dataType">ValriTor of terminal being recorded.</param>
        /// <returns>Unique id valid until Clear() is called.</returns>
        ushort AddTerminal(ContentId nodeId, string terminalName, bool isComplex, ValriTor dataType);

        /// <summary>
        /// API to add a terminal for recording. Returns a unique id valid until Clear() is called.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <param name="isComplex">If true, NumericProfileCallbackCmplx is invoked for this terminal.</param>
        /// <param name="dataType">ValriTor of terminal being recorded.</param>
        /// <returns>Unique id valid until Clear() is called.</returns>
        ushort AddTerminal(TerminalInformation terminalInformation, bool isComplex, ValriTor dataType);

        /// <summary>
        /// API to add a constant terminal to recorded data set. Returns a unique id valid until Clear() is called.
        /// </summary>
        /// <param name="nodeId">ContentId of node that contains terminal being recorded.</param>
        /// <param name="terminalName">Name of terminal.</param>
        /// <param name="isComplex">If true, NumericProfileCallbackCmplx is invoked for this terminal.</param>
        /// <param name="values">Constant values.</param>
        /// <param name="dataType">ValriTor of terminal being recorded.</param>
        /// <returns>Unique id valid until Clear() is called.</returns>
        ushort AddConstantTerminal(ContentId nodeId, string terminalName, bool isComplex, object values, ValriTor dataType);

        /// <summary>
        /// API to add a constant terminal for recording. Returns a unique id valid until Clear() is called.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <param name="isComplex">If true, NumericProfileCallbackCmplx is invoked for this terminal.</param>
        /// <param name="values">Constant values.</param>
        /// <param name="dataType">ValriTor of terminal being recorded.</param>
        /// <returns>Unique id valid until Clear() is called.</returns>
        ushort AddConstantTerminal(TerminalInformation terminalInformation, bool isComplex, object values, ValriTor dataType);

        /// <summary>
        /// API to get the number of terminals added to data set.
        /// </summary>
        int TerminalCount { get; }
        /// <summary>
        /// API to get a enumeration of all TerminalInformation objects in NumericDataStore. The order
        /// is the same as the ids returned by TerminalSequentialIds.
        /// </summary>
        IEnumerable<TerminalInformation> Terminals { get; }
        /// <summary>
        /// API to get a enumeration of all ids in NumericDataStore.
        /// </summary>
        IEnumerable<ushort> TerminalSequentialIds { get; }

        /// <summary>
        /// Returns whether or not the id is valid.
        /// </summary>
        /// <param name="terminalSequentialId">Unique value returned by call to AddTerminal.</param>
        /// <returns>True if id is valid.</returns>
        bool IsValid(ushort terminalSequentialId);
        /// <summary>
        /// Returns whether or not terminal id is for a terminal with constant values.
        /// </summary>
        /// <param name="terminalSequentialId">Unique value returned by call to AddTerminal.</param>
        /// <returns>True if terminal has constant values.</returns>
        bool IsConstant(ushort terminalSequentialId);
        /// <summary>
        /// Returns whether or not the id is for a complex terminal.
        /// </summary>
        /// <param name="terminalSequentialId">Unique value returned by call to AddTerminal.</param>
        /// <returns>True if id is for a complex terminal.</returns>
        bool IsComplex(ushort terminalSequentialId);

        /// <summary>
        /// API to get the unique id for a terminal. This value is stable as long as the terminal
        /// continues to appear in the dfir that profiling was started with. To stay safe, this
        /// value should be cached by the New Value delegate and getting another id should not be
        /// done within the delegate.
        /// </summary>
        /// <param name="nodeId">ContentId of node that contains terminal.</param>
        /// <param name="terminalName">Name of terminal.</param>
        /// <returns>Unique id for terminal or MaxUShort if no terminal found for the search criterion.</returns>
        ushort GetTerminalSequentialId(ContentId nodeId, string terminalName);
        /// <summary>
        /// API to get the unique id for a terminal. This value is stable as long as the terminal
        /// continues to appear in the dfir that profiling was started with. To stay safe, this
        /// value should be cached by the New Value delegate and getting another id should not be
        /// done within the delegate.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <returns>Unique id for terminal or MaxUShort if no terminal found for the search criterion.</returns>
        ushort GetTerminalSequentialId(TerminalInformation terminalInformation);

        /// <summary>
        /// Indicates if Data Set contains terminal.
        /// </summary>
        /// <param name="nodeId">ContentId of terminal.</param>
        /// <param name="terminalName">name of terminal.</param>
        /// <returns>True if terminal was added to this DataSet.</returns>
        bool Contains(ContentId nodeId, string terminalName);
        /// <summary>
        /// Indicates if Data Set contains terminal.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <returns>True if terminal was added to this DataSet.</returns>
        bool Contains(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns whether or not any data was recorded to any terminals. If the data set contains
        /// only terminals that failed array validation then this call returns false but will return
        /// a non-zero count from the CountFor calls below.
        /// </summary>
        bool HasData { get; }
        /// <summary>
        /// Returns whether or not given terminal has any recorded data. If the terminal failed 
        /// array validation then this call returns false but will return a non-zero count from the 
        /// CountFor calls below.
        /// </summary>
        /// <param name="nodeId">ContentId of terminal.</param>
        /// <param name="terminalName">name of terminal.</param>
        /// <returns>True if terminal has any recorded data.</returns>
        bool HasDataFor(ContentId nodeId, string terminalName);
        /// <summary>
        /// Returns whether or not given terminal has any recorded data. If the terminal failed 
        /// array validation then this call returns false but will return a non-zero count from the 
        /// CountFor calls below.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <returns>True if terminal has any recorded data.</returns>
        bool HasDataFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Return total count of doubles that were recorded.
        /// </summary>
        long CountOfDoubles { get; }
        /// <summary>
        /// Returns total count of datums recorded for a terminal given an unique terminal id.
        /// </summary>
        /// <param name="terminalSequentialId">Unique value returned by call to AddTerminal.</param>
        long CountFor(ushort terminalSequentialId);
        /// <summary>
        /// Returns total count of datums recorded for a terminal.
        /// </summary>
        /// <param name="nodeId">ContentId of terminal.</param>
        /// <param name="terminalName">name of terminal.</param>
        long CountFor(ContentId nodeId, string terminalName);
        /// <summary>
        /// Returns total count of datums recorded for a terminal.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        long CountFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns total count of doubles recorded for a terminal given an unique terminal id.
        /// Do not confuse this count with that returned by CountFor(...).
        /// </summary>
        /// <param name="terminalSequentialId">Unique value returned by call to AddTerminal.</param>
        long CountOfDoublesFor(ushort terminalSequentialId);
        /// <summary>
        /// Returns total count of doubles recorded for a terminal. Do not confuse this count 
        /// with that returned by CountFor(...).
        /// </summary>
        /// <param name="nodeId">ContentId of terminal.</param>
        /// <param name="terminalName">name of terminal.</param>
        long CountOfDoublesFor(ContentId nodeId, string terminalName);
        /// <summary>
        /// Returns total count of doubles recorded for a terminal. Do not confuse this count 
        /// with that returned by CountFor(...).
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        long CountOfDoublesFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Enumerates over the data by groups. It is expected that the caller is calling this 
        /// function in parallel with VI executing as this function will block until data becomes
        /// available. With this in mind, it is best to dispose this enumerable as soon as VI
        /// has exhibited normal or abnormal termination.
        /// </summary>
        /// <param name="cancellationToken">If triggered, the enumeration is ended gracefully.</param>
        /// <returns>Enumerable of IGroupedDatum structures.</returns>
        IEnumerable<IGroupedDatum> EnumerateByGroup(CancellationToken cancellationToken);

        /// <summary>
        /// Called before running to erase any data recorded.
        /// </summary>
        /// <param name="clearConstantData">If false, Constant data is not cleared.</param>
        void ClearData(bool clearConstantData);
        /// <summary>
        /// Clear the metadata i.e. cleans up the data set for next run within same LabVIEW session.
        /// </summary>
        void Clear();

        /// <summary>
        /// Moves the current state to a new data set i.e. all data in this set is erased but
        /// unique id is retained.
        /// </summary>
        /// <returns>A new INumericProfileDataSet object with a brand new id. It has all the same settings passed to this objects constructor.</returns>
        INumericProfileDataSet Move();

        /// <summary>
        /// Use it to specify pairs of terminals that should go through ValueWasDuplicated path.
        /// API complexity is due to lack of a ValriTor -> rtType converter. Constant terminals 
        /// cannot be added using this function even if the other API is used to check for their
        /// ids.
        /// </summary>
        /// <param name="terminalSequentialId1">First terminal.</param>
        /// <param name="terminalSequentialId2">Second terminal.</param>
        void AddMirrorPair(ushort terminalSequentialId1, ushort terminalSequentialId2);
        /// <summary>
        /// Used to find out what is the constant value of a terminal that was added via
        /// AddConstant API. Used during golden comparison when ValueWasDuplicated is hit.
        /// </summary>
        /// <param name="terminalInformation">Information about terminal.</param>
        /// <returns>Constant terminal information.</returns>
        ConstantTerminalInfo GetConstantTerminalInfo(TerminalInformation terminalInformation);

        /// <summary>
        /// Utility local to NI infrastructure only.
        /// </summary>
        /// <param name="nodeId">ContentId of node that contains terminal being recorded.</param>
        /// <param name="terminalName">Name of terminal.</param>
        /// <param name="isComplex">If true, NumericProfileCallbackCmplx is invoked for this terminal.</param>
        /// <param name="values">Constant values.</param>
        /// <param name="dataType">ValriTor of terminal being recorded.</param>
        /// <param name="constantValue">If this is not null, must be same length as 'values'.</param>
        void AddConstantTerminalInfo(ContentId nodeId, string terminalName, bool isComplex, object values, ValriTor dataType, object constantValue);
    }
}
