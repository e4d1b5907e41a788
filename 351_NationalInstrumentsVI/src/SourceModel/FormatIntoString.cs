using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Restricted.VI.SourceModel;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a FormatIntoString node
    /// </summary>
    public class FormatIntoString : VerticalGrowNode
    {
        private const string InitialStringTerminalIdentifier = "initString";
        private const string FormatStringTerminalIdentifier = "formatString";
        private const string ErrorInTerminalIdentifier = "errIn";
        private const string StringOutTerminalIdentifier = "outString";
        private const string ErrorOutTerminalIdentifier = "errOut";
        private const string InputTerminalDescription = "input";

        private const string ElementName = "FormatIntoString";

        /// <summary>
        /// These indexes must match the order of the AddComponent calls in the constructor, because
        /// the terminal properties and the icon layout in EnsureView read terminals by position.
        /// </summary>
        private const int formatStringTerminalIndex = 0;
        private const int initialStringTerminalIndex = 1;
        private const int errInTerminalIndex = 2;
        private const int outStringTerminalIndex = 3;
        /// <summary>
        /// The five fixed terminals fill indexes 0 to 4, which is why FixedTerminalCount is 5 and
        /// the value inputs start at index 5.
        /// </summary>
        private const int errOutTerminalIndex = 4;

        ///<inheritdoc/>
        public override XName XmlElementName { get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Vertical chunk count property symbol
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<FormatIntoString>(
            minimum: 1);

        /// <summary>
        /// Terminals property symbol to support get and set
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<FormatIntoString>(
            PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Factory method
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static FormatIntoString Create(IElementCreateInfo elementCreateInfo)
        {
            FormatIntoString result = new FormatIntoString();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Create a new FormatIntoString, initializing its view and model
        /// </summary>
        protected FormatIntoString() : base()
        {
            Width = 40;

            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, FormatStringTerminalIdentifier,
                    TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 2)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, InitialStringTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.String, StringOutTerminalIdentifier,
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier,
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2)));

            // One chunk gives the node a single value input at creation, which matches
            // MinimumVerticalChunkCount and the minimum of 1 on the chunk count property.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
            // Height depends on the chunk count, so it is recalculated only after the count has
            // been set.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Node terminal that represents the initial string
        /// </summary>
        public NodeTerminal InitialStringTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(initialStringTerminalIndex);
            }
        }

        /// <summary>
        /// Node terminal that represents the result of the operation
        /// </summary>
        public NodeTerminal StringOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(outStringTerminalIndex);
            }
        }

        /// <summary>
        /// Node terminal that represents the input format string
        /// </summary>
        public NodeTerminal FormatStringTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(formatStringTerminalIndex);
            }
        }

        /// <summary>
        /// Node terminal that represents the input error cluster
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(errInTerminalIndex);
            }
        }

        /// <summary>
        /// Node terminal that represents the output error cluster
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(errOutTerminalIndex);
            }
        }

        /// <summary>
        /// Node terminals that represent the values to pass into the format string
        /// </summary>
        public IEnumerable<NodeTerminal> ValueInTerminals
        {
            get
            {
                // The value inputs come after the fixed terminals, so skipping FixedTerminalCount
                // leaves only the terminals created per vertical chunk.
                return NodeTerminals.Skip(FixedTerminalCount);
            }
        }

        ///<inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is built from this node's own terminal order, so a terminal owned by
            // another node would give a meaningless index.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string stringId;

            int inputNumber = -1;

            if (terminal == InitialStringTerminal)
            {
                stringId = "initial string";
            }
            else if (terminal == FormatStringTerminal)
            {
                stringId = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                stringId = "error in";
            }
            else if (terminal == StringOutTerminal)
            {
                stringId = "resulting string";
            }
            else if (terminal == ErrorOutTerminal)
            {
                stringId = "error out";
            }
            else
            {
                // Components holds the five fixed terminals first, so subtracting
                // FixedTerminalCount gives the zero-based position among the value inputs; the
                // first value input is index 0.
                int valueInTerminalIndex = Components.IndexOf(terminal) - FixedTerminalCount;

                // Help text numbers inputs from one, so the third value input (Components index 7)
                // is shown as "input 3". The fixed terminals keep inputNumber at -1.
                inputNumber = 1 + valueInTerminalIndex;
                stringId = "input {0}";
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, stringId, inputNumber);
        }
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string stringId;

            if (terminal == InitialStringTerminal)
            {
                stringId = "initial string";
            }
            else if (terminal == FormatStringTerminal)
            {
                stringId = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                stringId = "error in";
            }
            else if (terminal == StringOutTerminal)
            {
                stringId = "resulting string";
            }
            else if (terminal == ErrorOutTerminal)
            {
                stringId = "error out";
            }
            else
            {
                stringId = InputTerminalDescription;
            }
            // The leading dot lets the result be appended straight to SpecificKind in
            // TerminalSpecificKind. All value inputs share the single "input" suffix, with no
            // number.
            return "." + stringId;
        }

        ///<inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        ///<inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Use corners lay out
                if (Template == ViewElementTemplate.Icon)
                {
                    Width = 40;

                    // The array is indexed by the fixed terminal constants, so the first five
                    // entries are always the fixed terminals in constructor order.
                    NodeTerminal[] terminals = NodeTerminals.ToArray();

                    // These hotspots repeat the constructor's layout, so switching back to the
                    // icon template restores the same positions.
                    terminals[formatStringTerminalIndex].Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 2);
                    terminals[initialStringTerminalIndex].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                    terminals[errInTerminalIndex].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                    terminals[outStringTerminalIndex].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                    terminals[errOutTerminalIndex].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2);

                    // Height comes from arranging every terminal, including the value inputs,
                    // after the fixed hotspots have been placed.
                    Height = TerminalHotspots.ArrangeTerminals(this, templateVerticalLocationForInput: TerminalVerticalPlacement.StackFromTop);
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // Arrange list view terminals
                ArrangeListViewOutputs();
            }
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual instrument visitors get a dedicated callback for this node, and all other
            // visitors fall back to the base handling.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitFormatIntoString(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }



        ///<inheritdoc/>
        public override float TopMargin
        {
            get
            {
            if (this.Template != ViewElementTemplate.List)
            {
                // The icon layout keeps three terminal rows above the chunks for the fixed
                // terminals. With the 10-unit icon terminal height this is 30.
                return 3 * TerminalHeight;
            }
            else
            {
                return this.CalculateTopMarginForListView();
            }
         }

    }
        ///<inheritdoc/>
        public override float BottomMargin
        {
            get
            {
            if (Template != ViewElementTemplate.List)
            {
                return 0;
            }
            else
            {
                return ListViewFooterHeight;
            }
         }

    }

        ///<inheritdoc/>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        ///<inheritdoc/>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk n starts below the top margin. For example, with a 30 top margin and 10-unit
            // chunks, chunk 2 starts at 30 + 2 * 10 = 50.
            return TopMargin + chunkIndex * (this as IViewVerticalGrowNode).GetFixedSizeVerticalChunkHeight();
        }

        ///<inheritdoc/>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, three chunks in the icon layout give 30 + 3 * 10 + 0 = 60.
            return TopMargin
                + (chunkCount * this.GetFixedSizeVerticalChunkHeight())
                + BottomMargin;
        }

        /// <summary>
        /// The height of the terminal
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
            // List view rows are taller than icon rows, so the margins and chunk heights change
            // when the template changes.
            return (this.Template == ViewElementTemplate.List) ? 15 : 10;
         }

    }

        /// <summary>
        /// Offset adjustment to the terminal if a node is "built" on a grid
        /// </summary>
        public override float TerminalHotspotVerticalOffset => NationalInstruments.SourceModel.TerminalHotspots.HotspotVerticalOffsetForTerminalSize(NationalInstruments.SourceModel.TerminalSize.Small);

    /// <summary>
    /// Create a collection of terminals for a chunk index
    /// </summary>
    /// <param name="chunkIndex">The chunk index to create terminals for</param>
    /// <returns>A new collection for the given chunk </returns>
    public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk adds exactly one input, which agrees with
            // GetNumberOfTerminalsInVerticalChunk returning 1. New inputs start with the Double
            // type.
            return new List<WireableTerminal>{
                    new NodeTerminal(Direction.Input, SolvaNia.Double, InputTerminalDescription, TerminalHotspots.Input1)};
        }

        /// <summary>
        /// The number of non-chunk-specific terminals that this node will have.
        /// </summary>
        /// <remarks>These are the terminals that appear at the edges of the node - top and bottom usually (typically errors, configuration).</remarks>
        public override int FixedTerminalCount => 5;

        /// <summary>
        /// The minimum number of vertical chunks
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Returns the number of terminals that will appear among the chunks as you walk along them using the terminal
        /// navigator. 
        /// </summary>
        /// <param name="chunkIndex">Chunk index to get the number of terminals for </param>
        /// <returns/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
    }
}
