/*
 * Declares the names, data types and display labels of nine timing statistics terminals and
 * exposes them through Terminals, which TimingStatisticsBorderNode reads to create its input
 * terminals. Every entry in TimingStatisticsBaseTerminals is placed at
 * TerminalPositions.InnerLeft, passes null for both value arguments of
 * TimedLoopBuiltInTerminalInfo.Create, and carries an index from 0 to 8 that matches its place in
 * the list. The types are Boolean for the finished-late flag, Int64 for the seven time and
 * duration entries, and the wakeup reason typedef for the last entry.
 */
using System.Collections.Generic;


using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;




namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Terminals for the timing statistics.
    /// </summary>
    public static class TimingStatisticsTerminals
    {
        /// <summary> Name of self-documenting FinishedLate terminal. </summary>
        public static readonly string FinishedLate = "finishedlate";
        
        /// <summary> Name of self-documenting ExpectedEnd terminal. </summary>
        public static readonly string ExpectedEnd = "expectedend";
        
        /// <summary> Name of self-documenting ActualEnd terminal. </summary>
        public static readonly string ActualEnd = "actualend";
        
        /// <summary> Name of self-documenting GlobalEndTime terminal. </summary>
        public static readonly string GlobalEndTime = "globalendtime";
        
        /// <summary> Name of self-documenting IterationDuration terminal. </summary>
        public static readonly string IterationDuration = "iterationduration";
        
        /// <summary> Name of self-documenting ExpectedStart terminal. </summary>
        public static readonly string ExpectedStart = "expectedstart";
        
        /// <summary> Name of self-documenting ActualStart terminal. </summary>
        public static readonly string ActualStart = "actualstart";
        
        /// <summary> Name of self-documenting GlobalStartTime terminal. </summary>
        public static readonly string GlobalStartTime = "globalstarttime";
        
        /// <summary> Name of self-documenting WakeupReason terminal. </summary>
        public static readonly string WakeupReason = "wakeupreason";
        
        /// <summary>
        /// Includes information needed to create all of the left/right BoarderNodeTerminals.
        /// </summary>
        public static readonly IReadOnlyList<TimedLoopBuiltInTerminalInfo> TimingStatisticsBaseTerminals = new List<TimedLoopBuiltInTerminalInfo>
        {
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.FinishedLate,
                SolvaNia.Factory.Boolean,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Finished Late? [i-1]",
                0),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.ExpectedEnd,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Expected End [i-1]",
                1),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.ActualEnd,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Actual End [i-1]",
                2),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.GlobalEndTime,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Global End Time",
                3),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.IterationDuration,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Iteration Duration",
                4),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.ExpectedStart,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Expected Start [i]",
                5),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.ActualStart,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Actual Start [i]",
                6),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.GlobalStartTime,
                SolvaNia.Factory.Int64,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Global Start Time",
                7),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingStatisticsTerminals.WakeupReason,
                TimedLoopEnums.TimedLoopWakeupReasonTypedef,
                null,
                null,
                TerminalPositions.InnerLeft,
                "Wakeup Reason",
                8)
        };

        
        /// <summary>
        /// Terminals is computed on first read rather than at type initialization: the lambda
        /// passes the whole base list and the LeftTerminals position mask to
        /// CreateBorderNodeTerminalInfos, and the default thread safety of Lazy runs that factory
        /// once, so every later read returns the same list instance. Because the lambda reads
        /// TimingStatisticsBaseTerminals only when invoked, the declaration order of these static
        /// fields does not affect the result. TimingStatisticsBorderNode reads this list twice per
        /// construction, once for data types and once for names, and both reads see the same
        /// entries in the same order.
        /// </summary>
        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _leftBorderNodeLazy = new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() => TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(TimingStatisticsBaseTerminals, TerminalPositions.LeftTerminals));

        /// <summary>
        /// Terminal info for the timing statistics border node.
        /// </summary>
        public static IList<TimedLoopBuiltInTerminalInfo> Terminals => _leftBorderNodeLazy.Value;
    }
}
