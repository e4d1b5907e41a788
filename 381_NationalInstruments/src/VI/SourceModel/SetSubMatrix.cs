/*
 * Models a diagram node that writes sub matrices into a two-dimensional double matrix. Components
 * 0 and 1 are the fixed matrix input and output. Each growable chunk after them adds five inputs
 * in the order row 1, row N, column 1, column N, new sub-matrix value, so a terminal's role is its
 * component index minus 2, modulo 5. Layout depends on the view template: Box uses width 40 and
 * 10-unit terminals, while ListViewExtended uses width 150 and 15-unit terminals. EnsureView
 * reapplies hotspots and height when the template hint is set, and BuildDfirNode passes only the
 * chunk count to the compiled node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This node sets sub matrices of a two dimensional double matrix.  It has 2 fixed terminals
    /// and vertically growable chunks each with 5 terminals.
    /// </summary>
    public class SetSubMatrix : VerticalGrowNode, IViewVerticalGrowNode, IDfirBuilderNodeProvider
    {
        #region Fields

        /// <summary>
        /// The row and column identifiers serve both as help resource names in
        /// CreateDocumentationForTerminal and as TerminalSpecificKind suffixes, so changing one
        /// changes both lookups.
        /// </summary>
        private const string MatrixTerminalIdentifier = "matrix";
        private const string InitialRowTerminalIdentifier = "row 1";
        private const string FinalRowTerminalIdentifier = "row N";
        private const string InitialColumnTerminalIdentifier = "column 1";
        private const string FinalColumnTerminalIdentifier = "column N";
        private const string NewSubMatrixTerminalIdentifier = "new sub matrix";
        private const string OutputMatrixTerminalIdentifier = "output matrix";


        /// <summary>
        /// Help resource names for the two fixed terminals; the growable terminals use their
        /// identifiers instead.
        /// </summary>
        private const string MatrixTerminalHelpId = "matrix";
        private const string OutputMatrixTerminalHelpId = "output matrix";

        /// <summary>
        /// One fixed input and one fixed output. Their sum, 2, is FixedTerminalCount and the
        /// component index where the first chunk starts.
        /// </summary>
        private const int FixedInputTerminalCount = 1;
        private const int FixedOutputTerminalCount = 1;

        /// <summary>
        /// Must equal the number of terminals CreateTerminalsForVerticalChunk returns; the modulo
        /// in both help lookups depends on it.
        /// </summary>
        private const int NumberOfGrowableTerminals = 5;

        private const string ElementName = "SetSubMatrix";
        private const string VIXmlNamespace = "http://www.ni.com/LabVIEW.VI";

        /// <summary>
        /// These indices follow the order in which the constructor adds the two fixed terminals.
        /// </summary>
        private const int MatrixTerminalIndex = 0;
        private const int OutputMatrixTerminalIndex = 1;

        // Position of each terminal within a growable chunk
        private const int InitialRowChunkOffset = 0;
        /// <summary>
        /// Offsets follow the order of the list built in CreateTerminalsForVerticalChunk;
        /// reordering either one breaks the help and kind lookups.
        /// </summary>
        private const int FinalRowChunkOffset = 1;
        private const int InitialColumnChunkOffset = 2;
        private const int FinalColumnChunkOffset = 3;
        private const int NewSubMatrixChunkOffset = 4;

        // Terminal indices of the first growable chunk
        private const int InitialRowTerminalIndex = FixedInputTerminalCount + FixedOutputTerminalCount + InitialRowChunkOffset;
        /// <summary>
        /// Example: row N is 1 + 1 + 1 = 3. The first chunk spans indices 2 to 6, and chunk k
        /// starts at 2 + 5k.
        /// </summary>
        private const int FinalRowTerminalIndex = FixedInputTerminalCount + FixedOutputTerminalCount + FinalRowChunkOffset;
        private const int InitialColumnTerminalIndex = FixedInputTerminalCount + FixedOutputTerminalCount + InitialColumnChunkOffset;
        private const int FinalColumnTerminalIndex = FixedInputTerminalCount + FixedOutputTerminalCount + FinalColumnChunkOffset;
        private const int NewSubMatrixTerminalIndex = FixedInputTerminalCount + FixedOutputTerminalCount + NewSubMatrixChunkOffset;

        /// <summary>
        /// Shared by the exposed chunk-count property and MinimumVerticalChunkCount, so the node
        /// always keeps at least one chunk.
        /// </summary>
        private const int MinimumChunkCount = 1;

        /// <summary>
        /// Widths set the right edge where the output hotspot is placed. Terminal heights feed
        /// TopMargin and the chunk heights.
        /// </summary>
        private const float BoxTemplateWidth = 40f;
        private const float ListViewTemplateWidth = 150f;
        private const float ListViewTemplateTopMargin = 30f;
        private const float ListViewTemplateTerminalHeight = 15f;
        private const float BoxTemplateTerminalHeight = 10f;

        #endregion // Fields

        /// <summary>
        /// Creates the node with its matrix terminals and one growable chunk.
        /// </summary>
        protected SetSubMatrix()
        {
            // Width is set before the output terminal because its hotspot is placed from Width.
            Width = BoxTemplateWidth;
            AddComponent(new NodeTerminal(Direction.Input,
                PFTypes.DoubleArray2D,
                MatrixTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, MatrixTerminalIndex, 0.0f, 0.0f)));
            AddComponent(new NodeTerminal(Direction.Output,
                PFTypes.DoubleArray2D,
                OutputMatrixTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, OutputMatrixTerminalIndex)));
            // Adds the first chunk of five inputs, for seven terminals in total, then sizes the
            // node for that chunk.
            this.SetVerticalChunkCount(MinimumChunkCount, GrowNodeResizeDirection.Bottom);
            this.RecalculateNodeHeight();
        }

        #region SourceModel.Element

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            // Uses the same name and namespace as the parser attribute on Create, so saved
            // elements are parsed back through Create.
            get { return System.Xml.Linq.XName.Get(ElementName, VIXmlNamespace); }
        }

        #endregion

        #region SourceModel.Node

        /// <summary>
        /// Creates a SetSubMatrix node while parsing.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VIXmlNamespace)]
        public static SetSubMatrix Create(
            IElementCreateInfo elementCreateInfo)
        {
            var node = new SetSubMatrix();
            // Init applies the parse information after the constructor has built the default
            // terminals.
            node.Init(elementCreateInfo);
            return node;
        }

        #endregion // SourceModel.Node

        #region Additions to source model

         /// <summary>
        /// The input terminal on the left that is also the node wire conduit.
        /// </summary>
        public Terminal MatrixTerminal
        {
            get
            {
                // Relies on the constructor adding the matrix input before the output.
                return NodeTerminals.ElementAt(MatrixTerminalIndex);
            }
        }

        /// <summary>
        /// The single output terminal on the right of the node.
        /// </summary>
        public Terminal OutputMatrixTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(OutputMatrixTerminalIndex);
            }
        }

        /// <summary>
        /// The input terminals of all growable chunks.
        /// </summary>
        public IEnumerable<Terminal> GrowableInputTerminals
        {
            get
            {
                // Skips only the matrix input, so the remaining inputs all come from chunks. With
                // two chunks this yields ten terminals.
                return InputTerminals.Skip(FixedInputTerminalCount);
            }
        }
       
        #endregion // Additions to source model

        #region SourceModel.VerticalGrowNode

        /// <summary>
        /// DynamicProperty accessors for setting the current vertical chunk count.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<SetSubMatrix>(MinimumChunkCount);

        /// <summary>
        /// DynamicProperty accessors for setting the node terminal.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
           NationalInstruments.SourceModel.Node.ExposeReadOnlyVariableNodeTerminalsProperty<SetSubMatrix>(
               PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion //SourceModel.VerticalGrowNode

        #region SourceModel.IViewElement

        /// <inheritdoc />
        public float TopMargin
        {
            get
            {
                // ListViewExtended gives 30 + 15 = 45; Box gives 2 * 10 = 20.
                return Template == ViewElementTemplate.ListViewExtended ? ListViewTemplateTopMargin + TerminalHeight : 2 * TerminalHeight;
            }
        }

        /// <inheritdoc />
        public float BottomMargin
        {
            get
            {
                // Only the list view template reserves a footer.
                return Template == ViewElementTemplate.ListViewExtended ? ListViewFooterHeight : 0.0f;
            }
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Terminals of another node are rejected with an exception.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            var resourceName = string.Empty;
            const int preferredIndex = -1; //no shortcuts

            if (terminal == MatrixTerminal)
            {
                resourceName = MatrixTerminalHelpId;
            }
            else if(terminal.Direction == Direction.Input)
            {
                // Example: a terminal at component index 9 gives (9 - 2) % 5 = 2, the column 1
                // role. The checks below are separate ifs, but the offsets differ, so at most one
                // of them sets the name.
                var terminalIndex = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;

                if (terminalIndex == NewSubMatrixChunkOffset)
                    resourceName = NewSubMatrixTerminalIdentifier;
                if (terminalIndex == FinalColumnChunkOffset)
                    resourceName = FinalColumnTerminalIdentifier;
                if (terminalIndex == InitialColumnChunkOffset)
                    resourceName = InitialColumnTerminalIdentifier;
                if (terminalIndex == FinalRowChunkOffset)
                    resourceName = FinalRowTerminalIdentifier;
                if (terminalIndex == InitialRowChunkOffset)
                    resourceName = InitialRowTerminalIdentifier;
            }
            else
            {
                // Every output that is not matched above is documented as the output matrix.
                resourceName = OutputMatrixTerminalHelpId;
            }
            //Let the ArrayDocumentationHelpers look up the documentation for the resource name
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, preferredIndex);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the layout and returns early, so a bounds hint in the same
            // call is not handled.
            if (hints.HasTemplateHint())
            {
                //initialize template specific aesthetics
                if (Template == ViewElementTemplate.Box)
                {
                    Width = BoxTemplateWidth;
                    // Only the fixed terminals and the first chunk, indices 0 to 6, get new
                    // hotspots in this branch.
                    NodeTerminals.ElementAt(MatrixTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, MatrixTerminalIndex, 0.0f, 0.0f);
                    NodeTerminals.ElementAt(OutputMatrixTerminalIndex).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, OutputMatrixTerminalIndex);
                    NodeTerminals.ElementAt(InitialRowTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0, 0.0f, InitialRowTerminalIndex);
                    NodeTerminals.ElementAt(FinalRowTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0, 0.0f, FinalRowTerminalIndex);
                    NodeTerminals.ElementAt(InitialColumnTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0, 0.0f, InitialColumnTerminalIndex);
                    NodeTerminals.ElementAt(FinalColumnTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0, 0.0f, FinalColumnTerminalIndex);
                    NodeTerminals.ElementAt(NewSubMatrixTerminalIndex).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, 0, 0.0f, NewSubMatrixTerminalIndex);
                }
                else
                {
                    // List view hotspots sit below the header height, and the output hotspot is
                    // placed at the wider 150 width.
                    Width = ListViewTemplateWidth;
                    NodeTerminals.ElementAt(MatrixTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, MatrixTerminalIndex);
                    NodeTerminals.ElementAt(OutputMatrixTerminalIndex).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, OutputMatrixTerminalIndex);
                    NodeTerminals.ElementAt(InitialRowTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, InitialRowTerminalIndex);
                    NodeTerminals.ElementAt(FinalRowTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, FinalRowTerminalIndex);
                    NodeTerminals.ElementAt(InitialColumnTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, InitialColumnTerminalIndex);
                    NodeTerminals.ElementAt(FinalColumnTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, FinalColumnTerminalIndex);
                    NodeTerminals.ElementAt(NewSubMatrixTerminalIndex).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, NewSubMatrixTerminalIndex);
                }

                // Height is the extent returned by ArrangeTerminals plus BottomMargin, which is 0
                // in Box.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Distributed) + BottomMargin;
                return;
            }

            if (hints.HasBoundsHint())
            {
                // A bounds change only re-arranges the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string helpIdenfifier;

            //the terminal has to be one of these
            if (terminal == MatrixTerminal)
            {
                // Each suffix begins with a dot so TerminalSpecificKind can append it directly to
                // SpecificKind.
                helpIdenfifier = "." + MatrixTerminalIdentifier;
            }
            else if (terminal == OutputMatrixTerminal)
            {
                helpIdenfifier = "." + OutputMatrixTerminalIdentifier;
            }
            else // input growable terminal types, needing to check for which one
            {
                // check where in the component index
                var terminalIndex = (Components.IndexOf(terminal) - FixedTerminalCount) % NumberOfGrowableTerminals;

                // Same modulo as in CreateDocumentationForTerminal. Example: component index 12
                // gives (12 - 2) % 5 = 0, so row 1.
                if (terminalIndex == InitialRowChunkOffset)
                {
                    helpIdenfifier = "." + InitialRowTerminalIdentifier;
                }
                else if (terminalIndex == FinalRowChunkOffset)
                {
                    helpIdenfifier = "." + FinalRowTerminalIdentifier;
                }
                else if (terminalIndex == InitialColumnChunkOffset)
                {
                    helpIdenfifier = "." + InitialColumnTerminalIdentifier;
                }
                else if (terminalIndex == FinalColumnChunkOffset)
                {
                    helpIdenfifier = "." + FinalColumnTerminalIdentifier;
                }
                else
                {
                    // any other position is treated as the new sub matrix terminal
                    helpIdenfifier = ".new submatrix";
                }
            }

            return helpIdenfifier;
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Example: a row N terminal yields SpecificKind followed by ".row N".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #endregion // SourceModel.IViewElement

        #region SourceModel.IVerticalGrowNode

        /// <inheritdoc />
        public override int FixedTerminalCount
        {
            // 1 + 1 = 2; chunk terminal positions are counted from here.
            get { return FixedInputTerminalCount + FixedOutputTerminalCount; }
        }

        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Every chunk is identical, so chunkIndex does not affect the count.
            return NumberOfGrowableTerminals;
        }

        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // List order must match the chunk offsets. Every chunk's hotspots are built from the
            // first-chunk index constants whatever chunkIndex is. The four bounds are Int32 and
            // the new value is Double.
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input,
                    PFTypes.Int32,
                    InitialRowTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, InitialRowTerminalIndex)),
                new NodeTerminal(Direction.Input,
                    PFTypes.Int32,
                    FinalRowTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, FinalRowTerminalIndex)),
                new NodeTerminal(Direction.Input,
                    PFTypes.Int32,
                    InitialColumnTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, InitialColumnTerminalIndex)),
                new NodeTerminal(Direction.Input,
                    PFTypes.Int32,
                    FinalColumnTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, FinalColumnTerminalIndex)), 
                new NodeTerminal(Direction.Input,
                    PFTypes.Double,
                    NewSubMatrixTerminalIdentifier,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large, NewSubMatrixTerminalIndex))
            };
        }

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount
        {
            get { return MinimumChunkCount; }
        }

        /// <inheritdoc />
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Box gives 5 * 10 = 50 and list view gives 5 * 15 = 75, the same for every chunk.
            return GetNumberOfTerminalsInVerticalChunk(0) * TerminalHeight;
        }

        /// <inheritdoc />
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Offsets grow linearly with the fixed chunk height h. In Box, chunk 0 starts at 20
            // and chunk 1 at 20 + h.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <inheritdoc />
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Adds BottomMargin to the span of all chunks. In Box, two chunks give 20 + 2h + 0.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <inheritdoc />
        public float TerminalHeight
        {
            get 
            {
                // The template also changes TopMargin and the chunk height, which both scale with
                // this value.
                return Template == ViewElementTemplate.ListViewExtended ? ListViewTemplateTerminalHeight : BoxTemplateTerminalHeight;
            }
        }

        /// <inheritdoc />
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                // A constant offset for large terminals, the same under both templates.
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large);
            }
        }

        #endregion //SourceModel.IVerticalGrowNode

        #region Node Type Handling
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only the chunk count is passed on. terminalInfo and helper are not used, and the
            // first argument is null.
            return SetSubMatrixNode.Create(null, this.VerticalChunkCount);
        }

        #endregion // Node Type Handling
    }
}
