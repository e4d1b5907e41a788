/*
 * Defines a diagram node with five fixed terminals. Its inputs are an error in, a one-dimensional
 * UInt8 array labeled data string and a one-dimensional Int16 array labeled type string, and its
 * outputs are a variant and an error out. The parser factory constructs the node and calls Init,
 * and the constructor sets the 40 by 40 icon geometry. EnsureView re-applies that geometry or the
 * list layout when hints arrive, and BuildDfirNode turns the node into a
 * FlattenedByteArrayToVariantPrimitive for compilation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PropertySymbol = NationalInstruments.DynamicProperties.PropertySymbol;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class FlattenedByteArrayToVariant
    /// </summary>
    public class FlattenedByteArrayToVariant : Node,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// xml element name string
        /// </summary>
        public const string ElementName = "FlattenedByteArrayToVariant";

        /// <summary>
        /// Items 0 and 1 are outputs and items 2 to 4 are inputs. The hotspot indices in
        /// SetIconViewGeometry follow this order, so reordering items requires updating both.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        protected FlattenedByteArrayToVariant()
        {
            _terminals = new FiveItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.Variant, "variant out"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in"), 
                Item3 = new NodeTerminal(Direction.Input, PFTypes.UInt8Array1D, "data string"), 
                Item4 = new NodeTerminal(Direction.Input, PFTypes.Int16Array1D, "type string"), 
            };
            // Gives a newly built node its icon hotspots before any view hint is processed.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, VINode.VINamespaceName); } }

        /// <summary>
        /// create permissioned FlattenedByteArrayToVariant, for parser
        /// </summary>
        /// <param name="elementCreateInfo">the element create info</param>
        /// <returns>the element</returns>
        [XmlParserFactoryMethod(ElementName, VINode.VINamespaceName)]
        public static FlattenedByteArrayToVariant Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new FlattenedByteArrayToVariant();
            // Init receives the parser's create info after the protected constructor has built the
            // terminals and icon geometry.
            retVal.Init(elementCreateInfo);
            return retVal;
        }
        public override void EnsureView(EnsureViewHints hints)
        {
            // Only a template hint switches between the icon and list layouts. A bounds hint on
            // its own only realigns the list-view outputs, and the template check wins if both
            // hints are present.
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

        /// <summary>
        /// Sets the icon view geometry.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // the size of the bounds matches the toolbox icon size
            Bounds = new SMRect(Left, Top, 40, 40); 
            
            // Indices 0 to 4 assume the terminals enumerate in Item0 to Item4 order. The two
            // outputs sit on the right edge at y = 35 and 5, and the three inputs sit on the left
            // edge at y = 35, 15 and 5, all inside the 40 by 40 bounds.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // assign the hot spot points for default tunnel locations
            terminals[0].Hotspot = new SMPoint(40, 35);     //error out
            terminals[1].Hotspot = new SMPoint(40, 5);      //variant out
            
            terminals[2].Hotspot = new SMPoint(0, 35);      //error in
            terminals[3].Hotspot = new SMPoint(0, 15);      //data string
            terminals[4].Hotspot = new SMPoint(0, 5);       //type string
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The terminal info and helper arguments are not used, and every instance yields a
            // primitive created from null.
            return NationalInstruments.VI.Dfir.FlattenedByteArrayToVariantPrimitive.Create(null);
        }

        /// <summary>
        /// Nodes the terminal property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<FlattenedByteArrayToVariant>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
