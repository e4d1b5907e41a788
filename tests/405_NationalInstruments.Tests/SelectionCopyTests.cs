/*
 * Copies the contents of a structure's nested diagram into a merge script, leaving out the border
 * node terminals, and then reads the script back. The nested diagram holds one node wired to a
 * tunnel, and the tunnel sits on the structure's border. The structure's border nodes are passed
 * to the copy as content outside the selection. The test checks that the wire end on the tunnel,
 * which is not copied, comes back as the script's single connection record. That record holds the
 * wire, the index of the wire end, the border node and its terminal.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// A frame's contents copied as a merge script (<see cref="ElementSelection.Copy"/>), as a stacked structure duplicates a
    /// frame: the wire ends wired to the structure's border nodes, which are not copied, are recorded with the border node.
    /// </summary>
    public class SelectionCopyTests
    {
        /// <summary>
        /// One shared host lists every element type that the source file builds and that
        /// `MergeScript.FromString` reads back.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(WiredDefinition), typeof(WiredDiagram), typeof(WiredNode), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint),
            typeof(SavedStructure), typeof(SavedNestedDiagram), typeof(SavedTunnel)));

        [Fact]
        public void ACopiedFramesWireEndsOnItsBorderNodesAreRecordedWithTheBorderNode()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var structure = new SavedStructure();
            var nested = new SavedNestedDiagram();
            var inside = new WiredNode { Bounds = new SMRect(100, 0, 20, 20) };
            SavedTunnel tunnel = null;
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(structure);
                structure.AddComponent(nested);
                nested.AddComponent(inside);
                // The tunnel spans the structure's related diagrams. Its primary terminal inside
                // the nested diagram is made an output before it is wired.
                tunnel = structure.MakeTunnel<SavedTunnel>(structure.RelatedDiagrams);
                tunnel.GetPrimaryTerminal(nested).Direction = Direction.Output;
                // This single wire runs from the tunnel's inner terminal to the node's "In"
                // terminal, and it is the wire the connection record must name.
                nested.WireBetween(tunnel.GetPrimaryTerminal(nested), inside.Terminal("In"));
            });
            var wire = Assert.Single(nested.Wires);

            var selection = new ElementSelection { ForceViewElementBoundsNonRoot = true };
            // Border node terminals are left out of the selection, so the tunnel is not copied and
            // its wire end has to be recorded as a connection.
            selection.SelectedElements.AddRange(nested.Components.Where(c => !(c is BorderNodeTerminal)));
            string text;
            using (var stream = new MemoryStream())
            {
                // The merge data dictionary travels with the script. Each border node is passed
                // with its own bounds as the content the copied wires may end on.
                selection.Copy(stream, new Dictionary<string, string> { { "Purpose", "Duplicate" } }, structure.BorderNodes.Select(b => new SelectedContentInfo(b, b.Bounds)), Host);
                text = Encoding.UTF8.GetString(stream.ToArray());
            }

            var script = MergeScript.FromString(text, Host);
            Assert.Equal("Duplicate", script.MergeData["Purpose"]);
            // Exactly one connection is expected, because the wire has only one end outside the
            // selection.
            var connection = Assert.Single(ElementSelection.GetConnectedContent(script));
            Assert.Equal(wire.Identifier, connection.WireId);
            // `WireEndIndex` indexes into `wire.Terminals`, and the end it points to must be
            // connected to the tunnel's inner terminal.
            Assert.Same(tunnel.GetPrimaryTerminal(nested), wire.Terminals.ElementAt(connection.WireEndIndex).ConnectedTerminal);
            Assert.Equal(tunnel.Identifier, connection.ContentId);
            Assert.Equal(tunnel.GetPrimaryTerminal(nested).TerminalIdentifier, connection.TerminalIdentifier);
        }
    }
}
