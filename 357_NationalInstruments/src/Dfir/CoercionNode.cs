using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// CoercionNode is a very simple two-terminal node that unconditionally converts its input terminal to its output. It only has functionality that can be provided in the context of a DfirRoot and higher, and must not be put inside dataSpace.
    /// </summary>
    public sealed class CoercionNode : Node
    {
        /// <summary>
        /// Gets the inplaceness that this coercion will inform the code generation plugin of.
        /// </summary>
        /// <remarks>The important inplaceness type is Undefined, which forces the compile system to figure out the inplaceness status before communicating with code generation plugin.</remarks>
        public InplacenessMode Inplaceness { get; private set; }

        // The most explicit way of getting at the terminals.
        /// <summary>
        /// Gets a reference to the input terminal of the Coercion node.
        /// </summary>
        public Terminal InputTerminal { get; private set; }

        /// <summary>
        /// Gets a reference to the output terminal of the Coercion node.
        /// </summary>
        public Terminal OutputTerminal { get; private set; }

        /// <summary>
        /// Construct an instance of Coercion node. Made private because we should only create them through the static create method and ConvertTo method of the data type accessor that will do the right things.
        /// </summary>
        /// <param name="parentDiagram"></param>
        /// <param name="inputType"></param>
        /// <param name="outputType"></param>
        /// <param name="inplaceness"></param>
        private CoercionNode(Diagram parentDiagram, ValriTor inputType, ValriTor outputType, InplacenessMode inplaceness)
            : base(parentDiagram)
        {
            InputTerminal = CreateTerminal(Direction.Input, inputType);
            OutputTerminal = CreateTerminal(Direction.Output, outputType);
            Inplaceness = inplaceness;
        }

        private CoercionNode(Diagram newParentDiagram, CoercionNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // A copy relies on the base constructor preserving terminal order: input first, output
            // second, as the main constructor creates them.
            InputTerminal = Terminals.First();
            OutputTerminal = Terminals[1];
            Inplaceness = nodeToCopy.Inplaceness;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CoercionNode(((Diagram)newParentNode), this, copyInfo);
        }

        /// <summary>
        /// Creates a CoercionNode instance.
        /// </summary>
        /// <param name="parentDiagram"></param>
        /// <param name="inputType"></param>
        /// <param name="outputType"></param>
        /// <param name="inplaceness"></param>
        /// <returns>Coercion Node.</returns>
        public static CoercionNode Create(Diagram parentDiagram, ValriTor inputType, ValriTor outputType, InplacenessMode inplaceness)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new CoercionNode(parentDiagram, inputType, outputType, inplaceness);
        }

        /// <summary>
        /// Creates a CoercionNode instance with InplacenessMode.MustDetermineInplaceness.
        /// </summary>
        /// <param name="parentDiagram"></param>
        /// <param name="inputType"></param>
        /// <param name="outputType"></param>
        /// <returns>Coercion Node.</returns>
        public static CoercionNode Create(Diagram parentDiagram, ValriTor inputType, ValriTor outputType)
        {
            return CoercionNode.Create(parentDiagram, inputType, outputType, InplacenessMode.MustDetermineInplaceness);
        }

        /// <summary>
        /// Create an instance of CoercionNode coerced around the specified terminal.
        /// </summary>
        /// <param name="terminal">Terminal that needs to be coerced around.</param>
        /// <returns>Returns created CoercionNode.</returns>
        public static CoercionNode Create(Terminal terminal)
        {
            // Both branches read ConnectedTerminal, so an unconnected terminal would fail below
            // even after this assertion.
            Log.Assert(3706409758u, terminal.IsConnected, "The terminal provided is not connected.");
            CoercionNode coercionNode = null;
            // For an input, the node is spliced between the upstream source and the terminal,
            // converting from the source's type to the terminal's type.
            if (terminal.IsInput)
            {
                // Coerce the input of the terminal.
                var coercionNodeInputType = terminal.ConnectedTerminal.DataType;
                var coercionNodeOutputType = terminal.DataType;
                coercionNode = CoercionNode.Create(terminal.ParentDiagram, coercionNodeInputType, coercionNodeOutputType, InplacenessMode.MustDetermineInplaceness);
                coercionNode.SetSourceModelIds(terminal);

                // Hook up the coercion node.
                var connectedTerminal = terminal.ConnectedTerminal;
                // The existing wire is moved onto the coercion input before the terminal is
                // rewired to the coercion output; doing this in the other order would drop the
                // original connection.
                connectedTerminal.ConnectTo(coercionNode.InputTerminal);
                WiringHelpers.WireTogether(terminal, coercionNode.OutputTerminal, SourceModelIdSource.SourceTerminal);
            }
            else if (terminal.IsOutput)
            {
                // Coerce the output of the terminal.
                var coercionNodeInputType = terminal.DataType;
                // For an output, the conversion runs from the terminal's type to whatever it
                // currently feeds.
                var coercionNodeOutputType = terminal.ConnectedTerminal.DataType;
                coercionNode = CoercionNode.Create(terminal.ParentDiagram, coercionNodeInputType, coercionNodeOutputType, InplacenessMode.MustDetermineInplaceness);
                coercionNode.SetSourceModelIds(terminal);

                // Hook up the coercion node.
                var connectedTerminal = terminal.ConnectedTerminal;
                coercionNode.OutputTerminal.ConnectTo(connectedTerminal);
                WiringHelpers.WireTogether(terminal, coercionNode.InputTerminal, SourceModelIdSource.SourceTerminal);
            }
            else
            {
                // If the terminal is neither input nor output, null is returned once the assertion
                // passes.
                Log.Assert(2057961664u, false, "The terminal provided is neither an input nor an output.");
            }

            return coercionNode;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitCoercionNode(this);
        }
    }
}
