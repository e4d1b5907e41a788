using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using System;
using System.Threading;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Interface for a Numeric Profile Data Set
    /// </summary>
    public interface INumericProfileDataSet : IDisposable, IEquatable<INumericProfileDataSet>
    {
        /// <summary>
        /// Contents (from GBuf) ID of the numeric data set
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Name of the numeric data set
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Profile mode of the current numeric data set
        /// </summary>
        NumericProfilingMode Mode { get; }

        /// <summary>
        /// Gets whether the numeric data set is currently ready to accept data collection or not (i.e. whether InitializeBeforeRun has been called)
        /// </summary>
        bool IsReadyForDataCollection { get; }

        /// <summary>
        /// Must be called before run started to initialize/reset data structures
        /// </summary>
        void InitializeBeforeRun();

        /// <summary>
        /// Must be called after run is finished to flush data structures and prepare to start reading data
        /// </summary>
        void FinalizeAfterRun(CancellationToken cancellationToken);

        /// <summary>
        /// Add a new terminal to the data set
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">indicator or output terminal name</param>
        /// <param name="isComplex">true if data for this terminal is complex</param>
        /// <param name="dataType">data type</param>
        /// <returns>terminal id of the terminal added to the data set</returns>
        int AddTerminal(uint nodeId, string terminalName, bool isComplex, ValriTor dataType);

        /// <summary>
        /// Add a new terminal to the data set
        /// </summary>
        /// <param name="terminalInformation">must contain node id and terminal name</param>
        /// <param name="isComplex">true if data for this terminal is complex</param>
        /// <param name="dataType">data type</param>
        /// <returns>terminal id of the terminal added to the data set</returns>
        int AddTerminal(TerminalInformation terminalInformation, bool isComplex, ValriTor dataType);

        /// <summary>
        /// Add a new constant terminal to the data set
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">indicator or output terminal name</param>
        /// <param name="isComplex">true if data for this terminal is complex</param>
        /// <param name="values">values which need to be added to the terminal</param>
        /// <param name="dataType">data type</param>
        /// <returns>terminal id of the terminal added to the data set</returns>
        int AddConstantTerminal(uint nodeId, string terminalName, bool isComplex, object values, ValriTor dataType);

        /// <summary>
        /// Add a new constant terminal to the data set
        /// </summary>
        /// <param name="terminalInformation">must contain node id and terminal name</param>
        /// <param name="isComplex">true if data for this terminal is complex</param>
        /// <param name="values">values which need to be added to the terminal</param>
        /// <param name="dataType">data type</param>
        /// <returns>terminal id of the terminal added to the data set</returns>
        int AddConstantTerminal(TerminalInformation terminalInformation, bool isComplex, object values, ValriTor dataType);

        /// <summary>
        /// Count of terminals in the dataset
        /// </summary>
        int TerminalCount { get; }

        /// <summary>
        /// List of all the terminals in the dataset
        /// </summary>
        IEnumerable<TerminalInformation> Terminals { get; }

        /// <summary>
        /// List of all the terminal ids in the dataset
        /// </summary>
        IEnumerable<int> TerminalIds { get; }

        /// <summary>
        /// Indicates if a terminal has been registered (in the dataset) for profiling
        /// </summary>
        /// <param name="terminalId">terminal id of the terminal</param>
        /// <returns>state of the terminal</returns>
        bool IsValid(int terminalId);

        /// <summary>
        /// Indicates if the terminal is constant
        /// </summary>
        /// <param name="terminalId">terminal id of the terminal</param>
        /// <returns>state of the terminal</returns>
        bool IsConstant(int terminalId);

        /// <summary>
        /// Indicates if the data at a terminal is complex
        /// </summary>
        /// <param name="terminalId">terminal id of the terminal</param>
        /// <returns>state of the terminal</returns>
        bool IsComplex(int terminalId);

        /// <summary>
        /// Get the terminal id for a given node id and terminal name
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">name of the terminal</param>
        /// <returns>terminal id; typically always a non-negative value.</returns>
        int GetTerminalId(uint nodeId, string terminalName);

        /// <summary>
        /// Get the terminal id for a given terminal
        /// </summary>
        /// <param name="terminalInformation">information about the terminal</param>
        /// <returns>terminal id; typically always a non-negative value.</returns>
        int GetTerminalId(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns true if data has been registered for profiling
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">name of the terminal</param>
        /// <returns>state of the terminal</returns>
        bool Contains(uint nodeId, string terminalName);

        /// <summary>
        /// Returns true if data has been registered for profiling
        /// </summary>
        /// <param name="terminalInformation">terminal information</param>
        /// <returns>state of the terminal</returns>
        bool Contains(TerminalInformation terminalInformation);

        /// <summary>
        /// Is data captured at least a single terminal?
        /// </summary>
        bool HasData { get; }

        /// <summary>
        /// Has data been captured for the given terminal?
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">name of the terminal</param>
        /// <returns>state of the terminal</returns>
        bool HasDataFor(uint nodeId, string terminalName);

        /// <summary>
        /// Has data been captured for the given terminal?
        /// </summary>
        /// <param name="terminalInformation">terminal information</param>
        /// <returns>state of the terminal</returns>
        bool HasDataFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns the count of individual double values captured across all terminals (multi-threading will contribute towards repetition)
        /// </summary>
        long CountOfDoubles { get; }

        /// <summary>
        /// Returns the count of BIT values captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="terminalId">terminal id (not node id)</param>
        /// <returns>count of values for the given terminal</returns>
        long CountFor(int terminalId);

        /// <summary>
        /// Returns the count of BIT values captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">terminal name</param>
        /// <returns>count of values for the given terminal</returns>
        long CountFor(uint nodeId, string terminalName);

        /// <summary>
        /// Returns the count of BIT values captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="terminalInformation">terminal information</param>
        /// <returns>count of values for the given terminal</returns>
        long CountFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns the count of individual double values (all samples) captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="terminalId">terminal id (not node id)</param>
        /// <returns>count of values for the given terminal</returns>
        long CountOfDoublesFor(int terminalId);

        /// <summary>
        /// Returns the count of individual double values (all samples) captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="nodeId">unique id of the node</param>
        /// <param name="terminalName">terminal name</param>
        /// <returns>count of values for the given terminal</returns>
        long CountOfDoublesFor(uint nodeId, string terminalName);

        /// <summary>
        /// Returns the count of individual double values (all samples) captured for the given terminal (multi-threading will contribute towards repetition)
        /// </summary>
        /// <param name="terminalInformation">terminal information</param>
        /// <returns>count of values for the given terminal</returns>
        long CountOfDoublesFor(TerminalInformation terminalInformation);

        /// <summary>
        /// Returns an enumerable list of items grouped by id
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Enumerable list of sets of numeric data points by terminal id</returns>
        IEnumerable<IGroupedDatum> EnumerateByGroup(CancellationToken cancellationToken);

        /// <summary>
        /// Clears memory for all terminals in the numeric DataSet (Does not remove definition of terminals; just clears the data)
        /// </summary>
        /// <param name="clearConstantData">Clear constant terminal's data also</param>
        void ClearData(bool clearConstantData);

        /// <summary>
        /// Clears all data memory
        /// </summary>
        void Clear();

        /// <summary>
        /// Move the current object to a new destination and returns the new instance
        /// </summary>
        /// <returns>The new instance that has the same data and data structures as the original</returns>
        INumericProfileDataSet Move();

        /// <summary>
        /// Make a pair of terminals as "mirror" - i.e. they transparently share the same buffers and bitmaps and only one of them has the data
        /// </summary>
        /// <param name="terminalId1">first terminal</param>
        /// <param name="terminalId2">second terminal</param>
        void AddMirrorPair(int terminalId1, int terminalId2);

        /// <summary>
        /// Gets constant terminal info.
        /// </summary>
        /// <param name="terminalInformation">The constant terminal information.</param>
        /// <returns>Constant terminal info.</returns>
        ConstantTerminalInfo GetConstantTerminalInfo(TerminalInformation terminalInformation);

        /// <summary>
        /// Initializes default values for constant terminal.
        /// </summary>
        /// <param name="nodeId">The node id of the constant.</param>
        /// <param name="terminalName">The terminal name.</param>
        /// <param name="isComplex">Is it complex or not?</param>
        /// <param name="values">The value of the terminal.</param>
        /// <param name="dataType">The data type.</param>
        /// <param name="constantValue">The value to be used to populate the terminal data.</param>
        void AddConstantTerminalInfo(uint nodeId, string terminalName, bool isComplex, object? values, ValriTor dataType, object constantValue);
    }
}
