/*
 * Checks that removing a structure with TransferToParentDiagram keeps its contents in the outer
 * diagram. The test builds a definition whose diagram holds a structure and an outside node, with
 * an inside node in the structure's nested diagram. It wires the outside node to the inside node
 * through a tunnel. It then removes the structure in a transaction of its own. It expects the
 * inside node to move to the outer diagram at its on-screen position, and the two wire segments to
 * become one wire.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>Removing a structure and keeping what it holds (<see cref="Structure.TransferToParentDiagram"/>).</summary>
    public class StructureTransferTests
    {
        /// <summary>
        /// The composition host is shared by the test and built from the listed types only, so
        /// every element the test creates, including the saved structure, nested diagram and
        /// tunnel, must be one of these types.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(WiredDefinition), typeof(WiredDiagram), typeof(WiredNode), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint),
            typeof(SavedStructure), typeof(SavedNestedDiagram), typeof(SavedTunnel)));

        [Fact]
        public void ARemovedStructuresNodeStaysWhereItWasShownAndIsWiredStraightThroughTheTunnel()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var structure = new SavedStructure();
            var nested = new SavedNestedDiagram();
            var outside = new WiredNode { Bounds = new SMRect(0, 0, 20, 20) };
            var inside = new WiredNode { Bounds = new SMRect(30, 5, 20, 20) };
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(structure);
                // The structure's bounds are set after it joins the diagram, in the same
                // transaction; its origin at (60, 40) is the offset that the nested content is
                // shown at.
                structure.Bounds = new SMRect(60, 40, 200, 100);
                structure.AddComponent(nested);
                diagram.AddComponent(outside);
                nested.AddComponent(inside);
                // The tunnel spans all the structure's related diagrams, so it has one primary
                // terminal on the outer diagram and one on the nested diagram.
                var tunnel = structure.MakeTunnel<SavedTunnel>(structure.RelatedDiagrams);
                // Data flows into the tunnel from the outer side and out of it on the nested side,
                // which matches the outside Out terminal and the inside In terminal wired below.
                tunnel.GetPrimaryTerminal(diagram).Direction = Direction.Input;
                tunnel.GetPrimaryTerminal(nested).Direction = Direction.Output;
                diagram.WireBetween(outside.Terminal("Out"), tunnel.GetPrimaryTerminal(diagram));
                nested.WireBetween(tunnel.GetPrimaryTerminal(nested), inside.Terminal("In"));
            });

            // The removal runs in its own top-level transaction, after the build transaction has
            // committed.
            file.TransactionManager.TransactTopLevel("Remove structure", TransactionPurpose.User, () => structure.TransferToParentDiagram());

            Assert.DoesNotContain(structure, diagram.Components);
            Assert.Same(diagram, inside.Owner);
            // The inside node sat at (30, 5) within a structure whose origin is (60, 40), so
            // keeping it where it was shown puts it at 60 + 30 = 90 and 40 + 5 = 45 on the outer
            // diagram.
            Assert.Equal(new SMPoint(90, 45), new SMPoint(inside.Bounds.X, inside.Bounds.Y));
            // The outside-to-tunnel wire and the tunnel-to-inside wire must have been merged into
            // exactly one wire that joins the two node terminals directly.
            var wire = Assert.Single(diagram.Wires);
            Assert.Same(wire, outside.Terminal("Out").ConnectedWire);
            Assert.Same(wire, inside.Terminal("In").ConnectedWire);
        }
    }
}
