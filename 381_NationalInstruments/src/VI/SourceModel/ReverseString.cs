using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Resources;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for any ReverseString instance.
    /// </summary>
    public class ReverseString : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "ReverseString";

        /// <summary>
        /// Two terminals: output at Item0, input at Item1, matching the hotspot indices.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the ReverseString class.
        /// </summary>
        protected ReverseString()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored before the input.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "reversed");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "string");
            // New instances get icon geometry at construction.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the ReverseString class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the ReverseString class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current ReverseString instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.ReverseString; } }

        /// <summary>
        /// Factory method used to create a ReverseString instance.
        /// </summary>
        [XmlParserFactoryMethod("ReverseString", "http://www.ni.com/LabVIEW.VI")]
        public static ReverseString Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            ReverseString reverseString = new ReverseString();
            reverseString.Init(elementCreateInfo);
            return reverseString;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created ReverseString instance.
        /// </summary>
        /// <param name="hints">The hint that provides information about what is being laid out (icon vs. list).</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint triggers a full relayout for the chosen template.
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
                // A bounds-only hint re-arranges only the list view outputs.
                ArrangeListViewOutputs();
            }
        }


        #region Geometry

        private void SetIconViewGeometry()
        {
            // A 30 by 10 icon, so y 5 is the vertical middle for both hotspots.
            Bounds = new SMRect(Left, Top, 30, 10);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Hotspots in x and y order.
            terminals[0].Hotspot = new SMPoint(30, 5);// reversed
            // The input hotspot is at x 3, not on the left edge at x 0 like the other primitives.
            terminals[1].Hotspot = new SMPoint(3, 5);// string
        }
        #endregion
    }
}
