/*
 * Defines a plug-in diagram node with five terminals, "error out", "value", "error in", "type" and
 * "xml string", described in static tables that the constructor turns into terminals. During type
 * propagation the wired type on "type" is pulled in and copied to "value", or both become empty
 * clusters when "type" is unwired. The string and both error terminals are then fixed to their
 * types. A type that is or contains a user-defined class is flagged with an error on "type". Nodes
 * come only from Create or CopyNodeInto, since both constructors are private.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive that handles the node and their respective terminals.
    /// </summary>
    public sealed class UnflattenFromXMLPrimitive : PluginPrimitiveNode
    {
        #region Constants/Statics
        /// <summary>
        /// The fourth argument of _primitiveData repeats this value as the literal 0x20D1, so the
        /// two must be kept equal.
        /// </summary>
        public static readonly int StaticResourceId = 8401; // 0x20D1

        /// <summary>
        /// Unlike the other lists here, "error out" is first; the accessors below take this order,
        /// 0 for "error out" through 4 for "xml string", so reordering entries means updating every
        /// index.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
            {
                new TypeSpecificTerminalData(
                    "error out",
                    0,
                    2,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Error),

                new TypeSpecificTerminalData(
                    "value",
                    1,
                    0,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Void),
                new TypeSpecificTerminalData(
                    "error in",
                    4,
                    0,
                    true,
                    true,
                    false,
                    false,
                    false,
                    true,
                    false,
                    PFTypes.Error),

                new TypeSpecificTerminalData(
                    "type",
                    5,
                    0,
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Void),

                new TypeSpecificTerminalData(
                    "xml string",
                    6,
                    0,
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.String)
            };

        /// <summary>
        /// The three counts after the resource id agree with _terminalData: 5 entries, 3 with a
        /// true fourth argument and 2 with a false one, so adding or removing a terminal entry
        /// requires updating them.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.FlattenToXML,
                0x56,
                "Unflatten From XML",
                0x20D1,
                5,
                3,
                2,
                0x12CC,
                12,
                0,
                false,
                _terminalData,
                true,
                false,
                false);
        #endregion Constants/Statics

        #region Plug-in Node Handling, Element Management, Visitors, and other Node Stuff

        #region Construction, Cloning, and Disposal
        /// <summary>
        /// Builds the terminals from the shared _terminalData, so every new node starts with the
        /// same five terminals.
        /// </summary>
        private UnflattenFromXMLPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Reached only through CopyNodeInto; the base constructor copies state from nodeToCopy
        /// rather than rebuilding from _terminalData.
        /// </summary>
        private UnflattenFromXMLPrimitive(
            Diagram newParentDiagram,
            UnflattenFromXMLPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(
                newParentDiagram,
                nodeToCopy,
                copyInfo)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram">the Diagram to contain this Node</param>
        public static UnflattenFromXMLPrimitive Create(Diagram diagram)
        {
            // Create the primitive node
            UnflattenFromXMLPrimitive node = new UnflattenFromXMLPrimitive(diagram);

            // Return the new node
            return node;
        }
        #endregion Construction, Cloning, and Disposal

        #region Properties/Primitive Info
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        #endregion Properties/Primitive Info

        #region Common Primitive Functions

        /// <summary>
        /// The cast throws InvalidCastException when the new parent is not a Diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UnflattenFromXMLPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #endregion

        #region Specialized Node Handling, Primitive Info, and Methods for Accessing Custom Terminals

        #region Accessors for Custom Terminals for easy access without accessing by terminal index
        /// <summary>
        /// Indices follow _terminalData order, which puts "error out" at 0 and "xml string" last.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];
        public Terminal ValueTerminal => Terminals[1];
        public Terminal ErrorInTerminal => Terminals[2];
        public Terminal TypeTerminal => Terminals[3];
        public Terminal XmlStringTerminal => Terminals[4];
        #endregion Accessors for Custom Terminals for easy access without accessing by terminal index

        #region Resource Info
        /// <summary>
        /// Global resource Id of the node
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        #endregion Resource Info
        #endregion Specialized Node Handling, Primitive Info, and Methods for Accessing Custom Terminals

        #region Dynamic Node Types
        /// <summary>
        /// Perform all semantic analysis type propagation work for the primitive.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Runs the base terminal-usage check before any types are assigned.
            this.TestTerminalUsage();

            if (TypeTerminal.IsConnected)
            {
                // The pulled type has to be in place on TypeTerminal before the next line copies
                // it to ValueTerminal.
                TypeTerminal.PullInputType();
                this.ValueTerminal.DataType = TypeTerminal.DataType;
            }
            else
            {
                // Both terminals get the same empty cluster, so "value" always ends with the same
                // type as "type".
                this.TypeTerminal.DataType = PFTypes.EmptyCluster;
                this.ValueTerminal.DataType = PFTypes.EmptyCluster;
            }
            // These three are set on every pass, whatever is wired, so their types never depend on
            // the branch above.
            this.XmlStringTerminal.DataType = PFTypes.String;
            this.ErrorInTerminal.DataType = PFTypes.Error;
            this.ErrorOutTerminal.DataType = PFTypes.Error;

            // Runs after both branches; the empty cluster used when unwired has no members, so in
            // practice this error comes only from a wired type.
            if (TypeTerminal.DataType.IsOrContainsUserDefinedClassOrGObject())
            {
                Compiler.SemanticAnalysis.TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(TypeTerminal, TypeTerminal.DataType);
            }
            // All work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion Dynamic Node Types
    }
}
