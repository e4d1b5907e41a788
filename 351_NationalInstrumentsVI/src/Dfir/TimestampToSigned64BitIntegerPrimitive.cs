/*
 * Defines a diagram node that converts a timestamp to a signed 64-bit integer, built on the
 * timestamp conversion base. Create makes a fresh node by passing the shared _terminalData list
 * through the private layout constructor. That list holds an Int64 output on the bottom and a
 * timestamp input on the left. CopyNodeInto takes the other route, handing the source node to the
 * copy constructor. The overload group members give the node the to-signed-64-bit key and use its
 * full type name as sub-ID.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    [Reflection.LoadableTypeAttribute]
    [Reflection.SatisfiesStrictRequiredFacadeConditions]
    public sealed class TimestampToSigned64BitIntegerPrimitive : TimestampConversionPrimitive, IOverloadGroup
    {
        /// <summary>
        /// Private, so the only layout it sees is _terminalData, supplied by the Diagram
        /// constructor.
        /// </summary>
        private TimestampToSigned64BitIntegerPrimitive(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor used to copy a Node
        /// </summary>
        private TimestampToSigned64BitIntegerPrimitive(Node parentNode, TimestampToSigned64BitIntegerPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Static, so every node of this class shares these two entries; the output comes first and
        /// the timestamp input second.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
                                                                                    {
                                                                                        //The metadata is not used for the primitive. 
                                                                                        new CommonPluginNodeTerminalInfo{
                                                                                            // The output is typed Int64 and sits on the bottom
                                                                                            // side.
                                                                                            Name = "64bit integer",
                                                                                            Direction = Direction.Output,
                                                                                            Usage = TerminalUsage.Primitive,
                                                                                            DataType = SolvaNia.Int64,
                                                                                            SideIndex = new SideIndex(TerminalSide.Bottom)
                                                                                        },
                                                                                        new CommonPluginNodeTerminalInfo{
                                                                                            Name = "number",
                                                                                            Direction = Direction.Input,
                                                                                            Usage = TerminalUsage.Unknown,
                                                                                            DataType = SolvaNia.Timestamp,
                                                                                            SideIndex = new SideIndex(TerminalSide.Left)
                                                                                        }
                                                                                    };

        /// <summary>
        /// _terminalData is initialized during type initialization, before this constructor can
        /// run, so it is never null here.
        /// </summary>
        private TimestampToSigned64BitIntegerPrimitive(Diagram diagram) : this(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copies the Node into the new ParentNode.
        /// </summary>
        /// <param name="newParentNode"> the new node to copy into</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // If the new parent is not a Diagram, the cast throws InvalidCastException.
            return new TimestampToSigned64BitIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a PluginPrimitiveNode at the specified Diagram
        /// </summary>
        /// <param name="diagram">the diagram to create at</param>
        public static TimestampToSigned64BitIntegerPrimitive Create(Diagram diagram)
        {
            return new TimestampToSigned64BitIntegerPrimitive(diagram);
        }

        #region IOverloadGroup Implementation
        /// <summary>
        /// Operation key shared within the overload group; OverloadGroupSubId distinguishes this
        /// timestamp variant.
        /// </summary>
        public string OverloadGroup
        {
            get
            { return "NI:ToSigned64BitInteger"; }
        }

        /// <summary>
        /// Returns the namespace-qualified class name via Type.ToString, so a rename or namespace
        /// move changes the ID.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(TimestampToSigned64BitIntegerPrimitive).ToString(); }
        }

        /// <summary>
        /// Plain settable value with no logic; nothing here reads it.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit interface implementation, visible only through IOverloadGroup, and it passes
        /// the inherited lookup's result through.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
        #endregion IOverloadGroup Implementation

    }
}
