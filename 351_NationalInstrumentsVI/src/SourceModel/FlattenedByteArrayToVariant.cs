/*
 * A node that takes a flattened byte array and a type array and produces a variant, with error
 * in/out terminals. Its five fixed terminals follow the same pattern as the other flatten nodes.
 * The list order drives the accessors and the icon hotspots. EnsureView switches between the
 * constructor's 40×40 icon layout and a list layout. The node supplies its own DFIR primitive for
 * compilation.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

#pragma warning disable 618

namespace NationalInstruments.VI.SourceModel
{
    public class FlattenedByteArrayToVariant : Node, IDfirBuilderNodeProvider
    {
        private const string ElementName = "FlattenedByteArrayToVariant";

        /// <summary>
        /// Order: error out, variant out, error in, data string, type string. The accessor names
        /// differ from some labels: ByteArrayInTerminal is "data string" and TypeArrayTerminal is
        /// "type string".
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private FlattenedByteArrayToVariant()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var variantOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Variant, "variant out");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // The "data string" input is a 1D UInt8 array, while the "type string" input below is
            // a 1D Int16 array.
            var dataStringInTerminal = new NodeTerminal(Direction.Input, SolvaNia.UInt8Array1D, "data string");
            var typeStringInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Int16Array1D, "type string");
            _terminals = ReadOnlyList.Create(errorOutTerminal, variantOutTerminal, errorInTerminal, dataStringInTerminal, typeStringInTerminal);

            SetIconViewGeometry();
        }

        public NodeTerminal ErrorOutTerminal => _terminals[0];

        public NodeTerminal VariantOutTerminal => _terminals[1];

        public NodeTerminal ErrorInTerminal => _terminals[2];

        public NodeTerminal ByteArrayInTerminal => _terminals[3];

        public NodeTerminal TypeArrayTerminal => _terminals[4];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Parser entry point for the "FlattenedByteArrayToVariant" element, going through the
        /// private constructor and then Initialize.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static FlattenedByteArrayToVariant Create(IElementCreateInfo elementCreateInfo)
        {
            var flattenedByteArrayToVariant = new FlattenedByteArrayToVariant();
            flattenedByteArrayToVariant.Initialize(elementCreateInfo);
            return flattenedByteArrayToVariant;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint re-lays out the node for icon or list view; a bounds hint alone only
            // rearranges the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 40f, 40f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // The outputs are on the right edge, with the variant at (40, 5) and the error at (40,
            // 35). The inputs are on the left edge, with error in at y = 35, data at y = 15 and
            // type at y = 5.
            terminals[0].Hotspot = new SMPoint(40f, 35f);
            terminals[1].Hotspot = new SMPoint(40f, 5f);
            terminals[2].Hotspot = new SMPoint(0f, 35f);
            terminals[3].Hotspot = new SMPoint(0f, 15f);
            terminals[4].Hotspot = new SMPoint(0f, 5f);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the DFIR primitive created by
            // Dfir.FlattenedByteArrayToVariantPrimitive.Create with a null argument.
            return Dfir.FlattenedByteArrayToVariantPrimitive.Create(null);
        }

        /// <summary>
        /// Exposes the fixed terminal list as a property, serialized with the connected
        /// fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenedByteArrayToVariant>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
