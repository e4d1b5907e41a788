using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A configurable primitive that computes x+1.
    /// </summary>
    [ExportOverloadInformation("NI:Increment")]
    public class Increment : ConfigurablePrimitive
    {
        /// <summary>
        /// XML Element name for a <see cref="Increment"/>
        /// </summary>
        public const string ElementName = "Increment";
        /// <summary>
        ///   The string "x+1"
        ///   </summary>
        ///   <remarks>
        /// This String should not be localized
        /// </remarks>
        public static readonly string XPlusOne = LocalizationHelpers.NotLocalized("x+1");
        /// <summary>
        ///   The string "x"
        ///   </summary>
        ///   <remarks>
        /// This String should not be localized
        /// </remarks>
        public static readonly string X = LocalizationHelpers.NotLocalized("x");
        /// <summary>
        /// Slot order is fixed: Item0 is the output and Item1 the input, and SetIconViewGeometry
        /// and AddParsedComponent both index by that order.
        /// </summary>
        private TwoItemEnumerable<Element> _terminals; 
       
        /// <summary>
        /// This is the constructor of Increment class
        /// This is only invoked when a instance is created using the Create method.
        /// </summary>
        protected Increment()
        {
            
            // The output is a ConfigurableTerminal so that a saved file can replace it; its name
            // repeats the XPlusOne and X strings as literals.
            _terminals.Item0 = new ConfigurableTerminal(Direction.Output, PFTypes.Double, "x+1");
             _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Double, "x");
            
            // Called from the constructor so a node has a 30x30 icon and hotspots before Init runs
            // or any view hint arrives.
            SetIconViewGeometry();
            
        }

        

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only configurable terminals are taken from the file; any other parsed component is
            // ignored, so the input terminal is never replaced.
            var terminal = component as ConfigurableTerminal;
            if (terminal != null)
            {
                // The parsed terminal replaces the default output only when their identifiers
                // match, so an unrelated configurable terminal leaves the default in place.
                if (((NodeTerminal)_terminals.Item0).TerminalIdentifier == terminal.TerminalIdentifier)
                {
                    _terminals.Item0 = terminal;
                    // The replacement must be announced as inserted, since the default it
                    // displaces was created in the constructor.
                    this.OnComponentInserted(_terminals.Item0);
                }
            }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Increment; }
        }

        /// <summary>
        /// This method is a designated method for creating a elements hierarchy by the XmlParser.
        /// It can be used by tests as well. 
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A bag of information to user when creating an element. 
        /// </param>
        /// <returns>
        /// The newly created element", otherwise null.
        ///   </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Increment Create(IElementCreateInfo elementCreateInfo)
        {
            Increment result = new Increment();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element has a valid view in all opened palettes.
        /// </summary>
        /// <param name="hints">Hints about what specifically about the view needs to be set.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new view, while a bounds-only
            // change just re-lays the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        /// <summary>
        /// Eensures the icon view look of the primitive.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Size
            Bounds = new SMRect(Left, Top, 30, 30);

            // OfType keeps slot order: the output sits at the middle of the right edge (30, 15)
            // and the input at the middle of the left edge (0, 15).
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Terminal positions
            ((Terminal)terminals[0]).Hotspot = new SMPoint(30, 15);
            ((Terminal)terminals[1]).Hotspot = new SMPoint(0, 15);
        }
        /// <summary>
        /// Return the specific capabilities of the <see cref="ConfigurableTerminal"/>. See also <see cref="ConfigurableTerminalCapabilities"/>.
        /// </summary>
        /// <param name="terminal">The configurable terminal to determine the capabilities for.</param>
        /// <returns>The specific capabalities of the <see cref="ConfigurableTerminal"/></returns>
        public override ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
        {
            // The same capability is returned whatever terminal is passed in, since the node has
            // only one configurable terminal.
            return ConfigurableTerminalCapabilities.Increment;
        }
    }
}
