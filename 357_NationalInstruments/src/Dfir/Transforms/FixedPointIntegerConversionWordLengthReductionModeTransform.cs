/*
 * Puts a ToFixedPoint conversion in front of each integer conversion primitive whose single input
 * is a real fixed-point value. The new conversion's output type takes the signedness and GetLeft
 * value of the conversion's output type, plus the output terminal's overflow and quantization
 * modes. Execute passes every primitive in the diagram to Decompose, which checks its exact
 * runtime type against a fixed set. A sparse boolean attribute on each root marks handled
 * primitives, so a repeated run adds no second conversion.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Inserts a fixed point conversion in front of integer conversion primitives whose input is fixed point.
    /// </summary>
    public class FixedPointIntegerConversionWordLengthReductionModeTransform : IDfirTransform
    {
        /// <summary>
        /// Applies transformation to root.
        /// </summary>
        /// <param name="dfirRoot">The root which will have transformation applied to.</param>
        /// <param name="cancellationToken">Check if expensive algorithm is being canceled.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            Execute(dfirRoot.BlockDiagram, cancellationToken);
        }

        /// <summary>
        /// Applies transformation to given diagram.
        /// </summary>
        /// <param name="diagram">Diagram to run transformation on.</param>
        /// <param name="cancellationToken">Check if expensive algorithm is being canceled.</param>
        public void Execute(Diagram diagram, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // The nodes are copied to a list first because Decompose adds nodes to the diagram
            // during the loop.
            var primitives = diagram.GetAllNodes().OfType<Primitive>().ToList();

            foreach (var primitive in primitives)
            {
                Decompose(primitive);
            }
        }

        private static void MarkAsProcessed(Node node)
        {
            var token = GetToken(node);
            token.SetAttribute(node, true);
        }

        internal static bool HasBeenProcessed(Node node)
        {
            var token = GetToken(node);
            return token.GetAttribute(node);
        }

        private static SparseAttributeToken<bool> GetToken(Node node)
        {
            // The token is looked up by descriptor on the node's DfirRoot, so all nodes of one
            // root share one attribute store; nodes that were never marked read as false.
            var token = node.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_fixedPointWordLengthProcessedTokenName);
            return token;
        }

        private static readonly AttributeDescriptor _fixedPointWordLengthProcessedTokenName = new AttributeDescriptor("IntegerToFixedPointWLRProcessedToken", false);

        /// <summary>
        /// With PublicationOnly, threads that first use the Lazy at the same time may each build
        /// the set, but only one instance is kept. The set holds the eight signed and unsigned
        /// integer conversion primitive types.
        /// </summary>
        private static readonly Lazy<HashSet<Type>> _integerConversionPrimitives = new Lazy<HashSet<Type>>(() => new HashSet<Type>()
        {
            typeof (ToSigned8BitIntegerPrimitive), typeof (ToSigned16BitIntegerPrimitive),
            typeof (ToSigned32BitIntegerPrimitive), typeof (ToSigned64BitIntegerPrimitive),
            typeof (ToUnsigned8BitIntegerPrimitive), typeof (ToUnsigned16BitIntegerPrimitive),
            typeof (ToUnsigned32BitIntegerPrimitive), typeof (ToUnsigned64BitIntegerPrimitive),
        }, LazyThreadSafetyMode.PublicationOnly);

        private void DecomposeFixedPointToIntegerConversion(Primitive primitive)
        {
            // Single throws unless the primitive has exactly one input terminal and exactly one
            // output terminal.
            var inputTerminal = primitive.InputTerminals.Single();
            var outputTerminal = primitive.OutputTerminals.Single();

            // base on the fact that 'to' conversion node doesn't have the data type set
            if (inputTerminal.DataType.IsAnyRealFixedPoint() && !HasBeenProcessed(primitive))
            {
                var associator = new DecompositionAssociator();
                var replacementNodes = new List<Node>();
                var inputNode = ToFixedPointPrimitive.Create(primitive.ParentDiagram);

                // The associator moves the upstream wire from the primitive's input onto the new
                // node's input. The new node's output then feeds the primitive, which places the
                // conversion between them.
                associator.UpdateConnections(inputTerminal, inputNode.ValueInTerminal);
                WiringHelpers.WireTogether(inputNode.ValueOutTerminal, inputTerminal, SourceModelIdSource.NoSourceModelId);

                // The override gives the fixed-point value the signedness and GetLeft value of the
                // output integer type, with 0 as the third argument, and the output terminal's
                // overflow and quantization modes.
                inputNode.ValueOutTerminal.Override(
                    SolvaNia.Factory.MakeFixedPoint(outputTerminal.DataType.IsSigned(),
                        outputTerminal.DataType.GetLeft(), 0),
                    outputTerminal.GetOverflowMode(), outputTerminal.GetQuantizationMode());

                // The original primitive stays in the graph, so it is listed together with the new
                // node as its own replacement.
                replacementNodes.AddRange(new List<Node>() {primitive, inputNode});
                associator.UpdateNodes(primitive, replacementNodes);

                // After rewiring, the primitive's input is still fixed point, because it now comes
                // from the new conversion. Without this flag, each later run would insert another
                // conversion.
                MarkAsProcessed(primitive);
            }
        }

        private void Decompose(Primitive primitive)
        {
            // GetType matches exact types only, so subclasses of these primitives are not handled.
            if (_integerConversionPrimitives.Value.Contains(primitive.GetType()))
            {
                DecomposeFixedPointToIntegerConversion(primitive);
            }
        }
    }
}
