/*
 * For each node of the given property-node type whose instance data type passes a predicate, the
 * transform asserts that the type is a value type and that the node only reads or only writes. For
 * a read whose instance output is wired, it calls WrapInFrame on the node and then moves every
 * sink of the instance-out wire onto the terminal that drives the instance-in wire. Downstream
 * consumers then take the instance from upstream instead of through the node. Other nodes are
 * checked but not changed.
 */
using System;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Creates a boundary of a structure around a property node based on an input predicate.
    /// </summary>
    /// <typeparam name="TPropertyNode">The type of the property node.</typeparam>
    public sealed class WireInstanceOutAroundReadPropertyNodeTransform<TPropertyNode> : IDfirTransform where TPropertyNode : Node, IPropertyNode
    {
        /// <summary>
        /// Decides from the node's instance data type whether the node is processed; nodes it
        /// rejects are skipped without any checks.
        /// </summary>
        private readonly Func<ValriTor, bool> _shouldTransformInstanceTypePredicate;

        /// <summary>
        /// Initializes a new instance of the <see cref="WireInstanceOutAroundReadPropertyNodeTransform{TPropertyNode}"/> class.
        /// </summary>
        /// <param name="shouldTransformInstanceTypePredicate">The should property node transform predicate.</param>
        public WireInstanceOutAroundReadPropertyNodeTransform(Func<ValriTor, bool> shouldTransformInstanceTypePredicate)
        {
            _shouldTransformInstanceTypePredicate = shouldTransformInstanceTypePredicate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WireInstanceOutAroundReadPropertyNodeTransform{TPropertyNode}"/> class.
        /// </summary>
        public WireInstanceOutAroundReadPropertyNodeTransform()
            : this(DefaultWireAroundPredicate)
        {
        }

        /// <summary>
        /// Default selection used by the parameterless constructor: waveform, digital table or
        /// cluster instance types.
        /// </summary>
        private static bool DefaultWireAroundPredicate(ValriTor dataType)
        {
            return dataType.IsWaveform() || dataType.IsDigitalTable() || dataType.IsCluster();
        }

        /// <summary>
        /// Executes the specified destination DFIR root.
        /// </summary>
        /// <param name="dfirRoot">The destination DFIR root.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // ToArray takes a snapshot, because wrapping nodes and rewiring change the diagram
            // while it is being walked.
            foreach (var propertyNode in dfirRoot.BlockDiagram.GetAllNodes().OfType<TPropertyNode>().ToArray())
            {
                // Cancellation is checked before each node, so a cancel can stop the pass partway
                // through.
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                if (!_shouldTransformInstanceTypePredicate(propertyNode.InstanceDataType))
                {
                    continue;
                }

                AssertInstanceIsValueType(propertyNode);

                Log.Assert(
                    1958601664,
                    propertyNode.Action == NIFieldAccessPolicies.Read ||
                    propertyNode.Action == NIFieldAccessPolicies.Write,
                    "This transform requires all property nodes to be read-only or write-only.");

                // Write nodes, and reads whose instance output is unwired, get through the
                // assertions but are not rewired.
                if (propertyNode.Action == NIFieldAccessPolicies.Read && propertyNode.InstanceOutTerminal.IsConnected)
                {
                    Log.Assert(
                        750018876,
                        !propertyNode.HasErrorTerminals,
                        "Property nodes that decompose to unbundle cannot have error terminals.");

                    Log.Assert(
                        4138839726,
                        !propertyNode.HasSubItemTerminal,
                        "Property nodes that decompose to unbundle cannot have a sub-item terminal.");

                    // The rewiring below dereferences the instance-in connection, so it must
                    // exist.
                    Log.Assert(
                        1543780241,
                        propertyNode.InstanceInTerminal.IsConnected,
                        "Property nodes that decompose to unbundle must have their instance input connected.");

                    propertyNode.WrapInFrame();

                    // Both casts expect the instance terminals to be connected to wires; a
                    // connection to any other node type would throw InvalidCastException.
                    var inWire = (Wire)propertyNode.InstanceInTerminal.ConnectedTerminal.ParentNode;
                    var outWire = (Wire)propertyNode.InstanceOutTerminal.ConnectedTerminal.ParentNode;
                    // The loop relies on each WireTogether call moving the chosen sink off
                    // outWire, so that SinkTerminals shrinks until it is empty. Each pass takes
                    // the last remaining sink and wires it to the source feeding inWire.
                    while (outWire.SinkTerminals.Any())
                    {
                        WiringHelpers.WireTogether(
                            inWire.SourceTerminal.ConnectedTerminal,
                            outWire.SinkTerminals.Last().ConnectedTerminal,
                            SourceModelIdSource.SourceParentNode);
                    }
                }
            }
        }

        /// <summary>
        /// The message names the predicate, because a predicate that accepts a non-value instance
        /// type is what lets such a node reach this check.
        /// </summary>
        private static void AssertInstanceIsValueType(TPropertyNode propertyNode)
        {
            Log.Assert(
                261589962,
                 propertyNode.InstanceDataType.IsValueType(),
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid {0}. {1} must be value type for {2}.",
                    nameof(_shouldTransformInstanceTypePredicate),
                    nameof(IPropertyNode.InstanceDataType),
                    nameof(WireInstanceOutAroundReadPropertyNodeTransform<TPropertyNode>)));
        }
    }
}
