/*
 * Defines a plug-in diagram node with two terminals, "xml string" and "anything", described once
 * in static tables that the constructor turns into terminals and that TypeSpecificData hands to
 * the base class. During type propagation the node copies the wired type onto "anything", or uses
 * an empty cluster when nothing is wired. It then fixes "xml string" to String and reports an
 * error when the type on "anything" is or contains a user-defined class. New nodes come only from
 * Create or from CopyNodeInto, because both constructors are private.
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
    public sealed class FlattenToXMLPrimitive : PluginPrimitiveNode
    {
        #region Constants/Statics
        /// <summary>
        /// The fourth argument of _primitiveData repeats this value as the literal 0x20D0, so
        /// changing one without the other leaves ResourceId and the primitive data disagreeing.
        /// </summary>
        public static readonly int StaticResourceId = 8400; // 0x20D0

        /// <summary>
        /// Static TypeSpecificTerminalData that never change
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
            {
                new TypeSpecificTerminalData(
                    "xml string",
                    2,
                    0,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.String),
                 new TypeSpecificTerminalData(
                    "anything",
                    6,
                    0,
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Void),
            };

        /// <summary>
        /// The three counts after the resource id agree with _terminalData: total entries, entries
        /// whose fourth argument is true, and entries whose fourth argument is false (2, 1 and 1
        /// here), so adding or removing a terminal entry means updating them too.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.FlattenToXML,
                0x55,
                "Flatten To XML",
                0x20D0,
                2,
                1,
                1,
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
        /// Builds the terminals from the shared _terminalData through GetTerminalInfo, so every new
        /// node starts with the same two terminals.
        /// </summary>
        private FlattenToXMLPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Reached only through CopyNodeInto; the base constructor receives the source node and the
        /// copy info, so the copy takes its state from nodeToCopy rather than from _terminalData.
        /// </summary>
        private FlattenToXMLPrimitive(
            Diagram newParentDiagram,
            FlattenToXMLPrimitive nodeToCopy,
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
        public static FlattenToXMLPrimitive Create(Diagram diagram)
        {
            // Create the primitive node
            FlattenToXMLPrimitive node = new FlattenToXMLPrimitive(diagram);

            // Return the new node
            return node;
        }
        #endregion Construction, Cloning, and Disposal

        #region Properties/Primitive Info
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;
        
        #endregion Properties/Primitive Info

        #region Common Primitive Functions

        /// <summary>
        /// The cast throws InvalidCastException when the new parent is not a Diagram, so copies can
        /// only be placed on diagrams.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlattenToXMLPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #endregion

        #region Specialized Node Handling, Primitive Info, and Methods for Accessing Custom Terminals

        #region Accessors for Custom Terminals for easy access without accessing by terminal index
        /// <summary>
        /// Fixed indices that must match the order of _terminalData; reordering the list without
        /// updating these would swap the terminals' roles.
        /// </summary>
        public Terminal XmlStringTerminal => Terminals[0];
        public Terminal AnythingTerminal => Terminals[1];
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

            if(AnythingTerminal.IsConnected)
            {
                AnythingTerminal.PullInputType();
            }
            else
            {
                // With nothing wired, the terminal still gets a concrete type, an empty cluster,
                // so the class check below has a type to test.
                AnythingTerminal.DataType = PFTypes.EmptyCluster;
            }
            XmlStringTerminal.DataType = PFTypes.String;
            // Runs after both branches; an empty cluster has no members, so in practice this error
            // comes only from a wired type.
            if(AnythingTerminal.DataType.IsOrContainsUserDefinedClassOrGObject())
            {
                Compiler.SemanticAnalysis.TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(AnythingTerminal, AnythingTerminal.DataType);
            }

            // All work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion Dynamic Node Types
    }
}
