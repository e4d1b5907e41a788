/*
 * Builds small diagrams of two-terminal nodes, saves each with the universal generator and parses
 * it back into a fresh source file, then checks that bounds, terminals and the wire between two
 * nodes come back as they were. The shared host exports the definition, diagram and node factories
 * and the wire parts, so the parser can make every element it reads. Each round trip writes to a
 * memory stream, rewinds it, and parses with transaction recording disabled. Two tests stay in
 * memory and check wiring instead: aligning a constant to an input, and disconnecting a node.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// A diagram's wiring saved and read back: a node's terminals are written with the wire ends they are wired to
    /// (<see cref="Node.ExposeFixedNodeTerminalsProperty{T}"/>), and wired again once the parse is done.
    /// </summary>
    public class NodeTerminalPersistenceTests
    {
        /// <summary>
        /// The parser reaches element factories through this host, so each element type written by
        /// these tests is listed, together with the wire, wire terminal and joint types a wire is
        /// built from.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(WiredDefinition), typeof(WiredDiagram), typeof(WiredNode), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint)));

        /// <summary>
        /// Returns a file whose definition holds one diagram with two nodes, the source's right
        /// edge at 20 and the destination's left edge at 100, joined by one wire from the source's
        /// Out to the destination's In; the nodes are returned too so a test can reach their
        /// terminals without searching the diagram.
        /// </summary>
        private static (SourceFile file, WiredNode source, WiredNode destination) CreateWiredModel()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var source = new WiredNode { Bounds = new SMRect(0, 0, 20, 20) };
            var destination = new WiredNode { Bounds = new SMRect(100, 0, 20, 20) };
            // The nodes are added before WireBetween is called, so both terminals already belong
            // to the diagram the wire is made in, all within one top-level user transaction.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(source);
                diagram.AddComponent(destination);
                diagram.WireBetween(source.Terminal("Out"), destination.Terminal("In"));
            });
            return (file, source, destination);
        }

        [Fact]
        public void AConstantMadeForAnInputIsWiredToItAndPlacedLevelToItsLeft()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var constant = new WiredNode { Bounds = new SMRect(0, 0, 20, 20) };
            // The node sits 40 units lower than the constant and both terminals are 10 below their
            // node's top, so the hotspots start at 10 and 50 and can only end up level if the call
            // moves a node.
            var node = new WiredNode { Bounds = new SMRect(100, 40, 20, 20) };
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(constant);
                diagram.AddComponent(node);
                // The pair names the constant and the input it should feed; the call both wires
                // them and places them, which the three asserts below check separately.
                NationalInstruments.Design.NodeConfigurationHelper.WireAndAlignNodes(diagram, new[] { new NodeTerminalToWirePair(constant, node.Terminal("In")) });
            });

            Assert.Same(node.Terminal("In"), constant.Terminal("Out").GetOppositeTerminal());
            Assert.Equal(node.Terminal("In").TransformActualHotspot(diagram).Y, constant.Terminal("Out").TransformActualHotspot(diagram).Y);
            // Strictly less than: the constant's right edge may not touch or overlap the node's
            // left edge.
            Assert.True(constant.Bounds.Right < node.Bounds.Left);
        }

        [Fact]
        public void ANodeSavedWithItsWiredTerminalsIsReadBack()
        {
            var (file, _, _) = CreateWiredModel();
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // The generator leaves the stream at its end; without rewinding, the parser would
            // start there and read nothing.
            stream.Position = 0;

            // A file with no definition yet; the parse supplies its main definition.
            var loaded = new SourceFile(Host, null);
            // Recording is switched off while parsing so the elements the parser creates are not
            // kept as undoable changes.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                // False lets unknown content be skipped with a warning rather than refused, as
                // PersistenceTests shows for the same argument.
                new SourceFileParser(Host, stream, "Model.test", false).ParseSourceFile(loaded, out _);
            }

            var diagram = Assert.Single(loaded.MainDefinition.Components.OfType<WiredDiagram>());
            var nodes = diagram.Nodes.Cast<WiredNode>().ToList();
            // The order of the nodes in the diagram is not relied on: their left edges are sorted
            // before being compared with 0 and 100.
            Assert.Equal(new[] { 0f, 100f }, nodes.Select(n => n.Bounds.Left).OrderBy(left => left));
            // Each node comes back with In before Out, the order the WiredNode constructor adds
            // them.
            Assert.All(nodes, node => Assert.Equal(new[] { "In", "Out" }, node.NodeTerminals.Select(t => t.TerminalIdentifier)));
        }

        [Fact]
        public void ANodeIsSavedWithItsBoundsAndReadBackWhereItWasPlaced()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(new WiredNode { Bounds = new SMRect(40, 30, 25, 15.5f) });
            });
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            // The Bounds attribute holds left, top, width and height separated by spaces, with
            // whole numbers written without a decimal part, so 40 stays 40 and 15.5 stays 15.5.
            Assert.Equal("40 30 25 15.5", XDocument.Load(stream).Descendants(XName.Get(WiredNode.ElementName, TestDefinition.Namespace)).Single().Attribute("Bounds")?.Value);
            // XDocument.Load read the stream to its end, so it is rewound again before the parse.
            stream.Position = 0;

            var loaded = new SourceFile(Host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Model.test", false).ParseSourceFile(loaded, out _);
            }

            // The nested Assert.Single checks that exactly one diagram came back and that it holds
            // exactly one node.
            var node = Assert.Single(Assert.Single(loaded.MainDefinition.Components.OfType<WiredDiagram>()).Nodes);
            Assert.Equal(new SMRect(40, 30, 25, 15.5f), node.Bounds);
        }

        [Fact]
        public void AWiredTerminalIsWiredAgainAfterTheDiagramIsReadBack()
        {
            var (file, _, _) = CreateWiredModel();
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;

            var loaded = new SourceFile(Host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Model.test", false).ParseSourceFile(loaded, out _);
            }

            var diagram = Assert.Single(loaded.MainDefinition.Components.OfType<WiredDiagram>());
            // The single saved wire comes back as one wire, not one per wired terminal.
            var wire = Assert.Single(diagram.Wires);
            var nodes = diagram.Nodes.Cast<WiredNode>().ToList();
            // The parsed nodes are new instances, so they are told apart by their saved left
            // edges, 0 and 100.
            var source = nodes.Single(n => n.Bounds.Left == 0);
            var destination = nodes.Single(n => n.Bounds.Left == 100);
            Assert.Same(wire, source.Terminal("Out").ConnectedWire);
            Assert.Same(wire, destination.Terminal("In").ConnectedWire);
            // The unwired In of the source and Out of the destination stay unconnected, so
            // reconnection after the parse touched only the saved wire ends.
            Assert.False(source.Terminal("In").Connected);
            Assert.False(destination.Terminal("Out").Connected);
        }

        [Fact]
        public void ADisconnectedNodeLeavesTheWireEndLoose()
        {
            var (file, source, _) = CreateWiredModel();
            // The wire end is taken before disconnecting, since afterwards the terminal no longer
            // leads to it.
            var wireEnd = source.Terminal("Out").ConnectedWireTerminal;

            file.TransactionManager.TransactTopLevel("Disconnect", TransactionPurpose.User, source.Disconnect);

            Assert.False(source.Connected);
            // The wire end itself remains, with nothing connected to it.
            Assert.Null(wireEnd.ConnectedTerminal);
        }
    }

    /// <summary>A definition drawn as a diagram.</summary>
    public sealed class WiredDefinition : DiagramDefinition
    {
        public const string ElementName = "WiredDefinition";

        /// <summary>
        /// The element name doubles as the keyword for this definition's type.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => (BindingKeyword)ElementName;

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        /// <summary>
        /// The parser attribute maps this element name in the test namespace to Create, and the
        /// factory export lets the host create the definition by the same name.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        [ExportDefinitionFactory(ElementName)]
        public static WiredDefinition Create(IElementCreateInfo info)
        {
            var definition = new WiredDefinition();
            // Unlike the diagram and node factories, this one passes the create info on to Init.
            definition.Init(info);
            return definition;
        }
    }

    /// <summary>The root diagram of a <see cref="WiredDefinition"/>.</summary>
    public sealed class WiredDiagram : RootDiagram
    {
        public const string ElementName = "WiredDiagram";

        /// <summary>
        /// Backs Components and is created with this diagram as its owner.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public WiredDiagram()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static WiredDiagram Create(IElementCreateInfo info)
        {
            return new WiredDiagram();
        }
    }

    /// <summary>A node that makes its two terminals itself, as 309's and 351's nodes do.</summary>
    public sealed class WiredNode : Node
    {
        public const string ElementName = "WiredNode";

        /// <summary>
        /// Registers the terminals property with the serializer that writes each terminal with the
        /// wire end it is connected to; the reconnection the round-trip tests check rests on this
        /// symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsSymbol =
            ExposeFixedNodeTerminalsProperty<WiredNode>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        private readonly OwnerComponentCollection _components;

        public WiredNode()
        {
            _components = new OwnerComponentCollection(this);
            // Terminal positions are relative to the node: In at (0, 10) on the left edge and Out
            // at (20, 10) on the right edge of a 20 by 20 node, both at half height, which is why
            // the alignment test compares hotspots 10 below each node's top.
            AddTerminal(new NodeTerminal(Direction.Input, default(ValriTor), "In", new SMPoint(0, 10)));
            AddTerminal(new NodeTerminal(Direction.Output, default(ValriTor), "Out", new SMPoint(20, 10)));
        }

        public override IEnumerable<Element> Components => _components;

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        /// <summary>
        /// Single throws when no terminal, or more than one, has the identifier.
        /// </summary>
        public NodeTerminal Terminal(string identifier) => NodeTerminals.Single(t => t.TerminalIdentifier == identifier);

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static WiredNode Create(IElementCreateInfo info)
        {
            // The factory builds the node through the constructor, so a parsed node has In and Out
            // just as a new one does.
            return new WiredNode();
        }
    }
}
