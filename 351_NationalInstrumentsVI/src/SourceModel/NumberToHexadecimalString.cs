/*
 * Defines a node with one String output and two inputs, an Int16 width and an Int32 number, held
 * in a fixed three-element list whose positions the accessors and the icon layout index directly.
 * Instances are created only through the XML factory Create, which runs the private constructor
 * and then Initialize. No terminal defaults are overridden here, so every default comes from the
 * base class. EnsureView switches between a 40-by-40 icon layout and the base list arrangements.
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
    public class NumberToHexadecimalString : Primitive
    {
        private const string ElementName = "NumberToHexadecimalString";
        
        readonly IReadOnlyList<NodeTerminal> _terminals;

        private NumberToHexadecimalString ()
        {
            NodeTerminal hexIntegerString = new NodeTerminal (Direction.Output, SolvaNia.String, "hex integer string");
            // The width input takes a scalar Int16 character count.
            NodeTerminal width = new NodeTerminal (Direction.Input , SolvaNia.Int16, "width (-)");
            NodeTerminal number = new NodeTerminal (Direction.Input , SolvaNia.Int32, "number");
            // Positions are 0 output string, 1 width, 2 number; reordering changes what
            // StringOutTerminal, WidthTerminal, ValueInTerminal and each hotspot refer to.
            _terminals = ReadOnlyList.Create (hexIntegerString, width, number);
            // Must follow the list creation because it indexes into _terminals.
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
        /// Registered under the same name and namespace that XmlElementName returns, so saved
        /// elements of this name are parsed back here.
        /// </summary>
        [XmlParserFactoryMethod (ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static NumberToHexadecimalString Create (IElementCreateInfo elementCreateInfo)
        {
            var numberToHexadecimalString = new NumberToHexadecimalString ();
            numberToHexadecimalString.Initialize (elementCreateInfo);
            return numberToHexadecimalString;
        }
        
        public override void AcceptVisitor (IElementVisitor visitor)
        {
            var vIVisitor = visitor as IVirtualInstrumentVisitor;
            // VI-aware visitors get VisitNumberToHexadecimalString instead of the base visit;
            // others get only the base visit.
            if (vIVisitor != null)
            {
                vIVisitor.VisitNumberToHexadecimalString (this);
            }
            else
            {
                base.AcceptVisitor (visitor);
            }
        }
        
        public override void EnsureView (EnsureViewHints hints)
        {
            // The template hint is checked first; a bounds hint alone calls
            // ArrangeListViewOutputs, and with no hint the layout is left unchanged.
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
            // Left and Top are kept and the size forced to 40 by 40; the output sits on the right
            // edge at y 5, width on the left edge at y 20 and number on the left edge at y 5,
            // level with the output.
            Bounds = new SMRect (Left, Top, 40, 40);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint (40f, 5f);
            terminals[1].Hotspot = new SMPoint (0f, 20f);
            terminals[2].Hotspot = new SMPoint (0f, 5f);
        }
    }
}
