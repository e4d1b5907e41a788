/*
 * Defines a primitive that takes an unsigned byte array, a string encoding and an error input, and
 * produces a string and an error output. The private constructor builds the five terminals as a
 * read-only list with the two outputs first, and the properties and icon hotspots both rely on
 * that order. Instances come only through Create, which is registered with the XML parser and then
 * runs Initialize. EnsureView chooses between the icon layout and a list-view arrangement based on
 * the hints. AcceptVisitor routes virtual-instrument visitors to their dedicated
 * VisitByteArrayToString method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    //------------------------------------------------------------------------------------------
    /// <summary> ByteArrayToString class. </summary>
    public class ByteArrayToString : Primitive
    {
        /// <summary>
        /// Shared by XmlElementName and equal to the factory attribute name, so saved elements load
        /// back as this class.
        /// </summary>
        private const string ElementName = "ByteArrayToString";

        /// <summary>
        /// Fixed order: 0 string out, 1 error out, 2 byte array in, 3 encoding, 4 error in.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        #region Constructors
        [XmlParserFactoryMethodAttribute("ByteArrayToString", "http://www.ni.com/LabVIEW.VI")]
        public static ByteArrayToString Create(IElementCreateInfo elementCreateInfo)
        {
            var newInstance = new ByteArrayToString();
            // Initialize runs after construction, so the create info is applied to a node whose
            // terminals already exist.
            newInstance.Initialize(elementCreateInfo);
            return newInstance;
        }

        private ByteArrayToString() 
        {
            var stringOut = new NodeTerminal(Direction.Output, SolvaNia.String, "string");
            var errorOut = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            // Labelled as unsigned bytes, matching the declared element type SolvaNia.UInt8Array1D.
            var byteArrayIn = new NodeTerminal(Direction.Input, SolvaNia.UInt8Array1D, "unsigned byte array");
            var encodingInput = new NodeTerminal(Direction.Input, StandardLibraryExports.StringEncodingType, "encoding");
            var errorIn = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            // Components returns this list directly, so its order is also the order in which the
            // terminals are enumerated.
            _terminals = ReadOnlyList.Create(stringOut, errorOut, byteArrayIn, encodingInput, errorIn);

            SetIconViewGeometry();
        }
        #endregion

        #region Properties
        /// <summary><para>Gets the string output terminal.</para></summary>
        public NodeTerminal StringOutTerminal => _terminals[0];

        /// <summary><para>Gets the error out terminal.</para></summary>
        public NodeTerminal ErrorOutTerminal => _terminals[1];

        /// <summary><para>Gets the unsigned byte array input terminal.</para></summary>
        public NodeTerminal ByteArrayInTerminal => _terminals[2];

        /// <summary><para>Gets the encoding input terminal.</para></summary>
        public NodeTerminal EncodingTerminal => _terminals[3];

        /// <summary><para>Gets the error in terminal.</para></summary>
        public NodeTerminal ErrorInTerminal => _terminals[4];
        #endregion

        #region Overridable Methods
        #region Element overrides
        /// <inheritdoc cref="Node.Components"/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc cref="Element.AcceptVisitor" />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A virtual-instrument visitor gets the specific callback and returns without the base
            // visit; any other visitor gets the generic base handling.
            if (visitor is IVirtualInstrumentVisitor vivVisitor)
            {
                vivVisitor.VisitByteArrayToString(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc cref="Node.EnsureView" />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint re-lays the whole node: the default template gets the fixed icon
            // geometry, and any other template gets a list-view arrangement.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Default)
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
                // A bounds hint without a template hint only re-arranges the list-view outputs.
                ArrangeListViewOutputs();
            }
        }
        #endregion

        private void SetIconViewGeometry()
        {
            // The icon is 40 by 20. The outputs sit on the right edge, with string out at y 5
            // above error out at y 15.
            Bounds = new SMRect(Left, Top, 40, 20);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(40, 5);
            terminals[1].Hotspot = new SMPoint(40, 15);
            // On the inputs side, the byte array sits on the left edge level with string out, and
            // error in sits on the left edge level with error out. The encoding sits at the top
            // centre, x 20 of 40.
            terminals[2].Hotspot = new SMPoint(0, 5);
            terminals[3].Hotspot = new SMPoint(20, 0);
            terminals[4].Hotspot = new SMPoint(0, 15);
        }
        #endregion
    }
}
