using System.Collections.Generic;
using System.Linq;


using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;




namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class that holds all of the constants for the Timing Source and it's Terminals.
    /// </summary>
    public static class TimingSourceTerminals
    {
        /// <summary>
        /// Default input value for Period.
        /// </summary>
        public const long DefaultPeriod = 1000;
        
        /// <summary>
        /// Indicates that the input value for Period should not change the current value.
        /// </summary>
        public const long DoNotChangePeriod = -1;
        
        /// <summary>
        /// Default input value for Deadline.
        /// </summary>
        public const long DefaultDeadline = -1;
        
        /// <summary>
        /// Indicates that the input value for Deadline should not change the current value.
        /// </summary>
        public const long DoNotChangeDeadline = -1;
        
        /// <summary>
        /// Default input value for Offset.
        /// </summary>
        public const long DefaultOffset = 0;
        
        /// <summary>
        /// Indicates that the input value for Offset should not change the current value.
        /// </summary>
        public const long DoNotChangeOffset = -1;

        /// <summary>
        /// Indicates that the input value for the timeout should wait indefinitly for the start condition to be fulfilled.
        /// </summary>
        public const int DefaultTimeout = -1;
        
        /// <summary>
        /// Indicates that the input value for the timeout should not change the current value.
        /// </summary>
        public const int DoNotChangeTimeout = 0;


        /// <summary>
        /// Indicates that the input value for the timing source's mode should be the default.
        /// </summary>
        public const NativeTimedLoopMode DefaultMode = NativeTimedLoopMode.DiscardMissedPeriodsMaintainOriginalPhase;
        
        /// <summary>
        /// Indicates that the input value for the timing source's mode should be reserved.
        /// </summary>
        public const NativeTimedLoopMode ReservedMode = NativeTimedLoopMode.Reserved;
        
        /// <summary> Name of self-documenting Period input terminal. </summary>
        public static readonly string Period = "period";
        
        /// <summary> Name of self-documenting Source input terminal. </summary>
        public static readonly string Source = "source";
        
        /// <summary> Name of self-documenting Structure input terminal. </summary>
        public static readonly string Structure = "structure";
        
        /// <summary> Name of self-documenting Deadline input terminal. </summary>
        public static readonly string Deadline = "deadline";
        
        /// <summary> Name of self-documenting Offset input terminal. </summary>
        public static readonly string Offset = "offset";
        
        /// <summary> Name of self-documenting Timeout input terminal. </summary>
        public static readonly string Timeout = "timeout";
        
        /// <summary> Name of self-documenting Mode input terminal. </summary>
        public static readonly string Mode = "mode";
        
        /// <summary>
        /// Includes information needed to create all of the left/right BoarderNodeTerminals.
        /// </summary>
        public static readonly IReadOnlyList<TimedLoopBuiltInTerminalInfo> TimingSourceBaseTerminals = new List<TimedLoopBuiltInTerminalInfo>
        {
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Period,
                SolvaNia.Factory.Int64,
                1000L,
                -1L,
                TerminalPositions.AllTerminals,
                "Period",
                0),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Source,
                SolvaNia.Factory.String,
                string.Empty,
                string.Empty,
                TerminalPositions.OuterLeft,
                "Source Name",
                1),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Structure,
                SolvaNia.Factory.String,
                string.Empty,
                string.Empty,
                TerminalPositions.OuterLeft,
                "Structure Name",
                2),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Deadline,
                SolvaNia.Factory.Int64,
                -1L,
                -1L,
                TerminalPositions.AllTerminals,
                "Deadline",
                3),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Offset,
                SolvaNia.Factory.Int64,
                0L,
                -1L,
                TerminalPositions.AllTerminals,
                "Offset",
                4),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Timeout,
                SolvaNia.Factory.Int32,
                -1,
                0,
                TerminalPositions.AllTerminals,
                "Timeout",
                5),
                
            TimedLoopBuiltInTerminalInfo.Create(
                TimingSourceTerminals.Mode,
                TimedLoopEnums.TimedLoopModeTypedef,
                2u,
                0u,
                TerminalPositions.AllTerminals,
                "Mode",
                6)
        };

        
        /// <summary>
        /// Built on first use from the base list and cached for the process lifetime; the Lazy
        /// default mode keeps concurrent first reads from building two lists.
        /// </summary>
        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _leftBorderNodeLazy = new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() => TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(TimingSourceBaseTerminals, TerminalPositions.LeftTerminals));

        /// <summary>
        /// Same cache as the left list, filtered to the right-side positions; both share
        /// TimingSourceBaseTerminals, so edits there change both.
        /// </summary>
        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _rightBorderNodeLazy = new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() => TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(TimingSourceBaseTerminals, TerminalPositions.RightTerminals));

        /// <summary>
        /// Keeps a terminal if either inner bit is set, so AllTerminals entries are included and
        /// Source/Structure (OuterLeft only) are not; order follows the base list.
        /// </summary>
        private static readonly Lazy<IList<ValriTor>> _innerTerminalsLazy =
            new Lazy<IList<ValriTor>>(() => TimingSourceBaseTerminals.Where(t => (t.TerminalPosition & (TerminalPositions.InnerLeft | TerminalPositions.InnerRight)) > 0).Select(info => info.DataType).ToList());

        /// <summary>
        /// Every base entry qualifies here, since AllTerminals and OuterLeft both carry the
        /// OuterLeft bit, giving the seven types in base-list order.
        /// </summary>
        private static readonly Lazy<IList<ValriTor>> _outerLeftTerminalsLazy =
            new Lazy<IList<ValriTor>>(() => TimingSourceBaseTerminals.Where(t => (t.TerminalPosition & TerminalPositions.OuterLeft) > 0).Select(info => info.DataType).ToList());

        /// <summary>
        /// Source and Structure are left out because OuterLeft lacks the OuterRight bit, leaving
        /// the five AllTerminals entries.
        /// </summary>
        private static readonly Lazy<IList<ValriTor>> _outerRightTerminalsLazy =
            new Lazy<IList<ValriTor>>(() => TimingSourceBaseTerminals.Where(t => (t.TerminalPosition & TerminalPositions.OuterRight) > 0).Select(info => info.DataType).ToList());
    
        /// <summary>
        /// Terminal info for right Border Node.
        /// </summary>
        public static IList<TimedLoopBuiltInTerminalInfo> RightBorderNodeTerminalInfo => _rightBorderNodeLazy.Value;

        /// <summary>
        /// Terminal info for left Border Node.
        /// </summary>
        public static IList<TimedLoopBuiltInTerminalInfo> LeftBorderNodeTerminalInfo => _leftBorderNodeLazy.Value;
        
        /// <summary>
        /// Terminal info from the inner type list.
        /// </summary>
        public static IList<ValriTor> TypeListInner => _innerTerminalsLazy.Value;
        
        /// <summary>
        /// Terminal info from the OuterLeft type list.
        /// </summary>
        public static IList<ValriTor> TypeListOuterLeft => _outerLeftTerminalsLazy.Value;
        
        /// <summary>
        /// Terminal info from the OuterRight type list.
        /// </summary>
        public static IList<ValriTor> TypeListOuterRight => _outerRightTerminalsLazy.Value;
    }
}
