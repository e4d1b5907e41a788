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
    /// Base class for any RotateString instance.
    /// </summary>
    public class RotateString : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "RotateString";

        /// <summary>
        /// Two terminals: output at Item0, input at Item1; the hotspot code indexes them by this
        /// order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the RotateString class.
        /// </summary>
        protected RotateString()
        {
            _terminals = new TwoItemEnumerable<Element>();
            // The output is stored before the input.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "first char last");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.String, "string");
            // New instances get icon geometry at construction.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the RotateString class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the RotateString class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current RotateString instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.RotateString; } }

        /// <summary>
        /// Factory method used to create a RotateString instance.
        /// </summary>
        [XmlParserFactoryMethod("RotateString", "http://www.ni.com/LabVIEW.VI")]
        public static RotateString Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            RotateString rotateString = new RotateString();
            rotateString.Init(elementCreateInfo);
            return rotateString;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created RotateString instance.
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
            // A 40 wide by 20 high icon; both hotspots share y 5.
            Bounds = new SMRect(Left, Top, 40, 20);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Hotspots in x and y order.
            terminals[0].Hotspot = new SMPoint(40, 5); // first char last
            // The input is on the left edge at x 0, across from the output at x 40.
            terminals[1].Hotspot = new SMPoint(0, 5); // string
        }
        #endregion
    }
}
