/*
 * Defines a primitive node with two string outputs for time and date and three inputs: a seconds
 * flag, a timestamp and a date format. Its terminal list is one static list shared by every
 * instance, and the terminal properties read Terminals by position in that list, so the order of
 * entries decides which terminal each property returns. Type propagation runs the base pass first,
 * then pulls the timestamp input's type from its wire and applies unary type propagation to it
 * with a strategy that admits real numeric (not fixed-point) or timestamp scalars.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Common;
using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Gets the date and time strings for the specified timestamp
    /// </summary>
    public sealed class GetDateAndTimeStringPrimitive : PluginPrimitiveNode
    {

        /// <summary>
        /// Index order used by the accessors: 0 time string, 1 date string, 2 "want seconds? (F)",
        /// 3 time stamp, 4 date format; reordering entries changes what each accessor returns.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "time string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "date string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "want seconds? (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "time stamp",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Timestamp,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "date format (0)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = VITypes.DateTimeStringFormat,
            }
        };

        /// <summary>
        /// Only reachable through Create; every instance is built from the same static terminal
        /// list.
        /// </summary>
        private GetDateAndTimeStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto.
        /// </summary>
        private GetDateAndTimeStringPrimitive(Diagram newParentDiagram, GetDateAndTimeStringPrimitive nodeToCopy,
            NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a GetDateAndTimeStringPrimitive node
        /// </summary>
        /// <param name="diagram">The diagram where the node will be created</param>
        /// <returns>The newly created GetDateAndTimeStringPrimitive node</returns>
        public static GetDateAndTimeStringPrimitive Create(Diagram diagram)
        {
            return new GetDateAndTimeStringPrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.IsNative;

        /// <summary>
        /// The Time string terminal associated with this node
        /// </summary>
        public Terminal TimeStringTerminal => Terminals[0];

        /// <summary>
        /// The Date string terminal associated with this node
        /// </summary>
        public Terminal DateStringTerminal => Terminals[1];

        /// <summary>
        /// The Include Seconds? terminal associated with this node
        /// </summary>
        public Terminal IncludeSecondsTerminal => Terminals[2];

        /// <summary>
        /// The Timestamp terminal associated with this node
        /// </summary>
        public Terminal TimestampInTerminal => Terminals[3];

        /// <summary>
        /// The Date format terminal associated with this node
        /// </summary>
        public Terminal DateFormatTerminal => Terminals[4];

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new GetDateAndTimeStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        ///<inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the timestamp handling below works on its result.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Pulls the connected terminal's type onto the timestamp input so the correction below
            // judges the wired type rather than the declared one.
            SemanticAnalysisTools.PullInputType(TimestampInTerminal);
            // Only the timestamp input goes through this step, with SolvaNia.Timestamp as the type
            // argument; the seconds flag and date format get no extra handling here.
            UnaryTypePropagation.CorrectInputCalculateOutput(
                typePropagationAccessor,
                TimestampInTerminal,
                SolvaNia.Timestamp,
                UnaryTypesStrategy.RealNumericNotFixedPointOrTimestampScalarStrategy);
        }
    }
}
