/*
 * Defines an executable plugin primitive node with four terminals: two of type Error and two of
 * type VITypes.TDMSFileRefnum. Nodes come only from Create or CopyNodeInto, which share the static
 * _terminalData layout also stored in _primitiveData. Type propagation runs the usage test and
 * then pins each terminal to its declared type, regardless of the wiring.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Instances exist only through Create and CopyNodeInto, since both constructors are private.
    /// </summary>
    public sealed class TDMSFlushPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// _terminalData is guaranteed to be initialized here, because static initializers complete
        /// before the first instance constructor runs.
        /// </summary>
        private TDMSFlushPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// The base constructor does all the copying; this class keeps no per-instance state.
        /// </summary>
        private TDMSFlushPrimitive(Diagram newParentDiagram, TDMSFlushPrimitive nodeToCopy, NodeCopyInfo copyInfo)
    : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

        /// <summary>Creates a detached <see cref="TDMSFlushPrimitive" />.</summary>
        /// <param name="diagram">The diagram that will become the parent of this node.</param>
        /// <returns>A new <see cref="TDMSFlushPrimitive" />.</returns>
        public static TDMSFlushPrimitive Create(
            Diagram diagram)
        {
            return new TDMSFlushPrimitive(diagram);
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
            // The new parent must be a Diagram, or the cast throws InvalidCastException.
            return new TDMSFlushPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /**** Utility properties for accessing terminals ****/
        public Terminal ErrorOutTerminal => this.Terminals[0];
        /// <summary>
        /// The indexes follow _terminalData. Error out is 0 and error in is 2, and the refnum
        /// terminals sit at 1 ("tdms file out") and 3 ("tdms file").
        /// </summary>
        public Terminal TdmsFileOutTerminal => this.Terminals[1];
        public Terminal ErrorInTerminal => this.Terminals[2];
        public Terminal TdmsFileTerminal => this.Terminals[3];

        /**** Initialization and contractual methods ****/

        public new static readonly int StaticResourceId = 2017;

        /// <summary>
        /// This field must precede _primitiveData, because initializers run in textual order and
        /// _primitiveData reads it. Placed after, it would still be null there.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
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
                "tdms file out",
                3,
                3,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                VITypes.TDMSFileRefnum),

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
                "tdms file",
                7,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                VITypes.TDMSFileRefnum),

        };

        /// <summary>
        /// The fourth argument, 2017, equals StaticResourceId.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.PPtt,
            179,
            "TDMS Flush",
            2017,
            4,
            2,
            2,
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
        /// Returns the hidden static 2017, which is also what base-typed callers see.
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// The parameters go unused. After TestTerminalUsage, every terminal gets a fixed type.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();

            // Both error terminals get the Error type, as in _terminalData.
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            // Both refnum terminals get VITypes.TDMSFileRefnum, so a wire carrying another type
            // does not change them here.
            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;

            // The work is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
