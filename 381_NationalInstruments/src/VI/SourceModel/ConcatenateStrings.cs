using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// CStrings is a vertically growable function that outputs a single concatenated string of the inputs wired to it.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "This is spec name.")]
    public class ConcatenateStrings : VerticalGrowNode
    {
        #region Properties, Fields, & Constants

        /// <summary>
        /// This is the identifier of the single output terminal, which always sits at index 0.
        /// </summary>
        private const string ConcatenatedStringTerminalIdentifier = "outString";
        private const string InputTerminalDesc = "string";
        private const string ElementName = "ConcatenateStrings";

        /// <summary>
        /// <see cref="IXmlTypeElement.XmlElementName"/>
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.VINamespace); }
        }

        /// <summary>
        /// Accesses the outString terminal
        /// </summary>
        /// <returns>The outString terminal</returns>
        public static string GetConcatenatedStringTerminalIdentifier()
        {
            return ConcatenatedStringTerminalIdentifier;
        }

        /// <summary>
        /// Accesses the outString terminal
        /// </summary>
        /// <returns>The outString terminal</returns>
        public Terminal GetConcatenatedStringTerminal()
        {
            // The output terminal is added in the constructor before any chunk inputs are created,
            // so it is always first.
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets the name of the string terminal in a given index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The name of the terminal.</returns>
        public string GetStringInputTerminalName(int index)
        {
            // Each chunk holds exactly one input, so the name is always built for terminal 0 of
            // the given chunk.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(index, 0);
        }

        /// <summary>
        /// Gets the string input terminal at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The string input terminal.</returns>
        public Terminal GetStringInputTerminal(int index)
        {
            // Valid indices run from 0 to VerticalChunkCount - 1. Input 0 maps to terminal 1,
            // after the one fixed output.
            Verifier.Verify(index, index >= 0 && index < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals.ElementAt(FixedTerminalCount + index);
        }

        #endregion

        /// <summary>
        /// Factory method to create a new concatenated string, used by our persistence framework.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// Create info struct containing a string containing the XML data, a source model factory that should be used to create the element, and
        /// a parsing error list used to report any errors that were generated while parsing.
        /// </param>
        /// <returns>A new concatenated string object.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.VINamespace)]
        public static ConcatenateStrings Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ConcatenateStrings();
            element.Init(elementCreateInfo);

            return element;
        }

        #region Exposed Properties

        /// <summary>
        /// Exposure of vertical chunks.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<ConcatenateStrings>(2);

        /// <summary>
        /// Exposure of the node terminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ConcatenateStrings>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
        #endregion

        /// <summary>
        /// Initializes a new instance of the ConcatenateStrings class.
        /// </summary>
        protected ConcatenateStrings()
        {
            //We have to set this so that ArrangeListViewOutputs knows the height and width.
            Width = 40;
            // Width must be set first, because the output hotspot is computed from it.
            AddComponent(new NodeTerminal(
                Direction.Output,
                PFTypes.String,
                ConcatenatedStringTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, 0)));
            // The node starts with two string inputs and grows downward. Its height is recomputed
            // from that count.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Down);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// <see cref="ViewElement.CreateDocumentationForTerminal"/>
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only terminals owned by this node can be documented. Any other terminal throws.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            if (terminal.Direction == Direction.Input)
            {
                Documentation doc = new Documentation(ArrayDocumentationHelpers.CommonLookupFromResourceName(this, InputTerminalDesc));
                // The resource name is treated as a format string and filled with the terminal
                // index.
                doc.Name = string.Format(CultureInfo.InvariantCulture, doc.Name, terminal.Index);
                return doc;
            }
            
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, "concatenated string");
        }

        /// <summary>
        /// XML Visiting Infrastructure.
        /// </summary>
        /// <param name="visitor">The IElementVisitor the element will be visited with</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // The base visit runs before or after the derived visit, depending on the
                // visitor's setting. Visitors that are not VI visitors get the base visit only.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerivedCall)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitConcatenateStrings(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerivedCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
               
        /// <summary>
        /// Used by a client to request that the view is brought into a consistent state.  For some view items this could
        /// mean triggering automatic layout.  For nodes it may mean re-arranging terminals based on heuristics of how
        /// views should look
        /// </summary>
        /// <param name="hints">Indications to the view of why EnsureView has been called</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Classic)
                {
                    // The classic template is 40 wide and the list view is 150 wide. The output
                    // hotspot depends on Width, so it is rebuilt after each width change.
                    this.Width = 40;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Medium, Width, 0);
                }
                else
                {
                    // listview
                    this.Width = 150;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                }

                // The height comes from laying out the terminals, plus the footer in list view.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Auto) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // For list view, put the output terminal at the top after header.
                this.ArrangeListViewOutputs();
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
            {
                return ".input";
            }
            else
            {
                return "." + "outString";
            }
        }

        /// <summary>
        /// Returns this element's specific kind for the help system.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>This element's specific kind with extra help information</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #region Listview

        /// <summary>
        /// Calculates and returns the top margin of this node.
        /// </summary>
        public float TopMargin
        {
            get
            {
                if (Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }
                return ListViewHeaderHeight;
            }
        }

        /// <summary>
        /// Calculates and returns the bottom margin of this node.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }
                return ListViewFooterHeight;
            }
        }
        #endregion

        /// <summary>
        /// Calculates the height of a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk.</param>
        /// <returns>The height.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk has the same height, so chunkIndex is not used.
            return TerminalHeight;
        }

        /// <summary>
        /// Calculates the top offset of a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk.</param>
        /// <returns>The offset.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk i starts i fixed chunk heights below the list view header, or below 0 in the
            // classic template. With a chunk height of 10 in classic, chunk 2 starts at 20.
            return this.TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Calculates the height of the node such that there are enough vertical chunks to accommodate the specified number.
        /// </summary>
        /// <param name="chunkCount">The chunk count to accommodate.</param>
        /// <returns>The necessary height for the node.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // This is the header, plus one fixed height per chunk, plus the footer. In classic, 3
            // chunks of 10 give 30.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// The height of a single terminal.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                // List view rows are 15 tall and classic rows are 10.
                return this.Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <summary>
        /// One of 0, 1, 2. This is the offset of the input terminal relative to its location with a 2.0F height input terminal.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return  TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Medium);
            }
        }

        /// <summary>
        /// Creates the terminals for a particular vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index that identifies the terminals.</param>
        /// <returns>The list of wireable terminals</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>
            {
                 new NodeTerminal(
                     Direction.Input,
                     PFTypes.String,
                     InputTerminalDesc,
                     TerminalHotspots.Input1)
            };
        }

        /// <summary>
        /// Gets the fixed terminal count.
        /// </summary>
        public override int FixedTerminalCount
        {
            // The single fixed terminal is the output. Inputs come after it.
            get { return 1; }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks this type of node supports.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return 2; }
        }

        /// <summary>
        /// Gets the number of terminals this node has in a particular vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index.</param>
        /// <returns>The number of terminals this node has in the specified vertical chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each chunk contributes exactly one input terminal.
            return 1;
        }
    }
}
