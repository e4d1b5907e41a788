using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Wires;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The Delete From Array node.
    /// </summary>
    public class DeleteFromArray : GrowNode, IRankAdaptiveNode
    {
        #region fields. These are assumed to be constant after vi is opened
        private static readonly String IndexTerminalIdentifierFormat = LocalizationHelpers.NotLocalized("index{0}");
        private const String InputArrayTerminalIdentifier = "inArray";
        /// <summary>
        /// This identifier also serves as the documentation resource name and is matched when the
        /// default value is supplied, so changing it affects both.
        /// </summary>
        private const String LengthTerminalIdentifier = "length (1)";  
        private const String OutputArrayTerminalIdentifier = "outArray";
        private const String DeletedPortionTerminalIdentifier = "deleted";
        /// <summary>
        /// Input array, length, output array and deleted portion come first in every terminal list,
        /// in that order. Index terminals start at this offset.
        /// </summary>
        private const int FixedTerminalCount = 4;
        private const int LengthTerminalDefaultValue = 1;
        #endregion

        #region read write fields
        private int _rank;
        #endregion

        #region XML parsing infrastructure. This parser returns objects for an XElement
        private const string ElementName = "DeleteFromArray";

        /// <summary>
        /// Generates an XML name for this element
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VINamespaces.ApplicationNamespaceName); }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Called by the XML parser to create this node.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ApplicationNamespaceName)]
        public static DeleteFromArray Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new DeleteFromArray();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Do not use. Used by XML parser only
        /// </summary>
        protected DeleteFromArray() : base()
        {
            // A new node starts as one-dimensional with a single index terminal, matching the
            // default of 1 on RankPropertySymbol.
            this._rank = 1;

            // The icon is three small rows plus one per index. With rank 1 that is four rows tall
            // and 40 wide.
            Bounds = new SMRect(Left, Top, 
                40f,
                TerminalHotspots.HeightForTerminalSize(TerminalSize.Small) * (3 + _rank));

            // The order of these AddComponent calls fixes the terminal positions that the
            // accessors read by index: 0 input array, 1 length, 2 output array, 3 deleted portion,
            // then index terminals.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, InputArrayTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));

            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, LengthTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, OutputArrayTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 0)));

            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, DeletedPortionTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, this.Width, 2)));

            // The invariant culture keeps identifiers such as "index0" identical on every machine,
            // so they match when saved and reloaded.
            String indexTerminalIdentifier = String.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, 0);
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, indexTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3))); 
        }
        #endregion

        #region properties

        /// <summary>
        /// The Rank property defines the rank of this function.
        /// </summary>
        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                if (_rank != value)
                {
                    int existingRank = _rank;
                    int newRank = value;
                    int terminalCountDelta = newRank - existingRank;
                    bool addingTerminals = true;
                    // When shrinking, removal starts at the first index terminal past the new
                    // rank, so the highest-numbered index terminals are the ones dropped and the
                    // lower ones keep their wires.
                    int insertIndex = existingRank;
                    if (terminalCountDelta < 0)
                    {
                        addingTerminals = false;
                        insertIndex = existingRank + terminalCountDelta;
                    }
                    if (addingTerminals)
                    {
                        for (int i = 0; i < terminalCountDelta; i++)
                        {
                            // Index terminals always follow the four fixed terminals, which is
                            // what GetIndexTerminal and the Skip(FixedTerminalCount) calls depend
                            // on.
                            int terminalIndex = FixedTerminalCount + insertIndex + i;
                            // New index terminals are numbered from the old rank upward, so
                            // raising rank from 1 to 3 adds index1 and index2 at positions 5 and
                            // 6, after index0.
                            string terminalIdentifier = String.Format(CultureInfo.InvariantCulture, IndexTerminalIdentifierFormat, existingRank + i);
                            NodeTerminal newTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, terminalIdentifier);
                            InsertTerminal(terminalIndex, newTerminal);
                        }
                    }
                    else
                    {
                        int baseIndex = FixedTerminalCount + insertIndex;
                        for (int i = 0; i < Math.Abs(terminalCountDelta); i++)
                        {
                            // Each removal shifts later terminals down, so the same position is
                            // removed repeatedly instead of advancing. Going from rank 3 to 1
                            // removes position 5 twice, dropping index1 and index2.
                            RemoveComponent(Terminals.ElementAt(baseIndex));
                        }
                    }
                    // Index terminals start below three small terminal rows in the icon view, and
                    // below the header plus two large rows in the list view, which hold the length
                    // and array inputs.
                    if (Template == ViewElementTemplate.SubVIDefault)
                    {
                        Height = TerminalHotspots.ArrangeTerminalsVertically(
                           NodeTerminals.Skip(FixedTerminalCount),
                           (float)(3 * TerminalHotspots.SmallTerminalSize),
                           TerminalSize.Small);
                    }
                    else
                    {
                        Height = TerminalHotspots.ArrangeTerminalsVertically(
                            NodeTerminals.Skip(FixedTerminalCount),
                            ListViewHeaderHeight + (2 * TerminalHotspots.LargeTerminalSize),
                            TerminalSize.Large) + ListViewFooterHeight;
                    }
                    // The field is set only after terminals and height are adjusted. The undo
                    // action restores just this field, so terminal removal and insertion must be
                    // enlisted separately by RemoveComponent and InsertTerminal.
                    _rank = newRank;
                    TransactionRecruiter.EnlistPropertyItem(this,
                        "Rank", existingRank, newRank,
                        (r, __) => _rank = r, TransactionHints.Semantic);
                }
            }
        }
        #endregion

        #region Public methods and properties

        #region Terminal accessors


        /// <summary>
        /// VI Terminal accessor
        /// </summary>
        /// <returns></returns>
        public Terminal GetInputArrayTerminal()
        {
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// VI Terminal accessor
        /// </summary>
        /// <returns></returns>
        public Terminal GetLengthTerminal()
        {
            return Terminals.ElementAt(1);
        }

        /// <summary>
        /// VI Terminal accessor
        /// </summary>
        /// <returns></returns>
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals.ElementAt(2);
        }

        /// <summary>
        /// VI Terminal accessor
        /// </summary>
        /// <returns></returns>
        public Terminal GetDeletedPortionTerminal()
        {
            return Terminals.ElementAt(3);
        }

        /// <summary>
        /// VI Terminal accessor
        /// </summary>
        /// <returns></returns>
        public Terminal GetIndexTerminal(int index)
        {
            // Valid indexes are 0 through Rank - 1. Anything outside that range throws an
            // argument-out-of-range error.
            Verifier.Verify(index, index >= 0 && index < this.Rank, ExceptionGenerator.ArgumentOutOfRange,"index");
            
            // note that the index terminals will follow the 4 non-index terminals at the beginning
            return Terminals.ElementAt(FixedTerminalCount + index); 
        }

        /// <summary>
        /// Create documentation for a terminal of this node
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is only produced for this node's own terminals. A terminal from
            // another node throws.
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            String resourceName;
            // -1 means no substitution. It is kept unless the terminal is an index terminal on a
            // node with rank above 1.
            Int32 terminalSubstitution = -1;
            if (terminal == GetInputArrayTerminal())
            {
                resourceName = "array";
            }
            else if (terminal == GetOutputArrayTerminal())
            {
            	resourceName = "array w subset deleted";
            }
            else if(terminal == GetDeletedPortionTerminal())
            {
            	resourceName = "deleted portion";
            }
            else if (terminal == GetLengthTerminal())
            {
            	resourceName = LengthTerminalIdentifier;
            }
            else
            {
                // A one-dimensional node uses the plain "index" topic. Higher ranks map each
                // terminal's position after the fixed terminals to its own resource, with a
                // substitution value.
                if (Rank == 1)
                {
                    resourceName = "index";
                }
                else
                {
                    ArrayDocumentationIndexPair data = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(ListHelper.IndexOf(Components, terminal) - FixedTerminalCount, Rank);
					resourceName = data.ResourceName;
                    terminalSubstitution = data.TerminalSubstitution;
                }
            }
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, terminalSubstitution);
        }

        /// <summary>
        /// Returns a string which uniquely identifies the type of terminal, in the context of its owning node.
        /// </summary>
        /// <remarks>
        /// It is up to the node to describe what makes each terminal unique. For example, on a node which 
        /// takes both a numeric and a boolean input, each having a default value, the question may be 
        /// "is it the numeric default value terminal?", to get a string like ".numericDefaultValueTerminal".
        /// </remarks>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
        	string terminalIdentification;
        	
            if (terminal == GetInputArrayTerminal())
            {
                terminalIdentification = "array";
            }
            else if (terminal == GetOutputArrayTerminal())
            {
                terminalIdentification = "array with subset deleted";
            }
            else if(terminal == GetDeletedPortionTerminal())
            {
            	terminalIdentification = "deleted portion";
            }
            else if (terminal == GetLengthTerminal())
            {
            	terminalIdentification = "length";
            }
            else
            {
                // Every index terminal shares a single help topic, whatever the rank.
                terminalIdentification = "index";
            }
            return "." + terminalIdentification;
        }

        /// <summary>
        /// Get the terminal's node-specific help topic.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Get a default value for a wireable terminal on this node. The returned value is guaranteed to match the
        /// underlying data type of the terminal.
        /// </summary>
        /// <remarks>
        /// The frontend may choose not to use the default value returned to set the terminal label when a terminal is 
        /// created.
        /// </remarks>
        /// <param name="terminal">The wireable terminal to get a default value for.</param>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // Matching is by identifier, so only the length input gets the default of 1. Every
            // other terminal uses the base default.
            if (terminal.TerminalIdentifier == LengthTerminalIdentifier)
            {
                return LengthTerminalDefaultValue;
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        #endregion

        #region IElement implementations

        /// <summary>
        /// Executes various EnsureView modifications to this element.
        /// </summary>
        /// <param name="hints">EnsureView hint flags that specify the modification operations.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Look at the template of this element and take the proper placement action
                //
                if (Template == ViewElementTemplate.SubVIDefault)
                {
                    // Adjust the bounds if necessary
                    //
                    Bounds = new SMRect(Left, Top, 40f,
                        TerminalHotspots.HeightForTerminalSize(TerminalSize.Small) * (3 + Rank));

                    // Fix the terminal hotspots
                    //
                    NodeTerminal[] nodeTerminals = NodeTerminals.ToArray();

                    // Set the terminals to their default hotspots.
                    //
                    nodeTerminals[0].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                    nodeTerminals[1].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                    nodeTerminals[2].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                    nodeTerminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2);

                    // Index terminals are stacked from the fourth small row down, below the fixed
                    // inputs.
                    TerminalHotspots.ArrangeTerminalsVertically(nodeTerminals.Skip(FixedTerminalCount), (3 * TerminalHotspots.SmallTerminalSize), TerminalSize.Small);
                }
                else
                {
                    // Fix the terminal hotspots
                    //
                    NodeTerminal[] nodeTerminals = NodeTerminals.ToArray();

                    nodeTerminals[0].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    nodeTerminals[1].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    nodeTerminals[2].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    nodeTerminals[3].Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    // In the list view, index terminals follow the array and length rows. The
                    // first index goes in row 2, the next in row 3, and so on.
                    for (uint index = FixedTerminalCount; index < nodeTerminals.Length; index++)
                    {
                        nodeTerminals[index].Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2 + index - FixedTerminalCount);
                    }
                    // The height covers the header, two fixed rows plus one per index, and the
                    // footer. With rank 2 that is four large rows.
                    Height = ListViewHeaderHeight + (TerminalHotspots.LargeTerminalSize * (2 + Rank)) + ListViewFooterHeight;

                    // Adjust the Width
                    Width = 150;
                }
            }
            else if (hints.HasBoundsHint())
            {
                // Bounds-only changes re-align the outputs to the current width without rebuilding
                // the layout.
                ArrangeListViewOutputs();
            }
        }

        #endregion

        #region IVisitor implementations

        /// <summary>
        /// Accepts the visitor and handles the external node.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // The visitor decides whether the base handling runs before or after
                // VisitDeleteFromArray. Visitors of other types get only the base handling.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitDeleteFromArray(this);
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region PropertySymbols

        /// <summary>
        /// Rank property symbol
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<DeleteFromArray>(
            "Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// NodeTerminals property symbol term for serialization. It's a variable serializer that serializes all terminal references.
        /// </summary>
        /// <remarks>
        /// This is a hidden property symbol that is not available to SM users.
        /// </remarks>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<DeleteFromArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        #endregion
      
        #endregion
    }
}
