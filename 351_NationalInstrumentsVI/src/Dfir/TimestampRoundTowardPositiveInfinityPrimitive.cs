/*
 * Builds a diagram node that rounds a timestamp toward positive infinity, reusing the timestamp
 * unary base for layout checks and type propagation. Create passes a fixed two-terminal list to
 * the base constructor, which rejects any other shape. During type propagation the base replaces
 * the output type declared here with the type verified from the wired input, which may be a
 * timestamp inside an array or cluster. The overload group members place the node among other
 * round-toward-positive-infinity primitives and identify it by its full type name.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    [Reflection.LoadableTypeAttribute]
    [Reflection.SatisfiesStrictRequiredFacadeConditions]
    public sealed class TimestampRoundTowardPositiveInfinityPrimitive : TimestampUnaryPrimitive, IOverloadGroup
    {
        /// <summary>
        /// The base runs VerifyTerminalInfo here, so a list that does not have exactly two entries,
        /// an output at index 0 and a timestamp input at index 1 throws ArgumentException.
        /// </summary>
        private TimestampRoundTowardPositiveInfinityPrimitive(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor used to copy a Node
        /// </summary>
        private TimestampRoundTowardPositiveInfinityPrimitive(Node parentNode, TimestampRoundTowardPositiveInfinityPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Index 0 becomes the base's OutputTerminal and index 1 its InputTerminal; swapping the
        /// entries would fail the base check.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
                                                                                    {
                                                                                        //The metadata is not used for the primitive. 
                                                                                        new CommonPluginNodeTerminalInfo{
                                                                                            Name = "ceil(x): smallest int >= x",
                                                                                            Direction = Direction.Output,
                                                                                            Usage = TerminalUsage.Primitive,
                                                                                            DataType = SolvaNia.Timestamp,
                                                                                            SideIndex = new SideIndex(TerminalSide.Bottom)
                                                                                        },
                                                                                        new CommonPluginNodeTerminalInfo{
                                                                                            Name = "x",
                                                                                            Direction = Direction.Input,
                                                                                            Usage = TerminalUsage.Unknown,
                                                                                            DataType = SolvaNia.Timestamp,
                                                                                            SideIndex = new SideIndex(TerminalSide.Left)
                                                                                        }
                                                                                    };

        /// <summary>
        /// Only path to the layout constructor, so every new node gets _terminalData.
        /// </summary>
        private TimestampRoundTowardPositiveInfinityPrimitive(Diagram diagram) : this(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copies the Node into the new ParentNode.
        /// </summary>
        /// <param name="newParentNode"> the new node to copy into</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram; the copy
            // constructor it calls skips the layout check.
            return new TimestampRoundTowardPositiveInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a PluginPrimitiveNode at the specified Diagram
        /// </summary>
        /// <param name="diagram">the diagram to create at</param>
        public static TimestampRoundTowardPositiveInfinityPrimitive Create(Diagram diagram)
        {
            return new TimestampRoundTowardPositiveInfinityPrimitive(diagram);
        }

        #region IOverloadGroup Implementation
        /// <summary>
        /// Shared key for the operation; OverloadGroupSubId tells this timestamp variant apart.
        /// </summary>
        public string OverloadGroup
        {
            get
            { return "NI:RoundTowardPositiveInfinity"; }
        }

        /// <summary>
        /// Type.ToString yields the namespace-qualified name, so renaming or moving the class
        /// changes this ID.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(TimestampRoundTowardPositiveInfinityPrimitive).ToString(); }
        }

        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation, callable only through an IOverloadGroup reference; it returns
        /// the inherited lookup's result unchanged.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal) => base.GetSideIndexFromTerminal(terminal);
        #endregion IOverloadGroup Implementation
    }
}
