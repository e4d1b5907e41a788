using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a InverseTangent2 primitive on a block diagram.
    /// </summary>
    public class InverseTangent2 : ConfigurablePrimitive
    {
        /// <summary>
        /// Name of XML element representing a InverseTangent2 in a VI file.
        /// </summary>
        public new const string ElementName = "InverseTangent2";

        private NationalInstruments.Core.ThreeItemEnumerable<Element> _terminals;

        /// <summary>
        /// Initialize terminals and geometry.
        /// </summary>
        protected InverseTangent2()
        {
            // Order matters: index 0 is the output, 1 is x and 2 is y, matching the hotspots in
            // SetIconViewGeometry.
            _terminals = new NationalInstruments.Core.ThreeItemEnumerable<Element>();
            
            // The output alone is a ConfigurableTerminal; AddParsedComponent only swaps in parsed
            // terminals of this type.
            _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "atan2(y,x)");

            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");

            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");

            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets components contained in this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets the XML element name for this InverseTangent2 in a VI file.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// A parsed terminal whose identifier matches the output replaces the default in Item0, so
        /// saved configuration survives loading. Parsed components that are not
        /// ConfigurableTerminal, or that do not match, are not stored here.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var terminal = component as ConfigurableTerminal;
            if (terminal != null)
            {
                // Keep track of key components based on their identity
                if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
                {
                    // Item0 is not readonly so that it can be replaced on load.
                    this._terminals.Item0 = terminal;
                    this.OnComponentInserted(_terminals.Item0);
                }
            }
        }
        /// <summary>
        /// Gets the InverseTangent2 kind.
        /// </summary>
        public PrimitiveKind Kind
        {
            get { return PrimitiveKind.InverseTangent2; }
        }

        /// <summary>
        /// Parse method for InverseTangent2 from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseTangent2 Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new InverseTangent2();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensure the view.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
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
            // Position is kept and the size is fixed at 30 by 30.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // OfType of NodeTerminal still includes the ConfigurableTerminal output at index 0,
            // placing it at the right edge. y is drawn above x: y at 5, x at 20.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(0f, 20f);
            terminals[2].Hotspot = new SMPoint(0f, 5f);
        }

        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Every terminal reports the same capability set, whichever one is asked about.
            return ConfigurableTerminalCapabilities.InverseTangentXY;
        }
    }
}
