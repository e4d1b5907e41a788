/*
 * Defines a node with one String output and four inputs (Boolean, two Int16, Double), kept in a
 * fixed five-element terminal list. The index-based properties and the icon layout read terminals
 * by position, so the order given to ReadOnlyList.Create in the constructor is what they all
 * depend on. Instances are created only through the XML factory Create, which runs the private
 * constructor and then Initialize. EnsureView switches between a fixed 40-by-40 icon layout and
 * the base class list arrangements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class NumberToFractionalString : Primitive
    {
        private const string ElementName = "NumberToFractionalString";
        
        /// <summary>
        /// Set once in the constructor and returned as-is by Components, so this order is also the
        /// order Components yields.
        /// </summary>
        readonly IReadOnlyList<NodeTerminal> _terminals;

        private NumberToFractionalString ()
        {
            NodeTerminal fFormatString = new NodeTerminal (Direction.Output, SolvaNia.String, "F-format string");
            NodeTerminal useSystemDecimalPoint = new NodeTerminal (Direction.Input , SolvaNia.Boolean, "use system decimal point (T)");
            NodeTerminal precision = new NodeTerminal (Direction.Input , SolvaNia.Int16, "precision (6)");
            NodeTerminal width = new NodeTerminal (Direction.Input , SolvaNia.Int16, "width (-)");
            NodeTerminal number = new NodeTerminal (Direction.Input , SolvaNia.Double, "number");
            // Positions are 0 output string, 1 use system decimal point, 2 precision, 3 width, 4
            // number; the properties and SetIconViewGeometry index by them, and the case numbers
            // in GetDefaultValueForTerminal follow the same numbering.
            _terminals = ReadOnlyList.Create (fFormatString, useSystemDecimalPoint, precision, width, number);
            // Has to come after the list is built because it indexes into _terminals; a new node
            // therefore starts in icon geometry.
            SetIconViewGeometry ();
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the StringOut terminal.
        /// </summary>
        public NodeTerminal StringOutTerminal
        {
            get { return _terminals[0]; }
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the UseSystemDecimalPoint terminal.
        /// </summary>
        public NodeTerminal UseSystemDecimalPointTerminal
        {
            get { return _terminals[1]; }
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the Precision terminal.
        /// </summary>
        public NodeTerminal PrecisionTerminal
        {
            get { return _terminals[2]; }
        }
        
        /// <summary>
        /// Gets the NodeTerminal for the Width terminal.
        /// </summary>
        public NodeTerminal WidthTerminal
        {
            get { return _terminals[3]; }
        }

        /// <summary>
        /// Gets the NodeTerminal for the ValueIn terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return _terminals[4]; }
        }

        /// <summary>
        /// Gets the set of owned elements contained in this element in the containment hierarchy.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }
        
        /// <summary>
        /// Gets the XML name that identifies the element when serialized.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates a default value for the specified elements terminal.
        /// </summary>
        public override object GetDefaultValueForTerminal (WireableTerminal terminal)
        {
            // Only two inputs get node-specific defaults, matching the (T) and (6) in their
            // terminal names; width, number and the output fall through to the base class.
            switch (terminal.Index)
            {
                case 1: // use system decimal point
                    return true;
                
                case 2: // precision
                    // The cast boxes a short to match the Int16 terminal type; an uncast 6 would
                    // box as an int.
                    return (short) 6;
                
                default:
                    return base.GetDefaultValueForTerminal(terminal);
            }
        }
        
        /// <summary>
        /// The name and namespace here are the same pair XmlElementName returns, so an element
        /// saved under that name is parsed back through this method.
        /// </summary>
        [XmlParserFactoryMethod (ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NumberToFractionalString Create (IElementCreateInfo elementCreateInfo)
        {
            var numberToFractionalString = new NumberToFractionalString ();
            numberToFractionalString.Initialize (elementCreateInfo);
            return numberToFractionalString;
        }
        
        public override void AcceptVisitor (IElementVisitor visitor)
        {
            // A VI-aware visitor gets the node-specific call and the base visit is skipped; any
            // other visitor goes through the base.
            var vIVisitor = visitor as IVirtualInstrumentVisitor;
            if (vIVisitor != null)
            {
                vIVisitor.VisitNumberToFractionalString (this);
            }
            else
            {
                base.AcceptVisitor (visitor);
            }
        }
        
        public override void EnsureView (EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with neither hint nothing is
            // rearranged.
            if (hints.HasTemplateHint ())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry ();
                }
                else
                {
                    ArrangeListView ();
                }
            }
            else if (hints.HasBoundsHint ())
            {
                ArrangeListViewOutputs ();
            }
        }
        
        private void SetIconViewGeometry ()
        {
            // Keeps the current Left and Top and forces a 40 by 40 size; the hotspots below are
            // offsets in that box, with the output on the right edge at x 40 and every input on
            // the left edge at x 0.
            Bounds = new SMRect (Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint (40f, 5f);
            // Inputs step up by 10 from the bottom: use system decimal point at y 35, precision
            // 25, width 15, number 5, which puts number level with the output at y 5.
            terminals[1].Hotspot = new SMPoint (0f, 35f);
            terminals[2].Hotspot = new SMPoint (0f, 25f);
            terminals[3].Hotspot = new SMPoint (0f, 15f);
            terminals[4].Hotspot = new SMPoint (0f, 5f);
        }
    }
}
