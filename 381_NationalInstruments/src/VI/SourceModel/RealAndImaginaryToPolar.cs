using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Element model for the RealAndImaginarytoPolar primitive.
    /// </summary>
    public class RealAndImaginaryToPolar : ConfigurablePrimitive
    {
        #region Constants

        /// <summary>
        /// The name in the element string for this Node
        /// </summary>
        public const string ElementName = "RealAndImaginaryToPolar";
        #endregion

        /// <summary>
        /// Holds the two configurable outputs (theta, r) and then the two plain inputs (y, x);
        /// SetIconViewGeometry and AddParsedComponent rely on this slot order.
        /// </summary>
        private FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Get the capabilities of a specific terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // Only "r" and "theta" are configurable; the y and x inputs are plain NodeTerminals
            // and never reach this method.
            if (terminal.TerminalIdentifier == "r")
                return ConfigurableTerminalCapabilities.Magnitude;

            if (terminal.TerminalIdentifier == "theta")
                return ConfigurableTerminalCapabilities.InverseTangent2;

            // Any other identifier throws, so renaming a terminal in the constructor without
            // updating these checks breaks configuration.
            throw new InvalidStateException(terminal.TerminalIdentifier + " terminal not know for this node (RealAndImaginarytoPolar)");
        }

        /// <summary>
        /// Gets whether all terminals should be configured independently.
        /// </summary>
        public override bool ConfigureTerminalsIndependently
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets whether all terminals should be configured independently, using the opposite order that they would be in this Node's XML element.
        /// </summary>
        public override bool ConfigureTerminalsInReverseOrder
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Conversion of real and imaginary component to polar node.
        /// </summary>
        protected RealAndImaginaryToPolar()
        {
            _terminals = new FourItemEnumerable<Element>();
            // Slot order matters: Item0 and Item1 must stay ConfigurableTerminals, because
            // AddParsedComponent casts them and replaces them by identifier.
            _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "theta");
            _terminals.Item1 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "r");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Double, "y");
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            // Called here so a freshly built node already has bounds and hotspots before any
            // EnsureView hint arrives.
            SetIconViewGeometry();
        }

        #region Components

        /// <summary>
        /// The components of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        #endregion

        #region Parsing

        /// <summary>
        /// The Xml element name for this object.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(RealAndImaginaryToPolar.ElementName, Vocab.LabVIEWNamespaceName);
            }
        }

        /// <summary>
        /// Add a parsed component to this element.
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            // Only parsed ConfigurableTerminals are taken; parsed y and x terminals are ignored
            // and the constructor-built ones remain.
            ConfigurableTerminal terminal = component as ConfigurableTerminal;
            if (terminal != null)
            {
                // A parsed terminal replaces the default slot whose identifier matches, so a
                // terminal with an unknown identifier is dropped silently.
                if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
                {

                    _terminals.Item0 = terminal;
                    OnComponentInserted(_terminals.Item0);
                }

                if (((NodeTerminal)_terminals.Item1).TerminalIdentifier == terminal.TerminalIdentifier)
                {
                    _terminals.Item1 = terminal;
                    OnComponentInserted(_terminals.Item1);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the kind of this primitive.
        /// </summary>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.RealAndImaginaryToPolar; }
        }

        /// <summary>
        /// Creates a Node instance from the given node element.
        /// </summary>
        /// <param name="elementCreateInfo">The create info instance used to construct the element.</param>
        /// <returns>The parsed Node element.</returns>
        [XmlParserFactoryMethod("RealAndImaginaryToPolar", Vocab.LabVIEWNamespaceName)]
        public static RealAndImaginaryToPolar Create(IElementCreateInfo elementCreateInfo)
        {
            RealAndImaginaryToPolar element = new RealAndImaginaryToPolar();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Ensures this Node is correctly set up to adhear to Ensure hints as applicable
        /// </summary>
        /// <param name="hints">EnsureViewHints for the node that will be applied if applicable</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout, while a bounds-only change just
            // repositions the outputs.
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
        /// Set up block diagram properties.
        /// </summary>
        private void SetIconViewGeometry()
        {
            this.Bounds = new SMRect(Left, Top, 30f, 30f);

            // OfType keeps the constructor order, so index 0 is theta, 1 is r, 2 is y and 3 is x.
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Outputs sit on the right edge (x = 30) and inputs on the left edge (x = 0); theta
            // and y are at y = 20, r and x at y = 5, inside the 30 by 30 icon.
            terminals[0].Hotspot = new SMPoint(30f, 20f);
            terminals[1].Hotspot = new SMPoint(30f, 5f);
            terminals[2].Hotspot = new SMPoint(0f, 20f);
            terminals[3].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
