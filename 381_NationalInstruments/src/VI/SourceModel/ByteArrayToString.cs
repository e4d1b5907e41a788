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
    /// Base class for any ByteArrayToString instance.
    /// </summary>
    public class ByteArrayToString : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "ByteArrayToString";

        /// <summary>
        /// Five terminals, outputs first, in the order the hotspot code indexes them.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the ByteArrayToString class.
        /// </summary>
        protected ByteArrayToString()
        {
            _terminals = new FiveItemEnumerable<Element>();
            // Here the data output is Item0 and error out is Item1, the reverse of
            // StringToByteArray.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "string");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.UInt8Array1D, "unsigned byte array");
            // The encoding input uses the string encoding enum typedef.
            _terminals.Item3 = new NodeTerminal(Direction.Input, NationalInstruments.Dfir.DfirTypes.StringEncodingEnumTypedef, "encoding");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in");

            // New instances get icon geometry at construction.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the ByteArrayToString class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the ByteArrayToString class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current ByteArrayToString instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.ByteArrayToString; } }

        /// <summary>
        /// Factory method used to create a ByteArrayToString instance.
        /// </summary>
        [XmlParserFactoryMethod("ByteArrayToString", "http://www.ni.com/LabVIEW.VI")]
        public static ByteArrayToString Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            ByteArrayToString ByteArrayToString = new ByteArrayToString();
            ByteArrayToString.Init(elementCreateInfo);
            return ByteArrayToString;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created ByteArrayToString instance.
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
            // A 40 by 20 icon; data is on the upper row at y 5 and errors on the lower row at y
            // 15.
            Bounds = new SMRect(Left, Top, 40, 20);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminals in x and y order.
            terminals[0].Hotspot = new SMPoint(40, 5); // string 
            terminals[1].Hotspot = new SMPoint(40, 15); // error out  
            terminals[2].Hotspot = new SMPoint(0, 5); // unsigned byte array 
            // Encoding enters from the top edge, centred at x 20.
            terminals[3].Hotspot = new SMPoint(20, 0); // encoding 
            terminals[4].Hotspot = new SMPoint(0, 15);// error in 
        }
        #endregion
    }
}
