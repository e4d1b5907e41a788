using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Programmatically represents the 'Power of X' function and provides an interface to some of its specific properties and methods.
    /// </summary>
    public class PowerOfX: Primitive
    {
        private const string ElementName = "PowerOfX";

        private PowerOfX()
        {
            // The order in which terminals are added fixes their index; the OutputTerminal,
            // XTerminal and YTerminal getters and the hotspots in SetIconViewGeometry all depend
            // on output, x, y staying in this order.
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "x^y");
            NodeTerminal xTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            NodeTerminal yTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "y");
            _terminals = ReadOnlyList.Create<NodeTerminal>(outputTerminal, xTerminal, yTerminal);
            // Sets icon-view geometry at construction so a node has valid bounds and hotspots
            // before any view hint arrives.
            SetIconViewGeometry();
        }

        
        /// <summary>
        /// Gets the terminal that represents the value of evaluating the operation.
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get { return _terminals[0]; }
        }

        /// <summary>
        /// Gets the terminal for the x value of the operation.
        /// </summary>
        public NodeTerminal XTerminal
        {
            get { return _terminals[1]; }
        }

        /// <summary>
        /// Gets the terminal for the y value of the operation.
        /// </summary>
        public NodeTerminal YTerminal
        {
            get { return _terminals[2]; }
        }

        /// <summary>
        ///  Gets the child components of this element. 
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <summary>
        /// Gets The name of the Xml element that represents this element in the vi file source.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // The element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, or saved files would not map back to this type.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); }
        }

        //--------------------------------
        // Standard Create static function.
        //
        
        /// <summary>
        /// Creates an instance of PowerOfX for parsing.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static PowerOfX Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so parsing always goes through Create, which runs
            // Initialize after terminals exist.
            PowerOfX powerOfX = new PowerOfX();
            powerOfX.Initialize(elementCreateInfo);
            return powerOfX;
        }
        /// <summary>
        /// Overridden function to accept visitor for visiting element.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VI elements get the specific VisitPowerOfX call; any other
            // visitor falls back to the base behaviour.
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (null != vivisitor)
            {
                vivisitor.VisitPowerOfX(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        /// <summary>
        /// Overridden to for View geometry setting.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the whole layout; a bounds hint alone only re-arranges
            // list-view outputs.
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
                ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// Sets the Bounds and Terminal Hotspots for this visible element.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is a fixed 30 by 30 square; Left and Top are kept so a resize does not move
            // the node.
            Bounds = new SMRect(Left, Top, 30, 30);
            NodeTerminal[] nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Output sits on the right edge at (30, 5); y is on the left edge at the top (0, 5)
            // and x below it at (0, 20), so the two inputs do not follow their index order.
            nodeTerminals[0].Hotspot = new SMPoint(30, 5);
            nodeTerminals[1].Hotspot = new SMPoint(0, 20);
            nodeTerminals[2].Hotspot = new SMPoint(0, 5);
        }

        private readonly IReadOnlyList<NodeTerminal> _terminals;
    }
}
