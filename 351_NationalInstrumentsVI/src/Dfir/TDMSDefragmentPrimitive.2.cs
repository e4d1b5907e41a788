/*
 * Defines a plugin primitive node with three terminals, two of type Error and one of type Path,
 * marked RuntimeBehaviorFlags.Executable. Create and CopyNodeInto are the only entry points that
 * build instances, and both use the static _terminalData layout. During type propagation, each
 * terminal is set to a fixed type; nothing about the wiring is inspected.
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
    public sealed class TDMSDefragmentPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// GetTerminalInfo reads _terminalData, which static initialization has filled before any
        /// instance exists.
        /// </summary>
        private TDMSDefragmentPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto. The base constructor receives the source node and copyInfo,
        /// and this class has no instance fields to copy.
        /// </summary>
        private TDMSDefragmentPrimitive(Diagram newParentDiagram, TDMSDefragmentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
    : base(newParentDiagram, nodeToCopy, copyInfo)
    {
        }

        /// <summary>Creates a detached <see cref="TDMSDefragmentPrimitive" />.</summary>
        /// <param name="diagram">The diagram that will become the parent of this node.</param>
        /// <returns>A new <see cref="TDMSDefragmentPrimitive" />.</returns>
        public static TDMSDefragmentPrimitive Create(
            Diagram diagram)
        {
            // The node is built against the given diagram but is otherwise detached, as the
            // summary says.
            return new TDMSDefragmentPrimitive(diagram);
        }

        /* Various properties of primitives that you must implement */

        /// <summary>Gets runtime behavior flags.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Executable;

        /// <summary>
        /// Virtual method that creates a copy of this node and inserts it into the given parent diagram.
        /// </summary>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new TDMSDefragmentPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /**** Utility properties for accessing terminals ****/
        public Terminal ErrorOutTerminal => this.Terminals[0];
        /// <summary>
        /// The indexes match the order of _terminalData: "error out" is entry 0, "error in" entry 1
        /// and "file path" entry 2.
        /// </summary>
        public Terminal ErrorInTerminal => this.Terminals[1];
        public Terminal FilePathTerminal => this.Terminals[2];

        /**** Initialization and contractual methods ****/

        public new static readonly int StaticResourceId = 2019;

        /// <summary>
        /// This field is declared above _primitiveData because static initializers run top to
        /// bottom and _primitiveData reads it. Reordering the two would pass null.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(
                "error out",
                0,
                1,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Error),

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
                "file path",
                7,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                PFTypes.Path),

        };

        /// <summary>
        /// The fourth argument, 2019, matches StaticResourceId.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.PPtt,
            181,
            "TDMS Defragment",
            2019,
            3,
            2,
            1,
            4812,
            12,
            0,
            false,
            _terminalData,
            false,
            true,
            false
        );

        /// <summary>
        /// Overrides the base property with the hidden static value, 2019.
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// The parameters are not used. After TestTerminalUsage, each terminal gets the same type
        /// no matter what is wired to it.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();

            // Path for the file terminal and Error for both error terminals, matching the types
            // declared in _terminalData.
            FilePathTerminal.DataType = PFTypes.Path;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;

            // Nothing here awaits, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
