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
    /// Base class for any StringToByteArray instance.
    /// </summary>
    public class StringToByteArray : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "StringToByteArray";

        /// <summary>
        /// Five terminals, outputs first; ErrorInTerminal reads Item4 directly, so the error input
        /// must stay in that slot.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        /// <summary>
        /// Appended to SpecificKind to give the error input its own terminal id; for example a kind
        /// "K" yields "K.error in".
        /// </summary>
        private const string OverrideString = ".error in";

        /// <summary>
        /// Constructor for the StringToByteArray class.
        /// </summary>
        protected StringToByteArray()
        {
            _terminals = new FiveItemEnumerable<Element>();
            // Outputs come first: error out at Item0, then the byte array at Item1.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out");
            _terminals.Item1 = new NodeTerminal(Direction.Output, PFTypes.UInt8Array1D, "unsigned byte array");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.String, "string");
            // The encoding input uses the string encoding enum typedef rather than a plain numeric
            // type.
            _terminals.Item3 = new NodeTerminal(Direction.Input, DfirTypes.StringEncodingEnumTypedef, "encoding");
            _terminals.Item4 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in (no error)");
            
            // New instances get icon geometry at construction.
            SetIconViewGeometry();
        }

        /// <summary>
        /// The child elements of the StringToByteArray class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the StringToByteArray class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current StringToByteArray instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.StringToByteArray; } }

        /// <summary>
        /// Factory method used to create a StringToByteArray instance.
        /// </summary>
        [XmlParserFactoryMethod("StringToByteArray", "http://www.ni.com/LabVIEW.VI")]
        public static StringToByteArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Constructs with default terminals, then Init applies the create info.
            StringToByteArray stringToByteArray = new StringToByteArray();
            stringToByteArray.Init(elementCreateInfo);
            return stringToByteArray;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created StringToByteArray instance.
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
            // A 40 by 20 icon; error terminals sit on the lower row at y 15, data on the upper row
            // at y 5.
            Bounds = new SMRect(Left, Top, 40, 20);

            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Terminals in x and y order.
            terminals[0].Hotspot = new SMPoint(40, 15); // error out  
            terminals[1].Hotspot = new SMPoint(40, 5); // unsigned byte array 
            terminals[2].Hotspot = new SMPoint(0, 5);// string
            // Encoding is wired from the top edge at y 0, centred at x 20, the icon's half width.
            terminals[3].Hotspot = new SMPoint(20, 0); // encoding 
            terminals[4].Hotspot = new SMPoint(0, 15);// error in (no error)
        }
        #endregion

        /// <summary>
        /// The as cast gives null if Item4 were not a Terminal.
        /// </summary>
        private Terminal ErrorInTerminal
        {
            get
            {
                return _terminals.Item4 as Terminal;
            }
        }

        /// <summary>
        /// Returns a string representing the specific kind of a primitive terminal.
        /// </summary>  
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Only the error input gets the overridden id built from SpecificKind and ".error in";
            // other terminals go to the base implementation.
            return OverrideTerminalId.OverrideSpecificTerminalId(
                terminal,
                ErrorInTerminal,
                String.Concat(this.SpecificKind, OverrideString),
                base.TerminalSpecificKind);
        }
    }
}
