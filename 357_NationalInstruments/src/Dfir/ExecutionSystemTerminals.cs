using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Contains the terminal information and indices for the terminals of the TimedLoop control system.
    /// </summary>
    public static class ExecutionSystemTerminals
    {
        /// <summary>The magic value indicating the processor should not be changed.</summary>
        public const int DoNotChangeProcessor = -1;

        /// <summary>The magic value indicating the priority should not be changed.</summary>
        public const int DoNotChangePriority = -1;

        /// <summary>The magic value indicating the processor affinity should be automatically selected.</summary>
        public const int AutoSelectProcessor = -2;

        /// <summary>The default priority for components in the Execution Control subsystem.</summary>
        public const int DefaultPriority = 100;

        /// <summary>The default (unassigned) processor for components in the Execution Control subsystem.</summary>
        public const int DefaultProcessor = -2;  // AutoSelectCPU

        /// <summary>Name of the "Priority" local variable.</summary>
        public static readonly string Priority = "priority";

        /// <summary>Name of the "Processor" local variable.</summary>
        public static readonly string Processor = "processor";

        /// <summary>
        /// Gets the right border node terminal information.
        /// </summary>
        /// <returns>The execution system border node infos.</returns>
        public static IList<TimedLoopBuiltInTerminalInfo> RightBorderNodeTerminalInfo
        {
            get { return _rightBorderNodeLazy.Value; }
        }

        /// <summary>
        /// Gets the left border node terminal information.
        /// </summary>
        /// <returns>The execution system border node infos.</returns>
        public static IList<TimedLoopBuiltInTerminalInfo> LeftBorderNodeTerminalInfo
        {
            get { return _leftBorderNodeLazy.Value; }
        }

        /// <summary>
        /// Execution system base terminals
        /// </summary>
        public static readonly IReadOnlyList<TimedLoopBuiltInTerminalInfo> ExecutionSystemBaseTerminals = new List<TimedLoopBuiltInTerminalInfo>
        {
            TimedLoopBuiltInTerminalInfo.Create(
                Priority,
                SolvaNia.Factory.Int32,
                DefaultPriority,
                DoNotChangePriority,
                TerminalPositions.AllTerminals,
                "Priority",
                0),

            TimedLoopBuiltInTerminalInfo.Create(
                Processor,
                SolvaNia.Factory.Int32,
                DefaultProcessor,
                DoNotChangeProcessor,
                TerminalPositions.AllTerminals,
                "Processor",
                "Assigned CPU",
                1),
        };

        /// <summary>
        /// Created lazily because the base terminal list must be initialized first; each is built
        /// once and shared by all nodes.
        /// </summary>
        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _leftBorderNodeLazy =
            new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() =>
                TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(
                    ExecutionSystemBaseTerminals,
                    TerminalPositions.LeftTerminals));

        private static readonly Lazy<IList<TimedLoopBuiltInTerminalInfo>> _rightBorderNodeLazy =
            new Lazy<IList<TimedLoopBuiltInTerminalInfo>>(() =>
                TimedLoopPassThroughBuiltInHelpers.CreateBorderNodeTerminalInfos(
                    ExecutionSystemBaseTerminals,
                    TerminalPositions.RightTerminals));

        /// <summary>
        /// Gets the execution system terminal SolvaNia.
        /// </summary>
        public static IList<ValriTor> TypeList =>
            ExecutionSystemBaseTerminals.Select(info => info.DataType).ToArray();
    }
}
