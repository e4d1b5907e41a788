/*
 * Builds a root view holding a diagram with one structure, which has two nested diagrams. It then
 * makes a tunnel across all three diagrams in a top-level transaction of its own. The checks are
 * that each diagram gets its own primary terminal of the tunnel, that the outer terminal is the
 * structure's only terminal alias, and that one undo removes the tunnel's border node and the
 * aliases again. Creation and tunnel are separate transactions, so the single Undo takes back only
 * the tunnel.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>A tunnel made across a structure's diagrams (Structure.MakeTunnel, the terminal aliases, BorderNode.GetPrimaryTerminal).</summary>
    public class StructureTunnelTests
    {
        [Fact]
        public void ATunnelAcrossAStructureGivesEachDiagramItsPrimaryTerminalAndUndoTakesItBack()
        {
            var root = new TestViewDefinition();
            var file = SourceFile.Create(null, root);
            var diagram = new TestDiagram(new SMRect(0, 0, 500, 500));
            var structure = new TestStructure(new SMRect(100, 50, 200, 200));
            var first = new TestNestedDiagram(new SMRect(5, 5, 190, 190));
            var second = new TestNestedDiagram(new SMRect(5, 5, 190, 190));
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                root.AddComponent(diagram);
                diagram.AddComponent(structure);
                structure.AddComponent(first);
                structure.AddComponent(second);
            });
            TestTunnel tunnel = null;
            // The tunnel is captured from inside the lambda and stays null until TransactTopLevel
            // has run the action.
            file.TransactionManager.TransactTopLevel("Tunnel", TransactionPurpose.User, () => tunnel = structure.MakeTunnel<TestTunnel>(structure.RelatedDiagrams));

            var outer = tunnel.GetPrimaryTerminal(diagram);
            Assert.Same(diagram, outer.Diagram);
            Assert.Same(first, tunnel.GetPrimaryTerminal(first).Diagram);
            Assert.Same(second, tunnel.GetPrimaryTerminal(second).Diagram);
            // From the outer terminal, the opposite terminals are those of the two nested
            // diagrams, in the order the diagrams were added to the structure.
            Assert.Equal(new[] { tunnel.GetPrimaryTerminal(first), tunnel.GetPrimaryTerminal(second) }, tunnel.GetOppositePrimaryTerminals(outer));
            Assert.True(tunnel.IsBetweenDiagram(diagram, second));
            Assert.Equal(new Terminal[] { outer }, structure.TerminalAliases);

            file.TransactionManager.Undo();

            Assert.Empty(structure.BorderNodes);
            Assert.Empty(structure.TerminalAliases);
            Assert.Empty(second.TerminalAliases);
        }
    }

    /// <summary>A tunnel with no terminals of its own (the structure makes them).</summary>
    public sealed class TestTunnel : Tunnel
    {
    }
}
