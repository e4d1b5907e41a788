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
    /// To Signed 32-bit Integer primitive for timestamps
    /// </summary>
    public sealed class TimestampToLongIntegerPrimitive : TimestampConversionPrimitive, NationalInstruments.Dfir.IOverloadGroup
    {
        #region Constructor

        /// <summary>
        /// Used when a node is built from terminal info. The TimestampDecrementPrimitive-style
        /// Diagram constructor funnels into this one with terminal info built from _terminalData.
        /// </summary>
        private TimestampToLongIntegerPrimitive(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy path. It is reached only through CopyNodeInto, so every copy gets a fresh instance
        /// under the new parent.
        /// </summary>
        private TimestampToLongIntegerPrimitive(Node parentNode, TimestampToLongIntegerPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructor for TimestampToLongIntegerPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which the node is to be housed.</param>
        private TimestampToLongIntegerPrimitive(Diagram diagram)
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
            return new TimestampToLongIntegerPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="diagram">Node will live inside this diagram.</param>
        /// <returns>A new instance of TimestampToLongIntegerPrimitive node.</returns>
        public new static TimestampToLongIntegerPrimitive Create(Diagram diagram)
        {
            // This is the public creation entry point. The private constructors keep every
            // instance built from the shared static terminal table.
            return new TimestampToLongIntegerPrimitive(diagram);
        }

        #region Typed Accessors

        /// <summary>
        /// Gets the 32bit integer terminal of the TimestampToLongIntegerPrimitive.
        /// </summary>
        public Terminal ThirtyTwoBitIntegerTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the timestamp terminal of the TimestampToLongIntegerPrimitive.
        /// </summary>
        public Terminal TimestampTerminal { get { return Terminals[1]; } }

        #endregion

        #region Virtual Overrides

        /// <summary>
        /// Gets the resourceId of the TimestampToLongIntegerPrimitive.
        /// </summary>
        public override int ResourceId { get { return StaticResourceId; } }

        /// <summary>
        /// Gets the type specific data of all instances of TimestampToLongIntegerPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            // Every instance returns this one shared object. Treat it as read-only, because a
            // change made through any node is seen by all of them.
            get { return _primitiveData; }
        }

        /// <summary>
        /// Gets the type specific data of this instance of TimestampToLongIntegerPrimitive.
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
            // This key must match the one used by the numeric To Signed 32-bit Integer block, or
            // this block will not join its overload group. It is marked not localized because it
            // is an identifier, not display text.
            get { return LocalizationHelpers.NotLocalized("NI:ToLongInteger"); }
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
        /// The resource id of all instances of TimestampToLongIntegerPrimitive.
        /// </summary>
        public static readonly int StaticResourceId = 1142;

        /// <summary>
        /// Order is significant: entry 0 is the right-side Int32 output and entry 1 is the
        /// left-side timestamp input. The typed accessors index Terminals by these positions. This
        /// field must stay declared above _primitiveData, because static initializers run in
        /// textual order and _primitiveData would otherwise capture null.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("32bit integer", 0, -1, false, true, false, false, false, false, false, PFTypes.Int32, new SideIndex(TerminalSide.Right, 0)),
            new TypeSpecificTerminalData("number", 1, -1, true, false, true, false, false, false, false, PFTypes.Timestamp, new SideIndex(TerminalSide.Left, 0))
        };

        /// <summary>
        /// The SubCode is read from ToSigned32BitIntegerPrimitive, so this block always carries the
        /// same SubCode as the numeric version. That class's static data is initialized before this
        /// value is read.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            default(PrimitiveProc),
            ToSigned32BitIntegerPrimitive.StaticTypeSpecificData.SubCode,
            "To Signed 32-bit Integer",
            StaticResourceId,
            2,
            1,
            1,
            4837,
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
