/*
 * Defines a node with one String output and two inputs, an Int16 width and an Int32 number, stored
 * in a fixed three-element list that the accessors and icon layout index by position. Objects come
 * only from the XML factory Create, which calls the private constructor and then Initialize. All
 * terminal defaults come from the base class because none are overridden. EnsureView picks either
 * a 40-by-40 icon layout or the base list arrangements, depending on the hints passed.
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
    public class NumberToOctalString : Primitive
    {
        private const string ElementName = "NumberToOctalString";
        
        readonly IReadOnlyList<NodeTerminal> _terminals;

        private NumberToOctalString ()
        {
            NodeTerminal octalIntegerString = new NodeTerminal (Direction.Output, SolvaNia.String, "octal integer string");
            // The width input takes a scalar Int16 character count.
            NodeTerminal width = new NodeTerminal (Direction.Input , SolvaNia.Int16, "width (-)");
            NodeTerminal number = new NodeTerminal (Direction.Input , SolvaNia.Int32, "number");
            // Positions are 0 output string, 1 width, 2 number; StringOutTerminal, WidthTerminal,
            // ValueInTerminal and the hotspot assignments all rely on this order.
            _terminals = ReadOnlyList.Create (octalIntegerString, width, number);
            // Placed after the list is built since it reads _terminals by index.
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
        /// Gets the NodeTerminal for the Width terminal.
        /// </summary>
        public NodeTerminal WidthTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Gets the NodeTerminal for the ValueIn terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal
        {
            get { return _terminals[2]; }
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
        /// Uses the same name and namespace pair as XmlElementName, which ties saved elements of
        /// this name to this factory.
        /// </summary>
        [XmlParserFactoryMethod (ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NumberToOctalString Create (IElementCreateInfo elementCreateInfo)
        {
            var numberToOctalString = new NumberToOctalString ();
            numberToOctalString.Initialize (elementCreateInfo);
            return numberToOctalString;
        }
        
        public override void AcceptVisitor (IElementVisitor visitor)
        {
            var vIVisitor = visitor as IVirtualInstrumentVisitor;
            // Visitors implementing IVirtualInstrumentVisitor get VisitNumberToOctalString and the
            // base visit is not run.
            if (vIVisitor != null)
            {
                vIVisitor.VisitNumberToOctalString (this);
            }
            else
            {
                base.AcceptVisitor (visitor);
            }
        }
        
        public override void EnsureView (EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint; a bounds hint alone calls
            // ArrangeListViewOutputs, and no hint changes nothing.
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
            // Current Left and Top stay, the size becomes 40 by 40; the output is on the right
            // edge at y 5, width on the left edge at y 20 and number on the left edge at y 5, so
            // number and output line up.
            Bounds = new SMRect (Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint (40f, 5f);
            terminals[1].Hotspot = new SMPoint (0f, 20f);
            terminals[2].Hotspot = new SMPoint (0f, 5f);
        }
    }
}
