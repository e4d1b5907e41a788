/*
 * A flatten-to-byte-array primitive node with six fixed terminals. The order of the list built in
 * the constructor defines both the accessor properties and the icon hotspots. The constructor lays
 * out a 40×40 icon immediately. EnsureView later chooses between that icon layout and the
 * list-view arrangement based on the hints it receives. The "prepend array or string size" input
 * defaults to true.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    public class FlattenToByteArray : Primitive
    {
        /// <summary>
        /// Fixed order: two outputs, then four inputs. The accessors, SetIconViewGeometry and the
        /// index check in GetDefaultValueForTerminal all rely on these positions.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        private FlattenToByteArray()
        {
            var errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, "error out");
            var byteArrayOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.String, "data bytes");
            var errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, "error in");
            var byteOrderInTerminal = new NodeTerminal(Direction.Input, DfirTypes.ByteOrderEnum, "byte order");
            var includeSizesInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Boolean, "prepend array or string size");
            // Typed Void so that the input is not tied to one data type.
            var valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "anything");
            _terminals = ReadOnlyList.Create(errorOutTerminal, byteArrayOutTerminal, errorInTerminal, byteOrderInTerminal, includeSizesInTerminal, valueInTerminal);

            SetIconViewGeometry();
        }

        public NodeTerminal ErrorOutTerminal => _terminals[0];

        public NodeTerminal ByteArrayOutTerminal => _terminals[1];

        public NodeTerminal ErrorInTerminal => _terminals[2];

        public NodeTerminal ByteOrderTerminal => _terminals[3];

        public NodeTerminal IncludeSizesTerminal => _terminals[4];

        public NodeTerminal ValueInTerminal => _terminals[5];

        public override IEnumerable<Element> Components => _terminals;

        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        private const string ElementName = "FlattenToByteArray";

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The terminal whose Index is 4 defaults to true; in _terminals that slot holds the
            // prepend-size input. Every other terminal uses the base default.
            return terminal.Index == 4 ? (object)true : base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Parser entry point for the "FlattenToByteArray" element, going through the private
        /// constructor and then Initialize.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static FlattenToByteArray Create(IElementCreateInfo elementCreateInfo)
        {
            var flattenToByteArray = new FlattenToByteArray();
            flattenToByteArray.Initialize(elementCreateInfo);
            return flattenToByteArray;
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
                viVisitor.VisitFlattenToByteArray(this);
            else
                base.AcceptVisitor(visitor);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node for the chosen template. A bounds-only
            // change just rearranges the list-view outputs.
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
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resizes to a 40×40 icon.
            Bounds = new SMRect(Left, Top, 40f, 40f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Outputs sit on the right edge (x = 40) and inputs on the left edge (x = 0). For
            // example, "data bytes" is at (40, 5) and "error out" is at (40, 35), with the four
            // inputs stacked at y = 35, 25, 15 and 5.
            terminals[0].Hotspot = new SMPoint(40f, 35f);
            terminals[1].Hotspot = new SMPoint(40f, 5f);
            terminals[2].Hotspot = new SMPoint(0f, 35f);
            terminals[3].Hotspot = new SMPoint(0f, 25f);
            terminals[4].Hotspot = new SMPoint(0f, 15f);
            terminals[5].Hotspot = new SMPoint(0f, 5f);
        }
    }
}
