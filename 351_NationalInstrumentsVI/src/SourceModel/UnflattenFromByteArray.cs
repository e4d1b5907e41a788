using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents Unflatten From ByteArray node in front panel.
    /// </summary>
    public class UnflattenFromByteArray : Primitive
    {
        private const string ElementName = "UnflattenFromByteArray";

        private UnflattenFromByteArray()
        {
            // The order of these adds fixes the terminal indices: the accessors, the default for
            // index 6, the hotspots and the schema sequence all depend on it, so any reordering
            // must update all of them.
            _terminals = new OwnerComponentCollection(this);
            // Outputs come first, at indices 0 to 2, and inputs follow at 3 to 7.
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Error, "error out"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.Void, "value"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.String, "remainder of the data bytes"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, VITypes.EmptyCluster, "type"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Error, "error in"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DfirTypes.ByteOrderEnum, "byte order"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Boolean, "data includes array or string size"));
            _terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, "data bytes"));
            // Icon geometry is applied at construction so a new node has a 40 by 40 footprint and
            // placed terminals before any template hint arrives.
            SetIconViewGeometry();
        }

        /// <summary>
        /// Error out (ignore error) terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            // Accessors cast by fixed position, so they depend on the constructor's add order.
            get { return (NodeTerminal)_terminals[0]; }
        }

        /// <summary>
        /// Value out (ignore error) terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal
        {
            get { return (NodeTerminal)_terminals[1]; }
        }

        /// <summary>
        /// Remaining byte array terminal.
        /// </summary>
        public NodeTerminal RemainingByteArrayTerminal
        {
            get { return (NodeTerminal)_terminals[2]; }
        }

        /// <summary>
        /// Type terminal.
        /// </summary>
        public NodeTerminal TypeTerminal
        {
            get { return (NodeTerminal)_terminals[3]; }
        }

        /// <summary>
        /// Error in (no error) terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return (NodeTerminal)_terminals[4]; }
        }

        /// <summary>
        /// Byte order terminal.
        /// </summary>
        public NodeTerminal ByteOrderTerminal
        {
            get { return (NodeTerminal)_terminals[5]; }
        }

        /// <summary>
        /// Data includes sizes terminal.
        /// </summary>
        public NodeTerminal IncludeSizesTerminal
        {
            get { return (NodeTerminal)_terminals[6]; }
        }

        /// <summary>
        /// Byte array terminal.
        /// </summary>
        public NodeTerminal ByteArrayInTerminal
        {
            get { return (NodeTerminal)_terminals[7]; }
        }

        /// <summary>
        /// Gets an enumeration of all the children of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        private readonly OwnerComponentCollection _terminals;

        #region XmlSchema
        //<xs:element name="UnflattenFromByteArray">
        //    <xs:complexType>
        //      <xs:choice minOccurs="0" maxOccurs="unbounded">
        //        <xs:element name="Triangle" type="n1:TrianglePrimitive-Terminals" />
        //        </xs:choice>
        //... All necessary references via reference mechanism of node.
        //<xs:complexType name="TrianglePrimitive-Terminals">
        //    <xs:sequence>
        //    <xs:element name="error out" type="dt:Error" />
        //    <xs:element name="value" type="dt:Void" />
        //    <xs:element name="remainder of the data bytes" type="dt:String" />
        //    <xs:element name="type" type="dt:EmptyCluster" />
        //    <xs:element name="error in" type="dt:Error" />
        //    <xs:element name="byte order" type="dt:ByteOrder" />
        //    <xs:element name="data includes array or string size" type="dt:Boolean" />
        //    <xs:element name="data bytes" type="dt:String" />
        //    </xs:sequence>
        //</xs:complexType>
        #endregion

        /// <summary>
        /// This terminal's xml tag.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }
        /// <inheritdoc />
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The "data includes array or string size" input defaults to true.
            if(terminal.Index == 6)
                return true;
            // Every other terminal falls back to the base default.
            return base.GetDefaultValueForTerminal(terminal);
        }
        #region Creation and Initialization


        /// <summary>
        /// Create parser
        /// </summary>
        /// <param name="elementCreateInfo">Create info</param>
        /// <returns>New element</returns>
        [ XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName) ]
        public static UnflattenFromByteArray Create(IElementCreateInfo elementCreateInfo)
        {
            var unflattenFromByteArray = new UnflattenFromByteArray();
            unflattenFromByteArray.Initialize(elementCreateInfo);
            return unflattenFromByteArray;
        }
        #endregion Creation and Initialization

        #region Visitors and Evaluators
        /// <summary>
        /// Accepts an element visitor.
        /// </summary>
        /// <param name="visitor">element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var spVisitor = visitor as IVirtualInstrumentVisitor;
            if ( spVisitor != null )
                spVisitor.VisitUnflattenFromByteArray(this);
            else
                base.AcceptVisitor(visitor);
        }
        #endregion Visitors and Evaluators

        #region Notifications
        /// <summary>
        /// Schedules effected user interface elements for update when this structure changes.
        /// </summary>
        /// <param name="hints">Hints that distinguish the reason for calling this virtual function.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the chosen view. A bounds-only
            // change re-places just the list view outputs. The icon geometry is fixed, so it is
            // only reapplied when the template switches back.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }
        private void SetIconViewGeometry()
        {
            // The icon is 40 by 40. x=0 is the left input edge, x=40 the right output edge, and
            // (20,40) puts the "data includes array or string size" terminal at the bottom middle.
            Bounds = new SMRect(Left, Top, 40, 40);

            // OfType keeps collection order, so index i here is the same terminal as
            // _terminals[i].
            var nodeTerms = _terminals.OfType<NodeTerminal>().ToArray();
            nodeTerms[0].Hotspot = new SMPoint(40, 35);
            nodeTerms[1].Hotspot = new SMPoint(40, 15);
            nodeTerms[2].Hotspot = new SMPoint(40, 5);
            nodeTerms[3].Hotspot = new SMPoint(0, 5);
            nodeTerms[4].Hotspot = new SMPoint(0, 35);
            nodeTerms[5].Hotspot = new SMPoint(0, 25);
            nodeTerms[6].Hotspot = new SMPoint(20, 40);
            nodeTerms[7].Hotspot = new SMPoint(0, 15);
        }
        #endregion Notifications
    }
}
