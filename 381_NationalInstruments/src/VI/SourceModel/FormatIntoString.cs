using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using NationalInstruments.VI.Design.Properties;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents an instance of the LabVIEW Format Into String primitive element.
    /// </summary>
    public class FormatIntoString : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// Gets the element's name as it appears in VI XML files.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, Constants.ViXmlNamespaceUri); }
        }

        /// <summary>
        /// Creates a new instance of FormatIntoString.
        /// </summary>
        /// <param name="elementCreateInfo">Indicates whether the element being created from an INode serializer.</param>
        /// <returns>The FormatIntoString node.</returns>
        [XmlParserFactoryMethod(Constants.FormatIntoString, Constants.ViXmlNamespaceUri)]
        public static FormatIntoString Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new FormatIntoString();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Creates a new instance of FormatIntoString.
        /// </summary>
        protected FormatIntoString()
        {
            this.Width = 40.0f;

            // The add order fixes the terminal indexes the properties read: format string 0,
            // initial string 1, error in 2, resulting string 3, error out 4. Reordering these
            // lines changes what every terminal property returns.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, FormatStringTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Diagram, 2)));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.String, InitialStringTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Diagram, 0)));
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Diagram, 2)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.String, ResultingStringTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Diagram, this.Width, 0)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Diagram, this.Width, 2)));
            // Starts with one chunk, the same as MinimumVerticalChunkCount, so a new node always
            // shows one added input.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            // Height has to be recalculated after the chunk count is set, because it is derived
            // from the chunk count plus the top and bottom margins.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// The initial string terminal of the format into string element.
        ///</summary>
        public Terminal InitialStringTerminal
        {
            get { return this.Terminals.ElementAt(1); }
        }

        /// <summary>
        /// The format string terminal of the format into string element.
        ///</summary>
        public Terminal FormatStringTerminal
        {
            // Index 0 is the format string because the constructor adds it first; the Terminals
            // order must stay in step with the AddComponent order there and with the hotspot
            // indexes in EnsureView.
            get { return this.Terminals.ElementAt(0);  } 
        }

        /// <summary>
        /// The error in terminal of the format into string element.
        ///</summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals.ElementAt(2); }
        }

        /// <summary>
        /// The resulting string terminal of the format into string element.
        ///</summary>
        public Terminal ResultingStringTerminal
        {
            get { return this.Terminals.ElementAt(3); }
        }

        /// <summary>
        /// The error out terminal of the format into string element.
        ///</summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals.ElementAt(4); }
        }

        /// <summary>
        /// The list of input terminals of the format into string element.
        ///</summary>
        public IEnumerable<Terminal> ElementInputTerminals
        {
            // Skips the five fixed terminals, so only the terminals added by vertical growth are
            // returned, one per chunk in chunk order.
            get { return this.Terminals.Skip(FixedTerminalCount); }
        }

        /// <summary>
        /// Gets the input terminal identifier name.
        /// </summary>
        /// <param name="chunkNumber">The vertical growth chunk number the terminal resides in.</param>
        /// <returns>Terminal name string used to lookup persistent terminal id.</returns>
        public string GetInputTerminalName(int chunkNumber)
        {
            // Builds the name from the chunk number at terminal position 0, since each chunk holds
            // only one terminal.
            return chunkNumber.CreateTerminalIdentifierStringInVerticalChunk(0);
        }

        /// <summary>
        /// Creates documentation for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal to create documentation for.</param>
        /// <returns>The new documentation.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only this node's own terminals have fixed positions here; a terminal owned by
            // another node would be looked up by the wrong index.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName;
            // Stays at -1 for the fixed terminals, whose resource names carry no number
            // placeholder.
            int terminalNumber = -1;
            if (terminal == InitialStringTerminal)
            {
                resourceName = "initial string";
            }
            else if (terminal == FormatStringTerminal)
            {
                resourceName = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                resourceName = "error in";
            }
            else if (terminal == ResultingStringTerminal)
            {
                resourceName = "resulting string";
            }
            else if (terminal == ErrorOutTerminal)
            {
                resourceName = "error out";
            }
            else
            {
                // Added terminals follow the five fixed ones, so the sixth component is chunk 0
                // and is numbered "input 1" in the help text.
                int chunkIndex = this.Components.IndexOf(terminal) - FixedTerminalCount;
                terminalNumber = 1 + chunkIndex;
                resourceName = "input {0}";
            }
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, terminalNumber);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string resourceName;
            if (terminal == InitialStringTerminal)
            {
                resourceName = "initial string";
            }
            else if (terminal == FormatStringTerminal)
            {
                resourceName = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                resourceName = "error in";
            }
            else if (terminal == ResultingStringTerminal)
            {
                resourceName = "resulting string";
            }
            else if (terminal == ErrorOutTerminal)
            {
                resourceName = "error out";
            }
            else
            {
                // Every added input shares one help identifier, while the documentation text keeps
                // a per-input number.
                resourceName = "input";
            }
            // The leading dot joins this suffix onto SpecificKind, for example SpecificKind plus
            // ".error in".
            return "." + resourceName;
        }

        /// <summary>
        /// Gets a string that uniquely identifies a specific terminal.  It should cover not only the type of the element, but also terminal specific information.
        /// The purpose is mainly to allow the user to query online help information on it.
        /// </summary>
        /// <param name="terminal">The terminal to get the kind of.</param>
        /// <returns>A string representing the kind of the terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Ensures that the element's view is presentable.
        /// </summary>
        /// <param name="hints">Hints for how the view should be ensured.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Standard)
                {
                    // Restores the standard layout: the width goes back to the constructor value
                    // of 40, and the five fixed hotspots are reassigned to match the constructor,
                    // since the list view may have moved them.
                    Width = 40.0f;
                    // Indexes 0 to 4 take the same order as the constructor: format string on top,
                    // initial string and error in as inputs, resulting string and error out as
                    // outputs.
                    NodeTerminal[] terminals = NodeTerminals.ToArray();
                    terminals[0].Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Diagram, 2);
                    terminals[1].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Diagram, 0);
                    terminals[2].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Diagram, 2);
                    terminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Diagram, Width, 0);
                    terminals[4].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Diagram, Width, 2);

                    // The height returned by arranging the terminals from the top replaces the
                    // previous height.
                    Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Top);
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change alone only moves the outputs, so they follow the new right edge
                // without a full rearrangement.
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Presents this element to the specified visitor.
        /// </summary>
        /// <param name="visitor">The element visitor to which to present this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                // The base visit runs before or after the specific visit, depending on what the
                // visitor requests; a visitor with neither setting gets only
                // VisitFormatIntoString.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.PreCall)
                {
                    base.AcceptVisitor(viVisitor);
                }
                viVisitor.VisitFormatIntoString(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.PostCall)
                {
                    base.AcceptVisitor(viVisitor);
                }
            }
            else
            {
                // Visitors that are not virtual instrument visitors never reach
                // VisitFormatIntoString.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the space between the top horizontal edge of the element and its first vertical chunk in workspace units.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // In the standard view, three terminal rows of 10 sit above the first chunk,
                // giving 30. This leaves room for the initial string and error in rows that start
                // at row 0.
                return this.Template != ViewElementTemplate.ListView ? TerminalHeight * 3 : this.CalculateTopMarginForListView();
            }
        }

        /// <summary>
        /// Gets the margin space between the bottom horizontal edge of the element and its last vertical chunk in workspace units.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                // The FormatIntoString node only has a BottomMargin in ListView
                return this.Template != ViewElementTemplate.ListView ? 0.0f : this.ListViewFooterHeight;
            }
        }

        /// <summary>
        /// Gets the height of the vertical chunk in workspace units.
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk to get the height of.</param>
        /// <returns>The height of the vertical chunk in workspace units.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk holds one terminal, so every chunk has the same height regardless of its
            // index.
            return TerminalHeight;
        }

        /// <summary>
        /// Gets the Y offset of the chunk relative to the top vertical edge of its owner.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk index.</param>
        /// <returns>The Y offset in workspace units.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk n starts below the top margin plus n chunk heights. For example, in the
            // standard view chunk 2 is at 30 + 2 × 10 = 50, assuming the fixed chunk height equals
            // TerminalHeight.
            return this.TopMargin + (this.GetFixedSizeVerticalChunkHeight() * chunkIndex);
        }

        /// <summary>
        /// Gets the expected node height in workspace units from the number of chunks in the element.
        /// </summary>
        /// <param name="chunkCount">The number of vertical chunks in the element.</param>
        /// <returns>The expected node height.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, in the standard view with 3 chunks the height is 3 × 10 + 30 + 0 = 60.
            return (this.GetFixedSizeVerticalChunkHeight() * chunkCount) + this.TopMargin + this.BottomMargin;
        }

        /// <summary>
        /// Gets the height of terminals of the element in workspace units.  All terminals have the same height.
        /// </summary>
        public float TerminalHeight
        {
            // List view rows are taller, at 15 instead of 10, and this changes the margins and
            // every chunk offset.
            get { return this.Template == ViewElementTemplate.ListView ? 15.0f : 10.0f; }
        }

        /// <summary>
        /// Gets the offset between a terminal's Terminal.Position and Terminal.Hotspot.Position in the vertical direction.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Diagram); }
        }

        /// <summary>
        /// Creates wireable terminals for a vertical chunk of this node.
        /// Ensure that the current fixed number of terminals + terminals in All existing vertical chunks coincides with the position of the supplied vertical chunkIndex.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk number.</param>
        /// <returns>The newly created terminals.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every chunk adds exactly one Double input, which must agree with
            // GetNumberOfTerminalsInVerticalChunk returning 1.
            return new List<WireableTerminal>()
            {
                new NodeTerminal(Direction.Input, PFTypes.Double, InputTerminalDesc, TerminalHotspots.Input1)
            };
        }

        /// <summary>
        /// Gets the number of fixed terminals that precede the vertical chunks.
        /// </summary>
        public override int FixedTerminalCount
        {
            // Must equal the number of terminals the constructor adds before any chunk terminals,
            // because index arithmetic in ElementInputTerminals and CreateDocumentationForTerminal
            // depends on it.
            get { return 5; }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks that may exist in the vertical grow node.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals in the specified vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The vertical chunk number.</param>
        /// <returns>The number of terminals in the vertical chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        #region Member Properties

        /// <summary>
        /// Defines the vertical chunk count property symbol.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<FormatIntoString>(1);

        /// <summary>
        /// Defines the node terminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<FormatIntoString>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion Member Properties

        #region Fields/Consts

        /// <summary>
        /// These identifiers are the terminal names that persistent terminal ids are looked up by,
        /// so renaming them can break matching with saved data.
        /// </summary>
        private const string InitialStringTerminalIdentifier = "initString";
        private const string FormatStringTerminalIdentifier = "formatString";
        private const string ErrorInTerminalIdentifier = "errIn";
        private const string ResultingStringTerminalIdentifier = "outString";
        private const string ErrorOutTerminalIdentifier = "errOut";
        private const string InputTerminalDesc = "input";
        private const string ElementName = Constants.FormatIntoString;
        
        #endregion
    }
}
