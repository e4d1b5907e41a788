/*
 * Describes a diagram node that takes a path and outputs a Boolean "relative" flag and a
 * one-dimensional string array. Create builds it from the XML element named by ElementName, and
 * EnsureView reapplies the icon or list layout on template or bounds hints. BuildDfirNode returns
 * the primitive node used for it in a DFIR graph.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Implementation;
using NationalInstruments.Dfir;
using System.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an xnode whose job it is to express an instance of the PrimaryPrimitive class.
    /// Element of VI visual composition.  Each primitive should point to a core primitive. Primitive should only
    /// have a private list of terminals.
    /// </summary>
    public class PathToArrayOfStrings : Node, IDfirBuilderNodeProvider
    {
        public new const string ElementName = "PathToArrayOfStrings";
        /// <summary>
        /// Terminal order here fixes the hotspot each one gets in SetIconViewGeometry, which
        /// indexes them by position.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        protected PathToArrayOfStrings()
            : base()
        {
            _terminals = new ThreeItemEnumerable<Element>();
            _terminals.Item0 = new NodeTerminal(Direction.Input, PFTypes.Path, "path");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Boolean, "relative");
            _terminals.Item2 = new NodeTerminal(Direction.Output, PFTypes.StringArray1D, "array of strings");
            // Sets the icon geometry before Init runs in Create, so a new node always starts with
            // a 30 by 30 icon.
            SetIconViewGeometry();
        }

        public override System.Collections.Generic.IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }
        
        public override XName XmlElementName
        {
            get
            {
                // This name and namespace match the XmlParserFactoryMethod attribute on Create, so
                // reading and writing use the same element.
                return XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI");
            }
        }
        
        [XmlParserFactoryMethodAttribute("PathToArrayOfStrings", "http://www.vendor.example/LabVIEW.VI")]
        public static PathToArrayOfStrings Create(IElementCreateInfo elementCreateInfo)
        {
            PathToArrayOfStrings matchfirstString = new PathToArrayOfStrings();
            // Init applies the creation info only after the terminals exist.
            matchfirstString.Init(elementCreateInfo);
            return matchfirstString;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
                // Reached only without a template hint, so a move or resize rearranges just the
                // list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Position is kept; only width and height are reset to 30.
            Bounds = new SMRect(Left, Top, 30, 30);

            // Expects three NodeTerminal components; any fewer makes the indexing below throw.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The path input sits at the left midpoint (0,15), the "relative" output at the top
            // midpoint (15,0) and the array output at the right midpoint (30,15).
            terminals[0].Hotspot = new SMPoint(0, 15);
            terminals[1].Hotspot = new SMPoint(15, 0);
            terminals[2].Hotspot = new SMPoint(30, 15);
        }

        /// <inheritdoc />
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores both arguments and returns whatever PathToArrayOfStringsPrimitive.Create
            // produces.
            return PathToArrayOfStringsPrimitive.Create();
        }

        /// <summary>
        /// Initialized once for the type, exposing its fixed terminals through the connected fixed
        /// reference serializer.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<PathToArrayOfStrings>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
