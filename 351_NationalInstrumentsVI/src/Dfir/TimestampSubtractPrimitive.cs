using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Implements the translation behavior of x-y, where x and y are timestamps.  
    /// </summary>
    [Reflection.LoadableTypeAttribute]
    [Reflection.SatisfiesStrictRequiredFacadeConditions]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class TimestampSubtractPrimitive : PluginPrimitiveNode, IOverloadGroup
    {
        /// <summary>
        /// Order is fixed: index 0 is the output, 1 is y and 2 is x, matching OutputTerminal,
        /// YTerminal and XTerminal. Reordering these entries would bind the wrong terminals.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
                                                                                    {
                                                                                        new CommonPluginNodeTerminalInfo
                                                                                        {
                                                                                            //THIS IS INDEX 0
                                                                                            Name = "x-y",
                                                                                            Direction = Direction.Output,
                                                                                            Usage = TerminalUsage.Primitive,
                                                                                            DataType = SolvaNia.Double,
                                                                                            SideIndex = new SideIndex(TerminalSide.Bottom)
                                                                                        },
                                                                                        new CommonPluginNodeTerminalInfo
                                                                                        {
                                                                                            Name = "y",
                                                                                            Direction = Direction.Input,
                                                                                            Usage = TerminalUsage.Unknown,
                                                                                            DataType = SolvaNia.Timestamp,
                                                                                            SideIndex = new SideIndex(TerminalSide.Left, 1)
                                                                                        },
                                                                                        new CommonPluginNodeTerminalInfo
                                                                                        {
                                                                                            Name = "x",
                                                                                            Direction = Direction.Input,
                                                                                            Usage = TerminalUsage.Unknown,
                                                                                            DataType = SolvaNia.Timestamp,
                                                                                            SideIndex = new SideIndex(TerminalSide.Left, 0)
                                                                                        }
                                                                                    };

        /// <summary>
        /// Unlike the unary timestamp nodes, this node goes straight to PluginPrimitiveNode, so no
        /// base check is made on the terminal list.
        /// </summary>
        private TimestampSubtractPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Constructor used to copy a Node
        /// </summary>
        private TimestampSubtractPrimitive(Diagram newParentDiagram, TimestampSubtractPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a PluginPrimitiveNode at the specified Diagram
        /// </summary>
        /// <param name="diagram">the diagram to create at</param>
        public static TimestampSubtractPrimitive Create(Diagram diagram)
        {
            // This is the only public way to create the node, because every constructor is
            // private.
            return new TimestampSubtractPrimitive(diagram);
        }

        /// <summary>
        /// Copies the Node into the new ParentNode.
        /// </summary>
        /// <param name="newParentNode"> the new node to copy into</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        protected sealed override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type throws
            // InvalidCastException.
            return new TimestampSubtractPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Properties
        /// <summary>
        /// The output terminal on the bottom of the node boundary (SideIndex (Bottom, 0)).
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // This depends on the output being entry 0 in _terminalData.
                return Terminals[0];
            }
        }
        /// <summary>
        /// The y input terminal on the node boundary (SideIndex (Left, 1)).
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                // y is entry 1 in the list, but it is drawn lower on the left side at position 1.
                return Terminals[1];
            }
        }
        /// <summary>
        /// The x input terminal on the node boundary (SideIndex (Left, 0)).
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // x is the last entry in the list, but it sits at the top of the left side at
                // position 0.
                return Terminals[2];
            }
        }
        #endregion

        #region IOverloadGroup Implementation
        public string OverloadGroup
        {
            // This shares the general subtract overload group, so it is chosen alongside the
            // numeric subtract nodes.
            get { return "NI:Subtract"; }
        }

        public string OverloadGroupSubId
        {
            // The full type name tells this overload apart from the others in the group, so
            // renaming or moving the class changes this id.
            get { return typeof(TimestampSubtractPrimitive).ToString(); }
        }

        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation that forwards to the inherited lookup so the interface and the
        /// node report the same side index.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
        #endregion IOverloadGroup Implementation

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Test for required inputs. If not connected, error will be generated.
            XTerminal.TestRequiredTerminalConnected();
            // Both inputs are checked before any types are set, so a missing wire gives an error
            // while types are still assigned.
            YTerminal.TestRequiredTerminalConnected();

            // x is always forced to a timestamp whatever is wired to it; only y can change the
            // output type.
            XTerminal.DataType = SolvaNia.Timestamp;
            // This default covers the case where y is numeric: a timestamp minus a number gives a
            // timestamp.
            OutputTerminal.DataType = SolvaNia.Timestamp;
            // The type of y must be pulled from its wire before the checks below can look at it.
            YTerminal.PullInputType();
            // A timestamp minus a timestamp gives a double difference, for example x minus y
            // equals 2.5.
            if (YTerminal.DataType.IsTimestamp())
            {
                // This overwrites the timestamp default set above.
                OutputTerminal.DataType = SolvaNia.Double;
            }
            else if (YTerminal.DataType.IsNumeric())
            {
                // We want to preserve a Y of the correct numeric type so we don't change this.
            }
            else
            {
                // If Y is a type we don't know, it may be incorrect. Let's no support that.
                YTerminal.DataType = SolvaNia.Double;
            }

            // Return completed task since nothing asynchronous is happening.
            return AsyncHelpers.CompletedTask;
        }
    }
}
