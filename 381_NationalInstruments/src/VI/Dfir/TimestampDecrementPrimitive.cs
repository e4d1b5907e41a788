using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.LabVIEW.NativeBackEndCompiler.Optimization;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Decrement primitive for timestamps
    /// </summary>
    public sealed class TimestampDecrementPrimitive : TimestampUnaryPrimitive, NationalInstruments.Dfir.IOverloadGroup
    {
        #region Constructor

        /// <summary>
        /// Used when a node is built from terminal info. The base constructor validates that info:
        /// two terminals, output first, then a timestamp input.
        /// </summary>
        private TimestampDecrementPrimitive(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path. It is reached only through CopyNodeInto, so every copy gets a fresh instance
        /// under the new parent.
        /// </summary>
        private TimestampDecrementPrimitive(Node parentNode, TimestampDecrementPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructor for TimestampDecrementPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which the node is to be housed.</param>
        private TimestampDecrementPrimitive(Diagram diagram)
            : this(diagram, GetTerminalInfo(_terminalData))
        {
            // Note: this constructor is used whenever a new instance of the node is created.
        }

        #endregion

        /// <summary>
        /// Copies the node so that if the nodes are pasted within or between
        /// graphs, the copies behave as independent, new primitive instances.
        /// </summary>
        /// <param name="newParentNode">The new parent after the copy.</param>
        /// <param name="copyInfo">Information about the copy.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram. Copies can
            // therefore only be placed directly on a diagram.
            return new TimestampDecrementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="diagram">Node will live inside this diagram.</param>
        /// <returns>A new instance of TimestampDecrementPrimitive node.</returns>
        public new static TimestampDecrementPrimitive Create(Diagram diagram)
        {
            // This is the public creation entry point. The private constructors keep every
            // instance built from the shared static terminal table.
            return new TimestampDecrementPrimitive(diagram);
        }

        #region Typed Accessors

        /// <summary>
        /// Gets the X-1 terminal of the TimestampDecrementPrimitive.
        /// </summary>
        public Terminal XMinus1Terminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the X terminal of the TimestampDecrementPrimitive.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[1]; } }

        #endregion

        #region Virtual Overrides

        /// <summary>
        /// Gets the resourceId of the TimestampDecrementPrimitive.
        /// </summary>
        public override int ResourceId { get { return StaticResourceId; } }

        /// <summary>
        /// Gets the type specific data of all instances of TimestampDecrementPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            // Every instance returns this one shared object. Treat it as read-only, because a
            // change made through any node is seen by all of them.
            get { return _primitiveData; }
        }

        /// <summary>
        /// Gets the type specific data of this instance of TimestampDecrementPrimitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            // Instance access simply forwards to the shared static data. No per-node state exists
            // here.
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the format string data for the terminals at the specified index for all instances.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only indexes 0 and 1 are valid, matching the two entries in _terminalData. Adding a
            // terminal means widening this bound too.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the format string data for the terminals at the specified index for this instance.
        /// </summary>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Forwards to the static lookup, so the same range check applies.
            return GetStaticTypeSpecificTerminalData(index);
        }

        #endregion

        #region IOverloadGroup Members

        /// <summary>
        /// Gets the unique overload group identifier for this overload group.
        /// </summary>
        public string OverloadGroup
        {
            // This key must match the numeric Decrement block's group, or this block will not join
            // that overload group. It is marked not localized because it is an identifier.
            get { return LocalizationHelpers.NotLocalized("NI:Decrement"); }
        }

        /// <summary>
        /// Overload group sub identifier
        /// </summary>
        public string OverloadGroupSubId
        {
            // GetType().ToString() gives the namespace-qualified type name. Renaming or moving the
            // class therefore changes the sort key.
            get { return this.GetType().ToString(); } // Prefer the type (class name) of the primitive during sorting
        }

        /// <summary>
        /// The original node which this instance was derived from.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the Side Index from terminal.
        /// </summary>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Side positions come from the same table that defines the terminals, so layout and
            // terminal order cannot drift apart.
            return GetSideIndexFromTerminalHelper(_terminalData, terminal);
        }
        #endregion

        #region Static Data

        /// <summary>
        /// The resource id of all instances of TimestampDecrementPrimitive.
        /// </summary>
        public static readonly int StaticResourceId = 1058;

        /// <summary>
        /// Entry 0 must be the output and entry 1 the timestamp input, or TimestampUnaryPrimitive's
        /// constructor check throws ArgumentException. This field must stay declared above
        /// _primitiveData, because static initializers run in textual order.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("x-1", 0, -1, false, true, false, true, false, false, false, PFTypes.Timestamp, new SideIndex(TerminalSide.Right, 0)),
            new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, PFTypes.Timestamp, new SideIndex(TerminalSide.Left, 0))
        };

        /// <summary>
        /// The SubCode is read from DecrementPrimitive, so this block always carries the same
        /// SubCode as the numeric Decrement.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            default(PrimitiveProc),
            DecrementPrimitive.StaticTypeSpecificData.SubCode,
            "Decrement",
            StaticResourceId,
            2,
            1,
            1,
            4801,
            1,
            0,
            false,
            _terminalData,
            true,
            false,
            true);

        #endregion
    }

}
