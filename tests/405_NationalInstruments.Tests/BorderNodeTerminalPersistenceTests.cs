/*
 * Builds a diagram holding a structure with a nested diagram and a tunnel wired on both sides,
 * saves it to a stream, parses it back and checks the tunnel's read-back terminals.
 * SavedStructure, SavedNestedDiagram and SavedTunnel are minimal element types: each names its
 * element in the test namespace and has a parser factory method for that name, and all three are
 * listed in the host's catalog. The tunnel's terminals are carried through the save by the
 * property symbol SavedTunnel registers with a border node terminals serializer.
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
    /// A tunnel's terminals saved and read back (<see cref="BorderNode.ExposeVariableBorderNodeTerminalsProperty{T}"/>): each faces its
    /// diagram again and is wired again to its wire on each side of the structure's border.
    /// </summary>
    public class BorderNodeTerminalPersistenceTests
    {
        /// <summary>
        /// The catalog lists every element type the test builds, including the three saved types
        /// whose factory methods the parser uses to recreate them.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(WiredDefinition), typeof(WiredDiagram), typeof(WiredNode), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint),
            typeof(SavedStructure), typeof(SavedNestedDiagram), typeof(SavedTunnel)));

        [Fact]
        public void ATunnelsTerminalsAreReadBackFacingTheirDiagramsAndWired()
        {
            var definition = new WiredDefinition();
            var file = SourceFile.Create(Host, definition);
            var diagram = new WiredDiagram();
            var structure = new SavedStructure();
            var nested = new SavedNestedDiagram();
            var outside = new WiredNode { Bounds = new SMRect(0, 0, 20, 20) };
            var inside = new WiredNode { Bounds = new SMRect(100, 0, 20, 20) };
            // The whole model, tunnel and wires included, is built in one top-level transaction
            // before it is saved.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(diagram);
                diagram.AddComponent(structure);
                structure.AddComponent(nested);
                diagram.AddComponent(outside);
                nested.AddComponent(inside);
                // The tunnel is made across the structure's related diagrams, so it has a primary
                // terminal on the outer diagram and one on the nested diagram.
                var tunnel = structure.MakeTunnel<SavedTunnel>(structure.RelatedDiagrams);
                // Data flows from the outside node through the tunnel to the inside node: the
                // outer terminal takes input and the nested terminal gives output.
                tunnel.GetPrimaryTerminal(diagram).Direction = Direction.Input;
                tunnel.GetPrimaryTerminal(nested).Direction = Direction.Output;
                // Each wire is made in the diagram of the terminal it reaches, which is the wire
                // the read-back checks find on that side.
                diagram.WireBetween(outside.Terminal("Out"), tunnel.GetPrimaryTerminal(diagram));
                nested.WireBetween(tunnel.GetPrimaryTerminal(nested), inside.Terminal("In"));
            });
            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // Writing leaves the stream at its end, so it is rewound before parsing.
            stream.Position = 0;

            // The loaded file has no referencing envoy and is filled by the parser with
            // transaction recording off.
            var loaded = new SourceFile(Host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(Host, stream, "Model.test", false).ParseSourceFile(loaded, out _);
            }

            var loadedDiagram = Assert.Single(loaded.MainDefinition.Components.OfType<WiredDiagram>());
            var loadedStructure = Assert.Single(loadedDiagram.Components.OfType<SavedStructure>());
            var loadedNested = Assert.Single(loadedStructure.NestedDiagrams);
            var loadedTunnel = Assert.Single(loadedStructure.BorderNodes);
            var terminals = loadedTunnel.BorderNodeTerminals.ToList();
            // Order matters here: index 0 must be the outer diagram's terminal and index 1 the
            // nested diagram's, each attached to the same diagram object and to that diagram's
            // only wire.
            Assert.Equal(new[] { "o0", "i0" }, terminals.Select(t => t.TerminalIdentifier));
            Assert.Same(loadedDiagram, terminals[0].Diagram);
            Assert.Same(loadedNested, terminals[1].Diagram);
            Assert.Same(Assert.Single(loadedDiagram.Wires), terminals[0].ConnectedWire);
            Assert.Same(Assert.Single(loadedNested.Wires), terminals[1].ConnectedWire);
        }
    }

    /// <summary>A structure saved with its nested diagram and tunnels.</summary>
    public sealed class SavedStructure : Structure
    {
        public const string ElementName = "SavedStructure";

        /// <summary>
        /// The element name and namespace match the factory method's attribute, so the parser maps
        /// the saved element back to this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static SavedStructure Create(IElementCreateInfo info) => new SavedStructure();
    }

    /// <summary>The nested diagram of a <see cref="SavedStructure"/>.</summary>
    public sealed class SavedNestedDiagram : NestedDiagram
    {
        public const string ElementName = "SavedNestedDiagram";

        /// <summary>
        /// The nested diagram keeps its components in its own owner collection, and Components
        /// exposes it, so the inside node and its wire are reachable through the nested diagram.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public SavedNestedDiagram()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static SavedNestedDiagram Create(IElementCreateInfo info) => new SavedNestedDiagram();
    }

    /// <summary>A tunnel whose terminals the structure makes, saved with them (as 351's stacked structure tunnels are).</summary>
    public sealed class SavedTunnel : Tunnel
    {
        public const string ElementName = "SavedTunnel";

        /// <summary>
        /// The property is registered through this static field's initializer; it ties the tunnel's
        /// terminals to the saved element so they are written and read with it.
        /// </summary>
        public static readonly PropertySymbol TerminalsSymbol =
            ExposeVariableBorderNodeTerminalsProperty<SavedTunnel>(PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);

        public override XName XmlElementName => XName.Get(ElementName, TestDefinition.Namespace);

        [XmlParserFactoryMethod(ElementName, TestDefinition.Namespace)]
        public static SavedTunnel Create(IElementCreateInfo info) => new SavedTunnel();
    }
}
